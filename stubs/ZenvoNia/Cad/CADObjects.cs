// Stand-in for the ZenvoNia host SDK: a CAD object handle and the shapes the plug-in reads.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    /// <summary>
    /// A CAD object: its id, kind and highlight state.
    /// </summary>
    public interface ICADObject
    {
        ulong CADID { get; set; }

        CADFormType FormType { get; set; }

        bool Hilighted { get; set; }
    }

    /// <summary>
    /// Plain CAD object handle (also the base of the shapes the CAD stand-in holds).
    /// </summary>
    public class CADObject : ICADObject
    {
        public ulong CADID { get; set; }

        public CADFormType FormType { get; set; }

        public bool Hilighted { get; set; }
    }

    /// <summary>A planar face.</summary>
    public interface ICADPlane : ICADObject
    {
        Point3 Normal { get; }
    }

    /// <summary>A circle (the rim of a hole) in a plane.</summary>
    public interface ICADCircle : ICADObject
    {
        Point3 Center { get; }

        Point3 Normal { get; }

        double Radius { get; }
    }

    /// <summary>A cylinder: Center is the centre of one end, Normal the axis towards the other end.</summary>
    public interface ICADCylinder : ICADObject
    {
        Point3 Center { get; }

        Point3 Normal { get; }

        double Radius { get; }

        double Length { get; }
    }

    /// <summary>A regular polygon in a plane.</summary>
    public interface ICADPolygon : ICADObject
    {
        Point3 Center { get; }

        Point3 Normal { get; }

        /// <summary>Diameter of the circle that touches the edges (across the flats).</summary>
        double Diameter { get; }

        int NumberOfEdges { get; }

        /// <summary>Direction from the centre to the middle of the first edge.</summary>
        Point3 Orientation { get; }
    }

    /// <summary>A slot with round ends in a plane.</summary>
    public interface ICADRoundSlot : ICADObject
    {
        Point3 Center { get; }

        Point3 Normal { get; }

        /// <summary>Direction of the length.</summary>
        Point3 AxisVector { get; }

        /// <summary>Overall length, ends included.</summary>
        double Length { get; }

        double Width { get; }
    }

    /// <summary>A slot with square ends in a plane.</summary>
    public interface ICADSquareSlot : ICADObject
    {
        Point3 Center { get; }

        Point3 Normal { get; }

        /// <summary>Direction of the length.</summary>
        Point3 AxisVector { get; }

        double Length { get; }

        double Width { get; }
    }
}
