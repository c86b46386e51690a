/*
 * Fills a point's measured keys from its nominal ones without measuring anything. DoExecute does
 * only that. AddCommandToInternalList does it as well and, when asked, builds an origin-point
 * command from the local values. It then registers that command in the internal alignments under
 * the point's name.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Constructs a point at its nominal place (the start or end origin of a design line): the
    /// measured coordinate and vector are the nominal ones in the target system.
    /// </summary>
    class ExecConstOriginPoint : IExecutionToolkitCommand
    {
        private MeasurePointInfo m_Point;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecConstOriginPoint(MeasurePointInfo Point)
        {
            m_Point = Point;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        /// <summary>
        /// Both entry points go through here, so the Meas keys hold the converted nominal values
        /// before anything reads them.
        /// </summary>
        void CommonPart()
        {
            Command.Set(m_Point.MeasCoord, LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point.TheoCoord));
            Command.Set(m_Point.MeasVector, LocalizeCoordinates.GetGlobalTargetVector(Command, m_Point.TheoVector));
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Must run first, because MeasCoord and MeasVector are read back below.
            CommonPart();
            if (CreatePCDCommand)
            {
                Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
                Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.TheoVector);
                Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Point.MeasCoord);
                Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Point.MeasVector);
                // The report vector is converted with the theo conversion, like the nominal
                // vector.
                Point3 ReportVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.ReportVector);
                string name = Command.Get<string>(m_Point.Id);
                InternalCommand = InternalCommandCreator.AddOriginPoint(m_Point.IsVisibleInDialog,
                    name, TheoCoord, TheoVector, MeasCoord, MeasVector, ReportVector);
                // Feature first, then command, under the same name.
                Command.InternalAligns.AddFeature(name);
                Command.InternalAligns.AddCommand(name, InternalCommand);
            }
        }

        /// <summary>
        /// Returns null: the command has no XML form.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
