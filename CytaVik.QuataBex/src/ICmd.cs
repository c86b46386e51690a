using System.Drawing;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The command's data values by name; a feature definition takes a key as nameof(ICmd.X), so
    /// each member's name is its data key.
    /// </summary>
    public interface ICmd
    {
        string FEATURE_IDPREFIX { get; }
        string CounterName { get; }
        bool SnapToGrid { get; }
        double SafeDistance { get; }
        int CADCutoffDistance { get; }
        int SliceCADInWorkplane { get; }
        bool ShowOpticalParameter { get; }
        bool HasUserClickedOnCAD { get; }
        int MeasurementTypeOptTact { get; }
        string MeasurementTypeDescr { get; }
        string PointCloudName { get; }
        double SphereDiameter { get; }
        double SmoothingFactor { get; }
        double MaxDistBetweenPoints { get; }
        double MaxAvgDistance { get; }
        bool ForceComputation { get; }
        bool ShowMeasuredPoints { get; }
        double PointSizeMP { get; }
        double PlusTolMP { get; }
        double MinusTolMP { get; }
        Color DP4Color { get; }
        string ORIGINALCS { get; }
        string ALIGNRMEAS { get; }
        string ALIGN1 { get; }
        string ALIGN2 { get; }
        string ALIGN3 { get; }
        string ALIGN4 { get; }
        string ALIGN01 { get; }
        string ALIGN02 { get; }
        string ALIGN03 { get; }
        string ALIGN04 { get; }
        string PLANE1 { get; }
        string PLANE2 { get; }
        string PLANE3 { get; }
        string PLANE11 { get; }
        string PLANE12 { get; }
        string PLANE13 { get; }
        string LINE1 { get; }
        string LINE11 { get; }
    }

    /// <summary>
    /// Command parameters by name, used the same way as ICmd.
    /// </summary>
    public interface ICmdParam
    {
        string ACTIVEALIGNMENTNAME { get; }
        double SliceRotationAngle { get; }
        int NumberOfIDs { get; }
        /// <summary>
        /// Prefix of the slice BasicPoint.
        /// </summary>
        string SliceCAD { get; }
        double ActlThickness { get; }
    }
}
