// Stand-in for the ZenvoNia host SDK: the part program, its command manager and its settings.
using System;
using System.Collections.Generic;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandFactory.Internal;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools.Mathematics;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Permission;
using CytaVik.Toolkit.Sensors;

namespace CytaVik.Toolkit.PartProgram
{
    /// <summary>
    /// The part program: its commands in order, the managers that serve them (CAD, graphics,
    /// machine, maths), one alignment and the settings. Expression changes asked for are
    /// recorded in ExpressionLog.
    /// </summary>
    public class HostPartProgram : IPartProgramManager, IPCDMISPartProgramManager, IReEvaluateExpressions
    {
        public HostPartProgram()
        {
            CADManager = new HostCADManager();
            Graphics = new HostGraphics { PartProgramManager = this };
            Machine = new HostMachine { PartProgramManager = this };
            MathTools = new HostMathTools();
            CurrentSettings.Values["Online"] = true;
            CurrentSettings.Values["Workplane"] = Transform.WorkPlanes.XY;
            CurrentSettings.Values["PartProgramUnits"] = MEASUREMENT_UNITS.MM;
            CurrentSettings.SettingsTip = Machine.ActiveSensor?.ActiveTip;
            MachineAlignment.ActivePartProgram = this;
        }

        /// <summary>The commands of the part program, in order.</summary>
        public List<IToolkitCommand> Commands { get; } = new List<IToolkitCommand>();

        public HostGraphics Graphics { get; }

        public HostMachine Machine { get; }

        public HostMathTools MathTools { get; }

        public IGraphicsManager GraphicsManager => Graphics;

        public IExecutionManager ExecutionManager => Machine;

        public ICADManager CADManager { get; }

        public dynamic MathToolsManager => MathTools;

        public PartProgramType PartProgramType { get; set; } = PartProgramType.VWMP;

        public HostSettings CurrentSettings { get; } = new HostSettings();

        public IPermissionManager PermissionManager { get; } = new HostPermissionManager();

        /// <summary>The alignment of the part program (identity transforms when new).</summary>
        public IAlignment Alignment { get; set; } = new HostAlignment();

        public IToolkitCommand CurrentCommand { get; set; }

        public IToolkitCommand FirstCommand => Commands.Count > 0 ? Commands[0] : null;

        public IToolkitCommand LastCommand => Commands.Count > 0 ? Commands[Commands.Count - 1] : null;

        public bool DontShowMathExceptions { get; set; }

        /// <summary>Each expression change asked for, as a line of text.</summary>
        public List<string> ExpressionLog { get; } = new List<string>();

        /// <summary>Appends the command at the end of the part program.</summary>
        public void Add(IToolkitCommand cmd)
        {
            Commands.Add(cmd);
        }

        /// <summary>
        /// Places cmd after afterMe. Commands a plug-in command generates are chained after one
        /// another and held by that command, not by the part program: when afterMe is not a
        /// part-program command, cmd is not added either.
        /// </summary>
        public void InsertAfter(IToolkitCommand cmd, IToolkitCommand afterMe)
        {
            int index = Commands.IndexOf(afterMe);
            if (index >= 0)
                Commands.Insert(index + 1, cmd);
        }

        /// <summary>A start that is null or not in the part program walks from the last command.</summary>
        public void FindCommandBack(Func<IToolkitCommand, bool> onFound, IToolkitCommand start, bool includeStart)
        {
            int index = start == null ? -1 : Commands.IndexOf(start);
            if (index < 0)
                index = Commands.Count;
            else if (includeStart)
                index++;
            for (int i = index - 1; i >= 0; i--)
            {
                if (!onFound(Commands[i]))
                    return;
            }
        }

        /// <summary>A start that is null or not in the part program walks from the first command.</summary>
        public void FindCommandForward(Func<IToolkitCommand, bool> onFound, IToolkitCommand start, bool includeStart)
        {
            int index = start == null ? -1 : Commands.IndexOf(start);
            if (index >= 0 && includeStart)
                index--;
            for (int i = index + 1; i < Commands.Count; i++)
            {
                if (!onFound(Commands[i]))
                    return;
            }
        }

        /// <summary>The stand-in has one alignment, in force everywhere.</summary>
        public IAlignment GetAlignment(IToolkitCommand cmd)
        {
            return Alignment;
        }

        public ISensor GetSensor(IToolkitCommand cmd)
        {
            return Machine.ActiveSensor;
        }

        public void ReplaceInExpressions(IToolkitCommand cmd, string oldText, string newText)
        {
            ExpressionLog.Add($"{cmd?.ID}: replace \"{oldText}\" with \"{newText}\"");
        }

