/*
 * Accepts a value only when it is a string of exactly three characters, each of which char.IsUpper
 * reports as upper case; every failure returns the same resource message.
 */
using System.Globalization;
using System.Windows.Controls;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Validation rule for assembly ID
    /// 
    /// supports XAML validation	
    /// </summary>
    public class ValidationRule_NamingRulesID : ValidationRule
    {
        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            string str = value as string;
            // A non-string value becomes null through the as cast and fails here, as do strings
            // such as "AB" or "ABCD".
            if( string.IsNullOrEmpty( str ) || str.Length != 3 )
            {
                return new ValidationResult( false, global::QuataBex.Properties.AppRes.ErrorValidateAssemblyID );
            }
            for( int i = 0; i < 3; i++ )
            {
                if( !char.IsUpper( str[ i ] ) )
                {
                    return new ValidationResult( false, global::QuataBex.Properties.AppRes.ErrorValidateAssemblyID );
                }
            }
            return new ValidationResult( true, null );
        }
    }
}
