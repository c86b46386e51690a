/*
 * Read-only settings for CAD slicing, selection, comment updating and drawing sizes; nothing can
 * be set through this interface.
 */
namespace CytaVik.QuataBex
{
    public interface ICADSettings
    {
        bool SliceCADDbg { get; }

        bool SliceCADProjectPoints { get; }

        double CADToleranceForFindNearestCADObject { get; }

        bool CADSelectPointsInCurveMode { get; }

        bool UpdateCommentMP { get; }

        double SliceCADToleranceMergingPolylines { get; }

        double DrawingPointSize { get; }

        double DrawingArrowLength { get;  }
    }
}