        public void ReEvaluateExpressions(string text)
        {
            ExpressionLog.Add($"re-evaluate \"{text}\"");
        }
    }

    /// <summary>
    /// Creates and finds the commands of its part program. Plug-in command types are registered
    /// by creation GUID and made with CreateCommand; host commands are made with
    /// CreatePCDMISCommand.
    /// </summary>
    public class HostCommandManager : ICommandManager, IPCDMISCommandManager, IToolkitManager
    {
        private readonly Dictionary<Guid, ICommandCreationInfo> m_CreationInfos = new Dictionary<Guid, ICommandCreationInfo>();
        private readonly Dictionary<Guid, Func<Guid, Guid, ICommandManager, string, IToolkitCommand>> m_Factories =
            new Dictionary<Guid, Func<Guid, Guid, ICommandManager, string, IToolkitCommand>>();

        public HostCommandManager()
        {
            PartProgram = new HostPartProgram();
        }

        public HostPartProgram PartProgram { get; }

        public IPartProgramManager PartProgramManager => PartProgram;

        /// <summary>
        /// Registers a command type: create(creationGuid, instanceGuid, manager, id) makes one.
        /// </summary>
        public void RegisterCommandType(Guid creationGuid, DescendableCommandTypes descendsFrom,
                                        Func<Guid, Guid, ICommandManager, string, IToolkitCommand> create)
        {
            m_CreationInfos[creationGuid] = new HostCommandCreationInfo(creationGuid, descendsFrom);
            m_Factories[creationGuid] = create;
        }

        /// <summary>A new command of a registered type, with a new instance GUID; not yet in the part program.</summary>
        public IToolkitCommand CreateCommand(Guid creationGuid, string id)
        {
            return m_Factories[creationGuid](creationGuid, Guid.NewGuid(), this, id);
        }

        public ICommandCreationInfo GetCommandCreationInfo(Guid creationGuid)
        {
            return m_CreationInfos.TryGetValue(creationGuid, out var info) ? info : null;
        }

        /// <summary>The first part-program command with this ID (case ignored), or null.</summary>
        public IToolkitCommand GetCommand(string id)
        {
            return PartProgram.Commands.Find(c => string.Equals(c.ID, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A new host command of the type: a dimension, dimension info, feature or mesh command where
        /// the type is one, else a plain host command. A new command has nothing drawn, so clearDraw
        /// changes nothing here.
        /// </summary>
        public IToolkitCommand CreatePCDMISCommand(int type, bool clearDraw)
        {
            return CreatePCDMISCommand(type, clearDraw, Guid.NewGuid());
        }

        public IToolkitCommand CreatePCDMISCommand(int type, bool clearDraw, Guid uid)
        {
            var commandType = (DescendableCommandTypes)type;
            if (commandType == DescendableCommandTypes.DIMENSION_INFO)
                return new HostDimInfo(this, commandType, uid);
            if (commandType >= DescendableCommandTypes.DIM_START && commandType < DescendableCommandTypes.END_DIM)
                return new HostDimension(this, commandType, uid);
            if (commandType >= DescendableCommandTypes.LINE_FEATURE && commandType <= DescendableCommandTypes.MEASURED_POINT)
                return new HostFeature(this, commandType, uid);
            if (commandType == DescendableCommandTypes.CLOUD_MESH)
                return new HostPointCloudMesh(this, commandType, uid);
            return new HostCommand(this, commandType, uid);
        }

        public IToolkitCommand GetTopCommand(IToolkitCommand cmd)
        {
            while (cmd?.ParentCommand != null)
                cmd = cmd.ParentCommand;
            return cmd;
        }

        /// <summary>The stand-in keeps no separate host record under a command: each is its own base.</summary>
        public IToolkitCommand GetBaseCommand(IToolkitCommand cmd)
        {
            return cmd;
        }

        public void ClearDrawing(IToolkitCommand cmd)
        {
            PartProgram.GraphicsManager.ClearCommandGraphics(cmd);
        }
    }

    /// <summary>
    /// A registered plug-in command type and the host command type it derives from.
    /// </summary>
    public class HostCommandCreationInfo : INewCommandCreationInfo
    {
        public HostCommandCreationInfo(Guid creationGuid, DescendableCommandTypes descendsFrom)
        {
            CreationGUID = creationGuid;
            DescendsFrom = descendsFrom;
        }

        public Guid CreationGUID { get; }

        public DescendableCommandTypes DescendsFrom { get; }
    }
}
