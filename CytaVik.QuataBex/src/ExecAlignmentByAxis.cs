/*
 * Builds a translation alignment along one axis. It picks the major axis of a vector in a
 * workplane and keeps only that component of a point's theoretical and measured coordinates. These
 * offsets are recorded under a name in the theoretical, target and internal alignments.
 * AddCommandToInternalList does the same and, on request, also emits a start, translate and end
 * alignment sequence through InternalCommandCreator, which must be set for that path.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;


namespace CytaVik.QuataBex
{
    public class ExecAlignmentByAxis : IExecutionToolkitCommand, IShortListInternalToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        private string m_Name;
        private BasicPointInfo m_point;
        private string m_Vector;
        private VectorMath.Axis2D m_Axis;

        public ExecAlignmentByAxis(string Name, BasicPointInfo point, string Vector, VectorMath.Axis2D Axis)
        {
            m_Name = Name;
            m_point = point;
            m_Vector = Vector;
            m_Axis = Axis;
        }

        /// <summary>
        /// Only records the alignment values and never fails.
        /// </summary>
        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        /// <summary>
        /// CommonPart runs whatever the flag, so the alignments are recorded even when no command
        /// is emitted.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();
            if (CreatePCDCommand)
            {
                // Recomputes the axis as an eAxis value from the same vector and workplane that
                // CommonPart used, for the emitted translation command.
                Point3 vector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Vector);
                VectorMath.eAxis axis = VectorMath.GetMajorAxis(Command.VectorInWorkplane(m_Axis, vector));

                // The alignment name and the point name are read through Command.Get under m_Name
                // and the point's Id.
                InternalCommandCreator.AddStartAlign(false, Command.Get<string>(m_Name));
                InternalCommandCreator.AddTransAlign(false, axis, Command.Get<string>(m_point.Id));
                InternalCommandCreator.AddEndAlign(false);
            }
        }

        private void CommonPart()
        {
            Point3 PartPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, m_point.TheoCoord);
            Point3 MeasurePoint = LocalizeCoordinates.GetLocalTargetCoord(Command, m_point.MeasCoord);
            Point3 vector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Vector);
            // Example: if the index is 1, part point (5,7,3) gives val1 (0,7,0), and measured
            // point (5,7.2,3) gives val2 (0,7.2,0).
            int index = VectorMath.GetMajorAxisIndex(Command.VectorInWorkplane(m_Axis, vector));
            Point3 val1 = new Point3(0, 0, 0);
            val1[index] = PartPoint[index];
            Command.TheoAlign.AddTransValue(m_Name, val1);
            Point3 val2 = new Point3(0, 0, 0);
            val2[index] = MeasurePoint[index];
            Command.TargetAlign.AddTransValue(m_Name, val2);
            
            // Each transform gets the negated offset. With val1 (0,7,0), the part-side offset is
            // (0,-7,0); the measured side uses val2 in the same way.
            Transform pcs = new Transform();
            pcs.SetOffset(-val1);
            Transform wcs = new Transform();
            wcs.SetOffset(-val2);
            Command.InternalAligns.AddAlignment(m_Name, wcs, pcs);
        }

        #region IExecutionToolkitCommand Members


        /// <summary>
        /// Serializes the point by Id and keeps the vector key and axis as they are.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecAlignmentByAxis(m_Name, m_point.Id, m_Vector, m_Axis);
        }

        #endregion
    }
}
