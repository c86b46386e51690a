// Stand-in for the ZenvoNia host SDK: the best-fit features made by the math tools manager.
using System.Collections.Generic;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.MathTools
{
    /// <summary>The feature a best fit is made for.</summary>
    public enum FEATTYPE
    {
        PLANE,
        CIRCLE,
        fcirLSQ,
        SLOT,
        FEAT_SLOT,
        F_SLOT,
        CYLINDER,
        FEAT_CONE,
        SPHERE,
    }

    /// <summary>The calculation mode asked for; the stand-in answers every mode with a least-squares fit.</summary>
    public enum MATHCALC
    {
        AVERAGE,
        BESTFIT,
        CALC_NOM,
        CON,
        ITERATIVE_LSQ,
        MATH_OUTLIER_FILTERED_LSQ,
        MINIMUM_ACTUAL,
        MINMAT,
        NOMINAL,
        THREE_MINIMUM_POINTS,
        UNCONSTRAINED_LSF,
        VECTOR,
    }

    /// <summary>How a circle is fitted: e3D fits its plane too, the others use the given vector.</summary>
    public enum MATHTYPE
    {
        NONE,
        IN2D,
        e3D,
        PARAMETRIC,
    }

    /// <summary>The slot's ends: REC and SLOT_WHOLE are square, ROUND and FlatSided are half circles.</summary>
    public enum SLOTTYPE
    {
        REC,
        SLOT_WHOLE,
        ROUND,
        FlatSided,
    }

    /// <summary>Makes best-fit features.</summary>
    public interface IPCDMISMathToolsManager
    {
        /// <summary>An IBestfitPlane, IBestfitCircle, IBestfitSlot, IBestfitCylinder, IBestfitCone or IBestfitSphere.</summary>
        object CreateBestfit(FEATTYPE type);
    }

    /// <summary>
    /// A plane fitted to the measured positions (Meas*) and to the nominal positions (Theo*) of
    /// the points, each normal oriented like the given vector.
    /// </summary>
    public interface IBestfitPlane
    {
        void Initialize(List<IPoint> points, MATHCALC calc, Point3 theoVector);

        void DoMath();

        Point3 MeasCentroid { get; }

        Point3 MeasVector { get; }

        Point3 TheoCentroid { get; }

        Point3 TheoVector { get; }
    }

    /// <summary>A circle fitted to the measured positions, in a plane normal to the given vector (e3D: its fitted plane).</summary>
    public interface IBestfitCircle
    {
        /// <param name="option">Not used by the stand-in.</param>
        /// <param name="theoCoord">Not used: the circle lies in the plane through the points' centroid.</param>
        /// <param name="span">Not used: the fit takes the points as they are.</param>
        void Initialize(List<IPoint> points, MATHCALC calc, bool option, MATHTYPE type, Point3 theoCoord, Point3 theoVector, double span);

        void DoMath();

        Point3 MeasCentroid { get; }

        Point3 MeasVector { get; }

        double MeasDiameter { get; }
    }

    /// <summary>A slot fitted to measured points on its sides and ends.</summary>
    public interface IBestfitSlot
    {
        void Initialize(List<IPoint> points, MATHCALC calc, SLOTTYPE type, Point3 theoVector, Point3 theoAxisVector, Point3 theoCenter, double theoWidth, double theoLength);

        void DoMath();

        Point3 MeasCenter { get; }

        Point3 MeasVector { get; }

        Point3 MeasLengthAxisVector { get; }

        double MeasWidth { get; }

        double MeasLength { get; }
    }

    /// <summary>A cylinder fitted to the measured positions (least squares of the distances to its surface).</summary>
    public interface IBestfitCylinder
    {
        /// <param name="option">Not used by the stand-in.</param>
        void Initialize(List<IPoint> points, MATHCALC calc, bool option, MATHTYPE type, Point3 theoCoord, Point3 theoVector, double theoDiameter);

        void DoMath();

        /// <summary>The point on the axis halfway between the lowest and the highest point.</summary>
        Point3 MeasMidPoint { get; }

        Point3 MeasAxisVector { get; }

        double MeasDiameter { get; }
    }

    /// <summary>A cone fitted to the measured positions (least squares of the distances to its surface).</summary>
    public interface IBestfitCone
    {
        /// <param name="theoPoint">A point on the nominal axis.</param>
        /// <param name="theoAngle">The nominal full cone angle in degrees (used when the points give no slope).</param>
        /// <param name="theoDiameter">Not used by the stand-in.</param>
        void Initialize(List<IPoint> points, MATHCALC calc, Point3 theoPoint, Point3 theoVector, double theoAngle, double theoDiameter);

        void DoMath();

        Point3 MeasVertex { get; }

        /// <summary>The axis from the vertex toward the open side.</summary>
        Point3 MeasAxisVector { get; }

        /// <summary>The full cone angle in degrees.</summary>
        double MeasAngle { get; }
    }

    /// <summary>A sphere fitted to the measured positions.</summary>
    public interface IBestfitSphere
    {
        void Initialize(List<IPoint> points, MATHCALC calc);

        /// <summary>The centre guess is used only when the points do not fix a sphere (all in one plane).</summary>
        void DoMath(Point3 theoCoord, Point3 theoVector);

        Point3 MeasCenter { get; }

        double MeasDiameter { get; }
    }
}
