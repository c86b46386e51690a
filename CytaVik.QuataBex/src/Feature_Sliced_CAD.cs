/*
 * Declares two internal contracts for cut-section work. One projects a cut section chosen by index
 * and reports the outcome as a bool. The other turns runout points on a feature alignment into
 * cut-section data, adjusted runouts and target points.
 */
using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex
{
  internal interface ISectionCutDelayedPointProjection
  {
    bool ProjectCutSection(int index);
  }

  internal interface ISectionCutEEP
  {
    RunOutCutSectionData FindRPPointOnCutSectionPolyline(Point3 runOutPoint, IAlignment featureAlignment);
    RunOut MajorRunout(RunOut runOut);
    RunOut HighRunout(RunOut runOut);
    RunOut HighEdgeRunout(RunOut runOut);
    bool EnabledSnapEdgeVector(RunOut runOut);
    /// <summary>
    /// Each ref argument, io_CheckEdge included, can both pass a value in and carry a result back
    /// to the caller.
    /// </summary>
    bool CalculateHighestPointFromRunOutPoint(Point3 runOutPoint, Point3 RunOutSurfVect, Point3 RunOutEdgeVect, Point3 PolyLineDirection, ref bool io_CheckEdge, ref Point3 TheoPoint, ref Point3 TheoVect, ref Point3 TheoPoint2, ref Point3 TheoVect2, string Name, IAlignment featureAlignment);
    TargetPoint CalculatePointFromRunOutPoint(RunOut runOut, double offset, IAlignment featureAlignment);
  }
}
