/*
 * Pairs two point descriptions and, each time the command runs or is added to the internal list,
 * calls Command.Copy for their theoretical and measured coordinates and vectors. It creates no
 * internal commands and has no serializable form.
 */
using CytaVik.PCDMIS;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
namespace CytaVik.QuataBex {
	public class ExecCopyPoint : IExecutionToolkitCommand, IScriptingCommand {
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private BasicPointInfo Point1 { get; set; }
		private BasicPointInfo Point2 { get; set; }
		public ExecCopyPoint(BasicPointInfo point1, BasicPointInfo point2) {
			Point1 = point1;
			Point2 = point2;
		}
		public bool DoExecute() {
			this.CommonPart();
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommand) {
			this.CommonPart();
		}
		/// <summary>
		/// Each of the four calls passes Point2's key first and Point1's key second, the same order
		/// that ExecShowEEP uses.
		/// </summary>
		private void CommonPart() {
			Command.Copy(Point2.TheoCoord, Point1.TheoCoord);
			Command.Copy(Point2.TheoVector, Point1.TheoVector);
			Command.Copy(Point2.MeasCoord, Point1.MeasCoord);
			Command.Copy(Point2.MeasVector, Point1.MeasVector);
		}
		public XmlAddToList ToSerializable() {
			return null;
		}
	}
}
