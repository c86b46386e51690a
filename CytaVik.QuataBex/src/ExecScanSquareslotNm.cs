/*
 * Measures a square slot from a point cloud file with the ESF_SCAN_MEASURE_SQUARESLOT_NM
 * processing and stores the result in the command's data. DoExecute reads its settings by name
 * through Command and passes the globally placed, thickness-adjusted theoretical slot by reference
 * to computeMeasuredSquareslotFeature. It throws ExecutionException on an unaccepted exit code,
 * and otherwise shifts the returned center back along the normal by ActlThickness. The results
 * stay in fields until DoAfterExecute runs RemoveThickness and writes the measured keys, so it
 * must follow DoExecute. AddCommandToInternalList builds and registers the matching internal
 * measure command with one hit per stored hole hit.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Managers;
using CytaVik.Scripting;
using CytaVik.QuataBex.Attributes;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// ExecScanSquareslotNm define an execution of a scanned square slot.<BR></BR>
	/// </summary>
	public class ExecScanSquareslotNm : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Each string field is a key resolved through Command.Get when DoExecute runs, not the
		/// value itself.
		/// </summary>
		private SquareSlotInfo   m_slot;
		private string                  m_PointCloudName;
		private string                m_SmoothingFactor;
		private string          m_MaxDistBetweenPoints;
		private string               m_MaxAvgDistance;
		private string              m_ForceComputation;
		private string                     m_Cylinder1;
		private string                     m_Cylinder2;
		
		/// <summary>
		/// These start as the theoretical length and width, receive the computed values by
		/// reference, and are written out by DoAfterExecute.
		/// </summary>
		private double length;
		private double width;

		/// <summary>
		/// Set from outside only. It must be assigned before any method is called, because all of
		/// them read through it.
		/// </summary>
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }


		public IToolkitCommand InternalCommand { get; private set; }

		/// <summary>
		/// Center, normal and axis shared between DoExecute, which fills and computes them, and
		/// DoAfterExecute, which stores them.
		/// </summary>
		Point3 xyz = new Point3();
		Point3 ijk = new Point3();
		Point3 i2j2k2 = new Point3();

		
		public ExecScanSquareslotNm(SquareSlotInfo slot,
			string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints,
			string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
		{
			m_slot = slot;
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
			string pcdfile = Command.Get<string>(m_PointCloudName);
			double sf = Command.Get<double>(m_SmoothingFactor);
			double md = Command.Get<double>(m_MaxDistBetweenPoints);
			double ma = Command.Get<double>(m_MaxAvgDistance);
			bool force = Command.Get<bool>(m_ForceComputation);
			
			double c1 = Command.Get<double>(m_Cylinder1);
			double c2 = Command.Get<double>(m_Cylinder2);

			xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
			ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
			// ApplyThickness uses the freshly resolved normal, so ijk must be read first.
			xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);
		
			i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
			length = Command.Get<double>(m_slot.TheoLength);
			width = Command.Get<double>(m_slot.TheoWidth);

			// This processing takes no above or below distances. Only the cylinder diameters and
			// the fitting limits are supplied.
			InputParameters i_parameters = new InputParameters(VWMM.ProcessingName.ESF_SCAN_MEASURE_SQUARESLOT_NM);

			i_parameters.SetValue(VWMM.InputParameterId.CYLINDER_DIAMETER_1, c1);
			i_parameters.SetValue(VWMM.InputParameterId.CYLINDER_DIAMETER_2, c2);
			i_parameters.SetValue(VWMM.InputParameterId.MAX_AVERAGE_DISTANCE, ma);
			i_parameters.SetValue(VWMM.InputParameterId.MAX_DISTANCE_BETWEEN_POINTS, md);
			i_parameters.SetValue(VWMM.InputParameterId.APPLY_ONLY_ON_PROVIDED_FEATURE_VALUES, force);
			i_parameters.SetValue(VWMM.InputParameterId.SMOOTHING_FACTOR, sf);
			// The external attribute flag is always sent explicitly as false.
			i_parameters.SetValue(VWMM.InputParameterId.IS_EXTERNAL_ATTRIBUTE, false);
			if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
			{
				i_parameters.SetValue(VWMM.InputParameterId.IS_LOGGING_NEEDED, true);
				i_parameters.SetValue(VWMM.InputParameterId.LOGGING_PATH, Command.AppDefaults.LoggingOpticalMeasurementPath);
			}

			// The by-reference values go in as theoretical values and come back as what the
			// computation writes. The literal extents follow c2; for example, c2 = 8 gives 13 and
			// 5.
			VWMM.ExitCode result = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredSquareslotFeature(pcdfile, i_parameters,
				c2 + 5, 5,                                  // from FEATURE_TO_CLOUD_ALIGNMENT
				ref xyz, ref ijk, ref i2j2k2, ref length, ref width);

			// The force flag takes part in deciding whether the exit code is accepted. Failures
			// carry the command ID in the message.
			if (!ResharperSDK.IsResultValid(result, force))
			{
				throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(result));
			}
			// ActlThickness is measured along ijk vector.
			double ThicknessValue = Command.Get<double>("ActlThickness");
			// The correction runs only after a valid result. For example, with ActlThickness 2,
			// ijk (0, 0, 1) and xyz (10, 20, 5), xyz becomes (10, 20, 3).
			xyz -= ThicknessValue * ijk;

			return true;
		}

		/// <summary>
		/// Last internal method of some commands to update dictionary after normal execution finished.
		/// This is intended to reverse un-intended normalization.
		/// Last changes to dictionary before given back hand to the ExecutionHandler for process drawing and report.
		/// </summary>
		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			// RemoveThickness works on the center already shifted in DoExecute, so both
			// adjustments are in effect, in that order, before the center is stored.
			xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);

			Command.Set(m_slot.MeasCoord, xyz);
			Command.Set(m_slot.MeasVector, ijk);
			Command.Set(m_slot.MeasAxisVector, i2j2k2);
			Command.Set(m_slot.MeasLength, length);
			Command.Set(m_slot.MeasWidth, width);
		}

		/// <summary>
		/// Trainsform started command to an internal command list.
		/// </summary>
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			IQuataBex myCommand = Command;
			string Id = myCommand.Get<string>(m_slot.Id);

			// Theoretical values are localized with the Theo calls and measured ones with the
			// Target calls, so the internal command receives local coordinates for both.
			Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
			Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
			Point3 TheoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
			
			double TheoLength = myCommand.Get<double>(m_slot.TheoLength);
			double TheoWidth = myCommand.Get<double>(m_slot.TheoWidth);

			Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
			Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
			Point3 MeasAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
			
			double MeasLength = myCommand.Get<double>(m_slot.MeasLength);
			double MeasWidth = myCommand.Get<double>(m_slot.MeasWidth);
			int numPoints = myCommand.Get<int>(m_slot.NumberOfPoints.Id);

			InternalCommand = InternalCommandCreator.AddMeasureSquareslot(m_slot.IsVisibleInDialog, Id,
				TheoCoord, TheoVector, TheoAxisVector, TheoLength, TheoWidth,
				MeasCoord, MeasVector, MeasAxisVector, MeasLength, MeasWidth, numPoints);

			BaseHoleHits hh = new BaseHoleHits(Command, m_slot.Id);
			// Every stored hole hit is added as a basic hit, with its theoretical values filling
			// both the nominal and the actual arguments.
			foreach (BasicHit bh in hh.Hits)
			{
				Point3 TheoHitCoord = Command.TheoAlign.GetLocalizedPoint(bh.Coord);
				Point3 TheoHitVector = Command.TheoAlign.GetLocalizedVector(bh.Vector);
				// no actual values yet.
				InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, TheoHitCoord, TheoHitVector, TheoHitCoord, TheoHitVector);
			}
			// Ends the feature once all hits are in. The Id is then registered as a feature before
			// the command is attached to it.
			InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);
			Command.InternalAligns.AddFeature(Id);
			Command.InternalAligns.AddCommand(Id, InternalCommand);
		}

		public XmlAddToList ToSerializable()
		{
			return null;
		}

		public Point3 ProbePosition()
		{
			// Returns the stored theoretical coordinate directly, without localization or
			// thickness.
			return Command.Get<Point3>(m_slot.TheoCoord);
		}
	}
}
