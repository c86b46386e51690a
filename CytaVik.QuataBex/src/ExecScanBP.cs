/*
 * Drives a tactile surface-feature computation on a named point cloud and maps its results back
 * onto the command's point definitions. DoExecute reads the numeric settings through Command,
 * converts each point's theoretical coordinate and vector to global form and applies thickness. It
 * then sends the points to the math tools manager, which fills outputPoints. DoAfterExecute must
 * run after a successful DoExecute, because it reads outputPoints to write measured coordinates
 * and vectors back into Command. AddCommandToInternalList separately builds one internal
 * measure-point command per point in local coordinates and registers each with
 * Command.InternalAligns.
 */
using System;
using System.Collections.Generic;
using CytaVik.Scripting;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
	public class ExecScanBP : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Each tuple holds a point type, a coordinate and a vector. DoExecute hands this list by
		/// ref to the computation, and DoAfterExecute reads it, so its contents come from the
		/// latest DoExecute call.
		/// </summary>
		private List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

		/// <summary>
		/// Every value lookup, write, coordinate conversion and internal-align registration goes
		/// through this object, so it must be set before any other member is used.
		/// </summary>
		public IQuataBex Command
		{
			private get;
			set;
		}

		public IExecutionManager ExecutionManager
		{
			private get;
			set;
		}

		/// <summary>
		/// Used only by AddCommandToInternalList, where each AddMeasurePoint call returns the
		/// command stored in InternalCommand.
		/// </summary>
		public IInternalCommandListCreator InternalCommandCreator
		{
			private get;
			set;
		}

		public IGraphicsManager GraphicsMgr
		{
			private get;
			set;
		}

		/// <summary>
		/// Each AddMeasurePoint call in AddCommandToInternalList overwrites this. After a full run
		/// it holds the command created for m_EdgeMidPt, the last point added.
		/// </summary>
		public IToolkitCommand InternalCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// The point definitions carry keys (Id, TheoCoord, TheoVector, MeasCoord, MeasVector), not
		/// values. Each key is resolved through Command when a method runs.
		/// </summary>
		private BasicPointInfo m_PreProbing1;
		private BasicPointInfo m_PreProbing2;
		private BasicPointInfo m_Form1;
		private BasicPointInfo m_MidPt;
		private BasicPointInfo m_EdgeMidPt;
		/// <summary>
		/// Resolved as an int through Command. Only the value 0 adds the tangency point to the
		/// computation input and creates an internal command for it. Any other value leaves it out
		/// of both.
		/// </summary>
		private string m_CalcTngPnt;
		private BasicPointInfo m_TngPnt;
		/// <summary>
		/// Same rule as m_CalcTngPnt, applied to m_CornerTngPnt: the value 0 includes it, anything
		/// else skips it.
		/// </summary>
		private string m_CalcCornerTngPnt;
		private BasicPointInfo m_CornerTngPnt;
		private BasicPoint m_CornerPln;
		/// <summary>
		/// These strings are keys passed to Command.Get, so the actual name, diameter, factors,
		/// distances and force flag are read at execution time.
		/// </summary>
		private string m_PointCloudName;
		private string m_SphereDiameter;
		private string m_SmoothingFactor;
		private string m_MaxDistBetweenPoints;
		private string m_MaxAvgDistance;
		private string m_ForceComputation;

		/// <summary>
		/// Only stores the definitions and keys. Nothing is resolved here, so later changes to the
		/// values in Command are still picked up by DoExecute.
		/// </summary>
		public ExecScanBP(BasicPointInfo PreProbing1, BasicPointInfo PreProbing2, BasicPointInfo Form1, BasicPointInfo MidPt, BasicPointInfo EdgeMidPt, string CalcTngPnt, BasicPointInfo TngPnt,
			string CalcCornerTngPnt, BasicPointInfo CornerTngPnt, BasicPoint CornerPln, string PointCloudName, string SphereDiameter, string SmoothingFactor, string MaxDistBetweenPoints,
			string MaxAvgDistance, string ForceComputation)
		{
			this.m_PreProbing1 = PreProbing1;
			this.m_PreProbing2 = PreProbing2;
			this.m_Form1 = Form1;
			this.m_MidPt = MidPt;
			this.m_EdgeMidPt = EdgeMidPt;
			this.m_CalcTngPnt = CalcTngPnt;
			this.m_TngPnt = TngPnt;
			this.m_CalcCornerTngPnt = CalcCornerTngPnt;
			this.m_CornerTngPnt = CornerTngPnt;
			this.m_CornerPln = CornerPln;
			this.m_PointCloudName = PointCloudName;
			this.m_SphereDiameter = SphereDiameter;
			this.m_SmoothingFactor = SmoothingFactor;
			this.m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			this.m_MaxAvgDistance = MaxAvgDistance;
			this.m_ForceComputation = ForceComputation;
		}

		public bool DoExecute()
		{
			// Parameters are re-read on every call. A key that Command cannot convert to the
			// requested type fails here, before any computation starts.
			string argPcdName = Command.Get<string>(this.m_PointCloudName);
			double argSphereDiameter = Command.Get<double>(this.m_SphereDiameter);
			double argSmoothingFactor = Command.Get<double>(this.m_SmoothingFactor);
			double argMaxDistBetweenPoints = Command.Get<double>(this.m_MaxDistBetweenPoints);
			double argMaxAvgDistance = Command.Get<double>(this.m_MaxAvgDistance);
			bool argForceComputation = Command.Get<bool>(this.m_ForceComputation);

			// Each theoretical coordinate and vector is turned into a global target value. The
			// coordinates later get thickness applied, while the vectors are used unchanged.
			Point3 pre1TheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_PreProbing1.TheoCoord);
			Point3 pre1TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_PreProbing1.TheoVector);
			Point3 pre2TheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_PreProbing2.TheoCoord);
			Point3 pre2TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_PreProbing2.TheoVector);
			Point3 form1TheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_Form1.TheoCoord);
			Point3 form1TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_Form1.TheoVector);
			Point3 midTheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_MidPt.TheoCoord);
			Point3 midTheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_MidPt.TheoVector);
			Point3 edgeTheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_EdgeMidPt.TheoCoord);
			Point3 edgeTheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_EdgeMidPt.TheoVector);

			// The tangency coordinate and vector are converted even when the flag excludes the
			// point. Thickness is applied and the point is sent only inside the flag check below.
			int calcTng = Command.Get<int>(this.m_CalcTngPnt);
			Point3 tngTheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_TngPnt.TheoCoord);
			Point3 tngTheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_TngPnt.TheoVector);

			int calcCornerTng = Command.Get<int>(this.m_CalcCornerTngPnt);
			Point3 cornerTngTheoCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_CornerTngPnt.TheoCoord);
			Point3 cornerTngTheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_CornerTngPnt.TheoVector);

			Point3 cornerPlnCoord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_CornerPln.Coord);
			Point3 cornerPlnVector = LocalizeCoordinates.GetGlobalTargetVector(Command, this.m_CornerPln.Vector);

			// The cloud search radius is half the sphere diameter plus 4.0. For example, a
			// diameter of 6.0 gives 3.0 + 4.0 = 7.0.
			double searchRadiusCloud = (0.5 * argSphereDiameter) + 4.0;

			// The parameter set for the computation is built from the resolved settings.
			// ForceComputation is also reused later in the validity check.
			InputParameters inParameters = new InputParameters(ProcessingName.TactilSurfaceFeatures);
			inParameters.SetValue(InputParameterId.SphereDiameter, argSphereDiameter);
			inParameters.SetValue(InputParameterId.MaxAvgDist, argMaxAvgDistance);
			inParameters.SetValue(InputParameterId.MaxDistBetweenTwoAdjPoints, argMaxDistBetweenPoints);
			inParameters.SetValue(InputParameterId.ForceComputation, argForceComputation);
			inParameters.SetValue(InputParameterId.SmoothingFactor, argSmoothingFactor);

			// Logging keys are set only when logging is enabled and the configured directory
			// exists. Otherwise the parameters carry no logging entries.
			if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
			{
				inParameters.SetValue(InputParameterId.IsEnableLogging, true);
				inParameters.SetValue(InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
			}

			List<Tuple<SurfacePointTypeId, Point3, Point3>> inPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();
			// ApplyThickness shifts each coordinate using its vector. SetMeasValues later calls
			// RemoveThickness on the returned coordinates, so the two steps must stay paired for
			// every point that is sent.
			pre1TheoCoord = this.m_PreProbing1.ApplyThickness(Command, pre1TheoCoord, pre1TheoVector);
			pre2TheoCoord = this.m_PreProbing2.ApplyThickness(Command, pre2TheoCoord, pre2TheoVector);
			form1TheoCoord = this.m_Form1.ApplyThickness(Command, form1TheoCoord, form1TheoVector);
			midTheoCoord = this.m_MidPt.ApplyThickness(Command, midTheoCoord, midTheoVector);
			edgeTheoCoord = this.m_EdgeMidPt.ApplyThickness(Command, edgeTheoCoord, edgeTheoVector);
			// Results from an earlier run are cleared before the new computation, so stale points
			// are not written back if the call fails.
			outputPoints.Clear();
			// Input order is: the five mandatory points, then the optional tangency and corner
			// tangency points, then EdgePoint last.
			inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
				SurfacePointTypeId.PreScanningPoint1, pre1TheoCoord, pre1TheoVector));
			inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
				SurfacePointTypeId.PreScanningPoint2, pre2TheoCoord, pre2TheoVector));
			inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
				SurfacePointTypeId.ScanningFormPoint, form1TheoCoord, form1TheoVector));
			inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
				SurfacePointTypeId.ProbingPoint, midTheoCoord, midTheoVector));
			// m_EdgeMidPt is sent twice with the same thickened coordinate and vector: once here
			// as GeometricCenterPoint and once as EdgePoint below.
			inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
				SurfacePointTypeId.GeometricCenterPoint, edgeTheoCoord, edgeTheoVector));

			// Only a flag value of 0 includes the tangency point. With any other value, six or
			// seven points are sent instead of eight, depending on the corner flag.
			if (calcTng == 0)
			{
				tngTheoCoord = this.m_TngPnt.ApplyThickness(Command, tngTheoCoord, tngTheoVector);
				inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
					SurfacePointTypeId.TangencyPoint, tngTheoCoord, tngTheoVector));
			}

			// Only a flag value of 0 includes the corner tangency point; the rule is independent
			// of the tangency flag.
			if (calcCornerTng == 0)
			{
				cornerTngTheoCoord = this.m_CornerTngPnt.ApplyThickness(Command, cornerTngTheoCoord, cornerTngTheoVector);
				inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
					SurfacePointTypeId.ProbingPointCornerTangencyPoint, cornerTngTheoCoord, cornerTngTheoVector));
			}

			// This second entry for m_EdgeMidPt is ignored when results come back, because
			// DoAfterExecute takes no action for EdgePoint.
			inPoints.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(
				SurfacePointTypeId.EdgePoint, edgeTheoCoord, edgeTheoVector));

			// CommandManager is cast to IToolkitManager and MathToolsManager to IReshaperSDK. A
			// manager that does not implement these interfaces makes the cast throw
			// InvalidCastException. outputPoints is passed by ref and receives the computed
			// points.
			ExitCode outError = ((IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager).computeExtendedSurfacePointFeature(
				argPcdName, inParameters, searchRadiusCloud, 2.0, inPoints, ref outputPoints);
			// The force flag is passed to both the computation and the validity check. Any result
			// judged invalid throws an ExecutionException prefixed with the command ID, so
			// DoAfterExecute should not run on its output.
			if (!ResharperSDK.IsResultValid(outError, argForceComputation))
			{
				throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(outError));
			}

			// Reached only when the computation result is accepted; every failure path throws
			// instead of returning false.
			return true;
		}

		/// <summary>
		/// i_ExecutionData is not read. Each returned point type is matched to the field it came
		/// from. An empty outputPoints list writes nothing. An unknown type throws partway through
		/// the loop, after the earlier points have already been written.
		/// </summary>
		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			foreach (Tuple<SurfacePointTypeId, Point3, Point3> outPoint in outputPoints)
			{
				switch (outPoint.Item1)
				{
					case SurfacePointTypeId.PreScanningPoint1:
						this.SetMeasValues(this.m_PreProbing1, outPoint.Item2, outPoint.Item3);
						break;
					case SurfacePointTypeId.PreScanningPoint2:
						this.SetMeasValues(this.m_PreProbing2, outPoint.Item2, outPoint.Item3);
						break;
					case SurfacePointTypeId.ScanningFormPoint:
						this.SetMeasValues(this.m_Form1, outPoint.Item2, outPoint.Item3);
						break;
					case SurfacePointTypeId.ProbingPoint:
						this.SetMeasValues(this.m_MidPt, outPoint.Item2, outPoint.Item3);
						break;
					case SurfacePointTypeId.GeometricCenterPoint:
						this.SetMeasValues(this.m_EdgeMidPt, outPoint.Item2, outPoint.Item3);
						break;
					case SurfacePointTypeId.TangencyPoint:
						this.SetMeasValues(this.m_TngPnt, outPoint.Item2, outPoint.Item3);
						break;
					case SurfacePointTypeId.ProbingPointCornerTangencyPoint:
						this.SetMeasValues(this.m_CornerTngPnt, outPoint.Item2, outPoint.Item3);
						break;
					// EdgePoint results are dropped, because m_EdgeMidPt already receives its
					// measured values from the GeometricCenterPoint entry.
					case SurfacePointTypeId.EdgePoint:
						break;
					default:
						throw new ExecutionException(Command.ID + ": unknown return value");
				}
			}
		}

		/// <summary>
		/// Reverses the thickness offset applied in DoExecute, using the measured vector, before
		/// storing the coordinate. The vector itself is written unchanged.
		/// </summary>
		private void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
		{
			measCoord = point.RemoveThickness(Command, measCoord, measVect);
			Command.Set(point.MeasCoord, measCoord);
			Command.Set(point.MeasVector, measVect);
		}

		/// <summary>
		/// Creates one internal measure point per point definition in this order: pre-probing 1,
		/// pre-probing 2, form point, mid point, then tangency and corner tangency if their flags
		/// are 0, and edge mid point last. Each point is registered as a feature and a command
		/// under its resolved ID.
		/// </summary>
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			IDataDictionaryBase cmd = Command;

			string id1 = cmd.Get<string>(this.m_PreProbing1.Id);
			// Unlike DoExecute, these values use local conversions and include the measured
			// coordinate and vector written back by DoAfterExecute.
			Point3 theoCoord1 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_PreProbing1.TheoCoord);
			Point3 theo1 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_PreProbing1.TheoVector);
			Point3 meas1 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_PreProbing1.MeasCoord);
			Point3 measVect1 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_PreProbing1.MeasVector);
			Point3 make1;
			double actThick1 = 0.0;
			// For a MeasurePointInfo, the report vector (if set) is used as the make vector, and
			// the actual thickness is read from its ActualThickness key. Other point types use a
			// copy of the theoretical vector and a thickness of 0.0.
			if (this.m_PreProbing1 is MeasurePointInfo)
			{
				if ((this.m_PreProbing1 as MeasurePointInfo).ReportVector != null)
					make1 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_PreProbing1 as MeasurePointInfo).ReportVector);
				else
					make1 = new Point3(theo1);
				actThick1 = cmd.GetActualThickness((this.m_PreProbing1 as MeasurePointInfo).ActualThickness.Id);
			}
			else
				make1 = new Point3(theo1);

			// Each call replaces InternalCommand, so the value that is registered next belongs to
			// this point.
			this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
				this.m_PreProbing1.IsVisibleInDialog, id1, theoCoord1, theo1, make1, meas1, measVect1, actThick1);
			// The feature is added before the command is attached under the same ID.
			Command.InternalAligns.AddFeature(id1);
			Command.InternalAligns.AddCommand(id1, this.InternalCommand);

			string id2 = cmd.Get<string>(this.m_PreProbing2.Id);
			Point3 theoCoord2 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_PreProbing2.TheoCoord);
			Point3 theo2 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_PreProbing2.TheoVector);
			Point3 meas2 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_PreProbing2.MeasCoord);
			Point3 measVect2 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_PreProbing2.MeasVector);
			Point3 make2;
			double actThick2 = 0.0;
			if (this.m_PreProbing2 is MeasurePointInfo)
			{
				if ((this.m_PreProbing2 as MeasurePointInfo).ReportVector != null)
					make2 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_PreProbing2 as MeasurePointInfo).ReportVector);
				else
					make2 = new Point3(theo2);
				actThick2 = cmd.GetActualThickness((this.m_PreProbing2 as MeasurePointInfo).ActualThickness.Id);
			}
			else
				make2 = new Point3(theo2);

			this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
				this.m_PreProbing2.IsVisibleInDialog, id2, theoCoord2, theo2, make2, meas2, measVect2, actThick2);
			Command.InternalAligns.AddFeature(id2);
			Command.InternalAligns.AddCommand(id2, this.InternalCommand);

			string id3 = cmd.Get<string>(this.m_Form1.Id);
			Point3 theoCoord3 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_Form1.TheoCoord);
			Point3 theo3 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_Form1.TheoVector);
			Point3 meas3 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_Form1.MeasCoord);
			Point3 measVect3 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_Form1.MeasVector);
			Point3 make3;
			double actThick3 = 0.0;
			if (this.m_Form1 is MeasurePointInfo)
			{
				if ((this.m_Form1 as MeasurePointInfo).ReportVector != null)
					make3 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_Form1 as MeasurePointInfo).ReportVector);
				else
					make3 = new Point3(theo3);
				actThick3 = cmd.GetActualThickness((this.m_Form1 as MeasurePointInfo).ActualThickness.Id);
			}
			else
				make3 = new Point3(theo3);

			this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
				this.m_Form1.IsVisibleInDialog, id3, theoCoord3, theo3, make3, meas3, measVect3, actThick3);
			Command.InternalAligns.AddFeature(id3);
			Command.InternalAligns.AddCommand(id3, this.InternalCommand);

			string id4 = cmd.Get<string>(this.m_MidPt.Id);
			Point3 theoCoord4 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_MidPt.TheoCoord);
			Point3 theo4 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_MidPt.TheoVector);
			Point3 meas4 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_MidPt.MeasCoord);
			Point3 measVect4 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_MidPt.MeasVector);
			Point3 make4;
			double actThick4 = 0.0;
			if (this.m_MidPt is MeasurePointInfo)
			{
				if ((this.m_MidPt as MeasurePointInfo).ReportVector != null)
					make4 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_MidPt as MeasurePointInfo).ReportVector);
				else
					make4 = new Point3(theo4);
				actThick4 = cmd.GetActualThickness((this.m_MidPt as MeasurePointInfo).ActualThickness.Id);
			}
			else
				make4 = new Point3(theo4);

			this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
				this.m_MidPt.IsVisibleInDialog, id4, theoCoord4, theo4, make4, meas4, measVect4, actThick4);
			Command.InternalAligns.AddFeature(id4);
			Command.InternalAligns.AddCommand(id4, this.InternalCommand);

			// The flag is read from Command again here, so the tangency point is included
			// according to the value at the time of this call.
			if (cmd.Get<int>(this.m_CalcTngPnt) == 0)
			{
				string id5 = cmd.Get<string>(this.m_TngPnt.Id);
				Point3 theoCoord5 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_TngPnt.TheoCoord);
				Point3 theo5 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_TngPnt.TheoVector);
				Point3 meas5 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_TngPnt.MeasCoord);
				Point3 measVect5 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_TngPnt.MeasVector);
				Point3 make5;
				double actThick5 = 0.0;
				if (this.m_TngPnt is MeasurePointInfo)
				{
					if ((this.m_TngPnt as MeasurePointInfo).ReportVector != null)
						make5 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_TngPnt as MeasurePointInfo).ReportVector);
					else
						make5 = new Point3(theo5);
					actThick5 = cmd.GetActualThickness((this.m_TngPnt as MeasurePointInfo).ActualThickness.Id);
				}
				else
					make5 = new Point3(theo5);

				this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
					this.m_TngPnt.IsVisibleInDialog, id5, theoCoord5, theo5, make5, meas5, measVect5, actThick5);
				Command.InternalAligns.AddFeature(id5);
				Command.InternalAligns.AddCommand(id5, this.InternalCommand);
			}
			// The corner tangency flag is also read again at this point; the value 0 includes the
			// point and anything else skips it.
			if (cmd.Get<int>(this.m_CalcCornerTngPnt) == 0)
			{
				string id5_2 = cmd.Get<string>(this.m_CornerTngPnt.Id);
				Point3 theoCoord5_2 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_CornerTngPnt.TheoCoord);
				Point3 theo5_2 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_CornerTngPnt.TheoVector);
				Point3 meas5_2 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_CornerTngPnt.MeasCoord);
				Point3 measVect5_2 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_CornerTngPnt.MeasVector);
				Point3 make5_2;
				double actThick5_2 = 0.0;
				if (this.m_CornerTngPnt is MeasurePointInfo)
				{
					if ((this.m_CornerTngPnt as MeasurePointInfo).ReportVector != null)
						make5_2 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_CornerTngPnt as MeasurePointInfo).ReportVector);
					else
						make5_2 = new Point3(theo5_2);
					actThick5_2 = cmd.GetActualThickness((this.m_CornerTngPnt as MeasurePointInfo).ActualThickness.Id);
				}
				else
					make5_2 = new Point3(theo5_2);

				this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
					this.m_CornerTngPnt.IsVisibleInDialog, id5_2, theoCoord5_2, theo5_2, make5_2, meas5_2, measVect5_2, actThick5_2);
				Command.InternalAligns.AddFeature(id5_2);
				Command.InternalAligns.AddCommand(id5_2, this.InternalCommand);
			}

			// Last of the points, so the InternalCommand that remains after this method is the one
			// created for the edge mid point.
			string id6 = cmd.Get<string>(this.m_EdgeMidPt.Id);
			Point3 theoCoord6 = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_EdgeMidPt.TheoCoord);
			Point3 theo6 = LocalizeCoordinates.GetLocalTheoVector(Command, this.m_EdgeMidPt.TheoVector);
			Point3 meas6 = LocalizeCoordinates.GetLocalTargetCoord(Command, this.m_EdgeMidPt.MeasCoord);
			Point3 measVect6 = LocalizeCoordinates.GetLocalTargetVector(Command, this.m_EdgeMidPt.MeasVector);
			double actThick6 = 0.0;
			Point3 make6;
			if (this.m_EdgeMidPt is MeasurePointInfo)
			{
				if ((this.m_EdgeMidPt as MeasurePointInfo).ReportVector != null)
					make6 = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_EdgeMidPt as MeasurePointInfo).ReportVector);
				else
					make6 = new Point3(theo6);
				actThick6 = cmd.GetActualThickness((this.m_EdgeMidPt as MeasurePointInfo).ActualThickness.Id);
			}
			else
				make6 = new Point3(theo6);

			this.InternalCommand = this.InternalCommandCreator.AddMeasurePoint(
				this.m_EdgeMidPt.IsVisibleInDialog, id6, theoCoord6, theo6, make6, meas6, measVect6, actThick6);
			Command.InternalAligns.AddFeature(id6);
			Command.InternalAligns.AddCommand(id6, this.InternalCommand);
		}

		public XmlAddToList ToSerializable()
		{
			return null;
		}

		/// <summary>
		/// Returns the first pre-probing point's theoretical coordinate exactly as stored in
		/// Command. No global conversion or thickness offset is applied, unlike the value DoExecute
		/// sends.
		/// </summary>
		public Point3 ProbePosition()
		{
			return Command.Get<Point3>(this.m_PreProbing1.TheoCoord);
		}
	}
}
