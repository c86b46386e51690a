using System;
using System.Windows;
using System.Windows.Media;
using CytaVik.Scripting;
using CytaVik.Toolkit.MathTools;
using System.Xml.Serialization;
using QuataBex.CopyParams;
using UCUtils;

namespace CytaVik.QuataBex
{
    internal delegate void ReportToLog(string str);

    /// <summary>
    /// None means that no point is flagged; Point3 has no member here.
    /// </summary>
    internal enum EEP_Point { None, Point1, Point2, Point4, Point5} //EEP=ExistingToShort

    public enum CalculatePointsReturnCode { OK, PointNotFound, ReachedEdge}

    /// <summary>
    /// The CADSelectionManager "Execute" function receives a pipe separated
    /// string containing a list of "flags" that determine what activity will
    /// occur. Flags may be:
    /// 
    ///     ALL        - Visualize results and stores data (default)
    ///     DATAONLY   - Stores data only
    ///     
    /// </summary>
    public enum CADSelectionManagerExecuteFlag
    {
        /// <summary>
        /// All and InteractiveCAD share the value 0, so they cannot be told apart once cast or
        /// compared as numbers.
        /// </summary>
        All = 0,
        InteractiveCAD = 0,
        DataOnly = 1,
        /// <summary>
        /// InteractiveCAD2 is a flag value not covered by the list in the summary above.
        /// </summary>
        InteractiveCAD2 = 2
    }

    public delegate void ErrorFunctionDelegate();

    public enum ERuleType
    {
        Point, Hole, Distance
    }

    public delegate void CodeBlock(IQuataBex cmd);
    /// <summary>
    /// The interpreter is passed in so the condition can be evaluated against the running script.
    /// </summary>
    public delegate bool CodeBlockIf(IQuataBex cmd, IInterpreter iInterpreter);

    internal interface IBaseAlignment
    {
        string Name { get; set; }
        Matrix Matrix { get; set; }
    }

    public interface ICADSelectionCommand : IScriptingCommand
    {
        IQuataBex Command { set; }
        ICADSelectionManager CADSelectionManager { set; }

        /// <summary>
        /// The bool result reports success; on failure Valid and ErrorMessage are there to carry
        /// the reason.
        /// </summary>
        bool DoExecute();
        void Init();

        bool Valid { get; set; }
        string ErrorMessage { get; set; }
        void ClearErrorMessage();

        XmlAddToList ToSerializable();
    }

    public interface IAfterExecutableToolkitCommand
    {
        void DoAfterExecute(object i_ExecutionData);
    }

    public interface ICADSelectionCommentMP
    {
        void UpdateCommentMP(bool updateOnly);
    }
}
