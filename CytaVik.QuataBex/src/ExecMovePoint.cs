using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Command that moves the probe to the defined point - the points
    /// stored in the Toolkit custom dictionary!
    /// </summary>
    public class ExecMovePoint : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand, ICommandMoveProbe
    {
        private string m_MovePoint = null;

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
        /// <param name="MovePoint">The point for the movement in the
        /// Toolkit custom dictionary</param>
        public ExecMovePoint(string MovePoint)
        {
            this.m_MovePoint = MovePoint;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <returns>True if OK, false if not</returns>
        public bool DoExecute()
        {
            // The nominal point is moved to in global target coordinates, as the other moves do;
            // the internal command below takes the local nominal point.
            Point3 Coord = LocalizeCoordinates.GetGlobalTargetCoord(Command, this.m_MovePoint);

            (ExecutionManager as IMoveMachine).MoveMachine(Coord, ExecutionManager.MoveSpeed);
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (CreatePCDCommand)
            {
                Point3 Coord = LocalizeCoordinates.GetLocalTheoCoord(Command, this.m_MovePoint);
                InternalCommandCreator.AddMove(false, Coord);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecMovePoint(this.m_MovePoint);
        }

        public Point3 ProbePosition()
        {
            // Gives the raw dictionary point.
            return Command.Get<Point3>(m_MovePoint);
        }
    }
}
