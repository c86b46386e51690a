// Stand-in for the ZenvoNia host SDK: the part-program contracts and settings.
using System;
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools.Mathematics;
using CytaVik.Toolkit.Permission;
using CytaVik.Toolkit.Sensors;

namespace CytaVik.Toolkit.PartProgram
{
    public enum MEASUREMENT_UNITS
    {
        MM,
        INCH,
    }

    /// <summary>
    /// The part program: its commands in order and the managers that serve them.
    /// </summary>
    public interface IPartProgramManager
    {
        IGraphicsManager GraphicsManager { get; }

        IExecutionManager ExecutionManager { get; }

        ICADManager CADManager { get; }

        /// <summary>The maths services (best fits, shape fitting); callers test and cast it.</summary>
        dynamic MathToolsManager { get; }

        HostSettings CurrentSettings { get; }

        /// <summary>The kind of part program the commands run in.</summary>
        PartProgramType PartProgramType { get; }

        IPermissionManager PermissionManager { get; }

        /// <summary>The command being edited or executed, or null.</summary>
        IToolkitCommand CurrentCommand { get; }

        IToolkitCommand FirstCommand { get; }

        IToolkitCommand LastCommand { get; }

        /// <summary>
        /// Calls onFound for the commands before start (and start itself when includeStart), the
        /// nearest first, until onFound answers false. A null start walks from the last command.
        /// </summary>
        void FindCommandBack(Func<IToolkitCommand, bool> onFound, IToolkitCommand start, bool includeStart);

        /// <summary>
        /// Calls onFound for the commands after start (and start itself when includeStart), in
        /// program order, until onFound answers false. A null start walks from the first command.
        /// </summary>
        void FindCommandForward(Func<IToolkitCommand, bool> onFound, IToolkitCommand start, bool includeStart);

        /// <summary>Places cmd right after afterMe in the part program.</summary>
        void InsertAfter(IToolkitCommand cmd, IToolkitCommand afterMe);

        /// <summary>The alignment in force at cmd, or for the execution when cmd is null.</summary>
        IAlignment GetAlignment(IToolkitCommand cmd);

        /// <summary>The probe the command measures with.</summary>
        ISensor GetSensor(IToolkitCommand cmd);
    }

    /// <summary>
    /// Settings of the part program: named values, the tip of the settings and the probe type.
    /// </summary>
    public class HostSettings
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        /// <summary>The named setting, or null.</summary>
        public object Get(string name)
        {
            return Values.TryGetValue(name, out var value) ? value : null;
        }

        public ISensorTip SettingsTip { get; set; }

        public PCDMISProbeTypes ProbeType { get; set; }
    }
}
