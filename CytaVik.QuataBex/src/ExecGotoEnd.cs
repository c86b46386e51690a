/*
 * Represents a jump to a feature's end label. At execution it raises ExceptionInterpreterGoto
 * carrying the fixed label "EK" so the interpreter can move control there. When building the
 * internal command list, it adds a goto whose target is the feature name joined to that same
 * label.
 */
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class ExecGotoEnd : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand, IInterpreterGoto
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public BasicPointInfo FeatureId { get; private set; }
        public string Label { get; private set; }

        public ExecGotoEnd(BasicPointInfo FeatureId)
        {
            this.FeatureId = FeatureId;
            // The label is fixed and its setter is private, so every instance targets the same
            // suffix; only FeatureId tells instances apart.
            Label = "EK";
        }

        public bool DoExecute()
        {
            // Control leaves through the exception, so this method never returns a value.
            throw new ExceptionInterpreterGoto(Label);
        }

        // IShortListInternalToolkitCommand
        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            if (CreatePCDCommands)
            {
                // The internal goto target is the feature name joined to the label, as
                // ExecLabelEnd names it, e.g. "CD12" gives "CD12_EK".
                InternalCommandCreator.AddGoto(false, Command.Get<string>(FeatureId.Id) + "_" + Label);
            }
        }

        // IScriptingCommand
        public XmlAddToList ToSerializable()
        {
            return new XmlExecGotoEnd(FeatureId.Id);
        }
    }
}
