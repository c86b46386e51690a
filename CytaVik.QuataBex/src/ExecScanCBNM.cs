/*
 * Measures a circle in a named point cloud through the reshaper's computeMeasuredCircleFeature,
 * guided by a reference plane direction and two cylinder indications. DoExecute seeds the fields
 * xyz, ijk and radius with the theoretical center (thickness applied), vector and half diameter,
 * and the computation overwrites them by reference. Those fields carry the result to
 * DoAfterExecute, which removes the thickness and stores the coordinate, vector and diameter, so
 * it must follow a successful DoExecute. AddCommandToInternalList reads the stored values back and
 * builds an internal circle command followed by one basic hit per recorded hit.
 */
using System.IO;

using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
	public class ExecScanCBNM : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
        public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
	    public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        /// <summary>
        /// Keys for the circle and plane infos and for the parameters, resolved through Command
        /// when the command runs.
        /// </summary>
        CircleInfo m_circle;
        PlaneInfo m_plane_info;
        string m_PointCloudName;
        string m_SmoothingFactor;
        string m_MaxDistBetweenPoints;
        string m_MaxAvgDistance;
        string m_ForceComputation;
        string m_Cylinder1;
        string m_Cylinder2;

        /// <summary>
        /// Working state shared between DoExecute and DoAfterExecute; the computation overwrites
        /// xyz, ijk and radius in place.
        /// </summary>
        Point3 xyz = new Point3();
        Point3 ijk = new Point3();
		double radius;
        Point3 i2j2k2 = new Point3();


        public ExecScanCBNM(CircleInfo circle, PlaneInfo plane_info, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
		{
			m_circle = circle;
            m_plane_info = plane_info;
            m_PointCloudName = PointCloudName;
            m_SmoothingFactor = SmoothingFactor;
			m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			m_MaxAvgDistance = MaxAvgDistance;
			m_ForceComputation = ForceComputation;
			m_Cylinder1 = Cylinder1;
			m_Cylinder2 = Cylinder2;
		}

		public bool DoExecute()
		{
			string inputVWMMName = Command.Get<string>(m_PointCloudName);
            double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
			double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
			double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
			bool forceComputation = Command.Get<bool>(m_ForceComputation);

			// Both cylinder values serve as the reference plane's minimum and maximum indications,
			// and the second also sets the search distance.
			double c1_indication = Command.Get<double>(m_Cylinder1);
			double c2_indication = Command.Get<double>(m_Cylinder2);

			xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
			ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);
            xyz = ActualThicknessExtension.ApplyThickness(m_circle, Command, xyz, ijk);
            // The plane vector is taken to the global target frame, then only the rotation of the
            // machine-to-part transform is undone, which suits a direction vector.
            i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane_info.TheoVector);
            Command.GetMachineToPartTransform().TransformPointBack(TransformOptions.RotateOnly, i2j2k2, out i2j2k2);
            // Starting radius from the theoretical diameter; the ref parameter of the computation
            // overwrites it.
            radius = Command.Get<double>(m_circle.TheoDiameter) / 2;

			// The parameter set is built for CIRCLE_REF processing.
			var reshaperInputParams = new InputParameters(ProcessingName.CIRCLE_REF);

			reshaperInputParams.SetValue(InputParameterId.REF_PLANE_MIN_INDICATION, c1_indication);
			reshaperInputParams.SetValue(InputParameterId.REF_PLANE_MAX_INDICATION, c2_indication);

			reshaperInputParams.SetValue(InputParameterId.MAX_AVG_DIST_MEAS_PTS, maxAvgDistance);
			reshaperInputParams.SetValue(InputParameterId.MAX_DIST_BETWEEN_PTS, maxDistBetweenPoints);

			reshaperInputParams.SetValue(InputParameterId.FORCE_COMPUTATION, forceComputation);
			reshaperInputParams.SetValue(InputParameterId.SMOOTHING_FACTOR, smoothingFactor);
			
                // Searching on a cylinder is always switched off for this measurement.
                reshaperInputParams.SetValue(InputParameterId.SEARCH_ON_CYLINDER, false);
			
			reshaperInputParams.SetValue(InputParameterId.REF_PLANE, i2j2k2);
            // Points are logged only when logging is enabled and the directory exists.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                reshaperInputParams.SetValue(InputParameterId.LOG_POINTS, true);
                reshaperInputParams.SetValue(InputParameterId.LOG_POINTS_FILE_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

			// The search distance is c2_indication + 5; for example, an indication of 3 gives 8.
			// The literal 5 is passed as well, and the center, vector and radius are refined in
			// place.
			ExitCode action_result = ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeMeasuredCircleFeature(inputVWMMName, reshaperInputParams, c2_indication + 5, 5, ref xyz, ref ijk, ref radius);
			// A rejected result throws with the command ID and the error text, leaving the fields
			// partly or wholly unchanged.
			if (!ResharperSDK.IsResultValid(action_result, forceComputation))
				throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(action_result));

			return true;
		}

		/// <summary>
		/// Thickness is removed along the measured vector, and the diameter is stored as twice the
		/// computed radius; for example, a radius of 4.2 gives 8.4.
		/// </summary>
		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			xyz = ActualThicknessExtension.RemoveThickness(m_circle, Command, xyz, ijk);
			Command.Set(m_circle.MeasCoord, xyz);
			Command.Set(m_circle.MeasVector, ijk);
			Command.Set(m_circle.MeasDiameter, radius * 2);
		}

		/// <summary>
		/// Add the command to the internal list
		/// </summary>
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			// The circle command must come first, then its hits, then EndMeasureFeature, before
			// the feature is registered in InternalAligns.
			var command = Command;

			string idCircle = command.Get<string>(m_circle.Id);
			Point3 theoCoordCircle = LocalizeCoordinates.GetLocalTheoCoord(Command, m_circle.TheoCoord);
			Point3 theoVectCircle = LocalizeCoordinates.GetLocalTheoVector(Command, m_circle.TheoVector);
			double theoDiameterCircle = command.Get<double>(m_circle.TheoDiameter);
			Point3 measCoordCircle = LocalizeCoordinates.GetLocalTargetCoord(Command, m_circle.MeasCoord);
			Point3 measVectCircle = LocalizeCoordinates.GetLocalTargetVector(Command, m_circle.MeasVector);
			double measDiameterCircle = command.Get<double>(m_circle.MeasDiameter);
			int NbPointCircle = command.Get<int>(m_circle.NumberOfPoints.Id);

			InternalCommand = InternalCommandCreator.AddMeasureCircle(m_circle.IsVisibleInDialog, idCircle, theoCoordCircle, theoVectCircle, theoDiameterCircle, measCoordCircle, measVectCircle, measDiameterCircle, NbPointCircle);


			// Hits are read for the circle's ID; each is localized through TheoAlign and passed as
			// both its theoretical and its measured position and vector.
			var hitsInfo = new BaseHoleHits(Command, m_circle.Id);
			foreach (var quickHit in hitsInfo.Hits)
			{
				Point3 measCoord = Command.TheoAlign.GetLocalizedPoint(quickHit.Coord);
				Point3 measVector = Command.TheoAlign.GetLocalizedVector(quickHit.Vector);

				InternalCommandCreator.AddBasicHit(m_circle.IsVisibleInDialog, measCoord, measVector, measCoord, measVector);
			}

			InternalCommandCreator.EndMeasureFeature(m_circle.IsVisibleInDialog);
			command.InternalAligns.AddFeature(idCircle);
			command.InternalAligns.AddCommand(idCircle, InternalCommand);
		}

		public XmlAddToList ToSerializable()
		{
			return null;
		}

		/// <summary>
		/// Returns the circle's theoretical coordinate exactly as stored, without localization.
		/// </summary>
		public Point3 ProbePosition()
		{
			return Command.Get<Point3>(m_circle.TheoCoord);
		}

	}
}
