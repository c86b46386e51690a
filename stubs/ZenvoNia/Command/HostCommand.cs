// Stand-in for the ZenvoNia host SDK: the host's own commands (made by CreatePCDMISCommand).
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Command
{
    /// <summary>
    /// A host command: its values ("PCDMISType", "PCDMISUID", "ID", ...) and its text fields.
    /// Setting "READ_TEXT" to a ReadTextPars writes that text field.
    /// </summary>
    public class HostCommand : BaseDataDictionary, IToolkitCommand, IPCDMISCommand, IUpdateAlignments
    {
        private readonly Dictionary<Tuple<int, int>, string> m_Texts = new Dictionary<Tuple<int, int>, string>();

        public HostCommand(ICommandManager commandManager, DescendableCommandTypes type, Guid uid)
        {
            CommandManager = commandManager;
            InstanceGUID = uid;
            Add(type, new ToolkitMetaData("PCDMISType", false, true, false));
            Add(uid, new ToolkitMetaData("PCDMISUID", false, true, false));
        }

        public DescendableCommandTypes Type => Get<DescendableCommandTypes>("PCDMISType");

        public string ID => Get("ID", "");

        public ICommandManager CommandManager { get; }

        public Guid InstanceGUID { get; }

        /// <summary>Host commands are not made from a registered command type.</summary>
        public Guid CreationGUID => Guid.Empty;

        public IToolkitCommand ParentCommand { get; set; }

        public Transform CADToPartTransform { get; set; } = new Transform();

        public Transform MachineToPartTransform { get; set; } = new Transform();

        public override void Set(string key, object value)
        {
            base.Set(key, value);
            if (key == "READ_TEXT" && value is ReadTextPars pars)
                SetText(pars.Value, pars.ID, pars.Index);
        }

        /// <summary>The text of field fieldType at index 0; "" when never set.</summary>
        public virtual string GetText(int fieldType)
        {
            return m_Texts.TryGetValue(Tuple.Create(fieldType, 0), out var text) ? text : "";
        }

        public void SetText(string text, int fieldType, int index)
        {
            m_Texts[Tuple.Create(fieldType, index)] = text;
        }

        /// <summary>A toggle field holds the number of the chosen entry as its text.</summary>
        public void SetToggleString(int value, int fieldType, int index)
        {
            SetText(value.ToString(), fieldType, index);
        }

        public override string ToString()
        {
            return Type + " " + ID;
        }
    }

    /// <summary>
    /// A mesh of a point cloud: its points are the cloud of the same name (HostPointClouds).
    /// </summary>
    public class HostPointCloudMesh : HostCommand, IPointCloudMesh
    {
        public HostPointCloudMesh(ICommandManager commandManager, DescendableCommandTypes type, Guid uid)
            : base(commandManager, type, uid)
        {
        }

        /// <summary>Whether the operator can pick the mesh in the graphics.</summary>
        public bool Selectable { get; private set; }

        public void setSelectable(bool selectable)
        {
            Selectable = selectable;
        }
    }

    /// <summary>
    /// A host feature: its nominal and measured position and direction are the values
    /// "TheoCenter", "TheoVector", "MeasCenter" and "MeasVector".
    /// </summary>
    public class HostFeature : HostCommand, IFeature
    {
        public HostFeature(ICommandManager commandManager, DescendableCommandTypes type, Guid uid)
            : base(commandManager, type, uid)
        {
        }

        public Point3 TheoCentroid => Get<Point3>("TheoCenter");

        public Point3 TheoVector => Get<Point3>("TheoVector");

        public Point3 MeasCentroid => Get<Point3>("MeasCenter");

        public Point3 MeasVector => Get<Point3>("MeasVector");

        /// <summary>
        /// A feature's fields 7-9 and 22-24 are its nominal and measured centre, 16-18 and 25-27 its
        /// nominal and measured vector (X, Y, Z); "" while the value is not set.
        /// </summary>
        public override string GetText(int fieldType)
        {
            int first = fieldType >= 25 ? 25 : fieldType >= 22 ? 22 : fieldType >= 16 ? 16 : 7;
            string key = first == 7 ? "TheoCenter" : first == 16 ? "TheoVector" : first == 22 ? "MeasCenter" : "MeasVector";
            if (fieldType < 7 || fieldType > 27 || fieldType - first > 2)
                return base.GetText(fieldType);
            Point3 value = Get<Point3>(key);
            return value == null ? "" : value[fieldType - first].ToString("R");
        }
    }

    /// <summary>
    /// A dimension: Evaluate takes "Dim_Measured" against "Nominal" and the tolerances and
    /// stores "Deviation" and "OutTol" (how far outside the tolerance, 0 inside).
    /// </summary>
    public class HostDimension : HostCommand, IDimension
    {
        public HostDimension(ICommandManager commandManager, DescendableCommandTypes type, Guid uid)
            : base(commandManager, type, uid)
        {
        }

        /// <summary>The alignment of the last evaluation.</summary>
        public IAlignment Alignment { get; private set; }

        public void SetToggleString(int value, int fieldType)
        {
            SetToggleString(value, fieldType, 0);
        }

        public void Evaluate(IAlignment alignment)
        {
            Alignment = alignment;
            if (!Contains("Dim_Measured"))
                return;
            double deviation = Get<double>("Dim_Measured") - Get<double>("Nominal");
            double plus = Get<double>("PlusTolerance");
            double minus = -Math.Abs(Get<double>("MinusTolerance"));
            Set("Deviation", deviation);
            Set("OutTol", deviation > plus ? deviation - plus : deviation < minus ? deviation - minus : 0.0);
        }
    }

    /// <summary>
    /// A dimension info box: EvaluateAndDraw draws a label naming the item in "Feature1" and
    /// answers the id of that graphic.
    /// </summary>
    public class HostDimInfo : HostCommand, IDimInfo
    {
        public HostDimInfo(ICommandManager commandManager, DescendableCommandTypes type, Guid uid)
            : base(commandManager, type, uid)
        {
        }

        public void SetToggleString(int value, int fieldType)
        {
            SetToggleString(value, fieldType, 0);
        }

        public int EvaluateAndDraw()
        {
            var graphics = CommandManager.PartProgramManager.GraphicsManager;
            graphics.DrawText(this, new Point3(), "DIMINFO " + Get("Feature1", ""), new Point3());
            return (graphics as ILastGraphicElementId)?.LastGraphicElementId ?? 0;
        }
    }
}
