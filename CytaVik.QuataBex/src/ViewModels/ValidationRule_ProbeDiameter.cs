namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Validation rule for a slot width or length: the value must not be smaller than the probe
    /// diameter. The check is the one of ValidationRule_TheoDiameter.
    /// </summary>
    public class ValidationRule_ProbeDiameter : ValidationRule_TheoDiameter
    {
    }
}
