/*
 * Builds a translation alignment from up to three reference measurements, one per axis, and either
 * registers it for execution or writes it out as alignment commands. Set reads the name, type and
 * measurement IDs through Command. CommonPart calls Set again and fetches each referenced
 * command's theoretical and measured points, taking one axis from each. It then records the
 * measured-minus-theoretical difference in TargetAlign and InternalAligns under the m_Name key.
 * AddCommandToInternalList runs CommonPart first and then, if asked, emits a start entry, per-axis
 * external and offset entries, and an end entry.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class ExecRMeas2 : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        /// <summary>
        /// The m_ fields hold the keys passed in; the underscore fields hold the values Set looked
        /// up with those keys.
        /// </summary>
        private string m_Name;
        private string m_Type;
        private string m_RMeas;
        private string m_RMeasX;
        private string m_RMeasY;
        private string m_RMeasZ;
        /// <summary>
        /// These start empty, so a type other than 0, 1 or 2 on the first call makes Set return
        /// false; on later calls such a type keeps the values from the previous call.
        /// </summary>
        private string _rMeasX = "";
        private string _rMeasY = "";
        private string _rMeasZ = "";
        private string _name;
        private int _type;

        public IQuataBex Command { private get; set; }
        public Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public ExecRMeas2(string name, string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ)
        {
            m_Name = name;
            m_Type = type;
            m_RMeas = rMeas;
            m_RMeasX = rMeasX;
            m_RMeasY = rMeasY;
            m_RMeasZ = rMeasZ;
        }
        /// <summary>
        /// rMeasKeys needs at least four entries, in the order single, X, Y, Z; fewer entries throw
        /// IndexOutOfRangeException.
        /// </summary>
        public ExecRMeas2(string name, string type, string[] rMeasKeys)
        {
            m_Name = name;
            m_Type = type;
            m_RMeas = rMeasKeys[0];
            m_RMeasX = rMeasKeys[1];
            m_RMeasY = rMeasKeys[2];
            m_RMeasZ = rMeasKeys[3];
        }
        public bool DoExecute()
        {
            // The result of CommonPart is discarded because its work is the alignment it
            // registers, and the method returns true whether or not anything was built.
            if (Set())
                CommonPart(out Point3 coor);
            return true;
        }
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (Set())
            {
                // CommonPart runs even when CreatePCDCommand is false, so the alignment is
                // registered either way.
                CommonPart(out Point3 theo);
                if (CreatePCDCommand && theo != null)
                {
                    InternalCommandCreator.AddStartAlign(false, _name);
                    // Each axis is written only when it has a measurement ID. X uses axis code 1,
                    // Y uses 2 and Z uses 0, both here and in the offset group below.
                    if (!string.IsNullOrEmpty(_rMeasX))
                        InternalCommandCreator.AddExternalTransAlign(false, 1, _rMeasX);
                    if (!string.IsNullOrEmpty(_rMeasY))
                        InternalCommandCreator.AddExternalTransAlign(false, 2, _rMeasY);
                    if (!string.IsNullOrEmpty(_rMeasZ))
                        InternalCommandCreator.AddExternalTransAlign(false, 0, _rMeasZ);

                    // Offsets are the negated theoretical components: a theoretical X of 12.5
                    // gives an X offset of -12.5.
                    if (!string.IsNullOrEmpty(_rMeasX))
                        InternalCommandCreator.AddTransOffsetAlign(false, 1, -theo.X);
                    if (!string.IsNullOrEmpty(_rMeasY))
                        InternalCommandCreator.AddTransOffsetAlign(false, 2, -theo.Y);
                    if (!string.IsNullOrEmpty(_rMeasZ))
                        InternalCommandCreator.AddTransOffsetAlign(false, 0, -theo.Z);
                    InternalCommandCreator.AddEndAlign(false);
                }
            }
        }
        private bool Set()
        {
            IDataDictionaryBase Com = Command;
            _name = Com.Get<string>(m_Name);
            _type = Com.Get<int>(m_Type);
            // Type 1 copies the one RMeas value to all three axes, so CommonPart later reads all
            // three components from a single command.
            if (_type == 0) //Not Aligned
                _rMeasX = _rMeasY = _rMeasZ = null;
            else if (_type == 1) //Align All to X
            {
                string str = Com.Get<string>(m_RMeas);
                _rMeasX = _rMeasY = _rMeasZ = str;
            }
            else if (_type == 2) //Align All
            {
                _rMeasX = Com.Get<string>(m_RMeasX);
                _rMeasY = Com.Get<string>(m_RMeasY);
                _rMeasZ = Com.Get<string>(m_RMeasZ);
            }
            // Returns false only when all three IDs are null or empty, as with type 0.
            if (string.IsNullOrEmpty(_rMeasX) && string.IsNullOrEmpty(_rMeasY) && string.IsNullOrEmpty(_rMeasZ))
                return false;
            return true;
        }
        private bool CommonPart(out Point3 coord2)
        {
            coord2 = new Point3();
            if (!Set())
                return false;

            IToolkitCommand Ax = Command.GetToolkitCommandFromID(_rMeasX);
            IToolkitCommand Ay = null;
            IToolkitCommand Az = null;
            // An ID equal to an earlier axis's ID reuses that command instead of looking it up
            // again; for Z, X is checked before Y.
            if (_rMeasY == _rMeasX)
                Ay = Ax;
            else
                Ay = Command.GetToolkitCommandFromID(_rMeasY);

            if (_rMeasZ == _rMeasX)
                Az = Ax;
            else if (_rMeasZ == _rMeasY)
                Az = Ay;
            else
                Az = Command.GetToolkitCommandFromID(_rMeasZ);

            Point3 center = LocalizeCoordinates.GetLocalTheoCoord(Command, "TheoCenter");
            Point3 meas = new Point3();
            bool align_x = false;
            bool align_z = false;

            // align_x marks that Y was already taken from the X point, and align_z marks that Z
            // was, so the later blocks skip those axes and a shared point is read once. A failed
            // GetRMeasData returns false with coord2 only partly filled.
            if (Ax != null) //X is always RMeas
            {
                PointDefinition pt;
                if (!RMeas.GetRMeasData(Ax, out pt))
                    return false;
                // Theoretical points are converted to local theoretical coordinates and measured
                // points to local target coordinates before their components are taken.
                pt.TheoPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, pt.TheoPoint);
                coord2.X = pt.TheoPoint.X;

                pt.MeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, pt.MeasPoint);
                meas.X = pt.MeasPoint.X;
                if (_rMeasY == _rMeasX)
                {
                    coord2.Y = pt.TheoPoint.Y;
                    meas.Y = pt.MeasPoint.Y;
                    align_x = true;
                }
                if (_rMeasZ == _rMeasX)
                {
                    coord2.Z = pt.TheoPoint.Z;
                    meas.Z = pt.MeasPoint.Z;
                    align_z = true;
                }
            }
            if (Ay != null && !align_x)
            {
                PointDefinition pt2;
                if (!RMeas.GetRMeasData(Ay, out pt2))
                    return false;
                pt2.TheoPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, pt2.TheoPoint);
                coord2.Y = pt2.TheoPoint.Y;

                pt2.MeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, pt2.MeasPoint);
                meas.Y = pt2.MeasPoint.Y;
                if (_rMeasZ == _rMeasY)
                {
                    coord2.Z = pt2.TheoPoint.Z;
                    meas.Z = pt2.MeasPoint.Z;
                    align_z = true;
                }
            }
            if (Az != null && !align_z)
            {
                PointDefinition pt2;
                if (!RMeas.GetRMeasData(Az, out pt2))
                    return false;
                pt2.TheoPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, pt2.TheoPoint);
                coord2.Z = pt2.TheoPoint.Z;

                pt2.MeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, pt2.MeasPoint);
                meas.Z = pt2.MeasPoint.Z;
            }

            // diff is measured minus theoretical: a measured (10.2, 5, 3) and a theoretical (10,
            // 5.1, 3) give (0.2, -0.1, 0).
            Point3 diff = new Point3(meas);
            diff -= coord2;
            Command.TargetAlign.AddTransValue(m_Name, diff);

            // The inverse transform shifts by -diff, here (-0.2, 0.1, 0), and trans is left as
            // constructed. Both are stored under m_Name, which is the key and not the resolved
            // _name used for the start entry.
            Transform inverse = new Transform();
            inverse.SetOffset(-diff);
            Transform trans = new Transform();

            Command.InternalAligns.AddAlignment(m_Name, inverse, trans);
            return true;
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
