/*
 * Accepts a parseable number above Min and up to Max, or exactly 360; a null value passes and
 * anything else fails with the number error message.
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
    public class ValidationRule_SpanAngle : ValidationRule
    {
        public double Min { get; set; }

        public double Max { get; set; }

        /// <summary>
        /// The defaults make the accepted range (0, 360], excluding zero and including 360.
        /// </summary>
        public ValidationRule_SpanAngle()
        {
            Min = 0.0;
            Max = 360;
        }

        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            if( value != null )
            {
                string str = value as string;
                double temp = 0.0;
                bool validRange = double.TryParse( str, out temp );
                if( validRange )
                {
				    // && binds tighter than ||, so this reads (temp > Min && temp <= Max) || temp
				    // == 360: with the defaults 0 fails, 0.5 passes and 361 fails, and 360 passes
				    // even when Max is set lower.
				    validRange = temp > Min && temp <= Max || temp == 360;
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
