// Stand-in for the ZenvoNia host SDK: transforms and alignments as the plug-in sees them.
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Command.Alignments
{
    /// <summary>A rigid transform between two frames (implemented by <see cref="Transform"/>).</summary>
    public interface ITransform
    {
        /// <summary>The 4x4 matrix [R | offset; 0 0 0 1], as a copy.</summary>
        double[,] Data { get; }

        Point3 TransformPointForward(Transform.TransformOptions options, Point3 point);

        Point3 TransformPointBack(Transform.TransformOptions options, Point3 point);

        void TransformPointForward(Transform.TransformOptions options, Point3 point, ref Point3 result);

        void TransformPointBack(Transform.TransformOptions options, Point3 point, ref Point3 result);

        void TransformPointForward(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane = Transform.WorkPlanes.XY);

        void TransformPointBack(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane = Transform.WorkPlanes.XY);
    }

    /// <summary>Which axes an alignment holds fixed; the stand-in keeps none.</summary>
    public class ConstrainedAxes
    {
    }

    /// <summary>An alignment: the CAD-to-part and machine-to-part transforms.</summary>
    public interface IAlignment
    {
        bool IsValid { get; }

        ConstrainedAxes AxesConstraints { get; }

        ITransform CADToPart { get; set; }

        ITransform MachineToPart { get; set; }

        void TransformMachineToPart(Transform.TransformOptions i_RotAndTrans, Point3 i_In, out Point3 io_Out, Transform.WorkPlanes workplane);

        void TransformMachineToCAD(Transform.TransformOptions i_RotAndTrans, Point3 i_In, out Point3 io_Out, Transform.WorkPlanes workplane);

        void TransformCADToPart(Transform.TransformOptions i_RotAndTrans, Point3 i_In, out Point3 io_Out, Transform.WorkPlanes workplane);

        void TransformPartToMachine(Transform.TransformOptions i_RotAndTrans, Point3 i_In, out Point3 io_Out, Transform.WorkPlanes workplane);

        void TransformPartToCAD(Transform.TransformOptions i_RotAndTrans, Point3 i_In, out Point3 io_Out, Transform.WorkPlanes workplane);

        void TransformCADToMachine(Transform.TransformOptions i_RotAndTrans, Point3 i_In, out Point3 io_Out, Transform.WorkPlanes workplane);
    }
}

namespace CytaVik.Toolkit.MathTools
{
    /// <summary>The three-argument forms of the <see cref="IAlignment"/> transforms (the work plane is not needed); here because their callers import this namespace.</summary>
    public static class AlignmentExtensions
    {
        public static void TransformMachineToPart(this IAlignment alignment, Transform.TransformOptions options, Point3 point, out Point3 result)
        {
            alignment.TransformMachineToPart(options, point, out result, Transform.WorkPlanes.XY);
        }

        public static void TransformCADToPart(this IAlignment alignment, Transform.TransformOptions options, Point3 point, out Point3 result)
        {
            alignment.TransformCADToPart(options, point, out result, Transform.WorkPlanes.XY);
        }

        public static void TransformPartToCAD(this IAlignment alignment, Transform.TransformOptions options, Point3 point, out Point3 result)
        {
            alignment.TransformPartToCAD(options, point, out result, Transform.WorkPlanes.XY);
        }

        public static void TransformCADToMachine(this IAlignment alignment, Transform.TransformOptions options, Point3 point, out Point3 result)
        {
            alignment.TransformCADToMachine(options, point, out result, Transform.WorkPlanes.XY);
        }
    }
}
