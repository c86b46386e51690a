/*
 * Creates a labelled origin point for sampled fitted points of each design-line section flagged to
 * show them, and draws those points in black. AddCommandToInternalList fills SecPtCommands and
 * SecPtCoords in parallel, one entry per accepted point, and registers each point's command in
 * Command.InternalAligns. Draw reads both lists by the same index and records one graphic id per
 * point in Command.SectionPtsGraphicIds.
 */
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
	internal class ExecDesignLineSectionPts : IExecutionToolkitCommand, IScriptingCommand, IDrawableToolkitCommand {
		private MeasurePointInfo m_Reference;
		public List<IToolkitCommand> SecPtCommands;
		/// <summary>
		/// Equals double.MaxValue; a fitted point whose deviation equals it gets no origin point.
		/// </summary>
		public const double DBL_MAX = 1.7976931348623157e+308;
		private List<Point3> SecPtCoords { get; set; }
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		private string FeatureID { get; set; }
		public IToolkitCommand InternalCommand { get; private set; }
		public ExecDesignLineSectionPts(MeasurePointInfo Reference) {
			m_Reference = Reference;
			FeatureID = m_Reference.Id;
			SecPtCommands = new List<IToolkitCommand>();
			SecPtCoords = new List<Point3>();
		}
		public ExecDesignLineSectionPts(MeasurePointInfo Reference, string FeatureID) {
			m_Reference = Reference;
			this.FeatureID = FeatureID;
			SecPtCommands = new List<IToolkitCommand>();
			SecPtCoords = new List<Point3>();
		}
		public bool DoExecute() {
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommand) {
			if (Command.ExecutingFeatureTest && !Command.IsEdit)
				return;
			if (Command.DesignLine != null && Command.DesignLine.SectionResultsTheo != null) {
				int secCountTheo = Command.DesignLine.SectionResultsTheo.Count;
				int secCountMeas = Command.DesignLine.SectionResultsMeas.Count;
				List<bool> toShowSecPtList = new List<bool>();
				// Needs at least one section and equal theoretical and measured section counts;
				// otherwise both lists keep their earlier contents.
				if (secCountTheo > 0 && secCountMeas == secCountTheo) {
					SecPtCommands.Clear();
					SecPtCoords.Clear();
					for (int i = 0; i < secCountMeas; i++) {
						bool toShowSecPt = Command.DesignLine.SectionResultsMeas[i].showSectionPts;
						toShowSecPtList.Add(toShowSecPt);
						// The show flag comes from the measured section result, while points,
						// deviations and normals come from the theoretical one.
						if (toShowSecPt) {
							List<Point3> fitted_pts_theo = Command.DesignLine.SectionResultsTheo[i].Fitted;
							List<double> fitted_pt_dev = Command.DesignLine.SectionResultsTheo[i].Deviations;
							List<Point3> fitted_pt_normals = Command.DesignLine.SectionResultsTheo[i].Normals;
							int sectPtsStep = Command.Get<int>("StepInSection");
							int secPtCnt = 0;
							// A step of 0 or less, or an empty point or deviation list, gives no
							// points for the section; normals must be at least as long as the
							// fitted points because they share index j.
							if ( sectPtsStep > 0 && fitted_pts_theo.Count > 0 && fitted_pt_dev.Count > 0) {
								// Takes every step-th point starting at index 0: 10 fitted points
								// with a step of 3 give indices 0, 3, 6 and 9.
								for (int j = 0; j < fitted_pts_theo.Count; j+=sectPtsStep) {
									secPtCnt++;
									Point3 ptTheoMachine = fitted_pts_theo[j];
									Point3 ptTheoDirMachine = fitted_pt_normals[j];
									double ptTheoDev = fitted_pt_dev[j];
									if (ptTheoDev != DBL_MAX)
									{
										Point3 ptTheoPart = Command.CADSelectionManager.TransformMachineToPart(ptTheoMachine, Transform.TransformOptions.Point);
										// Normals are transformed as directions, not as positions.
										Point3 ptTheoDirPart = Command.CADSelectionManager.TransformMachineToPart(ptTheoDirMachine, Transform.TransformOptions.Normal);
										SecPtCoords.Add(ptTheoPart);
										// The ID is the deviation with three decimals in the
										// current culture, e.g. 0.12345 gives "0.123"; equal
										// deviations give equal IDs.
										string originPtID = ptTheoDev.ToString("F3");
										// Both the theoretical and the measured position and
										// direction use the theoretical values, and the point is
										// added to InternalAligns only as a command, not as a
										// feature.
										InternalCommand = this.InternalCommandCreator.AddOriginPoint(true, originPtID, ptTheoPart, ptTheoDirPart, ptTheoPart, ptTheoDirPart, ptTheoDirPart);
										Command.InternalAligns.AddCommand(originPtID, this.InternalCommand);
										SecPtCommands.Add(InternalCommand);
									}
								}
							}
						}
					}
				}				
			}
		}

		public void ClearGraphicObject() {
			if (Command.SectionPtsGraphicIds.Count > 0) {
				for (int i = 0; i < Command.SectionPtsGraphicIds.Count; i++) {
					if (GraphicsMgr != null)
						GraphicsMgr.ClearGraphicObject(Command.SectionPtsGraphicIds[i], false);
					Command.SectionPtsGraphicIds[i] = 0;
				}
				// The id list is emptied after clearing, so Draw starts a fresh list.
				Command.SectionPtsGraphicIds.Clear();
			}
		}

		public void Draw() {
			if (SecPtCommands.Count > 0) {
				ClearGraphicObject();
				for (int i = 0; i < SecPtCommands.Count; i++) {
					IToolkitCommand ptCommand = SecPtCommands[i];
					Point3 ptToShow = SecPtCoords[i];
					DrawParams drawParams = new DrawParams();
					drawParams.Color = Color.Black;
					GraphicsMgr.SetDrawParams(drawParams);
					GraphicsMgr.DrawPoint(this.Command, ptToShow, Command.CADSettings.DrawingPointSize);
					GraphicsMgr.DrawFeatureLabel(this.Command, ptToShow, ptCommand.ID, ptToShow);
					// Records one id per point, taken after both the point and its label are
					// drawn.
					Command.SectionPtsGraphicIds.Add(GraphicUtilities.GetLastGraphicElementId(GraphicsMgr));
				}
			}
		}
		public XmlAddToList ToSerializable() {
			return null;
		}
	}
}
