/*
 * Measures a square slot from a point-cloud file through the Reshaper SDK and writes the result
 * back into the command's slot data. DoExecute resolves every input by name through Command, seeds
 * the theoretical position, vectors and size in global coordinates, and lets
 * computeMeasuredSquareslotFeature overwrite those seeds by reference. The fitted values stay in
 * instance fields until DoAfterExecute removes the thickness offset and stores them in the slot's
 * measured entries. AddCommandToInternalList then reads the stored theoretical and measured data
 * back to build an internal measure command with its hits and register it with the internal
 * alignments.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Exceptions;

namespace CytaVik.QuataBex
{
	public class ExecScanEI : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Supplies the keys of every theoretical and measured slot value this class reads or
		/// writes through Command.
		/// </summary>
		private SquareSlotInfo m_slot;
		/// <summary>
		/// This and the following string fields are names resolved through Command.Get when
		/// DoExecute runs, not the parameter values themselves, so the values in effect at
		/// execution time are used.
		/// </summary>
		private string m_PointCloudName;
		private string m_SmoothingFactor;
		private string m_MaxDistBetweenPoints;
		private string m_MaxAvgDistance;
		private string m_ForceComputation;
		private string m_Cylinder1;
		private string m_Cylinder2;
		private string m_FromAbove;
		private string m_FromBelow;

		public IQuataBex Command{ private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }
		/// <summary>
		/// Working state shared between DoExecute and DoAfterExecute: seeded from the theoretical
		/// slot, overwritten by the SDK fit, then stored as the measured values.
		/// </summary>
		private Point3 xyz = new Point3();
		private Point3 ijk = new Point3();
		private Point3 i2j2k2 = new Point3();
		private double length;
		private double width;

		public ExecScanEI(SquareSlotInfo slot, string PointCloudName,
							string SmoothingFactor, string MaxDistBetweenPoints,
							string MaxAvgDistance, string ForceComputation,
							string Cylinder1, string Cylinder2,
							string FromAbove, string FromBelow)
		{
			m_slot = slot;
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

		public bool DoExecute()
		{
			// Read Inputs
			string pointCloudFileName = Command.Get<string>(m_PointCloudName);
			double SmoothingFactor = Command.Get<double>(m_SmoothingFactor);
			double MaxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
			double MaxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
			bool ForceComputation = Command.Get<bool>(m_ForceComputation);
			double Cylinder1 = Command.Get<double>(m_Cylinder1);
			double Cylinder2 = Command.Get<double>(m_Cylinder2);
			double FromAbove = Command.Get<double>(m_FromAbove); 
			double FromBelow = Command.Get<double>(m_FromBelow); 

			// The seed point is expressed in global coordinates and shifted by ApplyThickness
			// along ijk before fitting; DoAfterExecute applies RemoveThickness to the fitted
			// point, so the two calls must stay paired.
			xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
			ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
			xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);
			i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
			length = Command.Get<double>(m_slot.TheoLength);
			width = Command.Get<double>(m_slot.TheoWidth);
			
			// Tags the parameter set with the square-slot processing; the above and below
			// distances from nominal belong to this set.
			InputParameters inputParameters = new InputParameters(ProcessingName.PcdMeasSquareslot);
			inputParameters.SetValue(InputParameterId.Cylinder1Diameter, Cylinder1);
			inputParameters.SetValue(InputParameterId.Cylinder2Diameter, Cylinder2);
			inputParameters.SetValue(InputParameterId.DistanceFromNominalAbove, FromAbove);
			inputParameters.SetValue(InputParameterId.DistanceFromNominalBelow, FromBelow);
			inputParameters.SetValue(InputParameterId.MaxAllowedAveragePointsDistance, MaxAvgDistance);
			inputParameters.SetValue(InputParameterId.MaxAllowedPointsDistance, MaxDistBetweenPoints);
			inputParameters.SetValue(InputParameterId.ForceComputation, ForceComputation);
			inputParameters.SetValue(InputParameterId.SmoothingFactor, SmoothingFactor);

			// Logging options are added only when logging is enabled and the configured folder
			// already exists; otherwise no log path is passed to the SDK.
			if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
			{
				inputParameters.SetValue(InputParameterId.LogOptions, true);
				inputParameters.SetValue(InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
			}

			// The SDK overwrites xyz, ijk, i2j2k2, length and width by reference with the fitted
			// slot; with Cylinder2 at 20 the probe height argument becomes 25.
			VWMM.ExitCode err = ((IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager)
                .computeMeasuredSquareslotFeature(pointCloudFileName, inputParameters,
							Cylinder2 + 5,  // Probe position above PCD's MaxZ
							5,				// Probe position staying from the approximated plane
							ref xyz, ref ijk, ref i2j2k2,
							ref length, ref width);

			// The exit code is checked together with the ForceComputation flag; a rejected result
			// throws with the command ID prefixed, as in "ID: message", and this method stores
			// nothing.
			if (!ResharperSDK.IsResultValid(err, ForceComputation))
			{
				throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(err));
			}
			return true;
		}


		/// <summary>
		/// Relies on the fields DoExecute filled; RemoveThickness undoes the offset applied to the
		/// seed before the values are written to the slot's measured entries.
		/// </summary>
		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			xyz = ActualThicknessExtension.RemoveThickness(m_slot, Command, xyz, ijk);
			Command.Set(m_slot.MeasCoord, xyz);
			Command.Set(m_slot.MeasVector, ijk);
			Command.Set(m_slot.MeasAxisVector, i2j2k2);
			Command.Set(m_slot.MeasLength, length);
			Command.Set(m_slot.MeasWidth, width);
		}

		/// <summary>
		/// Reads the measured entries back from Command, so they reflect a scan only once
		/// DoAfterExecute has stored them. Theoretical data goes through the local theo conversions
		/// and measured data through the local target conversions.
		/// </summary>
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			IQuataBex cmd = Command;
			string id = cmd.Get<string>(m_slot.Id);

			Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_slot.TheoCoord);
			Point3 theovector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoVector);
			Point3 theoAxisVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_slot.TheoAxisVector);
			double theolength = cmd.Get<double>(m_slot.TheoLength);
			double theowidth = cmd.Get<double>(m_slot.TheoWidth);

			Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_slot.MeasCoord);
			Point3 measvector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
			Point3 measAxisVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasAxisVector);
			double measlength = cmd.Get<double>(m_slot.MeasLength);
			double measwidth = cmd.Get<double>(m_slot.MeasWidth);

			int pointsNumber = Command.Get<int>(m_slot.NumberOfPoints.Id);
			InternalCommand = InternalCommandCreator.AddMeasureSquareslot(m_slot.IsVisibleInDialog,
				id, theoCoord, theovector,
				theoAxisVector, theolength, theowidth,
				measCoord, measvector, measAxisVector,
				measlength, measwidth, pointsNumber);

			// Each stored hit is converted with TheoAlign and passed as both its theoretical and
			// its measured point and vector; EndMeasureFeature closes the feature opened by
			// AddMeasureSquareslot.
			BaseHoleHits basespheredatapoints = new BaseHoleHits(Command, m_slot.Id);
			foreach (BasicHit bi in basespheredatapoints.Hits)
			{
				Point3 xyz = Command.TheoAlign.GetLocalizedPoint(bi.Coord);
				Point3 ijk = Command.TheoAlign.GetLocalizedVector(bi.Vector);
				InternalCommandCreator.AddBasicHit(m_slot.IsVisibleInDialog, xyz, ijk, xyz, ijk);
			}
			InternalCommandCreator.EndMeasureFeature(m_slot.IsVisibleInDialog);

			// Registers the feature id first, then binds the created internal command to it.
			Command.InternalAligns.AddFeature(id);
			Command.InternalAligns.AddCommand(id, InternalCommand);
		}

		public XmlAddToList ToSerializable()
		{
			return null;
		}

		/// <summary>
		/// Returns the theoretical coordinate as stored, without the global conversion or thickness
		/// offset used in DoExecute.
		/// </summary>
		public Point3 ProbePosition()
		{
			return Command.Get<Point3>(m_slot.TheoCoord);
		}
	}
}
