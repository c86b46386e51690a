namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Parameter page of VWBK: the same four distances as the two-point contours.
    /// </summary>
    public class ViewModel_DALSARIX_ParametersBK : ViewModel_DALSARIX_ParametersDistances2
    {
        public ViewModel_DALSARIX_ParametersBK(QuataBex Command) : base(Command)
        {
        }
    }
}
