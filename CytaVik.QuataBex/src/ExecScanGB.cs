/*
 * Measures a regular polygonal feature from a named point cloud and stores its measured centre,
 * axis and diameter. DoExecute resolves the parameter keys through Command and converts the
 * feature's position, axis, orientation and plane direction for the computation. It widens both
 * cylinder diameters by an amount derived from the edge count, then lets
 * computeMeasuredPolygonFeature work on the shared xyz, ijk, dir and radius fields. DoAfterExecute
 * must run after it to write those fields back. AddCommandToInternalList and Draw then read the
 * stored measured values.
 */
using System;
using System.Drawing;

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
  public class ExecScanGB : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe, IDrawableToolkitCommand
  {
    private CircleInfo m_polygon;
    private PlaneInfo m_plane;
    /// <summary>
    /// These strings are keys into the command's data, resolved when DoExecute runs.
    /// </summary>
    private string m_Orientation;
    private string m_NumberOfEdges;
    private string m_PointCloudName;
    private string m_SmoothingFactor;
    private string m_MaxDistBetweenPoints;
    private string m_MaxAvgDistance;
    private string m_ForceComputation;
    private string m_Cylinder1;
    private string m_Cylinder2;
    private string m_FromAbove;
    private string m_FromBelow;

    public IQuataBex Command { private get; set; }

    public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }

    public IInternalCommandListCreator InternalCommandCreator { private get; set; }

    public IGraphicsManager GraphicsMgr { private get; set; }

    public IToolkitCommand InternalCommand { get; private set; }

    public ExecScanGB(
        CircleInfo polygon,
        PlaneInfo plane,
        string orientation,
        string numberOfEdges,
        string PointCloudName,
        string SmoothingFactor,
        string MaxDistBetweenPoints,
        string MaxAvgDistance,
        string ForceComputation,
        string Cylinder1,
        string Cylinder2,
        string FromAbove,
        string FromBelow)
    {
      m_polygon = polygon;
      m_plane = plane;
      m_Orientation = orientation;
      m_NumberOfEdges = numberOfEdges;

      m_PointCloudName = PointCloudName;
      m_SmoothingFactor = SmoothingFactor;
      m_MaxDistBetweenPoints = MaxDistBetweenPoints;
      m_MaxAvgDistance = MaxAvgDistance;
      m_ForceComputation = ForceComputation;
      m_Cylinder1 = Cylinder1;
      m_Cylinder2 = Cylinder2;
      m_FromAbove = FromAbove;
      m_FromBelow = FromBelow;
    }

    /// <summary>
    /// State shared between DoExecute and DoAfterExecute: xyz, ijk, dir and radius are passed by
    /// ref to the computation, and DoAfterExecute stores xyz, ijk and radius.
    /// </summary>
    private Point3 xyz = new Point3();
    private Point3 ijk = new Point3();
    private Point3 dir = new Point3();
    private Point3 dir2 = new Point3();
    private double radius;


    public bool DoExecute()
    {
      string pcName = Command.Get<string>(m_PointCloudName);
      double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
      double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
      double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
      bool forceComputation = Command.Get<bool>(m_ForceComputation);
      double cyl_diam1 = Command.Get<double>(m_Cylinder1);
      double cyl_diam2 = Command.Get<double>(m_Cylinder2);
      double start_offset1 = Command.Get<double>(m_FromAbove);
      double start_offset2 = Command.Get<double>(m_FromBelow);


      xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.TheoCoord);
      ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.TheoVector);
      // Thickness is applied to the centre along the feature axis before the scan, and
      // DoAfterExecute removes it again.
      xyz = ActualThicknessExtension.ApplyThickness(m_polygon, Command, xyz, ijk);
      dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Orientation);
      dir2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
      // The plane direction is first put into global target form, then mapped back through the
      // machine-to-part transform as a vector, overwriting dir2 in place before it is passed as
      // PLANE_DIR.
      Command.GetMachineToPartTransform().TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.VECTOR, dir2, ref dir2);

      int numberOfEdges = Command.Get<int>(m_NumberOfEdges);

      double theoFeatureDiam = Command.Get<double>(m_polygon.TheoDiameter);
      radius = theoFeatureDiam / 2;

      // Because sqrt(1 + tan²α) equals 1/cos α, ofCyl is (D/cos α − D)/2, the gap between the
      // inscribed and circumscribed radius of a regular n-gon with inscribed diameter D. For a
      // hexagon with D = 20, cos 30° ≈ 0.866, so D/cos α ≈ 23.09 and ofCyl ≈ 1.55. An edge count
      // of 0 makes alpha infinite and ofCyl NaN.
      double alpha = Math.PI / numberOfEdges;
      double ofCyl = (theoFeatureDiam * Math.Sqrt(1 + Math.Tan(alpha) * Math.Tan(alpha)) - theoFeatureDiam) * 0.5;
      // Both cylinder diameters grow by ofCyl; with the hexagon above, a diameter of 2 becomes
      // about 3.55.
      cyl_diam1 = cyl_diam1 + ofCyl;
      cyl_diam2 = cyl_diam2 + ofCyl;

      InputParameters inputParameters = new InputParameters(ProcessingName.POLYGON);
      inputParameters.SetValue(InputParameterId.CONE_DIAM, cyl_diam1);
      inputParameters.SetValue(InputParameterId.EXT_CONE_DIAM, cyl_diam2);
      inputParameters.SetValue(InputParameterId.CONE_TOP_OFFSET, start_offset1);
      inputParameters.SetValue(InputParameterId.EXT_CONE_TOP_OFFSET, start_offset2);
      inputParameters.SetValue(InputParameterId.MAX_AVERAGE_DEVIATION, maxAvgDistance);
      inputParameters.SetValue(InputParameterId.MAX_DISTANCE_BW_CONSECUTIVE_PTS, maxDistBetweenPoints);
      inputParameters.SetValue(InputParameterId.FORCE_COMPUTATION, forceComputation);
      inputParameters.SetValue(InputParameterId.SMOOTHING_FACTOR, smoothingFactor);
      inputParameters.SetValue(InputParameterId.PLANE_DIR, dir2);

      if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
      {
        inputParameters.SetValue(InputParameterId.ENABLE_POINTS_LOGGING, true);
        inputParameters.SetValue(InputParameterId.POINTS_LOGGING_FOLDER, Command.AppDefaults.LoggingOpticalMeasurementPath);
      }

      // The two numeric arguments derive from the widened second cylinder: with cyl_diam2 = 3.55
      // and radius = 10 they are 8.55 and 28.55. The fields passed by ref hold whatever the call
      // leaves in them, and DoAfterExecute uses those values.
      ExitCode ret = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredPolygonFeature(
        pcName, inputParameters,
        cyl_diam2 + 5.0d, cyl_diam2 + radius * 2 + 5.0d,
        ref xyz, ref ijk, ref dir, numberOfEdges,
        ref radius);

      // Validity is judged from the exit code together with the force flag; an invalid result
      // throws, with the command ID prefixed to the error text.
      if (!ResharperSDK.IsResultValid(ret, forceComputation))
      {
        throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(ret));
      }

      return true;
    }

    void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
    {
      // Removes the thickness applied in DoExecute, then stores centre, axis and diameter,
      // doubling the stored radius to get the diameter.
      xyz = ActualThicknessExtension.RemoveThickness(m_polygon, Command, xyz, ijk);
      Command.Set(m_polygon.MeasCoord, xyz);
      Command.Set(m_polygon.MeasVector, ijk);
      Command.Set(m_polygon.MeasDiameter, radius * 2);
    }

    /// <summary>
    /// Builds an internal measure circle from local theoretical and measured values, adds one basic
    /// hit per stored hit, ends the feature and registers it with the internal alignments.
    /// </summary>
    public void AddCommandToInternalList(bool CreatePCDCommand)
    {
      IQuataBex cmd = Command;
      string name = cmd.Get<string>(m_polygon.Id);
      Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_polygon.TheoCoord);
      Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_polygon.TheoVector);
      double theoFeatureDiam = cmd.Get<double>(m_polygon.TheoDiameter);

      Point3 meaCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_polygon.MeasCoord);
      Point3 meaVect = LocalizeCoordinates.GetLocalTargetVector(Command, m_polygon.MeasVector);

      double meaFeatureDiam = cmd.Get<double>(m_polygon.MeasDiameter);
      int orderedPoints = cmd.Get<int>(m_polygon.NumberOfPoints.Id);

      InternalCommand = InternalCommandCreator.AddMeasureCircle(m_polygon.IsVisibleInDialog, name, theoCoord, theoVector, theoFeatureDiam, meaCoord, meaVect, meaFeatureDiam, orderedPoints);

      BaseHoleHits basicHits = new BaseHoleHits(Command, m_polygon.Id);

      foreach (BasicHit basicHit in basicHits.Hits)
      {
        // Each hit is localized through the theoretical alignment and passed as both the
        // theoretical and the measured hit.
        Point3 hitcoord = Command.TheoAlign.GetLocalizedPoint(basicHit.Coord);
        Point3 hitVect = Command.TheoAlign.GetLocalizedVector(basicHit.Vector);

        InternalCommandCreator.AddBasicHit(m_polygon.IsVisibleInDialog, hitcoord, hitVect, hitcoord, hitVect);
      }

      InternalCommandCreator.EndMeasureFeature(m_polygon.IsVisibleInDialog);

      Command.InternalAligns.AddFeature(name);
      Command.InternalAligns.AddCommand(name, InternalCommand);
    }

    public XmlAddToList ToSerializable()
    {
      return null;
    }

    /// <summary>
    /// Returns the theoretical centre as stored, without the conversion or thickness used in
    /// DoExecute.
    /// </summary>
    public Point3 ProbePosition()
    {
      return Command.Get<Point3>(m_polygon.TheoCoord);
    }

    /// <summary>
    /// Draws only when the feature is drawable: a black label at the measured centre, then a full
    /// 0–360° circle of the measured diameter, both in global target coordinates.
    /// </summary>
    void IDrawableToolkitCommand.Draw()
    {
      if (m_polygon.IsDrawable)
      {
        DrawParams drawParams = new DrawParams();
        drawParams.Color = Color.Black;
        GraphicsMgr.SetDrawParams(drawParams);
        IQuataBex cmd = Command;
        Point3 meaCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_polygon.MeasCoord);
        Point3 meaVect = LocalizeCoordinates.GetGlobalTargetVector(Command, m_polygon.MeasVector);
        double meaDiam = cmd.Get<double>(m_polygon.MeasDiameter);
        string name = cmd.Get<string>(m_polygon.Id);

        GraphicsMgr.DrawFeatureLabel(Command, meaCoord, name, meaCoord);
        // The internal command takes the ID of the last graphic element, read after the label is
        // drawn and before the circle.
        GraphicUtilities.SetGraphicElementId(InternalCommand, GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
        GraphicsMgr.DrawCircle(Command, meaCoord, meaVect, meaDiam, 0, 360);
      }
    }
  }
}
