// Stand-in for the ZenvoNia host SDK: small math-tool value types and enums.
namespace CytaVik.Toolkit.MathTools
{
    /// <summary>A point with its vector (for example a target on the part and its surface normal).</summary>
    public class TargetPoint
    {
        public TargetPoint(Point3 point, Point3 vector)
        {
            Point = point;
            Vector = vector;
        }

        public Point3 Point { get; set; }

        public Point3 Vector { get; set; }
    }

    /// <summary>How a gap is computed; the values are those of the plug-in's computation strategy setting (A = 0, C = 2).</summary>
    public enum Strategies
    {
        Symmetric = 0,
        Distance = 2,
    }
}

namespace CytaVik.Toolkit.MathTools.Mathematics
{
    /// <summary>The kind of part program a command belongs to.</summary>
    public enum PartProgramType
    {
        VWMP,
    }
}
