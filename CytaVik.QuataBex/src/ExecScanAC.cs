/*
 * Scans a surface point together with an edge point against a named point cloud, then writes the
 * measured edge result back into the command's data. DoExecute resolves the parameter keys through
 * Command and moves both points into global target coordinates with thickness applied. It then
 * fills the shared outputPoints list through the math tools manager. DoAfterExecute must follow
 * it, because it reads that list to set the edge point's measured coordinate and vector.
 * AddCommandToInternalList turns the edge point's theoretical and measured values into an internal
 * measure point registered with the internal alignments.
 */
using System;
using System.Collections.Generic;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
  public class ExecScanAC : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
  {
    /// <summary>
    /// Both points go into the computation, but only the edge point's result is stored; the result
    /// for this point is skipped in DoAfterExecute.
    /// </summary>
    private BasicPoint m_Point;
    private BasicPointInfo m_EdgePoint;

    /// <summary>
    /// Each of these strings is a key resolved through Command.Get when DoExecute runs, not the
    /// parameter value itself.
    /// </summary>
    private string m_PointCloudName;
    private string m_SphereDiameter;
    private string m_SmoothingFactor;
    private string m_MaxDistBetweenPoints;
    private string m_MaxAvgDistance;
    private string m_ForceComputation;

    public IQuataBex Command { private get; set; }

    public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }

    public IInternalCommandListCreator InternalCommandCreator { private get; set; }

    public IGraphicsManager GraphicsMgr { private get; set; }

    public IToolkitCommand InternalCommand { get; private set; }

    public ExecScanAC(
        BasicPoint point,
        BasicPointInfo edgePoint,
        string PointCloudName,
        string SphereDiameter,
        string SmoothingFactor,
        string MaxDistBetweenPoints,
        string MaxAvgDistance,
        string ForceComputation)
    {
      m_Point = point;
      m_EdgePoint = edgePoint;

      m_PointCloudName = PointCloudName;
      m_SphereDiameter = SphereDiameter;
      m_SmoothingFactor = SmoothingFactor;
      m_MaxDistBetweenPoints = MaxDistBetweenPoints;
      m_MaxAvgDistance = MaxAvgDistance;
      m_ForceComputation = ForceComputation;
    }

    public bool DoExecute()
    {
      string pcName = Command.Get<string>(m_PointCloudName);
      double sphereDiameter = Command.Get<double>(m_SphereDiameter);
      double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
      double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
      double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
      bool forceComputation = Command.Get<bool>(m_ForceComputation);

      Point3 theoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point.Coord);
      Point3 theoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Point.Vector);

      Point3 theoEdgeCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_EdgePoint.TheoCoord);
      Point3 theoEdgeVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_EdgePoint.TheoVector);

      // Threshold passed to the computation, equal to half the sphere diameter plus 4; for
      // example, a diameter of 6 gives 3 + 4 = 7.
      double snoResoThreshold = sphereDiameter / 2 + 4;

      InputParameters inputParameters = new InputParameters(ProcessingName.COMPUTE_EXTENDED_SURFACE_POINT_FEATURE_DEFAULT);
      inputParameters.SetValue(InputParameterId.SPHERE_DIAM, sphereDiameter);
      inputParameters.SetValue(InputParameterId.MAX_AVERAGE_DEVIATION, maxAvgDistance);
      inputParameters.SetValue(InputParameterId.MAX_DISTANCE_BW_CONSECUTIVE_PTS, maxDistBetweenPoints);
      inputParameters.SetValue(InputParameterId.FORCE_COMPUTATION, forceComputation);
      inputParameters.SetValue(InputParameterId.SMOOTHING_FACTOR, smoothingFactor);

      inputParameters.SetValue(InputParameterId.SCANNING_PT_CORRECTION_REQ, true);

      // Point logging is switched on only when the default enables it and the folder already
      // exists; otherwise no logging parameters are set.
      if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
      {
        inputParameters.SetValue(InputParameterId.ENABLE_POINTS_LOGGING, true);
        inputParameters.SetValue(InputParameterId.POINTS_LOGGING_FOLDER, Command.AppDefaults.LoggingOpticalMeasurementPath);
      }

      List<Tuple<SurfacePointTypeId, Point3, Point3>> InPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

      // Thickness is applied after the global conversion, using each point's own data, and
      // SetMeasValues removes it again before results are stored.
      theoCoord = ActualThicknessExtension.ApplyThickness(m_Point, Command, theoCoord, theoVector);
      theoEdgeCoord = ActualThicknessExtension.ApplyThickness(m_EdgePoint, Command, theoEdgeCoord, theoEdgeVector);

      // The list is a field reused between runs, so earlier results are dropped before the call
      // supplies new ones through its ref argument.
      outputPoints.Clear();

      // The type tag links input to output: LINEAR_POINT marks the main point and
      // LINEAR_POINT_SCAN marks the edge point, and DoAfterExecute switches on these tags.
      InPoints.Add(Tuple.Create(SurfacePointTypeId.LINEAR_POINT, theoCoord, theoVector));
      InPoints.Add(Tuple.Create(SurfacePointTypeId.LINEAR_POINT_SCAN, theoEdgeCoord, theoEdgeVector));

      ExitCode ret = Command.CommandManager.PartProgramManager.MathToolsManager.computeExtendedSurfacePointFeature(pcName, inputParameters, snoResoThreshold, 2.0d, InPoints, ref outputPoints);

      // Validity is judged from the exit code together with the force flag; an invalid result
      // throws, with the command ID prefixed to the error text.
      if (!ResharperSDK.IsResultValid(ret, forceComputation))
      {
        throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(ret));
      }

      return true;
    }

    /// <summary>
    /// Only edge-point results are written back, main-point results are skipped, and any other type
    /// tag throws.
    /// </summary>
    void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
    {
      foreach (var outputPoint in outputPoints)
      {
        switch (outputPoint.Item1)
        {
          case SurfacePointTypeId.LINEAR_POINT_SCAN: SetMeasValues(m_EdgePoint, outputPoint.Item2, outputPoint.Item3); break;
          case SurfacePointTypeId.LINEAR_POINT: break;
          default: throw new ExecutionException(Command.ID + ": unknown return value");
        }
      }
    }

    /// <summary>
    /// Removes the thickness that DoExecute applied, then stores the coordinate and vector under
    /// the point's measured keys.
    /// </summary>
    private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
    {
      measCoord = ActualThicknessExtension.RemoveThickness(point, Command, measCoord, measVect);

      Command.Set(point.MeasCoord, measCoord);
      Command.Set(point.MeasVector, measVect);
    }

    /// <summary>
    /// Filled by DoExecute and read by DoAfterExecute; each entry holds a type tag, a coordinate
    /// and a vector.
    /// </summary>
    private List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

    /// <summary>
    /// Builds the internal measure point in local coordinates, named from the main point's ID but
    /// using the edge point's theoretical and measured values.
    /// </summary>
    public void AddCommandToInternalList(bool CreatePCDCommand)
    {
      IDataDictionaryBase info = Command;
      string name = info.Get<string>(m_Point.Id);
      Point3 theoEdgeCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_EdgePoint.TheoCoord);
      Point3 theoEdgeVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_EdgePoint.TheoVector);
      Point3 meaEdgeCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_EdgePoint.MeasCoord);
      Point3 meaEdgeVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_EdgePoint.MeasVector);

      Point3 reportVector;
      double overcorrectValue = 0;

      // Only a MeasurePointInfo supplies a report vector and actual thickness; any other point
      // reports along its theoretical vector with an overcorrect value of 0.
      if (m_EdgePoint is MeasurePointInfo)
      {
        if ((m_EdgePoint as MeasurePointInfo).ReportVector != null)
        {
          reportVector = LocalizeCoordinates.GetLocalTheoVector(Command, (m_EdgePoint as MeasurePointInfo).ReportVector);
        }
        else
        {
          reportVector = new Point3(theoEdgeVector);
        }

        overcorrectValue = ActualThicknessExtension.GetActualThickness(info, (m_EdgePoint as MeasurePointInfo).ActualThickness.Id);
      }
      else
      {
        reportVector = new Point3(theoEdgeVector);
      }

      InternalCommand = InternalCommandCreator.AddMeasurePoint(m_EdgePoint.IsVisibleInDialog, name, theoEdgeCoord, theoEdgeVector, reportVector, meaEdgeCoord, meaEdgeVector, overcorrectValue);
      Command.InternalAligns.AddFeature(name);
      Command.InternalAligns.AddCommand(name, InternalCommand);
    }

    public XmlAddToList ToSerializable()
    {
      return null;
    }

    /// <summary>
    /// Returns the edge point's theoretical coordinate as stored, without the global conversion or
    /// thickness used in DoExecute.
    /// </summary>
    public Point3 ProbePosition()
    {
      return Command.Get<Point3>(m_EdgePoint.TheoCoord);
    }
  }
}
