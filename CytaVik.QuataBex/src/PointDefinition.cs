/*
 * Holds a theoretical and a measured point, each paired with its own vector.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class PointDefinition
    {
        public Point3 TheoPoint { get; set; }
        public Point3 MeasPoint { get; set; }
        public Point3 TheoVector { get; set; }
        public Point3 MeasVector { get; set; }
    }
}
