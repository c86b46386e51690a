/*
 * Captures a point the operator jogs the machine to. When path lines are being created, the
 * measured coordinate is simply set to the theoretical one. Otherwise the machine switches to
 * manual mode, shows the text prefixed with the command ID, reads the machine position, and
 * returns to DCC mode. The read position is stored only when the "Online" setting is true; when it
 * is false, the theoretical coordinate is stored instead. AddCommandToInternalList emits the same
 * sequence as commands: manual mode, operator comment, read point, DCC mode.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class ExecMoveJogBoxToPoint : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        private MeasurePointInfo m_Point;
        private string m_Text;

        #region IExecutionToolkitCommand Members
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecMoveJogBoxToPoint(MeasurePointInfo Point, string Text)
        {
            m_Point = Point;
            m_Text = Text;
        }

        public bool DoExecute()
        {
            IQuataBex dataDic = Command;
            // During path-line creation no operator is involved, so the theoretical coordinate is
            // taken as measured.
            if (ExecutionManager is ICreatePathLines && (ExecutionManager as ICreatePathLines).IsCreatePathLines())
            {
                dataDic.Set(m_Point.MeasCoord, dataDic.Get<Point3>(m_Point.TheoCoord));
            }
            else
            {
                (ExecutionManager as IGoManualMode).GoManualMode();
                (ExecutionManager as IMessageBox).PCDMessageBox(Command.ID + " : " + m_Text, "", 0);

                // Filled in through the ref parameters of ReadMachinePosition; only the coordinate
                // is used.
                Point3 oCoord = new Point3();
                Point3 oIJKVector = new Point3();
                Point3 oTraverse = new Point3();
                Point3 oJogSpeed = new Point3();

                (ExecutionManager as IReadMachinePosition).ReadMachinePosition(ref oCoord, ref oIJKVector, ref oTraverse, ref oJogSpeed);

                (ExecutionManager as IGoDCCMode).GoDCCMode();

                // The position is read even when offline, but it is then discarded in favour of
                // the theoretical coordinate.
                if ((bool)ExecutionManager.PartProgramManager.CurrentSettings.Get("Online"))
                {
                    dataDic.Set(m_Point.MeasCoord, oCoord);
                }
                else
                {
                    dataDic.Set(m_Point.MeasCoord, dataDic.Get<Point3>(m_Point.TheoCoord));
                }
            }

            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (CreatePCDCommand)
            {
                IQuataBex dataDic = Command;

                Point3 oTheoCoord;
                Point3 oTheoVector;
                Point3 oMeasCoord;
                Point3 oMeasVector;

                // Emitted in the same order as the runtime steps in DoExecute; the message prefix
                // comes from the dictionary's "ID" entry.
                InternalCommandCreator.AddManualMode(false);
                InternalCommandCreator.AddOperatorComment(false, dataDic.Get("ID") + " : " + m_Text);

                oTheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
                oTheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.TheoVector);
                oMeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Point.MeasCoord);
                oMeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Point.MeasVector);

                InternalCommandCreator.AddReadPoint(false, dataDic.Get<string>(m_Point.Id),
                                 oTheoCoord, oTheoVector,
                                 oMeasCoord, oMeasVector);

                InternalCommandCreator.AddDCCMode(false);
            }
        }

        public XmlAddToList ToSerializable()
        {
            // Serializes the point id and the message text.
            return new XmlExecMoveJogBoxToPoint(m_Point.Id, m_Text);
        }
        #endregion
    }
}
