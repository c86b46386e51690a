// Stand-in for the ZenvoNia host SDK: measured points and features.
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    /// <summary>
    /// A feature's theoretical and measured position and direction.
    /// </summary>
    public interface IFeature
    {
        Point3 TheoCentroid { get; }

        Point3 TheoVector { get; }

        Point3 MeasCentroid { get; }

        Point3 MeasVector { get; }
    }

    /// <summary>
    /// A point: the target (theoretical centroid and vector) and what was measured.
    /// </summary>
    public interface IPoint
    {
        Point3 TheoCentroid { get; set; }

        Point3 TheoVector { get; set; }

        Point3 MeasCentroid { get; set; }

        Point3 MeasVector { get; set; }
    }

    /// <summary>
    /// A point touched by a probe ball: it also holds where the ball centre was.
    /// </summary>
    public interface IContactPoint : IPoint
    {
        Point3 MeasBallCenter { get; set; }
    }

    /// <summary>
    /// Measures points on the machine.
    /// </summary>
    public interface IDCCMeasurePoint
    {
        /// <summary>
        /// Takes a hit at the point's theoretical centroid, approaching along its vector, fills in
        /// the measured values of the point touched and hands the point to addPoint.
        /// </summary>
        void DCCMeasurePoint(IPoint point, double speed, ExecutionAddIContactPointDelegate addPoint, IUpdateAlignments command);

        /// <summary>Makes the move to the next hit a circular move around the feature.</summary>
        void NextMeasurePointWithCircularMoves();
    }

    /// <summary>
    /// A plain point.
    /// </summary>
    public class HostPoint : IPoint
    {
        public Point3 TheoCentroid { get; set; } = new Point3();

        public Point3 TheoVector { get; set; } = new Point3();

        public Point3 MeasCentroid { get; set; } = new Point3();

        public Point3 MeasVector { get; set; } = new Point3();
    }

    /// <summary>
    /// A point touched by a probe ball.
    /// </summary>
    public class HostContactPoint : HostPoint, IContactPoint
    {
        public Point3 MeasBallCenter { get; set; } = new Point3();

        /// <summary>The radius of the ball that touched the point; the best fits compensate it.</summary>
        public double BallRadius { get; set; }
    }
}
