/*
 * Builds two distance dimensions between two reference features. Their IDs, the dimension name,
 * the nominal and the tolerances are read from Command's dictionary, using keys held by
 * DistanceInfo and the constructor arguments. Both dimensions get the same features, nominal and
 * tolerances and are evaluated in the first reference's alignment; they differ only in ID and
 * toggle string.
 */
using System;
using CytaVik.PCDMIS;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex {
	internal class ExecDistance : IExecutionToolkitCommand, IScriptingCommand {
		private DistanceInfo m_Distance;
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		private string Feature1ID { get; set; }
		private string Feature2ID { get; set; }
		public ExecDistance(DistanceInfo Distance, string Reference1ID, string Reference2ID) {
			m_Distance = Distance;
			Feature1ID = Reference1ID;
			Feature2ID = Reference2ID;
		}
		public bool DoExecute() {
			return true;
		}
		public void AddCommandToInternalList(bool CreatePCDCommand) {
			IDataDictionaryBase CommandData = Command;
			// m_Distance holds dictionary keys, not values, so the name is looked up here.
			string DimensionName = CommandData.Get<string>(m_Distance.DimensionName);
			IDimension DistanceDimensionCommand = (IDimension)InternalCommandCreator.AddDistanceDimension(true, DimensionName);
			string Ref1ID = CommandData.Get<string>(Feature1ID);
			string Feature1Item = Command.ID + ".ITEM[" + Ref1ID + "]";
			string Ref2ID = CommandData.Get<string>(Feature2ID);
			string Feature2Item = Command.ID + ".ITEM[" + Ref2ID + "]";
			DistanceDimensionCommand.Set("Feature1", Feature1Item);
			DistanceDimensionCommand.Set("Feature2", Feature2Item);
			DistanceDimensionCommand.Set("ID", DimensionName);
			DistanceDimensionCommand.Set("Units", 1);
			DistanceDimensionCommand.SetToggleString(2, 165);
			// The second dimension is created under "DIM_" plus the DistanceInfo Id, but its ID is
			// set to "DIM_" plus the dimension name.
			string DimName = "DIM_" + m_Distance.Id;
			IDimension DistanceDimCommand = (IDimension)InternalCommandCreator.AddDistanceDimension(true, DimName);
			DistanceDimCommand.Set("Feature1", Feature1Item);
			DistanceDimCommand.Set("Feature2", Feature2Item);
			DistanceDimCommand.Set("ID", "DIM_" + DimensionName);
			DistanceDimCommand.Set("Units", 1);
			DistanceDimCommand.SetToggleString(3, 165);
			Evaluate(DistanceDimensionCommand, CommandData.Get<double>(m_Distance.TheoDistance), CommandData.Get<double>(m_Distance.LowerToleranceDistance), CommandData.Get<double>(m_Distance.UpperToleranceDistance), Ref1ID);
			Evaluate(DistanceDimCommand, CommandData.Get<double>(m_Distance.TheoDistance), CommandData.Get<double>(m_Distance.LowerToleranceDistance), CommandData.Get<double>(m_Distance.UpperToleranceDistance), Ref1ID);
		}
		private void Evaluate(IDimension dim, double Nominal, double LowerTolerance, double UpperTolerance, string ReferenceFeature) {
			dim.Set("Nominal", Nominal);
			// The lower tolerance is stored as a magnitude, so -0.05 and 0.05 both give a minus
			// tolerance of 0.05; the upper tolerance keeps its sign.
			dim.Set("MinusTolerance", Math.Abs(LowerTolerance));
			dim.Set("PlusTolerance", UpperTolerance);
			// Evaluates in the alignment that InternalAligns returns for the first reference's ID.
			dim.Evaluate(Command.InternalAligns.GetAlignmentForFeature(ReferenceFeature));
		}
		public XmlAddToList ToSerializable() {
			return null;
		}
	}
}
