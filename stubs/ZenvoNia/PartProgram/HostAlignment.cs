// Stand-in for the ZenvoNia host SDK: the alignment a part program holds.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Command.Alignments
{
    /// <summary>
    /// An alignment made of two transforms: machine to part and CAD to part (identity when new).
    /// </summary>
    public class HostAlignment : IAlignment
    {
        /// <summary>
        /// Holds two transforms, machine to part and CAD to part, both identity when new.
        /// Machine-to-CAD runs the point forward through MachineToPart, then back through
        /// CADToPart; CAD-to-machine does the reverse, and both pass the same options and work
        /// plane to each step.
        /// </summary>
        public HostAlignment(string name = "")
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsValid => CADToPart != null && MachineToPart != null;

        public ConstrainedAxes AxesConstraints { get; } = new ConstrainedAxes();

        public ITransform CADToPart { get; set; } = new Transform();

        public ITransform MachineToPart { get; set; } = new Transform();

        public void TransformMachineToPart(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane)
        {
            MachineToPart.TransformPointForward(options, point, out result, workPlane);
        }

        public void TransformPartToMachine(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane)
        {
            MachineToPart.TransformPointBack(options, point, out result, workPlane);
        }

        public void TransformCADToPart(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane)
        {
            CADToPart.TransformPointForward(options, point, out result, workPlane);
        }

        public void TransformPartToCAD(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane)
        {
            CADToPart.TransformPointBack(options, point, out result, workPlane);
        }

        public void TransformMachineToCAD(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane)
        {
            TransformMachineToPart(options, point, out var part, workPlane);
            TransformPartToCAD(options, part, out result, workPlane);
        }

        public void TransformCADToMachine(Transform.TransformOptions options, Point3 point, out Point3 result, Transform.WorkPlanes workPlane)
        {
            TransformCADToPart(options, point, out var part, workPlane);
            TransformPartToMachine(options, part, out result, workPlane);
        }
    }
}
