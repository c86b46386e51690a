/*
 * Decides which of four candidate points to show and writes the ShowDP1, ShowDP2, ShowDP4 and
 * ShowDP5 flags into Command's dictionary. It then copies the chosen point's theoretical and
 * measured data with FeatureDef. The same work runs on execution and when the command is added to
 * the internal list.
 */
using System.Linq;
using CytaVik.PCDMIS;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
	public class ExecShowEEP : IExecutionToolkitCommand, IScriptingCommand {
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private MeasurePointInfo Point1 { get; set; }
		private MeasurePointInfo Point2 { get; set; }
		private MeasurePointInfo Point4 { get; set; }
		private MeasurePointInfo Point5 { get; set; }
		private BasicPointInfo FeatureDef { get; set; }

		public ExecShowEEP(MeasurePointInfo point1, MeasurePointInfo point2, MeasurePointInfo point4, MeasurePointInfo point5, BasicPointInfo featureDef) {
			Point1 = point1;
			Point2 = point2;
			Point4 = point4;
			Point5 = point5;
			FeatureDef = featureDef;
		}
		public bool DoExecute() {
			this.CommonPart();
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommand) {
			this.CommonPart();
		}
		private void CommonPart() {
			// DP1 needs a non-negative result code and a skip value of 0, and DP2 needs only a
			// skip value of 0. DP4 and DP5 need a non-negative result code and their search flag
			// set. More than one flag can be true at once.
			bool DP1IsEEP = Command.Get<int>("ResultCodeDP1") >= 0 && Command.Get<int>(this.Point1.Skip) == 0;
			bool DP2IsEEP = Command.Get<int>(this.Point2.Skip) == 0;
			bool DP4IsEEP = Command.Get<int>("ResultCodeDP4") >= 0 && Command.Get<bool>("SearchDP4ByRPEdgeVector");
			bool DP5IsEEP = Command.Get<int>("ResultCodeDP5") >= 0 && Command.Get<bool>("SearchDP5ByRPSurfaceVector");
			Command.Set("ShowDP1", DP1IsEEP);
			Command.Set("ShowDP2", DP2IsEEP);
			Command.Set("ShowDP4", DP4IsEEP);
			Command.Set("ShowDP5", DP5IsEEP);
			// The order is DP1, DP2, DP4, DP5: if DP1's result code is -1 and DP2's skip is 0,
			// Point2 is copied. If none qualifies, Point1 is copied anyway.
			if (DP1IsEEP) {
				CopyPoint(this.Point1, this.FeatureDef);
				return;
			}
			if (DP2IsEEP) {
				CopyPoint(this.Point2, this.FeatureDef);
				return;
			}
			if (DP4IsEEP) {
				CopyPoint(this.Point4, this.FeatureDef);
				return;
			}
			if (DP5IsEEP) {
				CopyPoint(this.Point5, this.FeatureDef);
				return;
			}
			CopyPoint(this.Point1, this.FeatureDef);
		}
		/// <summary>
		/// Uses the same key order as ExecCopyPoint, with FeatureDef's key first and the
		/// candidate's key second; the MeasurePointInfo arguments pass as BasicPointInfo.
		/// </summary>
		private void CopyPoint(BasicPointInfo point1, BasicPointInfo point2) {
			Command.Copy(point2.TheoCoord, point1.TheoCoord);
			Command.Copy(point2.TheoVector, point1.TheoVector);
			Command.Copy(point2.MeasCoord, point1.MeasCoord);
			Command.Copy(point2.MeasVector, point1.MeasVector);
		}
		public XmlAddToList ToSerializable() {
			return null;
		}
	}
}
