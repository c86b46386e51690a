// Stand-in for the ZenvoNia host SDK: the execution manager and the machine capabilities it offers.
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Sensors;

namespace CytaVik.Toolkit.Execution
{
    /// <summary>
    /// Called once every object handed to the machine has executed.
    /// </summary>
    public delegate void ExecutionCallback(IExecutionManager executionManager, object executionData);

    /// <summary>
    /// Receives each point the machine has measured.
    /// </summary>
    public delegate void ExecutionAddIContactPointDelegate(IPoint point);

    /// <summary>
    /// Runs the part program on the machine.
    /// </summary>
    public interface IExecutionManager
    {
        IPartProgramManager PartProgramManager { get; }

        /// <summary>The speed moves and hits are made with.</summary>
        double MoveSpeed { get; }

        /// <summary>The probe in use.</summary>
        ISensor ActiveSensor { get; }

        /// <summary>True while the part program runs on the machine.</summary>
        bool IsExecuting();

        /// <summary>Returns once every move and hit handed to the machine is done.</summary>
        void WaitForAllObjectsToExecute();

        /// <summary>Calls callback with executionData once every move and hit handed to the machine is done.</summary>
        void CallbackWhenAllObjectsExecuted(ExecutionCallback callback, object executionData);

        /// <summary>Moves the probe centre to position.</summary>
        void MoveMachine(Point3 position, double speed);
    }

    /// <summary>
    /// Moves the probe centre to a point.
    /// </summary>
    public interface IMoveMachine
    {
        void MoveMachine(Point3 position, double speed);
    }

    /// <summary>
    /// Guarded moves: a move towards a point that expects to touch the part within the check distance.
    /// </summary>
    public interface ISearchMove
    {
        /// <summary>Sets the check distance and returns the one in force before.</summary>
        double SetCheckDistance(double distance);

        /// <summary>Moves towards the point's theoretical centroid against its vector, stopping at the first touch.</summary>
        void DCCMoveCheck(IPoint point);

        /// <summary>True when the last guarded move touched nothing within the check distance.</summary>
        bool DCCMoveCheckResultMissedPart();
    }

    /// <summary>
    /// Reads where the probe is.
    /// </summary>
    public interface IReadMachinePosition
    {
        void ReadMachinePosition(ref Point3 position, ref Point3 vector, ref Point3 traverse, ref Point3 jogSpeed);
    }

    /// <summary>
    /// Hands the machine back to the program (computer-controlled moves).
    /// </summary>
    public interface IGoDCCMode
    {
        void GoDCCMode();
    }

    /// <summary>
    /// Hands the machine to the operator (jog box).
    /// </summary>
    public interface IGoManualMode
    {
        void GoManualMode();
    }

    /// <summary>
    /// Changes the active tip of the probe.
    /// </summary>
    public interface ISetActiveTip
    {
        void SetActiveTip(string tipId);
    }

    /// <summary>
    /// The execution dialog: breakpoints and skipping.
    /// </summary>
    public interface IExecuteDialog
    {
        bool HaveBreakPoint();

        /// <summary>Skips the rest of the current command.</summary>
        void ExecuteSkip();
    }

    /// <summary>
    /// Shows a message to the operator.
    /// </summary>
    public interface IMessageBox
    {
        /// <summary>Shows the message; true when the operator answers Yes (or OK).</summary>
        bool PCDMessageBox(string message, string title, int type);
    }

    /// <summary>
    /// A run that only creates the path lines (the moves are drawn, not made).
    /// </summary>
    public interface ICreatePathLines
    {
        bool IsCreatePathLines();

        void ClearPathLines();
    }
}
