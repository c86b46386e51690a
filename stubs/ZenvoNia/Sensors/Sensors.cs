// Stand-in for the ZenvoNia host SDK: the probe and its tips.
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Sensors
{
    /// <summary>
    /// One tip of a probe.
    /// </summary>
    public interface ISensorTip
    {
        string ID { get; }

        /// <summary>Direction from the tip towards the probe head, in machine coordinates.</summary>
        Point3 TipOrientation { get; }

        /// <summary>Diameter of the ball.</summary>
        double Diameter { get; }
    }

    /// <summary>
    /// A probe: its tips and the one in use.
    /// </summary>
    public interface ISensor
    {
        List<ISensorTip> Tips { get; }

        ISensorTip ActiveTip { get; }
    }

    public class HostSensorTip : ISensorTip
    {
        public HostSensorTip(string id, double diameter, Point3 tipOrientation, bool shank = false)
        {
            ID = id;
            Diameter = diameter;
            TipOrientation = tipOrientation;
            Shank = shank;
        }

        public string ID { get; }

        public Point3 TipOrientation { get; }

        public double Diameter { get; }

        /// <summary>A shank tip: the probe's shank, calibrated at its hotspot (Diameter is the shank's there), not a ball.</summary>
        public bool Shank { get; }
    }

    /// <summary>
    /// A probe with a list of tips; the first tip is active at the start.
    /// </summary>
    public class HostSensor : ISensor
    {
        public HostSensor(params HostSensorTip[] tips)
        {
            Tips = new List<ISensorTip>(tips);
            ActiveTip = Tips.Count > 0 ? Tips[0] : null;
        }

        public List<ISensorTip> Tips { get; }

        public ISensorTip ActiveTip { get; set; }
    }
}
