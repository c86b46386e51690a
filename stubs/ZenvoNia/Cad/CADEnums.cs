// Stand-in for the ZenvoNia host SDK: the flags, result codes and form types of the CAD engine.
using System;

namespace CytaVik.Toolkit.Cad
{
    /// <summary>
    /// What a CAD query searches and what it gives back.
    /// </summary>
    [Flags]
    public enum CADFlags
    {
        None = 0,
        /// <summary>The vector out is the input vector (only the point is searched).</summary>
        FREE_SELECT_POINT = 1,
        /// <summary>The vector out is the surface normal at the point found.</summary>
        FREE_SELECT_POINT_VECTOR = 2,
        /// <summary>With a curve search: the vector out is the normal of the surface the curve lies on.</summary>
        FREE_SELECT_POINT_TOLERANCE = 4,
        /// <summary>Search surfaces (planes, cylinders, cones, spheres).</summary>
        SEARCH_SURFACE_IN_CAD_OBJECT = 8,
        /// <summary>Search curves (circles, slots, polygons).</summary>
        SEARCH_CURVE_IN_CAD_OBJECT = 16,
        SEARCH_UPPER_LOWER_SURFACE_IN_CADOBJECT = 32,
        SEARCH_UPPER_LOWER_CURVE_IN_CADOBJECT = 64,
        /// <summary>Among hits at the same distance, the one whose normal is most parallel to the line wins.</summary>
        SORT_BY_CAD_OBJECT_NORMAL = 128,
        /// <summary>The nearest object within the tolerance.</summary>
        FIND_NEAREST_CADOBJECT = 256
    }

    /// <summary>
    /// Result of a CAD query.
    /// </summary>
    public enum CADReturn
    {
        OK = 0,
        /// <summary>No CAD object answers the query.</summary>
        NotFound = 1
    }

    /// <summary>
    /// Kind of a CAD object.
    /// </summary>
    public enum CADFormType
    {
        /// <summary>Nothing (an empty object).</summary>
        None = 0,
        Plane,
        /// <summary>A curved surface (cylinder, cone, sphere).</summary>
        Surface,
        Curve,
        /// <summary>A mesh object.</summary>
        HDML,
        NeutralSolid
    }
}
