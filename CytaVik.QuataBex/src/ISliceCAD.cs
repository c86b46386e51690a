using System.Collections.Generic;

using CytaVik.Toolkit.Cad;

using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{

  /// <summary>
  /// Slicecad Container
  /// </summary>
  public interface ISliceCAD : System.ICloneable
  {
    IQuataBex Command { set; }

    /// <summary>
    /// Has the slice CAD file been calculated?
    /// </summary>
    bool Calculated { get; } // slice CAD file calculated?

    /// <summary>
    /// Gets or sets the original scan points.
    /// </summary>
    /// <value>The original scan points.</value>
    List<Point3> RawCutSectionPoints { get; set; } // original scan points

    /// <summary>
    /// Gets the original scan vectors.
    /// </summary>
    /// <value>The original scan vectors.</value>
    List<Point3> RawCutSectionVectors { get; } // original scan vectors

    /// <summary>
    /// Gets or sets the filtered scan points.
    /// </summary>
    /// <value>The filtered scan points.</value>
    List<Point3> FilteredCutSectionPoints { get; set; } // filtered scan points

    /// <summary>
    /// Gets the filtered scan vectors.
    /// </summary>
    /// <value>The filtered scan vectors.</value>
    List<Point3> FilteredCutSectionVectors { get; } // filtered scan vectors

    /// <summary>
    /// Gets or sets the lower border points.
    /// </summary>
    /// <value>The lower border points.</value>
    List<Point3> LowerBorderPoints { get; set; } // lower border points

    /// <summary>
    /// Gets or sets the upper border points.
    /// </summary>
    /// <value>The upper border points.</value>
    List<Point3> UpperBorderPoints { get; set; } // upper border points

    /// <summary>
    /// Gets or sets the main line points.
    /// </summary>
    /// <value>The main line points.</value>
    List<Point3> MainLinePoints { get; set; } // main line points

    /// <summary>
    /// Gets the normal of the cut plane.
    /// </summary>
    /// <value>The cut plane vector.</value>
    Point3 CutPlaneVector { get; } // cut plane vector

    /// <summary>
    /// Gets the cut section cad objects.
    /// </summary>
    /// <value>The cut section cad objs.</value>
    List<ICADObject> CutSectionCADObjects { get; }

    /// <summary>
    /// Operator selected point by mouse click
    /// </summary>
    CadPoint3 m_Click { get; } // operator selected point by mouse click

    /// <summary>
    /// Is the CAD object sliced
    /// </summary>
    bool m_SliceCalculated { get; set; }

    /// <summary>
    /// Sets the selection point by projectiont on cad.
    /// </summary>
    /// <param name="i_Point">The i_ point.</param>
    /// <param name="i_Vector">The i_ vector.</param>
    /// <param name="selectionPoint">The selection point.</param>
    /// <param name="selectionVector">The selection vector.</param>
    /// <param name="selectionObject">The selection object.</param>
    /// <param name="tolerance">tolerance value</param>
    /// <returns>bool</returns>
    bool SetSelectionPointByProjectiontOnCAD(Point3 i_Point, Point3 i_Vector, out Point3 selectionPoint, out Point3 selectionVector, out ICADObject selectionObject, double tolerance=0.0);


    /// <summary>
    /// Normal of the cut plane
    /// </summary>
    VectorMath.eAxis CutPlaneMajorAxis { get; }

    /// <summary>
    /// Invert the direction of both the start point and the vector.  This will make the cut on the other side of the surface
    /// </summary>
    void InvertCutPlaneVector();


    /// <summary>
    /// Get Perimeter Point
    /// </summary>
    /// <param name="runOut">Runout Point</param>
    /// <param name="distance">offset distance</param>
    /// <returns>Point 3</returns>
    Point3 GetPerimeterPoint(RunOut runOut, double distance);

    /// <summary>
    /// Ger the Runout points on the cutplane
    /// </summary>
    /// <param name="runOut">the runout being measuered</param>
    /// <param name="distance">offset distance</param>
    /// <returns>Point3</returns>
    TargetPoint GetDepthPointOnPlane(RunOut runOut, double distance);

    /// <summary>
    /// Gets the run out point calculated from surface.
    /// </summary>
    /// <param name="cadPoint">The cad point.</param>
    /// <returns>Runout</returns>
    RunOut GetRunOutPointOnSurface(CadPoint3 cadPoint); // returns new runout

    /// <summary>
    /// Gets the run out point for flush and gap from surface.
    /// Called by Circle Slot Plane
    /// </summary>
    /// <returns>RunOut</returns>
    RunOut GetRunOutPointOnSurfaceForFlushAndGap();


    /// <summary>
    /// Gets the run out point calculated from surface. Find Gap and Flush Runout Vectors
    /// </summary>
    /// <param name="cadPoint">The cad point.</param>
    /// <param name="runOut2">The run out2.</param>
    /// <returns>Returns new RunOut</returns>
    RunOut GetRunOutPointOnSurface2(CadPoint3 cadPoint, RunOut runOut2);

    /// <summary>
    /// Gets the runout normal vector parallel to VCS.
    /// </summary>
    /// <param name="cadPoint">The cad point.</param>
    /// <returns>Returns RunOut</returns>
    RunOut GetRunOutNormalVectorParallelToVcs(CadPoint3 cadPoint); //  normal serach

    /// <summary>
    /// Finds the nearest run out point on cutplane.
    /// </summary>
    /// <param name="cadPoint">The cad point.</param>
    /// <returns>Returns new RunOut</returns>
    RunOut SearchRunOutPointOnCutPlane(CadPoint3 cadPoint);

    /// <summary>
    /// Finds the nearest point on cutplane py projecting onto cutplane.
    /// </summary>
    /// <param name="cadPoint">The cad point.</param>
    /// <returns>Returns new TargetPoint</returns>
    TargetPoint SearchPointOnCutPlane(CadPoint3 cadPoint);

    /// <summary>
    /// Sets the GD&amp;T selection object and the GD&amp;T guideline point for the GD&amp;T callout position.
    /// </summary>
    /// <param name="runOut">The run out.</param>
    /// <returns>True if successfully calculate selection object and guideline.</returns>
    bool SetSelectionFromRunout(RunOut runOut); // GD&T callout for form

    /// <summary>
    /// Stores the point and vector for the cut plane
    /// </summary>
    /// <param name="coord">The coord.</param>
    /// <param name="vector">The vector.</param>
    void SetSliceCAD(Point3 coord, Point3 vector);


    /// <summary>
    /// Calculates the slice CAD.
    /// </summary>
    /// <param name="cutPlanePoint">The cut plane point.</param>
    /// <param name="cutPlaneVect">The cut plane vect.</param>
    /// <param name="sliceCADInWorkplane">The slice CAD in workplane.</param>
    ReturnCode CalculateSliceCAD(ref Point3 cutPlanePoint, ref Point3 cutPlaneVect, int sliceCADInWorkplane);

    /// <summary>
    /// Calculates the slice CAD.
    /// </summary>
    /// <param name="io_Point">VCS coordinate</param>
    /// <param name="eAxis">eAxis.</param>
    /// <param name="o_Vector">The o_vector.</param>
    ReturnCode RecalculateSliceCAD(ref Point3 io_Point, VectorMath.eAxis eAxis, out Point3 o_Vector);

    /// <summary>
    /// Calculates the slice CAD plane.
    /// </summary>
    /// <param name="planePoint">The plane point.</param>
    /// <param name="planeVector">The plane vector.</param>
    ReturnCode CalculateSliceCADPlane(Point3 planePoint, Point3 planeVector);

    /// <summary>
    /// Calculates the slice CAD near surfaces.
    /// </summary>
    /// <param name="i_Point">The i_ point.</param>
    /// <param name="i_Vector">The i_ vector.</param>
    /// <param name="i_CADObject">The i_ CAD object.</param>
    /// <param name="i_CutPlanePoint">The i_ cut plane point.</param>
    /// <param name="i_CutPlaneVect">The i_ cut plane vect.</param>
    ReturnCode CalculateSliceCADNearSurfaces(Point3 i_Point, Point3 i_Vector, ICADObject i_CADObject, Point3 i_CutPlanePoint, Point3 i_CutPlaneVect);
    /// <summary>
    /// Project Point in Plane
    /// </summary>
    /// <param name="midPoint">ref Point3</param>
    /// <param name="normal">ref Point3</param>
    /// <param name="hCadObj">ref ICADObject</param>
    /// <param name="hCadObjLower">ICADObject</param>
    /// <param name="hCadObjUpper">ICADObject</param>
    /// <returns>bool </returns>
    bool CADProjectPointInPlane(ref Point3 midPoint, ref Point3 normal, ref ICADObject hCadObj, ICADObject hCadObjLower, ICADObject hCadObjUpper);
  } // interface
} // Namespace
