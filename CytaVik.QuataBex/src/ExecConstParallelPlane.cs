using System.Linq;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Constructs the measured entities for a plane from "IQuataBex Command" for the VWMP
    /// constructed feature. The measured plane is constructed parallel to the reference plane
    /// and passes through the measured location of the point.
    /// </summary>

    public class ExecConstParallelPlane : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand
    {
        #region Members

        private PlaneInfo m_Plane;
        private PlaneInfo m_ReferencedPlane;
        private BasicPointInfo m_Point;

        #endregion Members

        #region Properties

        /// <summary>
        /// The command with which this executable command is associated
        /// </summary>
        public IQuataBex Command { private get; set; }
        /// <summary>
        /// The manages the execution of VWMP Commands
        /// </summary>
        public IExecutionManager ExecutionManager { private get; set; }
        /// <summary>
        /// Manager that is used to create commands that are inserted into the internal align
        /// sequence list
        /// </summary>
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        #endregion Properties

        /// <summary>
        /// Construct the executable command with the appropriate reference to the
        /// parent command.
        /// </summary>
        /// <param name="Plane">
        /// The plane feature that is computed
        /// </param>
        /// <param name="Point">
        /// The point feature the plane passes through
        /// </param>
        /// <param name="ReferencedPlane">
        /// The plane feature that is referenced to determine the plane direction
        /// </param>
        public ExecConstParallelPlane(PlaneInfo Plane, BasicPointInfo Point, PlaneInfo ReferencedPlane)
        {
            m_Plane = Plane;
            m_ReferencedPlane = ReferencedPlane;
            m_Point = Point;
        }

        #region IExecutionToolkitCommand Members

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>
        /// <b>false</b> upon failure
        /// </returns>
        public bool DoExecute()
        {
            CommonPart();

            return true;
        }

        /// <summary>
        /// Adds this command to the internal align sequence list.
        /// </summary>
        /// <param name="CreatePCDCommand">
        /// <b>true</b> if we should create the command for the internal align sequence;
        /// <b>false</b> if we only need to execute this command and not create a command in
        /// the internal align sequence list
        /// </param>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // Measured values must be set first, because the local target coordinates below are
            // read from them.
            CommonPart();

            if (CreatePCDCommand)
            {
                // determine the local plane coordinates and vector
                Point3 localPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Plane.TheoCoord);
                Point3 localPlaneVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Plane.TheoVector);
                // determine the local measured plane coordinates and vector
                Point3 localMeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Plane.MeasCoord);
                Point3 localMeasPlaneVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Plane.MeasVector);
                // get local names
                string localPlaneName = Command.Get<string>(m_Plane.Id);
                string localReferencedPlaneName = Command.Get<string>(m_ReferencedPlane.Id);
                string localPointName = Command.Get<string>(m_Point.Id);

                IToolkitCommand command =
                    InternalCommandCreator.AddParallelPlane(
                        m_Plane.IsVisibleInDialog,
                        localPlaneName,
                        localPoint,
                        localPlaneVector,
                        localMeasPoint,
                        localMeasPlaneVector,
                        localReferencedPlaneName,
                        localPointName
                        );
                Command.InternalAligns.AddFeature(localPlaneName);
                // The command is stored under the plane name registered just above.
                Command.InternalAligns.AddCommand(localPlaneName, command);
            }
        }

        #endregion IExecutionToolkitCommand Members

        /// <summary>
        /// Only measured values change; the plane's theoretical coordinate and vector are left as
        /// they are.
        /// </summary>
        private void CommonPart()
        {
            // copy the keypoint measured feature to the plane measured coordinates
            Command.Copy(m_Plane.MeasCoord, m_Point.MeasCoord);

            // copy the reference plane measured vector to the plane measured vector so they are
            // parallel
            Command.Copy(m_Plane.MeasVector, m_ReferencedPlane.MeasVector);
        }

        /// <summary>
        /// Converts this plane command to a serializable format
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            // Argument order here is plane, referenced plane, point, unlike the constructor's
            // plane, point, referenced plane.
            return new XmlExecConstParallelPlane(m_Plane.Id, m_ReferencedPlane.Id, m_Point.Id);
        }
    }
}
