namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// In some cases the TheoreticalPoint of the internal Rt values can change then 
    /// the built in calculation of the tolerance for the XYZ value is not enough.
    /// This object give an additional calculation for X or Y or Z to allow this calculation
    /// </summary>
    public interface ICalculateToleranceXYZByRT
    {
        /// <summary>
        /// Plus and minus tolerances on the RT value, used to derive the X, Y or Z tolerance.
        /// </summary>
        double PLUSTOL_RT { get; }
        double MINUSTOL_RT { get; }
        
        /// <summary>
        /// The report vector and the theoretical vector can differ, so both are exposed for the
        /// projection.
        /// </summary>
        double THEOREPORTVECTORX { get; }
        double THEOREPORTVECTORY { get; }
        double THEOREPORTVECTORZ { get; }

        double THEOVECTORX { get; }
        double THEOVECTORY { get; }
        double THEOVECTORZ { get; }

        /// <summary>
        /// When true, the XYZ tolerance comes from the RT tolerance and not from the built in
        /// calculation.
        /// </summary>
        bool CALCULATETOLXYZBYRT { get; set; }

        IQuataBex Command { get; }
        MeasurePointInfo FeatureInfo { get; }
    }
}
