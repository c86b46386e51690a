using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Shifts the coordinate system so that the given nominal point becomes its origin.
    /// </summary>
    internal class ExecMoveCSToTheoPoint : IExecutionToolkitCommand, IScriptingCommand, 
        IShortListInternalToolkitCommand
    {
        private string Name;
        private string TheoCoord;
        private bool ShowZeroesIC;

        /// <summary>
        /// The toolkit command
        /// </summary>
        public IQuataBex Command { private get; set; }

        /// <summary>
        /// The execution manager
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        /// <summary>
        /// Initialize the movement
        /// </summary>
        public ExecMoveCSToTheoPoint(string Name, string TheoCoord, bool ShowZeroesIC=true)
        {
            this.Name = Name;
            this.TheoCoord = TheoCoord;
            this.ShowZeroesIC = ShowZeroesIC;
        }

        /// <summary>
        /// Executes the action. There are no actions that the DCC-execution manager should do!
        /// Only to calculate the "new" coordsystem and to aligned - it happens in the
        /// common part
        /// </summary>
        /// <returns>True if OK, false if not</returns>
        public bool DoExecute()
        {
            // Execution needs no machine movement; the shift of the alignments happens in
            // CommonPart.
            CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // CommonPart runs here too, so the shift is added to the alignments each time this
            // method is called.
            Point3 MovePoint = this.CommonPart();

            if (CreatePCDCommand)
            {
                IDataDictionaryBase ExecData = Command;
                InternalCommandCreator.AddStartAlign(false, ExecData.Get<string>(Name));

                //Zero is 0.0 - not more, not less
                if (ShowZeroesIC || MovePoint.X!=0.0)
                {
                    InternalCommandCreator.AddTransOffsetAlign(false, 1, MovePoint.X);
                }
                if (ShowZeroesIC || MovePoint.Y != 0.0)
                {
                    InternalCommandCreator.AddTransOffsetAlign(false, 2, MovePoint.Y);
                }
                if (ShowZeroesIC || MovePoint.Z != 0.0)
                {
                    // The axis numbers used are 1 for X, 2 for Y and 0 for Z.
                    InternalCommandCreator.AddTransOffsetAlign(false, 0, MovePoint.Z);
                }
                InternalCommandCreator.AddEndAlign(false);
            }
        }

        private Point3 CommonPart()
        {
            // The point is taken in the local nominal system before it is used as the new origin.
            Point3 ActualPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, this.TheoCoord);
            Command.TheoAlign.AddTransValue(Name, ActualPoint);
            Command.TargetAlign.AddTransValue(Name, ActualPoint);

            Transform Transform = new Transform();
            // The offset is negated so that the point maps to (0,0,0). Example: point (10,0,5)
            // gives offset (-10,0,-5).
            Transform.SetOffset(-ActualPoint);
            Command.InternalAligns.AddAlignment(Name, Transform, Transform);
            return ActualPoint;
        }
        public XmlAddToList ToSerializable()
        {
            return new XmlExecMoveCSToTheoPoint(this.Name, this.TheoCoord, this.ShowZeroesIC);
        }
    }
}
