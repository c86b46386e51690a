// Stand-in for the ZenvoNia host SDK: the factory of host objects and the debug log.
using System.Diagnostics;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Log;

namespace CytaVik.Toolkit
{
    /// <summary>
    /// Creates host objects by kind name.
    /// </summary>
    public class ToolkitFactory
    {
        private static readonly ToolkitFactory s_Instance = new ToolkitFactory();

        public static ToolkitFactory GetInstance()
        {
            return s_Instance;
        }

        public IToolkitDebugLog DebugLog { get; } = new HostDebugLog();

        /// <summary>A new point; "CONTACT" gives a point touched by a probe ball.</summary>
        public IPoint CreateIPoint(string kind)
        {
            return kind == "CONTACT" ? new HostContactPoint() : new HostPoint();
        }

        /// <summary>A new alignment with identity transforms.</summary>
        public IAlignment CreateIAlignment(string name)
        {
            return new HostAlignment(name);
        }
    }
}

namespace CytaVik.Toolkit.Log
{
    public interface IToolkitDebugLog
    {
        void WriteLine(string line);
    }

    /// <summary>
    /// Writes the debug log to the trace listeners.
    /// </summary>
    public class HostDebugLog : IToolkitDebugLog
    {
        public void WriteLine(string line)
        {
            Trace.WriteLine(line);
        }
    }
}
