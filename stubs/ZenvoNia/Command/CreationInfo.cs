// Stand-in for the ZenvoNia host SDK: command creation info and the host's command type numbers.
using System;

namespace CytaVik.Toolkit.Command.CreationInfo
{
    /// <summary>
    /// Something created from a registered command type.
    /// </summary>
    public interface IObjectDescription
    {
        Guid CreationGUID { get; }
    }

    /// <summary>
    /// What the host knows about a registered command type.
    /// </summary>
    public interface ICommandCreationInfo
    {
        Guid CreationGUID { get; }
    }

    /// <summary>
    /// A new command type, derived from a host command type.
    /// </summary>
    public interface INewCommandCreationInfo : ICommandCreationInfo
    {
        PCDMIS.DescendableCommandTypes DescendsFrom { get; }
    }

    /// <summary>
    /// A command type that extends a host command type.
    /// </summary>
    public interface IExtendedCommandCreationInfo : ICommandCreationInfo
    {
        PCDMIS.DescendableCommandTypes ExtendedCommandType { get; }
    }

    /// <summary>Marks a circle feature.</summary>
    public interface ICircle { }
    /// <summary>Marks a cone feature.</summary>
    public interface ICone { }
    /// <summary>Marks a cylinder feature.</summary>
    public interface ICylinder { }
    /// <summary>Marks an ellipse feature.</summary>
    public interface IEllipse { }
    /// <summary>Marks a line feature.</summary>
    public interface ILine { }
    /// <summary>Marks a plane feature.</summary>
    public interface IPlane { }
    /// <summary>Marks a polygon feature.</summary>
    public interface IPolygon { }
    /// <summary>Marks a slot feature.</summary>
    public interface ISlot { }
    /// <summary>Marks a sphere feature.</summary>
    public interface ISphere { }
    /// <summary>Marks a surface feature.</summary>
    public interface ISurface { }
}

namespace CytaVik.Toolkit.Command.CreationInfo.PCDMIS
{
    /// <summary>
    /// Types of the host's own commands. Undefined is 0; the others start at 1000 so numbers
    /// that callers write literally never meet a named member. Each feature family is one
    /// contiguous range.
    /// </summary>
    public enum DescendableCommandTypes
    {
        Undefined = 0,
        Unknown = 1,

        LINE_FEATURE = 1000,
        LINE,
        BESTFIT_LINE_FEATURE,
        LINE_CONSTRUCT_WIZARD,

        CIRCLE_FEATURE,
        CIRCLE,
        BEST_FIT_CIRCLE,
        CAST_CIRCLE_TO_PLANE,
        PROJECT_CIRCLE_PLANE,
        CURRENT_THRD_CIRCLE,
        CIRCLE_CONSTRUCT_WIZARD,

        CONSTRUCTED_PARABOLA,
        VIRTUAL_BEST_FIT_PARABOLA,

        CONSTRUCTED_ELLIPSE,
        BEST_FIT_ELLIPSE,
        VIRTUAL_BEST_FIT_ELLIPSE,

        CONSTRUCTED_HELIX,
        VIRTUAL_BEST_FIT_HELIX,

        SURFACE_FEATURE,
        PLANE_FEATURE,
        PLANE,
        CREATE_PLANE,
        CAST_PLANE,
        CAST_PLANE_TO_PLANE,
        BASIC_CONSTRUCTED_PLANE,
        BASIC_CONSTRUCTED_PARALLEL_PLANE,
        ORIGIN_PLANE,
        SHIFT_PLANE,
        OBLONG_PLANE,
        CYLINDER_FEATURE,
        CYLINDER,
        CONE_FEATURE,
        CONE,
        SPHERE_FEATURE,
        SPHERE,
        SLOT,
        OBLONG_FEATURE,
        SQARE_SLOT_FEATURE,
        CONSTRUCTED_SQUARE_SLOT,
        CONSTRUCTED_OBRND,
        PROJECT_OBRND,
        POLYGON,
        ELLIPSE,
        ADV_SURFACE,
        CURRENT_SURF_SURFACE,
        SURFACE_FEATURE_END,

        SET_FEATURE,
        GENERIC_FEATURE,

        POINT,
        POINT_FEATURE,
        PC_POINT,
        PIERCE_POINT,
        MIDPOINT,
        PROJECT_POINT,
        SHIFT_POINT,
        POINT_INTERSECTION,
        PLANE_LINE_INTERSECT,
        VECTOR_DISTANCE_POINT,
        MEASURED_POINT,

        BASIC_HIT,
        ALIGNMENT,
        CHECK,
        PREHIT,
        RETRACT,
        PROBE_MODE,
        MOVE_CIRCULAR,
        SHAPE_SCAN,
        CLOUD_MESH,
        CIRCLE_COP,
        CYLINDER_COP,
        VECTOR_COP,
        FROM_FILE,
        END_MEASURE_FEATURE,

        DIM_START,
        DIM_X,
        DIM_Y,
        DIM_Z,
        DIM_TRUE_POINT,
        DIM_CARTESIAN,
        DIM_DIAMETER,
        DIM_RADIUS,
        DIM_ANGULAR,
        DIM_DISTANCE,
        DIM_VECTOR,
        DIM_SECTION,
        END_DIM,
        DIMENSION_INFO,

        IF,
        ELSE_IF,
        END_ELSE_IF,
        ELSE,
        END_ELSE,
        END_IF,
        GOTO,
        LABEL,
        ON_ERROR,
        SET_VARIABLE,
        USER_DEFINED_TEXT,

        ACTIVE_TIP_ID,
        TIP_START_ID,
        TIP_ORIGIN_ID,
        TIP_ORIENT_ID,
        TIP_ROTATE_ID,
        TIP_TRANSLATE_ID,
        TIP_TRANSLATE_FEATURE_ID,
        TIP_RECALL_ID,
        END_TIP_ID,
    }

    /// <summary>
    /// Field types of a host command's text fields.
    /// </summary>
    public enum D_TYPE
    {
        D_LBL,
        D_ILBLN,
        REFERENCE,
        NOMINAL,
        INTEGER,
        THICKNESS,
        FORMULA,
        MODE,
        BLOCK_TYPE,
        DISPLAY_ONLY,
        DISPLAY_TEXT,
        FEATURE_VISIBLE,
        HAS_UPDATE_BUTTON,
        INTERNAL_VARIABLE,
        LEAST_SQUARE_ALGORITHM,
        PIM_COMMAND_TYPE,
        REPORT_FEATURE_ID,
        SYSTEM_DEFINED_TEXT_TYPE,
        UNDISPLAYED_COMMENT,
        WEIGHTING,
    }

    /// <summary>
    /// A text-field write: the value written into field ID at Index. A host command set to
    /// this under "READ_TEXT" writes it into its text fields.
    /// </summary>
    public class ReadTextPars
    {
        public int ID { get; set; }
        public int Index { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A point-cloud mesh command.
    /// </summary>
    public interface IPointCloudMesh
    {
        void setSelectable(bool selectable);
    }

    public static class DictionaryHelper
    {
        /// <summary>True when the command is a container that holds internal commands.</summary>
        public static bool HasInternalCommands(IToolkitCommand cmd)
        {
            return cmd is Optional.IInternalCommandContainer container && container.CurrentInternalCommands?.Count > 0;
        }
    }
}
