/*
 * Rejects a diameter smaller than ValidateProbeDiameter, taking the value either as a parseable
 * string or as a boxed double; other types, null included, fail with a fixed message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// validate the theo diameter is >= internal value
    /// </summary>
    public class ValidationRule_TheoDiameter : ValidationRule
    {

        /// <summary>
        /// Inclusive lower bound; it is 0.0 until set, so by default only negative diameters fail
        /// the range check.
        /// </summary>
        public double ValidateProbeDiameter { get; set; }

        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {

            double theovalue = 0.0;
            if( value is string )
            {
                if( !double.TryParse( value as string, out theovalue ) )
                {
                    return new ValidationResult( false, global::QuataBex.Properties.AppRes.ErrorFormatOfInputData );
                }
            }
            else if( value is double )
            {
                theovalue = Convert.ToDouble( value );
            }
            else
            {
                return new ValidationResult( false, "Unsupported value type" );
            }

            // Equal values pass: with ValidateProbeDiameter 5, "5" passes and "4.9" fails with the
            // probe diameter message.
            if( theovalue < ValidateProbeDiameter )
            {
                return new ValidationResult( false, global::QuataBex.Properties.AppRes.ErrorValidateDiameterProbe );
            }

            return new ValidationResult( true, null );
        }
    }
}
