/*
 * Fails a non-null value that double.TryParse cannot read using the current culture, not the
 * cultureInfo argument; a null value passes.
 */
using System.Globalization;
using System.Windows.Controls;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Validation rule for control
    /// 
    /// supports XAML validation	
    /// </summary>
    public class ValidationRule_Number : ValidationRule
    {
        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            // Null passes unchecked, while a non-null value that is not a string becomes null
            // through the as cast, so TryParse fails and the value is rejected.
            if( value != null )
            {
                string str = value as string;
                double temp = 0.0;
                if( double.TryParse( str, out temp ) == false )
                {
                    return new ValidationResult( false, global::QuataBex.Properties.AppRes.ErrorValidateNumber );
                }
            }
            return new ValidationResult( true, null );
        }
    }
}
