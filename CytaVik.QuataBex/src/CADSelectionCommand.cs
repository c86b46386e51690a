/*
 * Serves as the base for selection steps. It holds the command context and selection manager,
 * which CADSelectionCommands.Add sets before Init and before DoExecute runs. It also keeps a fixed
 * base error message and a working ErrorMessage that steps may replace or extend.
 * ClearErrorMessage copies the base back into the working message.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public abstract class CADSelectionCommand : ICADSelectionCommand
    {
        public IQuataBex Command { get; set; }
        public ICADSelectionManager CADSelectionManager { protected get; set; }

        public bool Valid { get; set; }
        public string ErrorMessage { get; set; }
        protected string ErrorMessageBase { get; private set; }

        public void ClearErrorMessage()
        {
            ErrorMessage = ErrorMessageBase;
        }

        protected CADSelectionCommand()
        {
            ErrorMessageBase = string.Empty;
            ErrorMessage = string.Empty;
            Valid = true;
        }

        protected CADSelectionCommand(string errorMessage)
        {
            ErrorMessage = ErrorMessageBase = errorMessage;
            Valid = true;
        }

        public abstract bool DoExecute();

        public abstract XmlAddToList ToSerializable();

        public virtual void Init()
        {
        }
    }
}
