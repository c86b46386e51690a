using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Cad.CadObjects;
using CytaVik.Toolkit.Cad.Services;
using CytaVik.Toolkit.Cad.Services.CadServiceProvider;
using CytaVik.Toolkit.Cad.Services.Manager;
using CytaVik.Toolkit.Cad.Utility;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.Physical;
using CytaVik.Toolkit.Display.ViewPort;
using CytaVik.Toolkit.Enumerations;
using CytaVik.Toolkit.Enumerations.CoordinateSystem;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Geometry;
using CytaVik.Toolkit.Output;
using CytaVik.Toolkit.Parsing;
using CytaVik.Toolkit.Serialization;

using VectorMath;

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
    bool CalculateHighestPointFromRunOutPoint(Point3 runOutPoint, Point3 RunOutSurfVect, Point3 RunOutEdgeVect, Point3 PolyLineDirection, ref bool io_CheckEdge, ref Point3 TheoPoint, ref Point3 TheoVect, ref Point3 TheoPoint2, ref Point3 TheoVect2, string Name, IAlignment featureAlignment);
    TargetPoint CalculatePointFromRunOutPoint(RunOut runOut, double offset, IAlignment featureAlignment);
  }
}
