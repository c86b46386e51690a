// Stand-in for the ZenvoNia host SDK: the CAD engine as the plug-in calls it.
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Optional;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    /// <summary>
    /// Queries on the CAD model of the part. A query answers CADReturn.OK with the point, vector
    /// and object found, or a failure code when no CAD object answers it. The list of CAD objects
    /// limits a query to those objects; an empty list means all objects.
    /// </summary>
    public interface ICADManager
    {
        /// <summary>
        /// Nearest point of the CAD to i_Point (within tolerance when it is above zero), with the
        /// vector the flags ask for and the object it lies on.
        /// </summary>
        CADReturn DropAll(List<ICADObject> i_CADObjects, Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ref ICADObject o_CADObject, CADFlags i_Flags, double i_Tolerance);

        /// <summary>
        /// Nearest point on the line through i_Point along i_Vector where it crosses a surface,
        /// with the surface normal there.
        /// </summary>
        CADReturn PierceAll(List<ICADObject> i_CADObjects, Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ref ICADObject o_CADObject, CADFlags i_Flags);

        /// <summary>
        /// Nearest point on the boundary of the surface nearest to i_Point (its outline and the
        /// rims of its holes), with that surface's normal there.
        /// </summary>
        CADReturn DropBoundaryAll(List<ICADObject> i_CADObjects, Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ref ICADObject o_CADObject, CADFlags i_Flags, int i_Tolerance);

        /// <summary>
        /// Moves io_Point onto the surface of i_CADObject inside the plane (i_PlaneAnchor,
        /// i_PlaneVector) and gives the surface normal there in io_Vector.
        /// </summary>
        bool CADProjectPointInPlane(ICADObject i_CADObject, ref Point3 io_Point, ref Point3 io_Vector, Point3 i_PlaneAnchor, Point3 i_PlaneVector);

        /// <summary>
        /// Cross-section of the CAD with the plane: points in walking order along each section
        /// polyline, the surface normal at each point and the object each point lies on.
        /// </summary>
        bool CADSliceAll(Point3 i_PlaneAnchor, Point3 i_PlaneVector, ref List<Point3> o_Points, ref List<Point3> o_Vectors, ref List<ICADObject> o_CADObjects, bool i_ProjectPoints, bool i_SortPolylines, double i_CutoffDistance);

        /// <summary>
        /// Grid intersection nearest to i_Point in the plane across i_Vector, brought onto
        /// i_CADObject along i_Vector.
        /// </summary>
        CADReturn FindClosestGridIntersection(Point3 i_Point, Point3 i_Vector, ref Point3 o_Point, ref Point3 o_Vector, ICADObject i_CADObject, ref ICADObject o_CADObject, int i_GridIndex, SnapToGridType i_SnapType);

        /// <summary>
        /// The line of highest curvature on the surfaces from startPoint to endPoint, sampled every
        /// offset, with border lines offset to each side.
        /// </summary>
        void getMaxCurvaturePolyline(List<ICADObject> surfaces, Point3 startPoint, Point3 endPoint, double offset, ref List<Point3> designLinePolyline, ref List<Point3> borderUpper, ref List<Point3> borderLower);

        void HighLightSurfaces(List<ICADObject> surfaces);

        void CADElemsUnSelectAll(bool redraw);

        void SetSurfaceSelectMode(bool isSurface);

        /// <summary>True when clicks select surfaces, false when they select curves.</summary>
        bool IsSurfaceSelectMode { get; }

        /// <summary>True when a CAD model is loaded.</summary>
        bool HasCAD();
    }
}
