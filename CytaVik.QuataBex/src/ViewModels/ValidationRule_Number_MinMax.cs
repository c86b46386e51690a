/*
 * Like the plain number rule, but the parsed value must also lie between Min and Max inclusive; a
 * null value still passes.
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
    public class ValidationRule_Number_MinMax : ValidationRule
    {
        /// <summary>
        /// Min and Max are both 0.0 unless set, for example from XAML, so with neither set only
        /// zero passes.
        /// </summary>
        public double Min { get; set; }

        public double Max { get; set; }

        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            if( value != null )
            {
                string str = value as string;
                double temp = 0.0;
                bool validRange = double.TryParse( str, out temp );
                if( validRange )
                {
                    // The range test runs only after a successful parse: with Min 1 and Max 10,
                    // "10" passes and "10.5" fails.
                    validRange = temp >= Min && temp <= Max;
                }
                if( validRange == false )
                {
                    return new ValidationResult( false, global::QuataBex.Properties.AppRes.ErrorValidateNumber );
                }
            }
            return new ValidationResult( true, null );
        }
    }
}
