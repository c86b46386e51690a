/*
 * Turns the per-section results of the command's design line into internal alignment and
 * dimensioning commands, then draws a dimension-info label for each section.
 * AddCommandToInternalList reads the theoretical and measured section results side by side. For
 * each section it creates an origin point and brackets a set of sub-dimensions between start and
 * end dimension commands that refer to that point. It fills in nominal and measured values and
 * keeps one dimension-info command per section in DimInfoCommands. Draw later evaluates those kept
 * commands and records their graphic ids on Command. DoExecute does no work and returns true.
 */
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
	internal class ExecDesignLineDimension : IExecutionToolkitCommand, IScriptingCommand, IResetFeatureMeasToTheo, IDrawableToolkitCommand {
		private MeasurePointInfo m_Reference;
		/// <summary>
		/// Filled only by AddCommandToInternalList, one entry per section, and read by Draw; every
		/// entry must be an IDimInfo because Draw casts it.
		/// </summary>
		public List<IToolkitCommand> DimInfoCommands;
		public List<IToolkitCommand> OutputDetailsCommands;
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
	    private string FeatureID { get; set; }
		/// <summary>
		/// After AddCommandToInternalList runs, this holds the origin point created for the last
		/// section.
		/// </summary>
		public IToolkitCommand InternalCommand { get; private set; }
		
		public ExecDesignLineDimension(MeasurePointInfo Reference) {
			m_Reference = Reference;
			FeatureID = m_Reference.Id;
			DimInfoCommands = new List<IToolkitCommand>();
		}
		public ExecDesignLineDimension(MeasurePointInfo Reference, string FeatureID) {
			m_Reference = Reference;
			this.FeatureID = FeatureID;
			DimInfoCommands = new List<IToolkitCommand>();
		}
		public bool DoExecute() {
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommand) {
			// Skips the whole build while a feature test runs outside edit mode; DimInfoCommands
			// then keeps whatever the previous build left.
			if (Command.ExecutingFeatureTest && !Command.IsEdit)
				return;
			IDataDictionaryBase CommandData = Command;
			int ComputationMode = CommandData.Get<int>("ComputationMode");
			bool DisplayX = false;
			bool DisplayY = false;
			bool DisplayZ = false;
			bool DisplayRadius = false;
			bool DisplayRadialDiff = true;
			bool DisplayAngle = true;
			bool DisplayDLM = Command.ShowDML();
			bool DisplayMaxRadius = false;
			bool DisplayArcLength = false;
			bool DisplayChordLength = false;
			bool DisplayOutputDetails = true;
			// Mode 1 adds max radius, arc length and chord length to the radial difference and
			// angle dimensions, which are always on; the DLM dimension depends on
			// Command.ShowDML().
			if (ComputationMode == 1) {
				DisplayMaxRadius = true;
				DisplayArcLength = true;
				DisplayChordLength = true;
			}
			if (Command.DesignLine != null && Command.DesignLine.SectionResultsTheo != null) {
				int secCountTheo = Command.DesignLine.SectionResultsTheo.Count;
				int secCountMeas = Command.DesignLine.SectionResultsMeas.Count;
				// Builds nothing unless there is at least one section and both lists have the same
				// length, because they are read with the same index; SectionResultsMeas must be
				// non-null whenever SectionResultsTheo is.
				if (secCountTheo > 0 && secCountMeas == secCountTheo) {
					int refId = 0;
					// Each successful build replaces the earlier list instead of appending to it.
					DimInfoCommands.Clear();
					for (int ix = 0; ix < secCountTheo; ix++) {
						Point3 ptTheoMachine = Command.DesignLine.SectionResultsTheo[ix].MaxPoint;
						Point3 ptTheoPart = Command.CADSelectionManager.TransformMachineToPart(ptTheoMachine, Transform.TransformOptions.Point);

						// Falls back to the theoretical max point when a section has no measured
						// one, so the origin point then gets the same theoretical and measured
						// position.
						Point3 ptMachine = Command.DesignLine.SectionResultsMeas[ix].MaxPoint != null ? Command.DesignLine.SectionResultsMeas[ix].MaxPoint : Command.DesignLine.SectionResultsTheo[ix].MaxPoint;
						Point3 ptPart = Command.CADSelectionManager.TransformMachineToPart(ptMachine, Transform.TransformOptions.Point);
						// Section numbers start at 1: with Command.ID "DL", the first section (ix
						// 0) becomes "DL_DLP1".
						string originPtID = Command.ID + "_DLP" + (ix + 1).ToString();
						double angleTheo = Command.DesignLine.SectionResultsTheo[ix].Angle;
						double angleMeas = Command.DesignLine.SectionResultsMeas[ix].Angle;
						double virtualRadiusTheo = Command.DesignLine.SectionResultsTheo[ix].VirtRadius;
						double virtualRadiusMeas = Command.DesignLine.SectionResultsMeas[ix].VirtRadius;
						// All three orientation vectors are fixed to +Z whatever the section data
						// holds.
						Point3 pt1OrientationVector = new Point3(0, 0, 1);
						Point3 pt2OrientationVector = new Point3(0, 0, 1);
						Point3 OrientationVector = new Point3(0, 0, 1);
						double maxRadiusTheo = Command.DesignLine.SectionResultsTheo[ix].MaxRadius;
						double maxRadiusMeas = Command.DesignLine.SectionResultsMeas[ix].MaxRadius;
						double arcLengthTheo = Command.DesignLine.SectionResultsTheo[ix].ArcLength;
						double arcLengthMeas = Command.DesignLine.SectionResultsMeas[ix].ArcLength;
						double chordLengthTheo = Command.DesignLine.SectionResultsTheo[ix].ChordLength;
						double chordLengthMeas = Command.DesignLine.SectionResultsMeas[ix].ChordLength;
						double dlmTheo = Command.DesignLine.SectionResultsTheo[ix].DLM;
						double dlmMeas = Command.DesignLine.SectionResultsMeas[ix].DLM;
						#region ADD ALIGNMENT COMMANDS
						// Creates the origin point from the theoretical and measured part
						// coordinates and registers it in InternalAligns as both a feature and a
						// command under its ID; the section dimension below refers to it through
						// Feature1.
						this.InternalCommand = this.InternalCommandCreator.AddOriginPoint(true, originPtID, ptTheoPart, pt1OrientationVector, ptPart, pt2OrientationVector, OrientationVector);
						Command.InternalAligns.AddFeature(originPtID);
						Command.InternalAligns.AddCommand(originPtID, this.InternalCommand);
						#endregion ADD ALIGNMENT COMMANDS

						#region ADD DIMENSIONING COMMANDS
						refId++;
						// Dimension IDs use the same numbering, e.g. "DIM1_" for the first
						// section, and every sub-dimension reuses this ID.
						string DimID = "DIM" + (ix + 1).ToString() + "_";
						string subDimID = DimID;
						IDimension DimIDStartCommand;
						IDimension DimIdXCmd = null, DimIdYCmd = null, DimIdZCmd = null;
						IDimension DimIdRadiusCmd = null, DimIdVirtRadDiffCmd = null, DimIdAngleCmd = null, DimIdDirVectCmd = null;
						IDimension DimIdMaxRadCmd = null, DimIdArcLengthCmd = null, DimIdChordLengthCmd = null, DimIdDLMCmd = null;
						// Each sub-dimension created between this call and AddEndDimension belongs
						// to this section's dimension, so the order of creation matters.
						DimIDStartCommand = (IDimension)InternalCommandCreator.AddStartDimension(true, DimID); // Start Design Line Section Style Dimension.
						if (DisplayX) {
							DimIdXCmd = (IDimension)InternalCommandCreator.AddDimensionX(true, subDimID);
						}
						if (DisplayY) {
							DimIdYCmd = (IDimension)InternalCommandCreator.AddDimensionY(true, subDimID);
						}
						if (DisplayZ) {
							DimIdZCmd = (IDimension)InternalCommandCreator.AddDimensionZ(true, subDimID);
						}
						if (DisplayRadius) {
							DimIdRadiusCmd = (IDimension)InternalCommandCreator.AddDimensionRT(true, subDimID);
						}

						if (DisplayDLM) {
							DimIdDLMCmd = (IDimension)InternalCommandCreator.AddDimensionD(true, subDimID);
							// Sets the displayed letter so the generic D dimension reads DLM; the
							// max radius, arc length and chord length dimensions below are
							// relabelled the same way.
							DimIdDLMCmd.Set("letter", "DLM");
						}

						if (DisplayRadialDiff)
							DimIdVirtRadDiffCmd = (IDimension)InternalCommandCreator.AddDimensionR(true, subDimID);
						if (DisplayAngle)
							DimIdAngleCmd = (IDimension)InternalCommandCreator.AddDimensionA(true, subDimID);

						if (DisplayMaxRadius) {
							DimIdMaxRadCmd = (IDimension)InternalCommandCreator.AddDimensionH(true, subDimID);
							DimIdMaxRadCmd.Set("letter", "MaxRad");
						}
						if (DisplayArcLength) {
							DimIdArcLengthCmd = (IDimension)InternalCommandCreator.AddDimensionL(true, subDimID);
							DimIdArcLengthCmd.Set("letter", "ArcLen");
						}
						if (DisplayChordLength) {
							DimIdChordLengthCmd = (IDimension)InternalCommandCreator.AddDimensionT(true, subDimID);
							DimIdChordLengthCmd.Set("letter", "ChordLen");
						}

						InternalCommandCreator.AddEndDimension(true, DimID); // End Design Line Section Style Dimension.
						string Id = originPtID;
						// Points the section dimension at the origin point created above, e.g.
						// "DL.ITEM[DL_DLP1]".
						string Feature1ID = Command.ID + ".ITEM[" + Id + "]";
						int unitFlag = 1;
						DimIDStartCommand.Set("Feature1", Feature1ID);
						DimIDStartCommand.Set("ID", DimID);
						DimIDStartCommand.Set("Units", unitFlag);
						DimIDStartCommand.Set("InsideDesignLine", true);
						if (unitFlag != 0)
							DimIDStartCommand.SetToggleString(3, 165);
						else
							DimIDStartCommand.SetToggleString(2, 165);
						string outputString = "";
						outputString = CommandData.Get<string>(m_Reference.Id);
						// Values go only to the sub-dimensions created above; each takes its
						// nominal from the theoretical section result and its measured value from
						// the measured one.
						if (DimIdXCmd != null) {
							Evaluate(DimIdXCmd, ptTheoPart.X, ptPart.X);
						}
						if (DimIdYCmd != null) {
							Evaluate(DimIdYCmd, ptTheoPart.Y, ptPart.Y);
						}
						if (DimIdZCmd != null) {
							Evaluate(DimIdZCmd, ptTheoPart.Z, ptPart.Z);
						}
						if (DimIdDLMCmd != null) {
							Evaluate(DimIdDLMCmd, dlmTheo, dlmMeas);
						}
						if (DimIdVirtRadDiffCmd != null)
							Evaluate(DimIdVirtRadDiffCmd, virtualRadiusTheo, virtualRadiusMeas);
						if (DimIdAngleCmd != null)
							Evaluate(DimIdAngleCmd, angleTheo, angleMeas);
						if (DimIdMaxRadCmd != null) {
							Evaluate(DimIdMaxRadCmd, maxRadiusTheo, maxRadiusMeas);
						}
						if (DimIdArcLengthCmd != null) {
							Evaluate(DimIdArcLengthCmd, arcLengthTheo, arcLengthMeas);
						}
						if (DimIdChordLengthCmd != null) {
							Evaluate(DimIdChordLengthCmd, chordLengthTheo, chordLengthMeas);
						}
						if (DisplayOutputDetails) {
							// The dimension info refers to the section dimension by ID, e.g.
							// "DL.ITEM[DIM1_]". It is kept for Draw instead of being drawn here.
							IToolkitCommand DimInfoCommand = InternalCommandCreator.AddDimInfoForDesignLine(true, subDimID);
							IDimInfo DimInfo = (IDimInfo)DimInfoCommand;
							string Feature2ID = Command.ID + ".ITEM[" + DimID + "]";
							DimInfo.Set("Feature1", Feature2ID);
							DimInfo.SetToggleString(1, 458);
							DimInfoCommands.Add(DimInfoCommand);
						}
						#endregion ADD DIMENSIONING COMMANDS
					}
				}
			}
		}
		public void ClearGraphicObject() {
			// Sets each stored graphic id to zero after clearing its object but keeps the list
			// entries, so Draw appends new ids after the zeroed ones; when GraphicsMgr is null
			// only the zeroing happens.
			if (Command.DimensionInfoGraphicIds.Count > 0) {
				for (int i = 0; i < Command.DimensionInfoGraphicIds.Count; i++) {
					if (GraphicsMgr != null)
						GraphicsMgr.ClearGraphicObject(Command.DimensionInfoGraphicIds[i], false);
					Command.DimensionInfoGraphicIds[i] = 0;
				}
			}
		}
		/// <summary>
		/// EvaluateAndDraw evaluates and draws the info and returns the id of the created graphic.
		/// </summary>
		void Evaluate(IDimInfo dimInfo, ref int graphId) {
			graphId = dimInfo.EvaluateAndDraw();
		}
		/// <summary>
		/// Only stores the nominal and measured values; nothing is evaluated here.
		/// </summary>
		void Evaluate(IDimension dim, double Nominal, double Measured) {
			dim.Set("Nominal", Nominal);
			dim.Set("Dim_Measured", Measured);
		}
		public void ResetMeasToTheo() {
			if (Command.DesignLine != null && Command.DesignLine.SectionResultsTheo != null) {
				if (Command.DesignLine.SectionResultsMeas.Count == 0) {
					foreach (var sectionResult in Command.DesignLine.SectionResultsTheo) {
					}
				}
			}
		}
		public void Draw() {
			// If the last build produced no info commands, earlier graphics stay in place;
			// otherwise old graphics are cleared before new ones are drawn. Unlike
			// ClearGraphicObject, this path needs GraphicsMgr to be set.
			if (DimInfoCommands.Count > 0) {
				ClearGraphicObject();
				foreach (IDimInfo dimInfo in DimInfoCommands) {
					int graphId = 0;
					Evaluate(dimInfo, ref graphId);
					Command.DimensionInfoGraphicIds.Add(graphId);
					GraphicsMgr.AddDiminfoLabel(this.Command, graphId);
				}
			}
		}
		public XmlAddToList ToSerializable() {
			return null;
		}
	}
}
