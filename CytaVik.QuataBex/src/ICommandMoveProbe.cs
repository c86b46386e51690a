/*
 * Contract for a command that reports a probe position as a Point3.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public interface ICommandMoveProbe
    {
        Point3 ProbePosition();
    }
}
