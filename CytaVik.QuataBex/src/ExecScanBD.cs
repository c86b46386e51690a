/*
 * Runs a scan-based measurement of four surface points, a side point and a corner intersection on
 * a named point cloud, and stores the measured results back on the command. DoExecute reads the
 * parameter keys through Command and converts each theoretical point to global target values. It
 * offsets four of them by material thickness and passes everything to the reshaper SDK, which
 * fills the shared outputPoints list. DoAfterExecute then walks that list and writes each measured
 * point back with the thickness removed. AddCommandToInternalList builds one internal
 * measure-point command per point from local theoretical and measured values and registers it in
 * InternalAligns.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.MathTools;
using System.IO;
using CytaVik.Toolkit.Graphics;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// The class stores only point definitions and parameter keys; every value is read from Command
	/// when a method runs, so the injected properties must be set before any method is called.
	/// </summary>
	public class ExecScanBD
		: IExecutionToolkitCommand,
		  IScriptingCommand,
		  IAfterExecutableToolkitCommand,
		  ICommandMoveProbe
	{
		/// <summary>
		/// Point definitions whose TheoCoord, TheoVector, MeasCoord and MeasVector members are keys
		/// used with Command lookups and Command.Set; the corner plane uses only its Coord and
		/// Vector keys.
		/// </summary>
		private BasicPointInfo m_PreProbing1;
		private BasicPointInfo m_PreProbing2;
		private BasicPointInfo m_Form1;
		private BasicPointInfo m_Form2;
		private BasicPointInfo m_CornerPt;
		private BasicPoint     m_CornerPln;
					
		/// <summary>
		/// These are keys of the scan parameters, not their values; DoExecute converts each with
		/// Command.Get&lt;T&gt; to a string, double or bool at execution time.
		/// </summary>
		private string m_PointCloudName;
		private string m_SphereDiameter;
		private string m_SmoothingFactor;
		private string m_MaxDistBetweenPoints;
		private string m_MaxAvgDistance;
		private string m_ForceComputation;

		/// <summary>
		/// Setters are public and getters private, so these collaborators are injected from outside
		/// and only used inside this class.
		/// </summary>
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; } 
		/// <summary>
		/// Holds the command made by the most recent AddMeasurePoint call, so after
		/// AddCommandToInternalList it refers to the corner point's command.
		/// </summary>
		public IToolkitCommand InternalCommand { get; private set; }
		
		public ExecScanBD(BasicPointInfo PreProbing1, BasicPointInfo PreProbing2, BasicPointInfo Form1, BasicPointInfo Form2, BasicPointInfo CornerPt, BasicPoint CornerPln,
		                                  string PointCloudName, string SphereDiameter, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation)
		{
			m_PreProbing1 = PreProbing1;
			m_PreProbing2 = PreProbing2;
			m_Form1 = Form1;
			m_Form2 = Form2;
			m_CornerPt = CornerPt;
			m_CornerPln = CornerPln;

			m_PointCloudName = PointCloudName;
			m_SphereDiameter = SphereDiameter;
			m_SmoothingFactor = SmoothingFactor;
			m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			m_MaxAvgDistance = MaxAvgDistance;
			m_ForceComputation = ForceComputation;
		}

		public bool DoExecute()
		{
			string pointCloudName = Command.Get<string>(m_PointCloudName);

			double sphereDiameter = Command.Get<double>(m_SphereDiameter);
			double smoothingFactor = Command.Get<double>(m_SmoothingFactor);
			double maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
			double maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
			bool forceComputation = Command.Get<bool>(m_ForceComputation);

			// Each theoretical coordinate and vector is converted to a global target value before
			// it is sent to the reshaper.
			Point3 preProbing1TargetCoords = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing1.TheoCoord);
			Point3 preProbing1TargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing1.TheoVector);

			Point3 preProbing2TargetCoords = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_PreProbing2.TheoCoord);
			Point3 preProbing2TargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_PreProbing2.TheoVector);

			Point3 form1TargetCoords = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form1.TheoCoord);
			Point3 form1TargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form1.TheoVector);

			Point3 form2TargetCoords = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Form2.TheoCoord);
			Point3 form2TargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Form2.TheoVector);

			Point3 cornerPtTargetCoords = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_CornerPt.TheoCoord);
			Point3 cornerPtTargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_CornerPt.TheoVector);

			Point3 cornerPlnTargetCoords = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_CornerPln.Coord);
			Point3 cornerPlnTargetVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_CornerPln.Vector);

			// The tolerance is half the sphere diameter plus 4, so a sphere diameter of 6 gives 6
			// / 2 + 4 = 7.
			double maxTolerance = sphereDiameter / 2d + 4d;

			// Collects the scan settings for the ExtendedSurface2 processing; the tolerance is not
			// stored here but passed separately to the compute call.
			var inputParams = new InputParameters(ProcessingName.ExtendedSurface2);
			inputParams.SetValue(InputParameterId.IT_SphereDiameter, sphereDiameter);
			inputParams.SetValue(InputParameterId.IT_MaxAvgDistance, maxAvgDistance);
			inputParams.SetValue(InputParameterId.IT_MaxDistBetweenPoints, maxDistBetweenPoints);

			inputParams.SetValue(InputParameterId.IT_ForceComputation, forceComputation);
			inputParams.SetValue(InputParameterId.IT_SmoothingFactor, smoothingFactor);
						
			// FPLAUT-852 : Check if Topmill4i logging is activated
			if ((this.Command.AppDefaults.EnableLoggingOpticalMeasurement) &&
			    Directory.Exists(this.Command.AppDefaults.LoggingOpticalMeasurementPath))
			{
				// Log data is requested only when logging is enabled and the configured directory
				// already exists; otherwise the flag is left unset and no error is raised.
				inputParams.SetValue(InputParameterId.IT_Tm4iSaveLogData, true);
				inputParams.SetValue(InputParameterId.IT_Tm4iLogDataPath, this.Command.AppDefaults.LoggingOpticalMeasurementPath);
			}
						
			var pointsToEvaluate = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

			// Only the two pre-probing points and the two form points are offset by thickness; the
			// corner point goes to the reshaper as localized. SetMeasValues removes the offset
			// from the measured values afterwards.
			preProbing1TargetCoords = m_PreProbing1.ApplyThickness(this.Command, preProbing1TargetCoords, preProbing1TargetVector);
			preProbing2TargetCoords = m_PreProbing2.ApplyThickness(this.Command, preProbing2TargetCoords, preProbing2TargetVector);
			form1TargetCoords = m_Form1.ApplyThickness(this.Command, form1TargetCoords, form1TargetVector);
			form2TargetCoords = m_Form2.ApplyThickness(this.Command, form2TargetCoords, form2TargetVector);

			// The list is emptied so that results from an earlier run are not left in what
			// DoAfterExecute reads; it is also passed by ref, so the reshaper may replace it.
			outputPoints.Clear();
			pointsToEvaluate.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.FirstProbing, preProbing1TargetCoords, preProbing1TargetVector));
			pointsToEvaluate.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SecondProbing, preProbing2TargetCoords, preProbing2TargetVector));

			pointsToEvaluate.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.FirstForm, form1TargetCoords, form1TargetVector));
			pointsToEvaluate.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SecondForm, form2TargetCoords, form2TargetVector));
			
			pointsToEvaluate.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.SidePoint, cornerPtTargetCoords, cornerPtTargetVector));
			// The corner intersection entry reuses the corner point coordinates but carries the
			// corner plane vector, and its result is not written back.
			pointsToEvaluate.Add(new Tuple<SurfacePointTypeId, Point3, Point3>(SurfacePointTypeId.CornerIntersection, cornerPtTargetCoords, cornerPlnTargetVector));

			// The math tools manager is cast to the SDK interface, and an InvalidCastException
			// follows if it does not implement it.
			IReshaperSDK reshaper = (IReshaperSDK)((IToolkitManager)Command.CommandManager).PartProgramManager.MathToolsManager;
			ExitCode status = reshaper.computeExtendedSurfacePointFeature(pointCloudName, inputParams, maxTolerance, 2, pointsToEvaluate, ref outputPoints);
			// Validity depends on both the status and forceComputation; an invalid result aborts
			// with an ExecutionException built from the command ID and the SDK error text,
			// otherwise DoExecute returns true.
			if (!ResharperSDK.IsResultValid(status, forceComputation))
			{
				throw new ExecutionException(Command.ID + ": " + ResharperSDK.GetErrorString(status));
			}

			return true;
		}

		/// <summary>
		/// Shared between DoExecute, which fills it, and DoAfterExecute, which reads it; each tuple
		/// holds the point type, the measured coordinate and the measured vector.
		/// </summary>
		List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints = new List<Tuple<SurfacePointTypeId, Point3, Point3>>();

		void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
		{
			// Each result is routed to its point by type id rather than by position, so the order
			// of the returned list does not matter.
			foreach (var point in outputPoints)
			{
				switch (point.Item1)
				{
					case SurfacePointTypeId.FirstProbing:
					{
						SetMeasValues(m_PreProbing1, point.Item2, point.Item3);
						break;
					}
					case SurfacePointTypeId.SecondProbing:
					{
						SetMeasValues(m_PreProbing2, point.Item2, point.Item3);
						break;
					}
					case SurfacePointTypeId.FirstForm:
					{
						SetMeasValues(m_Form1, point.Item2, point.Item3);
						break;
					}
					case SurfacePointTypeId.SecondForm:
					{
						SetMeasValues(m_Form2, point.Item2, point.Item3);
						break;
					}
					case SurfacePointTypeId.SidePoint:
					{
						SetMeasValues(m_CornerPt, point.Item2, point.Item3);
						break;
					}
					case SurfacePointTypeId.CornerIntersection:
					{
						// The corner intersection result is ignored here, and no field receives
						// it.
						break;
					}
					default:
					{
						// Any type id other than the six handled ones aborts the whole write-back,
						// even if earlier points were already stored.
						throw new ExecutionException(Command.ID + ": unknown return value");
					}
				}
			}
		}

		/// <summary>
		/// Converts a measured result back to the reported surface and stores the coordinate and
		/// vector under the point's measured keys; the vector is stored unchanged.
		/// </summary>
		void SetMeasValues(BasicPointInfo point, Point3 measCoord, Point3 measVect)
		{
			// FPLAUT-930: this is the way to recompute measured coordinates to have the ones of the reported point
			measCoord = point.RemoveThickness(this.Command, measCoord, measVect);

			// scan multiple point and feature saved in initial workplance for scban, no transformation
			this.Command.Set(point.MeasCoord, measCoord);
			this.Command.Set(point.MeasVector, measVect);
		}

		/// <summary>
		/// Builds an internal measure-point command for each of five points, in the order
		/// pre-probing 1, pre-probing 2, form 1, form 2 and corner point, and registers each in
		/// InternalAligns under its name.
		/// </summary>
		public void AddCommandToInternalList(bool CreatePCDCommand)
		{
			IDataDictionaryBase dataDictionaryBase = Command;

			//pp 1/2
			string name = dataDictionaryBase.Get<string>(m_PreProbing1.Id);

			// Theoretical and measured values are converted to local coordinates here, while
			// DoExecute works in global ones; the measured values are the entries SetMeasValues
			// stored.
			Point3 theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing1.TheoCoord);
			Point3 theoVec   = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing1.TheoVector);
			Point3 measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing1.MeasCoord);
			Point3 measVec   = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing1.MeasVector);
			// These start as null and zero, so a plain BasicPointInfo gets zero thickness and a
			// report vector built from its theoretical vector.
			Point3 reportVec = null;
			double actualThickness = 0;

			// Only MeasurePointInfo carries a report vector and an actual thickness; when its
			// report vector is null, one is built from the theoretical vector instead.
			if (m_PreProbing1 is MeasurePointInfo)
			{
				//report vector only for MeasurePointInfo
				if ((m_PreProbing1 as MeasurePointInfo).ReportVector != null)
				{
					reportVec = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing1 as MeasurePointInfo).ReportVector);
				}
				else
				{
					reportVec = new Point3(theoVec);
				}
				actualThickness = dataDictionaryBase.GetActualThickness((m_PreProbing1 as MeasurePointInfo).ActualThickness.Id);
			}
			else
			{
				reportVec = new Point3(theoVec);
			}
							
			InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing1.IsVisibleInDialog, name, theoCoord, theoVec, reportVec, measCoord, measVec, actualThickness);

			//********** InternalAligns ************************
			Command.InternalAligns.AddFeature(name);
			// The feature is added first and the command is then attached to it under the same
			// name.
			Command.InternalAligns.AddCommand(name, InternalCommand);

			//pp 2/2
			name = dataDictionaryBase.Get<string>(m_PreProbing2.Id);

			// The remaining blocks repeat the same steps for their own point, so any change to one
			// block must be mirrored in the others.
			theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_PreProbing2.TheoCoord);
			theoVec = LocalizeCoordinates.GetLocalTheoVector(Command, m_PreProbing2.TheoVector);
			measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_PreProbing2.MeasCoord);
			measVec = LocalizeCoordinates.GetLocalTargetVector(Command, m_PreProbing2.MeasVector);
			reportVec = null;
			actualThickness = 0;

			if (m_PreProbing2 is MeasurePointInfo)
			{
				//report vector only for MeasurePointInfo
				if ((m_PreProbing2 as MeasurePointInfo).ReportVector != null)
				{
					reportVec = LocalizeCoordinates.GetLocalTheoVector(Command, (m_PreProbing2 as MeasurePointInfo).ReportVector);
				}
				else
				{
					reportVec = new Point3(theoVec);
				}
				actualThickness = dataDictionaryBase.GetActualThickness((m_PreProbing2 as MeasurePointInfo).ActualThickness.Id);
			}
			else
			{
				reportVec = new Point3(theoVec);
			}
							
			InternalCommand = InternalCommandCreator.AddMeasurePoint(m_PreProbing2.IsVisibleInDialog, name, theoCoord, theoVec, reportVec, measCoord, measVec, actualThickness);

			//********** InternalAligns ************************
			Command.InternalAligns.AddFeature(name);
			Command.InternalAligns.AddCommand(name, InternalCommand);

			//form1
			name = dataDictionaryBase.Get<string>(m_Form1.Id);

			theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form1.TheoCoord);
			theoVec = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form1.TheoVector);
			measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form1.MeasCoord);
			measVec = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form1.MeasVector);
			reportVec = null;
			actualThickness = 0;

			if (m_Form1 is MeasurePointInfo)
			{
				//report vector only for MeasurePointInfo
				if ((m_Form1 as MeasurePointInfo).ReportVector != null)
				{
					reportVec = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form1 as MeasurePointInfo).ReportVector);
				}
				else
				{
					reportVec = new Point3(theoVec);
				}
				actualThickness = dataDictionaryBase.GetActualThickness((m_Form1 as MeasurePointInfo).ActualThickness.Id);
			}
			else
			{
				reportVec = new Point3(theoVec);
			}
							
			InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form1.IsVisibleInDialog, name, theoCoord, theoVec, reportVec, measCoord, measVec, actualThickness);

			//********** InternalAligns ************************
			Command.InternalAligns.AddFeature(name);
			Command.InternalAligns.AddCommand(name, InternalCommand);

			//form2
			name = dataDictionaryBase.Get<string>(m_Form2.Id);

			theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Form2.TheoCoord);
			theoVec = LocalizeCoordinates.GetLocalTheoVector(Command, m_Form2.TheoVector);
			measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Form2.MeasCoord);
			measVec = LocalizeCoordinates.GetLocalTargetVector(Command, m_Form2.MeasVector);
			reportVec = null;
			actualThickness = 0;

			if (m_Form2 is MeasurePointInfo)
			{
				//report vector only for MeasurePointInfo
				if ((m_Form2 as MeasurePointInfo).ReportVector != null)
				{
					reportVec = LocalizeCoordinates.GetLocalTheoVector(Command, (m_Form2 as MeasurePointInfo).ReportVector);
				}
				else
				{
					reportVec = new Point3(theoVec);
				}
				actualThickness = dataDictionaryBase.GetActualThickness((m_Form2 as MeasurePointInfo).ActualThickness.Id);
			}
			else
			{
				reportVec = new Point3(theoVec);
			}
							
			InternalCommand = InternalCommandCreator.AddMeasurePoint(m_Form2.IsVisibleInDialog, name, theoCoord, theoVec, reportVec, measCoord, measVec, actualThickness);

			//********** InternalAligns ************************
			Command.InternalAligns.AddFeature(name);
			Command.InternalAligns.AddCommand(name, InternalCommand);

			//CornerPoint
			name = dataDictionaryBase.Get<string>(m_CornerPt.Id);

			theoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_CornerPt.TheoCoord);
			theoVec = LocalizeCoordinates.GetLocalTheoVector(Command, m_CornerPt.TheoVector);
			measCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_CornerPt.MeasCoord);
			measVec = LocalizeCoordinates.GetLocalTargetVector(Command, m_CornerPt.MeasVector);
			reportVec = null;
			actualThickness = 0;

			if (m_CornerPt is MeasurePointInfo)
			{
				//report vector only for MeasurePointInfo
				if ((m_CornerPt as MeasurePointInfo).ReportVector != null)
				{
					reportVec = LocalizeCoordinates.GetLocalTheoVector(Command, (m_CornerPt as MeasurePointInfo).ReportVector);
				}
				else
				{
					reportVec = new Point3(theoVec);
				}
				actualThickness = dataDictionaryBase.GetActualThickness((m_CornerPt as MeasurePointInfo).ActualThickness.Id);
			}
			else
			{
				reportVec = new Point3(theoVec);
			}
							
			InternalCommand = InternalCommandCreator.AddMeasurePoint(m_CornerPt.IsVisibleInDialog, name, theoCoord, theoVec, reportVec, measCoord, measVec, actualThickness);

			//********** InternalAligns ************************
			Command.InternalAligns.AddFeature(name);
			Command.InternalAligns.AddCommand(name, InternalCommand);
		}

		public XmlAddToList ToSerializable()
		{
			return null;
		}

		public Point3 ProbePosition()
		{
			// Returns the first pre-probing point's theoretical coordinate read directly from
			// Command, without the global conversion that DoExecute applies.
			return Command.Get<Point3>(m_PreProbing1.TheoCoord);
		}
	}
}
