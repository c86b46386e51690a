/*
 * Turns one high-level measurement command into a chain of PC-DMIS program steps that all belong
 * to a single parent command. Every public Add method follows the same path. CreateCommand makes a
 * step of one type, reusing a saved identifier when a name is given. The Add method writes its
 * values into that step. AddCommand then links the step to the parent, inserts it right after the
 * previous step and stores it under a key. The state shared between calls is the parent, the
 * manager, the caller's identifier dictionary, the insertion anchor, a key counter, the list of
 * created steps and a pool of jump steps. A build starts with ResetCommandList, issues Add calls
 * in program order and ends with FinalizeList.
 */
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Optional;
using System.Diagnostics;
using CytaVik.Toolkit.Managers;
using CytaVik.PCDMIS;
using WiseCritter_QuataBexSupport;
using System.Globalization;
using Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Builds the internal steps of one high-level command, in call order. Each Add method creates
    /// one step, fills it, chains it after the previous step and stores it in the parent under a
    /// key.
    /// </summary>
    public class InternalCommandListCreator : IInternalCommandListCreator
    {
        /// <summary>
        /// Parent command that receives every generated step. Its ID also prefixes all references
        /// built by GetReference.
        /// </summary>
        IDataDictionary m_Command; // VWMP command to use
        /// <summary>
        /// Every step is created through this manager cast to IPCDMISCommandManager. Its
        /// PartProgramManager places each step after the previous one and, when it is a PC-DMIS
        /// part program manager, holds the flag that hides math exceptions while references are
        /// written.
        /// </summary>
        ICommandManager m_Mgr;     // Tip frame manager
        /// <summary>
        /// Value for a two-dimensional measurement in MEASURED_2D3D_TYPE. It is the counterpart of
        /// MEASURE_3D on the next line.
        /// </summary>
        const int MEASURE_2D = 0;
        /// <summary>
        /// Written as MEASURED_2D3D_TYPE by the measured circle, both measured slot methods and the
        /// measured line.
        /// </summary>
        const int MEASURE_3D = 1;
        /// <summary>
        /// Written as MATH_TYPE by the measured circle, both measured slot methods, both best-fit
        /// circle overloads and the best-fit plane.
        /// </summary>
        const int LEAST_SQUARE = 0;
        /// <summary>
        /// Steps created since the last reset, in creation order.
        /// </summary>
        List<IToolkitCommand> m_RetList = new List<IToolkitCommand>();
        /// <summary>
        /// Identifiers keyed by id+step type, shared with the caller so they survive between builds
        /// of the same parent.
        /// </summary>
        Dictionary<string, Guid> SavedUIDs;
        /// <summary>
        /// Source of the "Command_n" keys. It is reset only by ResetCommandList.
        /// </summary>
        int m_Counter;
        /// <summary>
        /// Most recently added step. The next step is inserted after it. It is null right after a
        /// reset.
        /// </summary>
        IToolkitCommand m_InsertAfterMe;
        /// <summary>
        /// Collects jump steps so their labels can be resolved in FinalizeList.
        /// </summary>
        LabelPoolForInternalCommands m_LabelPool;
        /// <summary>
        /// Takes its three collaborators as given and creates nothing in the part program. The
        /// counter starts at zero and the anchor at null, which is the same state that
        /// ResetCommandList produces, so the first build works without an explicit reset.
        /// </summary>
        public InternalCommandListCreator(IDataDictionary Command,
                                          ICommandManager i_Mgr, Dictionary<string, Guid> SavedUIDs)
        {
            // The parent receives every generated step. It also supplies the ID used as the
            // reference prefix and the alignment transforms copied into new steps.
            this.m_Command = Command;
            this.m_Mgr = i_Mgr;
            // The dictionary is the caller's own object, not a copy, so identifiers remembered
            // during a build are visible to the caller and survive into later builds. It must be
            // non-null whenever a step is created with a non-empty id, because CreateCommand reads
            // from it and adds to it.
            this.SavedUIDs = SavedUIDs;
            // The pool belongs to this instance. ResetCommandList empties it and FinalizeList
            // processes it.
            this.m_LabelPool = new LabelPoolForInternalCommands();
        }

        /// <summary>
        /// Plain concatenation with no separator. "A1"+DIM_X and "A1DIM"+"_X"-style collisions
        /// depend only on the resulting text.
        /// </summary>
        private string MakeKey(string id, DescendableCommandTypes type)
        {
            // The enum member's name is used, not its number. For example, id "D1" with DIM_START
            // gives "D1DIM_START", and id "D1" with END_DIM gives "D1END_DIM", so both keys stay
            // apart.
            return id+type.ToString();
        }
        /// <summary>
        /// Creates one PC-DMIS step of the given type. When an id is given, the identifier is kept
        /// stable across rebuilds by looking up SavedUIDs under id+type. On a first build, the
        /// identifier the new step reports is remembered under that key. Steps created with an
        /// empty id always get a fresh identifier.
        /// </summary>
        private IToolkitCommand CreateCommand(DescendableCommandTypes type, string id, bool clearDraw = false)
        {
            // This stays null only if the manager returns no step. Every Add method checks for
            // null and then skips filling, chaining and storing the step.
            IToolkitCommand newCmd = null;
            // The id is traced even when it is empty, so a trace shows one line per step that is
            // created.
            Trace.WriteLine($"InternalCommandListCreator CreateCommand: {id}");
            // A null id and an empty id take the same path. The step gets a fresh identifier and
            // nothing is read from or written to SavedUIDs.
            if (!String.IsNullOrEmpty(id))
            {
                // Example of a key: id "PNT1" with type DIM_X gives "PNT1DIM_X". Because of this,
                // the same id used for different step types keeps separate identifiers.
                string key = MakeKey(id, type);

                // ensure guid is same  if id specified
                Guid uid;
                // A key is found here when an earlier build created the same step type under the
                // same id and the manager reported a Guid for it at that time.
                if (SavedUIDs.ContainsKey(key))
                {
                    // The saved value is passed to the manager, which creates the step with that
                    // identifier instead of assigning a new one.
                    uid = SavedUIDs[key];
                    // Reusing the saved identifier keeps references to this step from other parts
                    // of the program valid after a rebuild.
                    newCmd = (m_Mgr as IPCDMISCommandManager).CreatePCDMISCommand((int)type, clearDraw, uid);
                }
                else
                {
                    // On the first build for a key, the manager picks the identifier itself. It is
                    // then read back from the step, because it is not known beforehand.
                    newCmd = (m_Mgr as IPCDMISCommandManager).CreatePCDMISCommand((int)type, clearDraw);
                    // The property is read as an object, and the type test below decides whether
                    // it can be kept.
                    var guidObject = newCmd.Get("PCDMISUID");
                    // The identifier is only remembered when "PCDMISUID" actually returns a Guid.
                    // Otherwise the next rebuild creates a new one again.
                    if (guidObject is Guid)
                    {
                        uid = (Guid)guidObject;
                        // Add can only be reached when the key was absent at the ContainsKey check
                        // above, so within one call it does not meet an existing entry.
                        SavedUIDs.Add(key, uid);
                    }
                }

            }
            else
                newCmd = (m_Mgr as IPCDMISCommandManager).CreatePCDMISCommand((int)type, clearDraw);

            // Support old-style tip frames where prior tip-frame
            // translations are combined and not part of the single
            // new tip frame command.
            if (newCmd is IUpdateAlignments && m_Command is IUpdateAlignments)
            {
                (newCmd as IUpdateAlignments).CADToPartTransform =
                    new Transform((m_Command as IUpdateAlignments).CADToPartTransform);
                (newCmd as IUpdateAlignments).MachineToPartTransform =
                    new Transform((m_Command as IUpdateAlignments).MachineToPartTransform);
            }

            // The step comes back unchained and unstored. The calling Add method fills it before
            // AddCommand places it.
            return newCmd;
        }
        /// <summary>
        /// Must be called before rebuilding. Leftover counter, anchor or label entries would
        /// otherwise shift the "Command_n" keys, insert new steps after a stale step, or resolve
        /// jumps against old labels.
        /// </summary>
        public void ResetCommandList()
        {
            // Restarting at zero makes the first generated key after a reset "Command_1" again. A
            // rebuild that issues the same calls in the same order therefore produces the same
            // keys in the parent.
            m_Counter = 0;
            // With no anchor, AddCommand does not insert the first step of the new build. That
            // step only becomes the anchor for every step that follows.
            m_InsertAfterMe = null;
            // Only this class's record is cleared. Steps already stored in the parent or placed in
            // the part program are not touched by this call.
            m_RetList.Clear();
            // Jumps collected in an earlier build are dropped, so FinalizeList resolves only the
            // jumps added since this reset.
            m_LabelPool.Clear();
        }
        /// <summary>
        /// Call after all steps are added. Jump targets collected by AddGoto are only resolved
        /// here, against the complete list.
        /// </summary>
        public void FinalizeList()
        {
            // PCDMIS stuffs var = *_LASTPATH* at first label in program.
            // If label not specified, then it resets var with 1st label
            // in program!  So -- we need to specify.
            m_LabelPool.ProcessPool();
        }

        // Retrieve list of internal commands
        public List<IToolkitCommand> RetList { get { return m_RetList; } }

        // Create each command in turn
        public IToolkitCommand AddStartAlign(bool IsVisible, string Name)
        {
            // Unlike the other alignment steps, the start step passes Name to CreateCommand. Its
            // identifier is therefore kept under Name plus TIP_START_ID across rebuilds.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_START_ID, Name);
            if (null != newCmd)
            {
                // The given Name is also written as the step's own ID.
                newCmd.Set("ID", Name);
                // Temporarily point the active alignment to the alignment
                // we are building to avoid issues while we are rebuilding alignments.  Two pass
                // reconstruction and such.  This should only impact Controller Rules.
                newCmd.SetActiveAlignment();
                // The second feature is explicitly set to an empty string, so no value from a
                // reused step remains.
                newCmd.Set("Feature2", ""); // Forces blank
                // The step is stored under a generated "Command_n" key, not under Name, even
                // though Name decides its identifier.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            // The step is returned so the caller can keep working with the alignment it just
            // started. It is null when no step was created.
            return newCmd;
        }
        public void AddTransOffsetAlign(bool IsVisible, int Axis, double Coord)
        {
            // An empty id gives this step a fresh identifier on every build, and nothing is saved
            // for it.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_TRANSLATE_ID, "");
            if (null != newCmd)
            {
                // Axis and offset are passed through unchanged. The same Coord value is written
                // both as the offset and as the coordinates.
                newCmd.Set("AlignmentAxis", Axis);
                // AlignmentOffset and Coordinates both receive Coord. For example, Coord 12.5 sets
                // both to 12.5.
                newCmd.Set("AlignmentOffset", Coord);
                newCmd.Set("Coordinates", Coord);
                // The key comes from the shared counter, so the position of this call among all
                // Add calls decides which "Command_n" it gets.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddExternalTransAlign(bool IsVisible, int Axis, string Feature)
        {
            // This is the same step type as AddTransAlign. The two differ in how the axis is given
            // and in whether the feature is wrapped.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_TRANSLATE_FEATURE_ID, "");
            if (null != newCmd)
            {
                // This command was added after the split model, we can assume a split model
                newCmd.Set("AlignmentAxis", Axis);
                // The feature name is used as given and is not wrapped by GetReference.
                newCmd.Set("Feature0", Feature);
                // The step is chained and stored under a generated key like the other alignment
                // steps.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        /// <summary>
        /// The axis is an enum here and is written as its integer value. AddExternalTransAlign
        /// takes the integer directly.
        /// </summary>
        public void AddTransAlign(bool IsVisible, VectorMath.eAxis Axis, string Feature)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_TRANSLATE_FEATURE_ID, "");
            if (null != newCmd)
            {
                newCmd.Set("AlignmentAxis", (int)Axis);
                // The feature is wrapped as a parent item. For example, parent ID "VW1" and
                // feature "PL1" give "VW1.ITEM[PL1]".
                newCmd.Set("Feature0", GetReference(Feature));
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddRotateAlign(bool IsVisible, VectorMath.eAxis AboutAxis, VectorMath.eSignedAxis Axis, string Feature)
        {
            // Rotation uses indexed integer parameters instead of the named AlignmentAxis property
            // used by the translate and level steps.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_ROTATE_ID, "");
            if (null != newCmd)
            {
                // For rotation the axes are written as indexed integer parameters. The turned axis
                // goes in slot 1 and the axis it is turned about goes in slot 2.
                newCmd.SetParameter(D_TYPE.INTEGER, ((int)Axis).ToString(), 1);
                // Both enums are written as their integer values, converted with the default int
                // ToString.
                newCmd.SetParameter(D_TYPE.INTEGER, ((int)AboutAxis).ToString(), 2);
                // The feature that defines the rotation is wrapped as a parent item before it is
                // written.
                newCmd.Set("Feature0", GetReference(Feature));
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddRotateOffsetAlign(bool IsVisible, VectorMath.eAxis Axis, double Coord)
        {
            // The step type created here is TIP_ORIGIN_ID. It receives axis and offset the same
            // way AddTransOffsetAlign does, but it gets no Coordinates value.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_ORIGIN_ID, "");
            if (null != newCmd)
            {
                // The axis enum is written as its integer value.
                newCmd.Set("AlignmentAxis", (int)Axis);
                newCmd.Set("AlignmentOffset", Coord);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddLevelAlign(bool IsVisible, VectorMath.eSignedAxis Axis, string Id)
        {
            // A level step takes a signed axis and one feature, and is built like a translate step
            // apart from its type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_ORIENT_ID, "");
            if (null != newCmd)
            {
                // The signed axis enum is written as its integer value, and no separate sign is
                // written.
                newCmd.Set("AlignmentAxis", (int)Axis);
                newCmd.Set("Feature0", GetReference(Id));
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddEndAlign(bool IsVisible)
        {
            // The end step gets no values of its own. Only its type and its place in the chain are
            // set, through AddCommand.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.END_TIP_ID, "");
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public IToolkitCommand AddRecallAlign(bool IsVisible, string Name)
        {
            // Name is used twice. It is the identifier key, for example "A1TIP_RECALL_ID", and it
            // is the recalled item written to Feature0, for example "<parent ID>.ITEM[A1]".
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.TIP_RECALL_ID, Name);
            if (null != newCmd)
            {
                newCmd.Set("Feature0", GetReference(Name));
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            // The step is returned so the caller can use the recalled alignment step. It is null
            // when no step was created.
            return newCmd;
        }
        public IToolkitCommand AddStartDimension(bool IsVisible, string Name)
        {
            // The type is kept in a local because it is used both for creation and for the trace
            // lookup below.
            var type = DescendableCommandTypes.DIM_START;
            // The identifier key is Name plus DIM_START, so each dimension name keeps its own
            // identifier.
            IToolkitCommand newCmd = CreateCommand(type, Name);
            Guid savedUid;
            // Only traces whether a saved identifier exists for this dimension. It has no effect
            // on the step that is created.
            if (SavedUIDs.Count > 0 && SavedUIDs.TryGetValue(MakeKey(Name, type), out savedUid))
            {
                // The lookup repeats the key that CreateCommand used, so the traced Guid is the
                // one the new step was created with.
                Trace.WriteLine($"InternalCommandListCreator dimension start location guid: {savedUid}");
            }
            if (null != newCmd)
            {
                // Legacy
                newCmd.Set("Angle", 0.0);
                // These four values are constants and do not depend on any argument.
                newCmd.Set("Length", 10.0);
                newCmd.Set("ArrowMultiplier", 10.0);
                newCmd.Set("Axis", 0);

                // Dimension starts are keyed by the plain name rather than a "Command_n" key. A
                // second start with the same name therefore replaces the stored entry.
                AddCommand(newCmd, IsVisible, Name);
            }
            // The start step is returned so the caller can fill in the dimension. It is null when
            // no step was created.
            return newCmd;
        }
        public IToolkitCommand AddDistanceDimension(bool IsVisible, string Name)
        {
            // This method follows AddStartDimension step for step, with only the type changed.
            var type = DescendableCommandTypes.DIM_DISTANCE;
            IToolkitCommand newCmd = CreateCommand(type, Name);
            Guid savedUid;
            if (SavedUIDs.Count > 0 && SavedUIDs.TryGetValue(MakeKey(Name, type), out savedUid))
            {
                // The trace message is the same text that AddStartDimension writes.
                Trace.WriteLine($"InternalCommandListCreator dimension start location guid: {savedUid}");
            }
            if (null != newCmd)
            {
                // Legacy
                newCmd.Set("Angle", 0.0);
                newCmd.Set("Length", 10.0);
                newCmd.Set("ArrowMultiplier", 10.0);
                newCmd.Set("Axis", 0);

                // Like a dimension start, the step is stored under the plain Name rather than a
                // generated key.
                AddCommand(newCmd, IsVisible, Name);
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionX(bool IsVisible, string Name)
        {
            // The identifier key is Name plus DIM_X, for example "D1DIM_X", while the parent key
            // is "D1_X".
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_X, Name);
            if (null != newCmd)
            {
                // Each single-axis dimension is stored under the name plus an axis suffix ("D1"
                // gives "D1_X"). This lets several dimensions of one feature live side by side in
                // the parent. The saved identifier is still keyed by the plain name plus the step
                // type.
                AddCommand(newCmd, IsVisible, Name + "_X");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionY(bool IsVisible, string Name)
        {
            // The Y dimension follows the X pattern, with DIM_Y as the type and "_Y" as the key
            // suffix.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_Y, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_Y");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionZ(bool IsVisible, string Name)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_Z, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_Z");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionRT(bool IsVisible, string Name)
        {
            // The "_RT" dimension is created with the DIM_TRUE_POINT type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_TRUE_POINT, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_RT");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionD(bool IsVisible, string Name)
        {
            // The "_D" dimension is created with the DIM_CARTESIAN type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_CARTESIAN, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_D");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionW(bool IsVisible, string Name)
        {
            // This uses the same step type as AddDimensionD. Only the parent key suffix "_W"
            // differs.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_CARTESIAN, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_W");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionL(bool IsVisible, string Name)
        {
            // The "_L" dimension is created with the DIM_VECTOR type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_VECTOR, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_L");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionA(bool IsVisible, string Name)
        {
            // The "_A" dimension is created with the DIM_ANGULAR type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_ANGULAR, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_A");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionR(bool IsVisible, string Name)
        {
            // The "_R" dimension is created with the DIM_RADIUS type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_RADIUS, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_R");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionH(bool IsVisible, string Name)
        {
            // The "_H" dimension is created with the DIM_DIAMETER type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_DIAMETER, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_H");
            }
            return newCmd;
        }
        public IToolkitCommand AddDimensionT(bool IsVisible, string Name)
        {
            // The "_T" dimension is created with the DIM_SECTION type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIM_SECTION, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name + "_T");
            }
            return newCmd;
        }

        // Note the C++ code allows for creating multiple dimensions with the same id, but only include one line command
        public IToolkitCommand AddDimensionForFlushAngGap(bool IsVisible, string Name, bool useDimD)
        {
            IToolkitCommand newCmd;
            // The suffix is appended before CreateCommand, so both keys include it. For example,
            // Name "G1" with useDimD true gives identifier key "G1_DDIM_CARTESIAN" and parent key
            // "G1_D".
            if (useDimD)
            {
                Name += "_D";
                newCmd = CreateCommand(DescendableCommandTypes.DIM_CARTESIAN, Name);
            }
            else
            {
                // With useDimD false, the parent key "G1_L" is the same one AddDimensionL uses for
                // "G1". Whichever of the two runs later replaces the other's entry in the parent.
                Name += "_L";
                newCmd = CreateCommand(DescendableCommandTypes.DIM_VECTOR, Name);
            }

            if (null != newCmd)
            {
                // Name already carries its suffix here, so it is used as the key unchanged.
                AddCommand(newCmd, IsVisible, Name);
            }
            return newCmd;
        }

        // Note the C++ code allows for creating multiple dimensions with the same id, but only include one line command
        public IToolkitCommand AddDimInfoForFlushAngGap(bool IsVisible, string Name, bool useDimD)
        {
            IToolkitCommand newCmd;
            // Both branches create a DIMENSION_INFO step. The flag only chooses the suffix
            // "_DimInfo_D" or "_DimInfo_L".
            if (useDimD)
            {
                Name += "_DimInfo_D";
                newCmd = CreateCommand(DescendableCommandTypes.DIMENSION_INFO, Name);
            }
            else
            {
                Name += "_DimInfo_L";
                newCmd = CreateCommand(DescendableCommandTypes.DIMENSION_INFO, Name);
            }

            if (null != newCmd)
            {
                // The suffixed name is both the parent key and the start of the identifier key,
                // for example "G1_DimInfo_DDIMENSION_INFO".
                AddCommand(newCmd, IsVisible, Name);
            }
            return newCmd;
        }

        public IToolkitCommand AddDimInfoForDesignLine(bool IsVisible, string Name)
        {
            // This is the same suffix as the false branch of AddDimInfoForFlushAngGap. For one
            // name, both methods produce the same parent key and the same identifier key.
            Name += "_DimInfo_L";
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.DIMENSION_INFO, Name);
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, Name);
            }
            return newCmd;
        }

        public void AddEndDimension(bool IsVisible, string Name)
        {
            // The identifier key uses the plain name with END_DIM, for example "D1END_DIM", so it
            // does not collide with the start step's key.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.END_DIM, Name);
            if (null != newCmd)
            {
                // The end step is stored under the name with "_E" added, so it does not replace
                // the matching start step stored under the plain name.
                AddCommand(newCmd, IsVisible, Name + "_E");
            }
        }
        public IToolkitCommand AddOriginPoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasureCoord, Point3 MeasureVector, Point3 RTVector)
        {
            // The origin point is created with the ORIGIN_PLANE type, and its Name both keys the
            // identifier and becomes the step ID.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.ORIGIN_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                // Each Point3 argument is wrapped in a new Point3 before it is set, the same
                // pattern used by every feature method here.
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));
                // 5.28 Copied from 812 or PCDMIS
                newCmd.Set("TheoReportVector", new Point3(RTVector));

                // A named feature is still stored under a generated key. Its Name only decides the
                // identifier and the step ID.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddCastPoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                 Point3 MeasureCoord, Point3 MeasureVector, Point3 RTVector, string Reference)
        {
            // The cast point is created with the CAST_PLANE type and gets a single reference.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CAST_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                // The reference is written through the named Feature1 property rather than an
                // indexed reference parameter.
                newCmd.Set("Feature1", GetReference(Reference));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));
                // 5.28 Copied from 812 or PCDMIS
                newCmd.Set("TheoReportVector", new Point3(RTVector));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddCastPlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                 Point3 MeasureCoord, Point3 MeasureVector, Point3 RTVector, string Reference)
        {
            // The CAST_PLANE_TO_PLANE type differs from AddCastPoint's type, but the values
            // written are the same.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CAST_PLANE_TO_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                newCmd.Set("Feature1", GetReference(Reference));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));
                // 5.28 Copied from 812 or PCDMIS
                newCmd.Set("TheoReportVector", new Point3(RTVector));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddIntofLine(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                 Point3 MeasureCoord, Point3 MeasureVector, Point3 TheoSurfaceVect,
                                 Point3 MeasSurfaceVect, string Reference, string Reference2)
        {
            // The PLANE_LINE_INTERSECT type takes two references and a surface vector pair.
            IToolkitCommand newCmd =
                CreateCommand(DescendableCommandTypes.PLANE_LINE_INTERSECT, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                // The first reference goes to Feature1 and the second to Feature2. The order of
                // the arguments decides which slot each one fills.
                newCmd.Set("Feature1", GetReference(Reference));
                newCmd.Set("Feature2", GetReference(Reference2));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                // The given coordinates become start points here, not the center properties used
                // by most other steps.
                newCmd.Set("TheoStartPoint", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasStartPoint", new Point3(MeasureCoord));
                // The surface vectors are written in addition to the direction vectors.
                newCmd.Set("TheoSurfaceVector", new Point3(TheoSurfaceVect));
                newCmd.Set("MeasSurfaceVector", new Point3(MeasSurfaceVect));
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        public IToolkitCommand AddOffsetPoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasureCoord, Point3 MeasureVector, Point3 Offset, string Reference)
        {
            // The offset point is created with the SHIFT_POINT type and has one reference.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.SHIFT_POINT, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                // The reference is written before the nominal values and the offsets.
                newCmd.Set("Feature1", GetReference(Reference));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));
                // The three offset components are written as indexed nominal parameters 1 to 3.
                // InvariantCulture keeps the decimal point independent of the machine's regional
                // settings; for example, 1.5 is written as "1.5" and never "1,5".
                newCmd.SetParameter(D_TYPE.NOMINAL, Offset[0].ToString(CultureInfo.InvariantCulture), 1);
                newCmd.SetParameter(D_TYPE.NOMINAL, Offset[1].ToString(CultureInfo.InvariantCulture), 2);
                newCmd.SetParameter(D_TYPE.NOMINAL, Offset[2].ToString(CultureInfo.InvariantCulture), 3);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        /// <summary>
        /// This writes the same four properties that many Add methods set inline. Both
        /// AddOffsetPlane overloads call it after their references and offsets are written.
        /// </summary>
        static void UpdateTheoAndMeas(Point3 TheoCoord, Point3 TheoVector,
                                 Point3 MeasCoord, Point3 MeasVector, IToolkitCommand NewCmd)
        {
            NewCmd.Set("TheoVector", new Point3(TheoVector));
            NewCmd.Set("TheoCenter", new Point3(TheoCoord));
            NewCmd.Set("MeasVector", new Point3(MeasVector));
            NewCmd.Set("MeasCenter", new Point3(MeasCoord));
        }
        /// <summary>
        /// References and offsets come as parallel lists of any length. The four-slot overload
        /// below always writes exactly four of each.
        /// </summary>
        public IToolkitCommand AddOffsetPlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasCoord, Point3 MeasVector, List<string> Refs, List<double> Offsets)
        {
            // References and offsets are paired by position, so the lists must be the same length.
            // Empty lists pass this check and set no parameters.
            if (Refs.Count != Offsets.Count)
            {
                // The check runs before any step is created. A mismatch therefore leaves no new
                // step, no identifier entry and no change to the counter.
                throw new Exception("AddOffsetPlane incorrects params");
            }
            // The offset plane is created with the SHIFT_PLANE type. Name keys its identifier and
            // becomes its ID.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.SHIFT_PLANE, Name);
            if (null != newCmd)
            {
                // The ID is written before the references, so the step already has its name while
                // the references are being resolved.
                newCmd.Set("ID", Name);
                // yuck C++ dependencies
                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    // While the references are set, DontShowMathExceptions is held at true and set
                    // back to its previous value when the using block ends. This keeps math errors
                    // raised when references are not yet resolvable from being shown during the
                    // build.
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // References and offsets are both written inside the scope, so the flag
                        // stays true until the last offset is set.
                        UpdateRefsAndOffsets(Refs, Offsets, newCmd);
                    }
                }
                else
                    UpdateRefsAndOffsets(Refs, Offsets, newCmd);

                // Nominal values are written after the references. Setting references may cause
                // the step to recalculate, and writing afterwards keeps the given values.
                UpdateTheoAndMeas(TheoCoord, TheoVector, MeasCoord, MeasVector, newCmd);
                // The step is chained only after every value is written, so it enters the part
                // program already filled.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        /// <summary>
        /// Reference i and offset i both go into slot i+1. The first pair goes into slot 1.
        /// </summary>
        private void UpdateRefsAndOffsets(List<string> Refs, List<double> Offsets, IToolkitCommand NewCmd)
        {
            // Example: Refs ["P1","P2"] and Offsets [0.5, 1] give reference slots 1 and 2 with
            // "<parent ID>.ITEM[P1]" and "<parent ID>.ITEM[P2]", and nominal slots 1 and 2 with
            // "0.5" and "1".
            for (int index = 0; index < Refs.Count; index++)
            {
                var item = Refs[index];
                // Each reference is wrapped into the parent-item form before it is written.
                NewCmd.SetParameter(D_TYPE.REFERENCE, GetReference(item), (index + 1));
            }
            // Offsets are written only after all references are in place.
            for (int index = 0; index < Offsets.Count; index++)
            {
                var item = Offsets[index];
                // InvariantCulture keeps "0.5" from becoming "0,5" on machines set to a comma
                // decimal separator.
                NewCmd.SetParameter(D_TYPE.NOMINAL, item.ToString(CultureInfo.InvariantCulture), index + 1);
            }
        }

        public IToolkitCommand AddOffsetPlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasCoord, Point3 MeasVector,
                                   string Ref1, string Ref2, string Ref3, string Ref4,
                                   double Offset1, double Offset2, double Offset3, double Offset4)
        {
            // The step type, guarded scope and order of writes are the same as in the list
            // overload.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.SHIFT_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                // yuck C++ dependencies
                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // All eight values go through the fixed-slot helper inside the scope.
                        UpdateRefsAndOffsets(Ref1, Ref2, Ref3, Ref4, Offset1, Offset2, Offset3, Offset4, newCmd);
                    }
                }
                else
                    UpdateRefsAndOffsets(Ref1, Ref2, Ref3, Ref4, Offset1, Offset2, Offset3, Offset4, newCmd);
                // Nominal values are written last here as well.
                UpdateTheoAndMeas(TheoCoord, TheoVector, MeasCoord, MeasVector, newCmd);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;

        }

        /// <summary>
        /// Fixed four-slot form of the list version above. All four references and offsets are
        /// always written, even empty ones.
        /// </summary>
        private void UpdateRefsAndOffsets(string Ref1, string Ref2, string Ref3, string Ref4, double Offset1, double Offset2, double Offset3, double Offset4, IToolkitCommand NewCmd)
        {
            // Each reference is wrapped as a parent item and written to its fixed slot, 1 to 4.
            NewCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
            NewCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
            NewCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
            NewCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
            // Offsets use the same slots, 1 to 4, as the nominal parameter type, in invariant
            // culture.
            NewCmd.SetParameter(D_TYPE.NOMINAL, Offset1.ToString(CultureInfo.InvariantCulture), 1);
            NewCmd.SetParameter(D_TYPE.NOMINAL, Offset2.ToString(CultureInfo.InvariantCulture), 2);
            NewCmd.SetParameter(D_TYPE.NOMINAL, Offset3.ToString(CultureInfo.InvariantCulture), 3);
            NewCmd.SetParameter(D_TYPE.NOMINAL, Offset4.ToString(CultureInfo.InvariantCulture), 4);
        }

        public IToolkitCommand AddVectorDistancePoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                           Point3 MeasCoord, Point3 MeasVector, string Reference,
                                           string RefDistance, double Distance)
        {
            // The vector distance point is created with the VECTOR_DISTANCE_POINT type. It has two
            // references, one for the base and one for the distance.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.VECTOR_DISTANCE_POINT, Name);
            if (null != newCmd)
            {
                // The ID is set before the references, as in the offset plane methods.
                newCmd.Set("ID", Name);
                // yuck C++ dependencies
                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // The base reference goes to Feature1 and the distance reference to
                        // Feature2, both wrapped as parent items.
                        newCmd.Set("Feature1", GetReference(Reference));
                        newCmd.Set("Feature2", GetReference(RefDistance));
                    }
                }
                else
                {
                    // Without a PC-DMIS part program manager, the same two references are written
                    // with no exception setting changed.
                    newCmd.Set("Feature1", GetReference(Reference));
                    newCmd.Set("Feature2", GetReference(RefDistance));
                }
                // Nominal values follow the references, in the same order used by AddOffsetPlane.
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasCenter", new Point3(MeasCoord));
                // The distance is written as the thickness parameter, in invariant culture.
                newCmd.SetParameter(D_TYPE.THICKNESS, Distance.ToString(CultureInfo.InvariantCulture), 0);

                // The step is chained and stored once the distance is written.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstProjectCircleOnPlane(bool IsVisible, string Name,
                            Point3 TheoCoord, Point3 TheoVector,
                            Point3 MeasureCoord, Point3 MeasureVector,
                            double TheoDiameter, double MeasDiameter,
                            string Reference, string Reference2)
        {
            // The projected circle is created with the PROJECT_CIRCLE_PLANE type. It takes the
            // circle and the plane as two references.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PROJECT_CIRCLE_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The projected circle is marked inner, like the other circles created here.
                newCmd.Set("Inner", true);

                // The first reference goes to Feature1 and the second to Feature2.
                newCmd.Set("Feature1", GetReference(Reference));
                newCmd.Set("Feature2", GetReference(Reference2));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                // The diameters are written as plain doubles through named properties, so no
                // culture conversion happens here.
                newCmd.Set("TheoDiameter", TheoDiameter);
                newCmd.Set("MeasDiameter", MeasDiameter);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstProjectPoint(bool IsVisible, string Name,
                                            Point3 TheoCoord, Point3 TheoVector,
                                            Point3 MeasureCoord, Point3 MeasureVector,
                                            string Reference, string Reference2)
        {
            // The projected point is created with the PROJECT_POINT type and has two references.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PROJECT_POINT, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The first reference goes to Feature1 and the second to Feature2.
                newCmd.Set("Feature1", GetReference(Reference));
                newCmd.Set("Feature2", GetReference(Reference2));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddPiercePoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasureCoord, Point3 MeasureVector, string Reference, string Reference2)
        {          
            // The pierce point is created with the PIERCE_POINT type. It is filled exactly like
            // AddConstProjectPoint.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PIERCE_POINT, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The first reference goes to Feature1 and the second to Feature2.
                newCmd.Set("Feature1", GetReference(Reference));
                newCmd.Set("Feature2", GetReference(Reference2));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddIntersectionPoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                         Point3 MeasureCoord, Point3 MeasureVector,
                                         string ReferencePlane, string ReferenceLine)
        {
            // The intersection point is created with the POINT_INTERSECTION type and has two
            // references.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.POINT_INTERSECTION, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The plane goes to Feature1 and the line to Feature2. Swapping the arguments
                // swaps the slots.
                newCmd.Set("Feature1", GetReference(ReferencePlane));
                newCmd.Set("Feature2", GetReference(ReferenceLine));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddCastCircle(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                  Point3 MeasureCoord, Point3 MeasureVector, Point3 RTVector,
                                  double TheoDiameter, double MeasDiameter, string Reference)
        {
            // The cast circle is created with the CAST_CIRCLE_TO_PLANE type and has a single
            // reference.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CAST_CIRCLE_TO_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The diameters are written before the inner flag and the reference.
                newCmd.Set("TheoDiameter", TheoDiameter);
                newCmd.Set("MeasDiameter", MeasDiameter);
                // The cast circle is marked inner, like the other circles created here.
                newCmd.Set("Inner", true);
                newCmd.Set("Feature1", GetReference(Reference));

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                // 5.28 Copied from 812 for projecting center points
                newCmd.Set("TheoReportVector", new Point3(RTVector));

                // The step is chained only after the report vector has been set.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddCastRoundslot(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                     Point3 TheoAxisVector, Point3 MeasureCoord, Point3 MeasureVector,
                                     Point3 MeasureAxisVector, Point3 RTVector, double TheoWidth, double TheoLength,
                                     double MeasWidth, double MeasLength, string Reference, bool SquareSlot = false)
        {
            // The cast round slot is created with the PROJECT_OBRND type. SquareSlot does not
            // change the type. It only adds the text setting and changes the end-point formula.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PROJECT_OBRND, Name);
            if (null != newCmd)
            {
                // With these settings the C++ Oblong Cast Function should
                // automatically call the square slot function.
                newCmd.SetParameter(D_TYPE.REPORT_FEATURE_ID, "2", 0);
                // Both indexed settings are written before any value, on both write paths.
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "1", 0);
                // This text setting is written only for a square slot.
                if (SquareSlot)
                    (newCmd as IPCDMISCommand).SetText("1", 563, 0);

                // When raw writes are supported, all values are collected into one string and sent
                // with a single Set. Otherwise each value is set through its own named property,
                // and start and end points are derived.
                if (newCmd.IsRawWriteSupported())
                {
                    // The raw value list is created with the parent's alignment data, so values
                    // are interpreted in the parent's frame.
                    RawValueList rawValList = new RawValueList(m_Command as IUpdateAlignments);
                    string strWriteRawList = string.Empty;
                    // The raw list is built in this order: ID, inner flag, reference count,
                    // references, theoretical values, measured values and report vector.
                    strWriteRawList += rawValList.Set<string>("ID", Name);
                    strWriteRawList += rawValList.Set<bool>("INNER", true);
                    // The count 1 matches the single FEATURE1 entry written next.
                    strWriteRawList += rawValList.Set<int>("NUMBEROFREFERENCES", 1);
                    strWriteRawList += rawValList.Set<string>("FEATURE1", GetReference(Reference));
                    // The slot width is written as the diameter value.
                    strWriteRawList += rawValList.Set<double>("THEO_DIAMETER", TheoWidth);
                    strWriteRawList += rawValList.Set<Point3>("THEO_VECTOR", TheoVector);
                    strWriteRawList += rawValList.Set<Point3>("THEO_AXIS_VECTOR", TheoAxisVector);
                    strWriteRawList += rawValList.Set<double>("THEO_LENGTH", TheoLength);
                    strWriteRawList += rawValList.Set<Point3>("THEO_CENTER", TheoCoord);
                    strWriteRawList += rawValList.Set<double>("MEAS_DIAMETER", MeasWidth);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_VECTOR", MeasureVector);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_AXIS_VECTOR", MeasureAxisVector);
                    strWriteRawList += rawValList.Set<double>("MEAS_LENGTH", MeasLength);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_CENTER", MeasureCoord);
                    strWriteRawList += rawValList.Set<Point3>("THEO_REPORT_VECTOR", RTVector);

                    // The whole list is sent with one Set. No start or end points are part of this
                    // path, only the center, axis vector and length.
                    newCmd.Set("WRITE_RAW_LIST", strWriteRawList);
                }
                else
                {
                    // On this path the ID, reference and inner flag come first, through named
                    // properties.
                    newCmd.Set("ID", Name);
                    newCmd.Set("Feature1", GetReference(Reference));
                    newCmd.Set("Inner", true);

                    // The width goes into TheoDiameter on this path as well.
                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoLength", TheoLength);
                    // The start and end points are the centers of the two end arcs. Each lies half
                    // of (length - width) from the center along the axis. Example: center (0,0,0),
                    // axis (1,0,0), length 30, width 10 gives start (-10,0,0) and end (10,0,0).
                    // A square slot's ends lie half the full length from the center.
                    Point3 diffTheoAxisVector = TheoAxisVector * 0.5 * (TheoLength - (SquareSlot ? 0 : TheoWidth));
                    newCmd.Set("TheoStartPoint", TheoCoord - diffTheoAxisVector);
                    newCmd.Set("TheoEndPoint", TheoCoord + diffTheoAxisVector);

                    newCmd.Set("MeasDiameter", MeasWidth);
                    newCmd.Set("MeasVector", new Point3(MeasureVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasureAxisVector));
                    newCmd.Set("MeasLength", MeasLength);
                    // The measured points use the same formula with the measured center, axis,
                    // length and width. A square slot again leaves the width out.
                    Point3 diffMeasAxisVector = MeasureAxisVector * 0.5 * (MeasLength - (SquareSlot ? 0 : MeasWidth));
                    newCmd.Set("MeasStartPoint", MeasureCoord - diffMeasAxisVector);
                    newCmd.Set("MeasEndPoint", MeasureCoord + diffMeasAxisVector);

                    // 5.28 Copied from 812.
                    newCmd.Set("TheoReportVector", new Point3(RTVector));
                }

                // The step is chained once either write path has finished.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddProjectRoundslot(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                        Point3 TheoAxisVector, Point3 MeasureCoord, Point3 MeasureVector,
                                        Point3 MeasureAxisVector, Point3 RTVector, double TheoWidth, double TheoLength,
                                        double MeasWidth, double MeasLength, string Reference1, string Reference2)
        {
            // The projected round slot is created with the OBLONG_PLANE type and has two
            // references.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.OBLONG_PLANE, Name);
            if (null != newCmd)
            {
                // With these settings the C++ Oblong Cast Function should
                // automatically call the square slot function.
                newCmd.SetParameter(D_TYPE.REPORT_FEATURE_ID, "2", 0);
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "1", 0);

                if (newCmd.IsRawWriteSupported())
                {
                    RawValueList rawValList = new RawValueList(m_Command as IUpdateAlignments);
                    string strWriteRawList = string.Empty;
                    strWriteRawList += rawValList.Set<string>("ID", Name);
                    strWriteRawList += rawValList.Set<bool>("INNER", true);
                    // The count 2 matches the FEATURE1 and FEATURE2 entries that follow.
                    strWriteRawList += rawValList.Set<int>("NUMBEROFREFERENCES", 2);
                    strWriteRawList += rawValList.Set<string>("FEATURE1", GetReference(Reference1));
                    strWriteRawList += rawValList.Set<string>("FEATURE2", GetReference(Reference2));
                    strWriteRawList += rawValList.Set<double>("THEO_DIAMETER", TheoWidth);
                    strWriteRawList += rawValList.Set<Point3>("THEO_VECTOR", TheoVector);
                    strWriteRawList += rawValList.Set<Point3>("THEO_AXIS_VECTOR", TheoAxisVector);
                    strWriteRawList += rawValList.Set<double>("THEO_LENGTH", TheoLength);
                    strWriteRawList += rawValList.Set<Point3>("THEO_CENTER", TheoCoord);
                    strWriteRawList += rawValList.Set<double>("MEAS_DIAMETER", MeasWidth);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_VECTOR", MeasureVector);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_AXIS_VECTOR", MeasureAxisVector);
                    strWriteRawList += rawValList.Set<double>("MEAS_LENGTH", MeasLength);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_CENTER", MeasureCoord);
                    strWriteRawList += rawValList.Set<Point3>("THEO_REPORT_VECTOR", RTVector);

                    // The raw list is sent as a single value, as in AddCastRoundslot.
                    newCmd.Set("WRITE_RAW_LIST", strWriteRawList);
                }
                else
                {
                    newCmd.Set("ID", Name);
                    // The first reference goes to Feature1 and the second to Feature2.
                    newCmd.Set("Feature1", GetReference(Reference1));
                    newCmd.Set("Feature2", GetReference(Reference2));
                    newCmd.Set("Inner", true);

                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoLength", TheoLength);
                    // This method has no square-slot option, so the width is always subtracted.
                    // Example: center (0,0,0), axis (0,1,0), length 40 and width 10 give start
                    // (0,-15,0) and end (0,15,0).
                    Point3 diffTheoAxisVector = TheoAxisVector * 0.5 * (TheoLength - TheoWidth);
                    newCmd.Set("TheoStartPoint", TheoCoord - diffTheoAxisVector);
                    newCmd.Set("TheoEndPoint", TheoCoord + diffTheoAxisVector);

                    newCmd.Set("MeasDiameter", MeasWidth);
                    newCmd.Set("MeasVector", new Point3(MeasureVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasureAxisVector));
                    newCmd.Set("MeasLength", MeasLength);
                    // The measured start and end points use the same rule with the measured
                    // values.
                    Point3 diffMeasAxisVector = MeasureAxisVector * 0.5 * (MeasLength - MeasWidth);
                    newCmd.Set("MeasStartPoint", MeasureCoord - diffMeasAxisVector);
                    newCmd.Set("MeasEndPoint", MeasureCoord + diffMeasAxisVector);

                    // 5.28 Copied from 812.
                    newCmd.Set("TheoReportVector", new Point3(RTVector));
                }

                // The step is chained once either write path has finished.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        /// <summary>
        /// Fills an older-style round slot. The center is written as the start point, and the
        /// theoretical values are also written as the target.
        /// </summary>
        private void SetValuesRoundSlot(IToolkitCommand LegacyRoundSlot, string Name, Point3 TheoCoord,
                         Point3 TheoVector, Point3 TheoAxisVector, Point3 MeasureCoord,
                         Point3 MeasureVector, Point3 MeasureAxisVector, Point3 RTVector, double TheoWidth,
                         double TheoLength, double MeasWidth, double MeasLength, bool Inner)
        {
            LegacyRoundSlot.Set("ID", Name);

            LegacyRoundSlot.Set("TheoDiameter", TheoWidth);
            LegacyRoundSlot.Set("TheoLength", TheoLength);
            LegacyRoundSlot.Set("Inner", Inner);
            LegacyRoundSlot.Set("TheoVector", new Point3(TheoVector));
            // The center is written unchanged as the start point. No half-length shift is applied,
            // unlike the slot Add methods.
            LegacyRoundSlot.Set("TheoStartPoint", TheoCoord);

            LegacyRoundSlot.Set("MeasDiameter", MeasWidth);
            LegacyRoundSlot.Set("MeasLength", MeasLength);
            LegacyRoundSlot.Set("MeasVector", new Point3(MeasureVector));
            LegacyRoundSlot.Set("MeasStartPoint", MeasureCoord);

            // The target takes the theoretical vector and center, so target and nominal start out
            // equal.
            LegacyRoundSlot.Set("TargetVector", new Point3(TheoVector));
            LegacyRoundSlot.Set("TargetCenter", new Point3(TheoCoord));
            // 5.28 Copied from 812 or PCDMIS
            LegacyRoundSlot.Set("TheoReportVector", new Point3(RTVector));
        }
        public IToolkitCommand AddProjectSquareslot(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                         Point3 TheoAxisVector, Point3 MeasureCoord, Point3 MeasureVector,
                                         Point3 MeasureAxisVector, Point3 RTVector, double TheoWidth, double TheoLength,
                                         double MeasWidth, double MeasLength, string Reference1, string Reference2)
        {
            // This uses the same OBLONG_PLANE type as AddProjectRoundslot. The differences are the
            // SetText call below and end points placed without subtracting the width.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.OBLONG_PLANE, Name);
            if (null != newCmd)
            {
                // With these settings the C++ Oblong Cast Function should
                // automatically call the square slot function.
                newCmd.SetParameter(D_TYPE.REPORT_FEATURE_ID, "2", 0);
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "1", 0);

                (newCmd as IPCDMISCommand).SetText("1", 563, 0);

                if (newCmd.IsRawWriteSupported())
                {
                    RawValueList rawValList = new RawValueList(m_Command as IUpdateAlignments);
                    string strWriteRawList = string.Empty;
                    strWriteRawList += rawValList.Set<string>("ID", Name);
                    strWriteRawList += rawValList.Set<bool>("INNER", true);
                    // Two references are written, so the count is 2.
                    strWriteRawList += rawValList.Set<int>("NUMBEROFREFERENCES", 2);
                    strWriteRawList += rawValList.Set<string>("FEATURE1", GetReference(Reference1));
                    strWriteRawList += rawValList.Set<string>("FEATURE2", GetReference(Reference2));
                    strWriteRawList += rawValList.Set<double>("THEO_DIAMETER", TheoWidth);
                    strWriteRawList += rawValList.Set<Point3>("THEO_VECTOR", TheoVector);
                    strWriteRawList += rawValList.Set<Point3>("THEO_AXIS_VECTOR", TheoAxisVector);
                    strWriteRawList += rawValList.Set<double>("THEO_LENGTH", TheoLength);
                    strWriteRawList += rawValList.Set<Point3>("THEO_CENTER", TheoCoord);
                    strWriteRawList += rawValList.Set<double>("MEAS_DIAMETER", MeasWidth);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_VECTOR", MeasureVector);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_AXIS_VECTOR", MeasureAxisVector);
                    strWriteRawList += rawValList.Set<double>("MEAS_LENGTH", MeasLength);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_CENTER", MeasureCoord);
                    strWriteRawList += rawValList.Set<Point3>("THEO_REPORT_VECTOR", RTVector);

                    // The raw list is sent as a single value.
                    newCmd.Set("WRITE_RAW_LIST", strWriteRawList);
                }
                else
                {
                    newCmd.Set("ID", Name);
                    // The first reference goes to Feature1 and the second to Feature2.
                    newCmd.Set("Feature1", GetReference(Reference1));
                    newCmd.Set("Feature2", GetReference(Reference2));
                    newCmd.Set("Inner", true);

                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoLength", TheoLength);
                    // Unlike the round slot, the points here are half the full length from the
                    // center. Example: center (0,0,0), axis (1,0,0), length 30 gives start
                    // (-15,0,0) and end (15,0,0).
                    Point3 diffTheoAxisVector = TheoAxisVector * 0.5 * (TheoLength);
                    newCmd.Set("TheoStartPoint", TheoCoord - diffTheoAxisVector);
                    newCmd.Set("TheoEndPoint", TheoCoord + diffTheoAxisVector);
                    newCmd.Set("MeasDiameter", MeasWidth);
                    newCmd.Set("MeasVector", new Point3(MeasureVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasureAxisVector));
                    newCmd.Set("MeasLength", MeasLength);
                    // The measured points follow the same rule. Center (1,2,3), axis (0,0,1) and
                    // length 26 give start (1,2,-10) and end (1,2,16).
                    Point3 diffMeasAxisVector = MeasureAxisVector * 0.5 * (MeasLength);
                    newCmd.Set("MeasStartPoint", MeasureCoord - diffMeasAxisVector);
                    newCmd.Set("MeasEndPoint", MeasureCoord + diffMeasAxisVector);

                    // 5.28 Copied from 812.
                    newCmd.Set("TheoReportVector", new Point3(RTVector));
                }

                // The step is chained once either write path has finished.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        /// <summary>
        /// Square-slot counterpart of SetValuesRoundSlot, with the same mapping of center to start
        /// point and theoretical values to target.
        /// </summary>
        private void SetValuesSquareSlot(IToolkitCommand LegacySlot, string Name, Point3 TheoCoord,
                 Point3 TheoVector, Point3 TheoAxisVector, Point3 MeasCoord,
                 Point3 MeasVector, Point3 MeasAxisVector, Point3 RTVector,
                 double TheoWidth, double TheoLength, double MeasWidth, double MeasLength, bool Inner)
        {
            LegacySlot.Set("ID", Name);
            LegacySlot.Set("TheoDiameter", TheoWidth);
            LegacySlot.Set("TheoLength", TheoLength);
            LegacySlot.Set("Inner", Inner);
            LegacySlot.Set("TheoVector", new Point3(TheoVector));
            // The center is used directly as the start point, as in SetValuesRoundSlot.
            LegacySlot.Set("TheoStartPoint", TheoCoord);
            LegacySlot.Set("MeasDiameter", MeasWidth);
            LegacySlot.Set("MeasLength", MeasLength);
            LegacySlot.Set("MeasVector", new Point3(MeasVector));
            LegacySlot.Set("MeasStartPoint", MeasCoord);
            // The target takes the theoretical vector and center.
            LegacySlot.Set("TargetVector", new Point3(TheoVector));
            LegacySlot.Set("TargetCenter", new Point3(TheoCoord));
            // 5.28 Copied from 812.
            LegacySlot.Set("TheoReportVector", new Point3(RTVector));

        }
        public IToolkitCommand AddGenericPlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                    Point3 MeasureCoord, Point3 MeasureVector)
        {
            // The generic plane is created with the CREATE_PLANE type. The value written to the
            // update-button parameter is what sets it apart from a generic line.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CREATE_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // Magic number conforms with C++ code.
                newCmd.SetParameter(D_TYPE.HAS_UPDATE_BUTTON, "1", 1);

                // No references are written. The step carries only the given nominal and measured
                // values.
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddGenericLine(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasureCoord, Point3 MeasureVector)
        {
            // Lines are created with the plane step type. Writing 2 into the update-button
            // parameter is what separates this step from AddGenericPlane.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CREATE_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The value 2 in slot 1 is the only difference from AddGenericPlane.
                newCmd.SetParameter(D_TYPE.HAS_UPDATE_BUTTON, "2", 1);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                // The step is chained and stored under a generated key like the plane.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        // Move commands
        public void AddMove(bool IsVisible, Point3 Coord)
        {
            // A move is created as a PC_POINT step with no name, so it gets a fresh identifier on
            // every build.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PC_POINT, "");
            if (null != newCmd)
            {
                // Only the theoretical center is written. No vector or measured value is set.
                newCmd.Set("TheoCenter", new Point3(Coord));
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddMoveCircular(bool IsVisible)
        {
            // The circular move step carries no values and only takes its place in the chain.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.MOVE_CIRCULAR, "");
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        // Features
        public IToolkitCommand AddMeasurePoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                    Point3 ReportVector, Point3 MeasureCoord, Point3 MeasureVector, double Thickness)
        {
            // The measured point is created with the POINT_FEATURE type. Name keys its identifier
            // and becomes its ID.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.POINT_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                // Thickness values whose absolute size is 0.01 or less are treated as none. For
                // example, 0.005 gives thickness type 0 and 0.02 gives type 2.
                if (Math.Abs(Thickness) > .01)   // Magic number conforms with C++ code.
                {
                    newCmd.Set("ThicknessType", 2); // Magic number conforms with C++ code.
                }
                else
                {
                    newCmd.Set("ThicknessType", 0);   // Magic number conforms with C++ code.
                }
                // The thickness is written in both cases, even when the type is 0.
                newCmd.Set("F_Thickness", Thickness);

                // The weighting parameter is written as "0" at index 0.
                newCmd.SetParameter(D_TYPE.WEIGHTING, "0", 0);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                // The report vector is set from its own argument and is not derived from
                // TheoVector.
                newCmd.Set("TheoReportVector", new Point3(ReportVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("TargetVector", new Point3(TheoVector));
                // The target is moved from the nominal point along its vector by the thickness.
                // Example: point (5,5,0), vector (0,0,1), thickness 2 gives target (5,5,2).
                newCmd.Set("TargetCenter", new Point3(TheoCoord + Thickness * TheoVector));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                // The measured values are written last, after the target.
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureCircle(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                     double TheoDiameter, Point3 MeasureCoord, Point3 MeasureVector,
                                     double MeasDiameter, int NumberOfPoints)
        {
            // The measured circle is created with the CIRCLE_FEATURE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CIRCLE_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                // The target is the nominal center and vector unchanged. Only AddMeasurePoint
                // moves its target by a thickness.
                newCmd.Set("TargetVector", new Point3(TheoVector));
                newCmd.Set("TargetCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                newCmd.Set("TheoDiameter", TheoDiameter);
                newCmd.Set("MeasDiameter", MeasDiameter);

                // The number of points is written as the HITS count.
                newCmd.Set("HITS", NumberOfPoints);

                newCmd.Set("Inner", true);

                // This measures in 3D, and MATH_TYPE is set to the LEAST_SQUARE value 0.
                newCmd.Set("MEASURED_2D3D_TYPE", MEASURE_3D);
                newCmd.Set("MATH_TYPE", LEAST_SQUARE);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureRoundslot(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                        Point3 TheoAxisVector, double TheoLength, double TheoWidth, Point3 MeasureCoord,
                                        Point3 MeasureVector, Point3 MeasureAxisVector, double MeasLength,
                                        double MeasWidth, int NumberOfPoints)
        {
            // The measured round slot is created with the OBLONG_FEATURE type. The hit count,
            // inner flag and math settings are written before the nominal values on both paths.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.OBLONG_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The number of points is written as the HITS count.
                newCmd.Set("HITS", NumberOfPoints);

                newCmd.Set("Inner", true);

                // Measurement is set to 3D and least-squares math before any value is written.
                newCmd.Set("MEASURED_2D3D_TYPE", MEASURE_3D);
                newCmd.Set("MATH_TYPE", LEAST_SQUARE);

                // Raw write sends each value as a separate "NAME:value" text. Each value is
                // converted with its own default ToString.
                if (newCmd.IsRawWriteSupported())
                {
                    newCmd.Set("WRITE_RAW", "THEO_DIAMETER:" + TheoWidth);
                    // Point3 values are appended with Point3's own text form.
                    newCmd.Set("WRITE_RAW", "THEO_VECTOR:" + TheoVector);
                    newCmd.Set("WRITE_RAW", "THEO_AXIS_VECTOR:" + TheoAxisVector);
                    newCmd.Set("WRITE_RAW", "THEO_LENGTH:" + TheoLength);
                    newCmd.Set("WRITE_RAW", "THEO_CENTER:" + TheoCoord);

                    newCmd.Set("WRITE_RAW", "MEAS_DIAMETER:" + MeasWidth);
                    newCmd.Set("WRITE_RAW", "MEAS_VECTOR:" + MeasureVector);
                    newCmd.Set("WRITE_RAW", "MEAS_AXIS_VECTOR:" + MeasureAxisVector);
                    // MEAS_LENGTH must be part of the raw values. Leaving it out crashes PC-DMIS.
                    newCmd.Set("WRITE_RAW", "MEAS_LENGTH:" + MeasLength); // Wasn't in C++, but PCDMIS crashes if not included.
                    newCmd.Set("WRITE_RAW", "MEAS_CENTER:" + MeasureCoord);
                }
                else
                {
                    // The named-property path writes the same values as the raw path, plus a
                    // target vector and center equal to the nominal ones.
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoCenter", new Point3(TheoCoord));

                    newCmd.Set("TargetVector", new Point3(TheoVector));
                    newCmd.Set("TargetCenter", new Point3(TheoCoord));

                    newCmd.Set("MeasVector", new Point3(MeasureVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasureAxisVector));
                    newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("MeasDiameter", MeasWidth);

                    // Lengths are written after the diameters on this path.
                    newCmd.Set("TheoLength", TheoLength);
                    newCmd.Set("MeasLength", MeasLength);
                }

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureSquareslot(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                         Point3 TheoAxisVector, double TheoLength, double TheoWidth,
                                         Point3 MeasureCoord, Point3 MeasureVector, Point3 MeasureAxisVector,
                                         double MeasLength, double MeasWidth, int NumberOfPoints)
        {
            // The measured square slot is created with the SQARE_SLOT_FEATURE type. All of its
            // values are written exactly as in AddMeasureRoundslot.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.SQARE_SLOT_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // The number of points is written as the HITS count.
                newCmd.Set("HITS", NumberOfPoints);

                newCmd.Set("Inner", true);

                newCmd.Set("MEASURED_2D3D_TYPE", MEASURE_3D);
                newCmd.Set("MATH_TYPE", LEAST_SQUARE);

                if (newCmd.IsRawWriteSupported())
                {
                    newCmd.Set("WRITE_RAW", "THEO_DIAMETER:" + TheoWidth);
                    newCmd.Set("WRITE_RAW", "THEO_VECTOR:" + TheoVector);
                    newCmd.Set("WRITE_RAW", "THEO_AXIS_VECTOR:" + TheoAxisVector);
                    newCmd.Set("WRITE_RAW", "THEO_LENGTH:" + TheoLength);
                    newCmd.Set("WRITE_RAW", "THEO_CENTER:" + TheoCoord);

                    newCmd.Set("WRITE_RAW", "MEAS_DIAMETER:" + MeasWidth);
                    newCmd.Set("WRITE_RAW", "MEAS_VECTOR:" + MeasureVector);
                    newCmd.Set("WRITE_RAW", "MEAS_AXIS_VECTOR:" + MeasureAxisVector);
                    // The same applies here: leaving out MEAS_LENGTH crashes PC-DMIS.
                    newCmd.Set("WRITE_RAW", "MEAS_LENGTH:" + MeasLength); // Wasn't in C++, but PCDMIS crashes if not included.
                    newCmd.Set("WRITE_RAW", "MEAS_CENTER:" + MeasureCoord);
                }
                else
                {
                    // The named-property path writes the same values as the raw path, plus a
                    // target equal to the nominal values.
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoCenter", new Point3(TheoCoord));

                    newCmd.Set("TargetVector", new Point3(TheoVector));
                    newCmd.Set("TargetCenter", new Point3(TheoCoord));

                    newCmd.Set("MeasVector", new Point3(MeasureVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasureAxisVector));
                    newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("MeasDiameter", MeasWidth);

                    newCmd.Set("TheoLength", TheoLength);
                    newCmd.Set("MeasLength", MeasLength);
                }
                // The step is chained once either write path has finished.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasurePlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                    Point3 MeasureCoord, Point3 MeasureVector, int NumberOfPoints)
        {
            // The measured plane is created with the PLANE_FEATURE type. Unlike the circle and
            // slots, it sets no 2D/3D type and no math type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PLANE_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                // The target takes the nominal vector and center.
                newCmd.Set("TargetVector", new Point3(TheoVector));
                newCmd.Set("TargetCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                // The number of points is written as the HITS count.
                newCmd.Set("HITS", NumberOfPoints);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddParallelPlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                     Point3 MeasCoord, Point3 MeasVector, string RefPlane, string RefPoint)
        {
            // The parallel plane is created with the BASIC_CONSTRUCTED_PARALLEL_PLANE type. Its
            // references are written as indexed parameters, not through Feature properties.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.BASIC_CONSTRUCTED_PARALLEL_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // Follow PCDMIS command
                newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(RefPlane), 1);
                // The plane goes to slot 1 and the point to slot 2.
                newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(RefPoint), 2);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasCenter", new Point3(MeasCoord));

                // The step is chained once the nominal and measured values are written.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureLine(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasureCoord, Point3 MeasureVector, Point3 SurfaceVector, int NumberOfPoints)
        {
            // The measured line is created with the LINE_FEATURE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.LINE_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                // The line also carries a theoretical surface vector, which is written together
                // with its direction.
                newCmd.Set("TheoSurfaceVector", new Point3(SurfaceVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("TargetVector", new Point3(TheoVector));
                newCmd.Set("TargetCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                // The number of points is written as the HITS count.
                newCmd.Set("HITS", NumberOfPoints);

                // New parameter conforms with C++ code & PCDMIS FDs
                newCmd.Set("MEASURED_2D3D_TYPE", MEASURE_3D);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureCone(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   double TheoAngle, Point3 MeasureCoord, Point3 MeasureVector,
                                   double MeasAngle, int NumberOfPoints)
        {
            // The measured cone is created with the CONE_FEATURE type. Besides the center and
            // vector, it carries theoretical and measured angles.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CONE_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                // The angle is written as given, with no unit conversion.
                newCmd.Set("TheoAngle", TheoAngle);

                newCmd.Set("TargetVector", new Point3(TheoVector));
                newCmd.Set("TargetCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                newCmd.Set("MeasAngle", MeasAngle);

                // Cones, cylinders and spheres are marked as outer features. Circles and slots in
                // this class are marked inner.
                newCmd.Set("Inner", false);


                // The number of points is written as the HITS count.
                newCmd.Set("HITS", NumberOfPoints);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureCylinder(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                       double TheoDiameter, double TheoLength, Point3 MeasCoord, Point3 MeasVector,
                                       double MeasDiameter, double MeasLength, int NumberOfPoints)
        {
            // The measured cylinder is created with the CYLINDER_FEATURE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CYLINDER_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                newCmd.Set("Inner", false);
                // The theoretical length is written with its sign flipped, so 20 is stored as -20.
                // The measured length is written as given.
                newCmd.Set("TheoLength", TheoLength * -1.0);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                // The diameter is written unchanged. Only the theoretical length is negated.
                newCmd.Set("TheoDiameter", TheoDiameter);

                newCmd.Set("MeasLength", MeasLength);
                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasCenter", new Point3(MeasCoord));
                newCmd.Set("MeasDiameter", MeasDiameter);

                // The target is set from the nominal center and vector after the measured values.
                newCmd.Set("TargetCenter", new Point3(TheoCoord));
                newCmd.Set("TargetVector", new Point3(TheoVector));

                newCmd.Set("HITS", NumberOfPoints);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddMeasureSphere(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                     double TheoDiameter, Point3 MeasCoord, Point3 MeasVector,
                                     double MeasDiameter, int NumberOfPoints)
        {
            // The measured sphere is created with the SPHERE_FEATURE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.SPHERE_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                // A vector is written for the sphere as well, on both the theoretical and the
                // measured side.
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoDiameter", TheoDiameter);

                newCmd.Set("MeasCenter", new Point3(MeasCoord));
                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasDiameter", MeasDiameter);

                newCmd.Set("Inner", false);

                newCmd.Set("TargetCenter", new Point3(TheoCoord));
                newCmd.Set("TargetVector", new Point3(TheoVector));

                newCmd.Set("HITS", NumberOfPoints);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public void AddBasicHit(bool IsVisible, Point3 TheoCoord, Point3 TheoVector, Point3 MeasureCoord, Point3 MeasureVector)
        {
            // Hits have no name and so get a fresh identifier on every build. Because AddCommand
            // inserts in call order, hits land after whichever step was added just before them.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.BASIC_HIT, "");
            if (null != newCmd)
            {
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                // The target takes the nominal vector and center.
                newCmd.Set("TargetVector", new Point3(TheoVector));
                newCmd.Set("TargetCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        /// <summary>
        /// Closes the measured feature whose hits were added by AddBasicHit.
        /// </summary>
        public void EndMeasureFeature(bool IsVisible)
        {
            // The end step carries no values and only marks its place in the chain.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.END_MEASURE_FEATURE, "");
            if (null != newCmd)
            {
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        // Constructed Features
        public IToolkitCommand AddConstMidPoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                     Point3 MeasureCoord, Point3 MeasureVector, string Ref1, string Ref2)
        {
            // The midpoint is created with the MIDPOINT type, and its two references are written
            // as indexed parameters 1 and 2.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.MIDPOINT, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // References are written before the nominal values, with no exception-setting
                // scope.
                newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;

        }
        public IToolkitCommand AddConstBfLine(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                   Point3 MeasureCoord, Point3 MeasureVector, Point3 TheoSurfaceVector,
                                   Point3 MeasureSurfaceVector, string Ref1, string Ref2)
        {
            // The best-fit line is created with the BESTFIT_LINE_FEATURE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.BESTFIT_LINE_FEATURE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                // Least-squares fit, visibility 2, and report feature ID 0 are all set before the
                // references.
                newCmd.SetParameter(D_TYPE.LEAST_SQUARE_ALGORITHM, "0", 0);
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "2", 0);
                newCmd.SetParameter(D_TYPE.REPORT_FEATURE_ID, "0", 0);

                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // The references go into parameter slots 1 and 2 while the math-exception
                        // flag is held true.
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                    }
                }
                else
                {
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                }
                // The step is chained after its references are set.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstBfCircle(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                     Point3 MeasCoord, Point3 MeasVector,
                                     string Ref1, string Ref2,
                                     string Ref3, string Ref4,
                                     double TheoDiameter, double MeasDiameter)
        {
            // The four-reference best-fit circle is created with the BEST_FIT_CIRCLE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.BEST_FIT_CIRCLE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // The four references fill slots 1 to 4 in argument order.
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                    }
                }
                else
                {
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                }

                // The nominal and measured values follow the references, as in the offset plane
                // methods.
                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasCenter", new Point3(MeasCoord));

                newCmd.Set("TheoDiameter", TheoDiameter);
                newCmd.Set("MeasDiameter", MeasDiameter);

                newCmd.Set("Inner", true);

                // Least-squares math is set last, after the inner flag.
                newCmd.Set("MATH_TYPE", LEAST_SQUARE);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstBfCircle(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                      Point3 MeasCoord, Point3 MeasVector,
                                      double TheoDiameter, double MeasDiameter, List<string> Refs)
        {
            // The list form of the best-fit circle accepts any number of references.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.BEST_FIT_CIRCLE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);

                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // References fill slots 1 to Refs.Count in list order. An empty list sets
                        // no references.
                        for (int i = 0; i < Refs.Count; i++)
                        {
                            var item = Refs[i];
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(item), i + 1);
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < Refs.Count; i++)
                    {
                        var item = Refs[i];
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(item), i + 1);
                    }
                }

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasCenter", new Point3(MeasCoord));

                newCmd.Set("TheoDiameter", TheoDiameter);
                newCmd.Set("MeasDiameter", MeasDiameter);

                newCmd.Set("Inner", true);

                // Unlike the four-reference overload, this one also writes visibility 2.
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "2", 0);

                newCmd.Set("MATH_TYPE", LEAST_SQUARE);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstBfPlane(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                    Point3 MeasCoord, Point3 MeasVector,
                                    string Ref1, string Ref2, string Ref3, string Ref4)
        {
            // The best-fit plane is created with the BASIC_CONSTRUCTED_PLANE type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.BASIC_CONSTRUCTED_PLANE, Name);
            if (null != newCmd)
            {
                newCmd.Set("ID", Name);
                if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                {
                    using (new ScopedReset<bool>(() =>
                    {
                        return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                    },
                            i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                    {
                        // The four references fill slots 1 to 4 in argument order.
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                    }
                }
                else
                {
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                    newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                }

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));

                newCmd.Set("MeasVector", new Point3(MeasVector));
                newCmd.Set("MeasCenter", new Point3(MeasCoord));

                // Visibility and math type are written after the nominal and measured values.
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "2", 0);

                newCmd.Set("MATH_TYPE", LEAST_SQUARE);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstBfRoundslot(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector,
                                        Point3 TheoAxisVector, Point3 TheoRtVector, Point3 MeasCoord,
                                        Point3 MeasVector, Point3 MeasAxisVector, string Ref1, string Ref2,
                                        string Ref3, string Ref4, string Ref5, string Ref6,
                                        double TheoLength, double MeasLength, double TheoWidth,
                                        double MeasWidth)
        {
            // The best-fit round slot is created with the CONSTRUCTED_OBRND type.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CONSTRUCTED_OBRND, Name);
            if (null != newCmd)
            {
                // With these settings the C++ Oblong Cast Function should
                // automatically call the square slot function.
                newCmd.SetParameter(D_TYPE.REPORT_FEATURE_ID, "2", 0);
                // Both indexed settings come before either write path.
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "1", 0);
                if (newCmd.IsRawWriteSupported())
                {
                    // The raw list is created with the parent's alignment data, as in
                    // AddCastRoundslot.
                    RawValueList rawValList = new RawValueList(m_Command as IUpdateAlignments);
                    string strWriteRawList = string.Empty;
                    strWriteRawList += rawValList.Set<string>("ID", Name);
                    strWriteRawList += rawValList.Set<bool>("INNER", true);
                    // The count must match the number of FEATUREn entries written after it: six
                    // here.
                    strWriteRawList += rawValList.Set<int>("NUMBEROFREFERENCES", 6);
                    strWriteRawList += rawValList.Set<string>("FEATURE1", GetReference(Ref1));
                    strWriteRawList += rawValList.Set<string>("FEATURE2", GetReference(Ref2));
                    strWriteRawList += rawValList.Set<string>("FEATURE3", GetReference(Ref3));
                    strWriteRawList += rawValList.Set<string>("FEATURE4", GetReference(Ref4));
                    strWriteRawList += rawValList.Set<string>("FEATURE5", GetReference(Ref5));
                    strWriteRawList += rawValList.Set<string>("FEATURE6", GetReference(Ref6));
                    strWriteRawList += rawValList.Set<double>("THEO_DIAMETER", TheoWidth);
                    strWriteRawList += rawValList.Set<Point3>("THEO_VECTOR", TheoVector);
                    strWriteRawList += rawValList.Set<Point3>("THEO_AXIS_VECTOR", TheoAxisVector);
                    strWriteRawList += rawValList.Set<double>("THEO_LENGTH", TheoLength);
                    strWriteRawList += rawValList.Set<Point3>("THEO_CENTER", TheoCoord);
                    strWriteRawList += rawValList.Set<double>("MEAS_DIAMETER", MeasWidth);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_VECTOR", MeasVector);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_AXIS_VECTOR", MeasAxisVector);
                    strWriteRawList += rawValList.Set<double>("MEAS_LENGTH", MeasLength);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_CENTER", MeasCoord);
                    strWriteRawList += rawValList.Set<Point3>("THEO_REPORT_VECTOR", TheoRtVector);

                    newCmd.Set("WRITE_RAW_LIST", strWriteRawList);
                }
                else
                {
                    // On this path the references are written as indexed parameters inside the
                    // math-exception scope. The raw path above sends them as FEATUREn text.
                    newCmd.Set("ID", Name);
                    newCmd.Set("Inner", true);

                    if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                    {
                        using (new ScopedReset<bool>(() =>
                        {
                            return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                        },
                                i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                        {
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref5), 5);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref6), 6);
                        }
                    }
                    else
                    {
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref5), 5);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref6), 6);
                    }
                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoLength", TheoLength);
                    // Width is subtracted as for a round slot. Center (10,0,0), axis (1,0,0),
                    // length 50 and width 12 give start (-9,0,0) and end (29,0,0).
                    Point3 diffTheoAxisVector = TheoAxisVector * 0.5 * (TheoLength - TheoWidth);
                    newCmd.Set("TheoStartPoint", TheoCoord - diffTheoAxisVector);
                    newCmd.Set("TheoEndPoint", TheoCoord + diffTheoAxisVector);

                    newCmd.Set("MeasDiameter", MeasWidth);
                    newCmd.Set("MeasVector", new Point3(MeasVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasAxisVector));
                    newCmd.Set("MeasLength", MeasLength);
                    // The measured start and end points use the same rule with the measured
                    // values.
                    Point3 diffMeasAxisVector = MeasAxisVector * 0.5 * (MeasLength - MeasWidth);
                    newCmd.Set("MeasStartPoint", MeasCoord - diffMeasAxisVector);
                    newCmd.Set("MeasEndPoint", MeasCoord + diffMeasAxisVector);

                    // 5.28 UPDATED THEO REPORT VECTOR.
                    newCmd.Set("TheoReportVector", new Point3(TheoRtVector));
                }

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddConstBfSquareslot(bool IsVisible, string Name, Point3 TheoCoord,
                                         Point3 TheoVector, Point3 TheoAxisVector, Point3 TheoRtVector,
                                         Point3 MeasCoord, Point3 MeasVector, Point3 MeasAxisVector, string Ref1,
                                         string Ref2, string Ref3, string Ref4, string Ref5, string Ref6,
                                         string Ref7, string Ref8, double TheoLength, double MeasLength,
                                         double TheoWidth, double MeasWidth)
        {
            // The best-fit square slot is created with the CONSTRUCTED_SQUARE_SLOT type. It writes
            // the same SetText value as the other square slot methods.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CONSTRUCTED_SQUARE_SLOT, Name);
            if (null != newCmd)
            {
                // Both indexed settings come before either write path.
                newCmd.SetParameter(D_TYPE.REPORT_FEATURE_ID, "2", 0);
                newCmd.SetParameter(D_TYPE.FEATURE_VISIBLE, "1", 0);
                (newCmd as IPCDMISCommand).SetText("1", 563, 0);
                // Raw write is tested after the SetText call, so the text is written on both
                // paths.
                if (newCmd.IsRawWriteSupported())
                {
                    RawValueList rawValList = new RawValueList(m_Command as IUpdateAlignments);
                    string strWriteRawList = string.Empty;
                    strWriteRawList += rawValList.Set<string>("ID", Name);
                    strWriteRawList += rawValList.Set<bool>("INNER", true);
                    // Eight references are written here, so the count is 8.
                    strWriteRawList += rawValList.Set<int>("NUMBEROFREFERENCES", 8);
                    strWriteRawList += rawValList.Set<string>("FEATURE1", GetReference(Ref1));
                    strWriteRawList += rawValList.Set<string>("FEATURE2", GetReference(Ref2));
                    strWriteRawList += rawValList.Set<string>("FEATURE3", GetReference(Ref3));
                    strWriteRawList += rawValList.Set<string>("FEATURE4", GetReference(Ref4));
                    strWriteRawList += rawValList.Set<string>("FEATURE5", GetReference(Ref5));
                    strWriteRawList += rawValList.Set<string>("FEATURE6", GetReference(Ref6));
                    strWriteRawList += rawValList.Set<string>("FEATURE7", GetReference(Ref7));
                    strWriteRawList += rawValList.Set<string>("FEATURE8", GetReference(Ref8));
                    strWriteRawList += rawValList.Set<double>("THEO_DIAMETER", TheoWidth);
                    strWriteRawList += rawValList.Set<Point3>("THEO_VECTOR", TheoVector);
                    strWriteRawList += rawValList.Set<Point3>("THEO_AXIS_VECTOR", TheoAxisVector);
                    strWriteRawList += rawValList.Set<double>("THEO_LENGTH", TheoLength);
                    strWriteRawList += rawValList.Set<Point3>("THEO_CENTER", TheoCoord);
                    strWriteRawList += rawValList.Set<double>("MEAS_DIAMETER", MeasWidth);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_VECTOR", MeasVector);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_AXIS_VECTOR", MeasAxisVector);
                    strWriteRawList += rawValList.Set<double>("MEAS_LENGTH", MeasLength);
                    strWriteRawList += rawValList.Set<Point3>("MEAS_CENTER", MeasCoord);
                    strWriteRawList += rawValList.Set<Point3>("THEO_REPORT_VECTOR", TheoRtVector);

                    newCmd.Set("WRITE_RAW_LIST", strWriteRawList);
                }
                else
                {
                    newCmd.Set("ID", Name);
                    newCmd.Set("Inner", true);

                    if (m_Mgr.PartProgramManager is IPCDMISPartProgramManager)
                    {
                        using (new ScopedReset<bool>(() =>
                        {
                            return (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions;
                        },
                                i => (m_Mgr.PartProgramManager as IPCDMISPartProgramManager).DontShowMathExceptions = i, true))
                        {
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref5), 5);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref6), 6);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref7), 7);
                            newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref8), 8);
                        }
                    }
                    else
                    {
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref1), 1);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref2), 2);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref3), 3);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref4), 4);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref5), 5);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref6), 6);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref7), 7);
                        newCmd.SetParameter(D_TYPE.REFERENCE, GetReference(Ref8), 8);

                    }
                    newCmd.Set("TheoDiameter", TheoWidth);
                    newCmd.Set("TheoVector", new Point3(TheoVector));
                    newCmd.Set("TheoAxisVector", new Point3(TheoAxisVector));
                    newCmd.Set("TheoLength", TheoLength);
                    // This uses the full length with no width term. Center (0,5,0), axis (0,1,0)
                    // and length 20 give start (0,-5,0) and end (0,15,0).
                    Point3 diffTheoAxisVector = TheoAxisVector * 0.5 * (TheoLength);
                    newCmd.Set("TheoStartPoint", TheoCoord - diffTheoAxisVector);
                    newCmd.Set("TheoEndPoint", TheoCoord + diffTheoAxisVector);

                    newCmd.Set("MeasDiameter", MeasWidth);
                    newCmd.Set("MeasVector", new Point3(MeasVector));
                    newCmd.Set("MeasAxisVector", new Point3(MeasAxisVector));
                    newCmd.Set("MeasLength", MeasLength);
                    Point3 diffMeasAxisVector = MeasAxisVector * 0.5 * (MeasLength);
                    newCmd.Set("MeasStartPoint", MeasCoord - diffMeasAxisVector);
                    newCmd.Set("MeasEndPoint", MeasCoord + diffMeasAxisVector);

                    // 5.28 Copied from 812.
                    newCmd.Set("TheoReportVector", new Point3(TheoRtVector));
                }

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        public void AddManualMode(bool IsVisible)
        {
            // Both probe mode methods create the same PROBE_MODE type. Only the MODE_TYPE value
            // differs.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PROBE_MODE, "");
            if (null != newCmd)
            {
                // MODE_TYPE 1 is written by AddManualMode, and MODE_TYPE 0 by AddDCCMode.
                newCmd.Set("MODE_TYPE", 1);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddDCCMode(bool IsVisible)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PROBE_MODE, "");
            if (null != newCmd)
            {
                // MODE_TYPE 0 is the value written for DCC mode.
                newCmd.Set("MODE_TYPE", 0);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        public IToolkitCommand AddPrehit(bool IsVisible, double Distance)
        {
            // Prehit, retract and check all write their distance the same way, as the thickness
            // parameter at index 0.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.PREHIT, "");
            if (null != newCmd)
            {
                // The distance is written in invariant culture, so 2.5 is always written as "2.5".
                newCmd.SetParameter(D_TYPE.THICKNESS, Distance.ToString(CultureInfo.InvariantCulture), 0);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddRetract(bool IsVisible, double Distance)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.RETRACT, "");
            if (null != newCmd)
            {
                // The retract distance is written in invariant culture.
                newCmd.SetParameter(D_TYPE.THICKNESS, Distance.ToString(CultureInfo.InvariantCulture), 0);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddCheck(bool IsVisible, double Distance)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.CHECK, "");
            if (null != newCmd)
            {
                // The check distance is written in invariant culture.
                newCmd.SetParameter(D_TYPE.THICKNESS, Distance.ToString(CultureInfo.InvariantCulture), 0);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        public IToolkitCommand AddVariable(bool IsVisible, string Variable, int Value)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.SET_VARIABLE, "");
            if (null != newCmd)
            {
                // The variable name is written exactly as given, with no parent-item wrapping.
                newCmd.SetParameter(D_TYPE.INTERNAL_VARIABLE, Variable, 0);
                // The integer value is written as the formula text. For example, 3 becomes "3".
                newCmd.SetParameter(D_TYPE.FORMULA, Value.ToString(CultureInfo.InvariantCulture), 0);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddLabel(bool IsVisible, string Label)
        {
            // A label step has no saved identifier. It gets a new identifier on every build, and
            // jumps find it by its ID text.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.LABEL, "");
            if (null != newCmd)
            {
                // The label text becomes the step's ID.
                newCmd.Set("ID", Label);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddGoto(bool IsVisible, string Label)
        {
            // A goto has no name, so it gets a fresh identifier on every build. Its target is tied
            // to it through the label pool instead.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.GOTO, "");
            if (null != newCmd)
            {
                // Internally it gets placed in Goal ID
                newCmd.Set("ID", Label);

                // Save the goto command for later processing on rebuild.
                m_LabelPool.AddToPool(newCmd, Label);

                // The goto is put in the pool before it is chained and stored.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        public IToolkitCommand AddOnErrorSetVariable(bool IsVisible, string Variable)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.ON_ERROR, "");
            if (null != newCmd)
            {
                // Sets the on-error step to mode 2, which stores the error state in the named
                // variable. AddOnErrorOff uses mode 0.
                newCmd.SetParameter(D_TYPE.PIM_COMMAND_TYPE, "1", 0);
                newCmd.SetParameter(D_TYPE.MODE, "2", 0);   // Magic number conforms with C++ code.
                // The variable name is written as display text at index 0.
                newCmd.SetParameter(D_TYPE.DISPLAY_TEXT, Variable, 0);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }
        public IToolkitCommand AddOnErrorOff(bool IsVisible)
        {
            // This creates the same ON_ERROR type as AddOnErrorSetVariable. It writes only the
            // mode and no command type or variable.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.ON_ERROR, "");
            if (null != newCmd)
            {
                // Mode 0 is the value this method writes, without a variable.
                newCmd.SetParameter(D_TYPE.MODE, "0", 0);   // Magic number conforms with C++ code.

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
            return newCmd;
        }

        public void AddReadPoint(bool IsVisible, string Name, Point3 TheoCoord, Point3 TheoVector, Point3 MeasureCoord, Point3 MeasureVector)
        {
            // This is the only step created with clearDraw set to true.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.FROM_FILE, Name, true);
            if (null != newCmd)
            {
                // The name keys the identifier and becomes the ID, as for the other named
                // features.
                newCmd.Set("ID", Name);

                newCmd.Set("TheoVector", new Point3(TheoVector));
                newCmd.Set("TheoCenter", new Point3(TheoCoord));
                newCmd.Set("MeasVector", new Point3(MeasureVector));
                newCmd.Set("MeasCenter", new Point3(MeasureCoord));

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        public void AddOperatorComment(bool IsVisible, string Comment)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.USER_DEFINED_TEXT, "");
            if (null != newCmd)
            {
                // comment type... SD_OPERATOR_COMMENT
                newCmd.SetParameter(D_TYPE.SYSTEM_DEFINED_TEXT_TYPE, "0", 0);
                // The display-only and undisplayed-comment settings are both written as "0".
                newCmd.SetParameter(D_TYPE.DISPLAY_ONLY, "0", 0);
                newCmd.SetParameter(D_TYPE.UNDISPLAYED_COMMENT, "0", 0);

                // The comment text is written after the three type settings.
                newCmd.Set("CommentText", Comment);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        public void AddTextToOutput(bool IsVisible, string Comment, string Key_id)
        {
            // Output text uses the same USER_DEFINED_TEXT type as the operator comment. Only the
            // text type value differs, and no display settings are written.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.USER_DEFINED_TEXT, "");
            if (null != newCmd)
            {
                // comment type... SD_TEXT_TO_OUTPUT
                newCmd.SetParameter(D_TYPE.SYSTEM_DEFINED_TEXT_TYPE, "1", 0);

                // The given comment text becomes the step's CommentText.
                newCmd.Set("CommentText", Comment);

                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddIf(bool IsVisible, string Formula)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.IF, "");
            if (null != newCmd)
            {
                // Block type 3 is written for IF and 4 for ELSE IF. The ELSE and END steps set no
                // block type.
                newCmd.SetParameter(D_TYPE.BLOCK_TYPE, "3", 0);    // Magic number conforms with C++ code.

                // The IF condition is written at index 999, while ELSE IF writes its condition at
                // index 0.
                newCmd.SetParameter(D_TYPE.FORMULA, Formula, 999);
                // The IF step is chained like any other step. Its matching end is a separate call
                // to AddEndif.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddElseIf(bool IsVisible, string Formula)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.ELSE_IF, "");
            if (null != newCmd)
            {
                newCmd.SetParameter(D_TYPE.BLOCK_TYPE, "4", 0);  // Magic number conforms with C++ code.
                // The formula is written as given, without any parent-item wrapping.
                newCmd.SetParameter(D_TYPE.FORMULA, Formula, 0);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddElse(bool IsVisible)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.ELSE, "");
            if (null != newCmd)
            {
                // The ELSE step carries no values and only marks its place in the chain.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddEndif(bool IsVisible)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.END_IF, "");
            if (null != newCmd)
            {
                // END_IF closes the IF block. The ELSE IF and ELSE blocks have their own end
                // methods below.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddEndElif(bool IsVisible)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.END_ELSE_IF, "");
            if (null != newCmd)
            {
                // This closes an ELSE IF block.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }
        public void AddEndElse(bool IsVisible)
        {
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.END_ELSE, "");
            if (null != newCmd)
            {
                // This closes an ELSE block.
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        public void AddSetActiveTip(bool IsVisible, string NewTip)
        {
            // The active-tip step has no name, so it gets a fresh identifier on every build.
            IToolkitCommand newCmd = CreateCommand(DescendableCommandTypes.ACTIVE_TIP_ID, "");
            if (null != newCmd)
            {
                // The new tip name is written as the step's ID.
                newCmd.Set("ID", NewTip);
                AddCommand(newCmd, IsVisible, GetKeyCommandCounterString());
            }
        }

        /// <summary>
        /// Every generated step goes through here, and the order of the statements matters. The
        /// parent link and cleared drawing are set first. The step is then placed in the part
        /// program directly after the previously added step, so all steps of one build form one
        /// unbroken chain. Only the first step after a reset is not inserted here, because there is
        /// nothing yet to follow. It becomes the anchor for the rest.
        /// </summary>
        private void AddCommand(IToolkitCommand NewCmd, bool IsVisible, string i_Key_Id)
        {

            // When the parent is not a toolkit command, the step gets no parent link but is still
            // chained and stored.
            if (m_Command is IToolkitCommand)
            {
                // The parent link is set only when the parent is itself a toolkit command.
                NewCmd.ParentCommand = m_Command as IToolkitCommand;
            }
            // Drawing is cleared here for every step when the manager is a PC-DMIS command
            // manager, whatever clearDraw was passed at creation.
            if (m_Mgr is IPCDMISCommandManager)
            {
                (m_Mgr as IPCDMISCommandManager).ClearDrawing(NewCmd);
            }
            if (null != m_InsertAfterMe)
            {
                // The insert goes through the manager's PartProgramManager, directly after the
                // anchor.
                m_Mgr.PartProgramManager.InsertAfter(NewCmd, m_InsertAfterMe);
            }

            // Record this step as the new anchor, so the next step lands right after it and call
            // order equals program order.
            m_InsertAfterMe = NewCmd;

            // Reusing a key replaces the stored step rather than adding a second entry. For
            // example, a second AddDimensionX for "D1" overwrites the entry under "D1_X".
            if (m_Command.Contains(i_Key_Id))
            {
                // Set replaces the step stored under the key, so the parent keeps one entry per
                // key.
                m_Command.Set(i_Key_Id, NewCmd);
            }
            else
            {
                // A new key is stored with machine coordinates and point type, and the caller's
                // visibility flag decides whether it is shown.
                m_Command.Add(NewCmd, new ToolkitMetaData(i_Key_Id, false, false, false,
                                                           COORDS.MACHINE, COORDTYPE.POINT, false, false,
                                                           IsVisible));
            }

            // Special case support optional commands
            if ((m_Command is IInternalCommandContainer) &&
                (m_Command as IInternalCommandContainer).CountInternalCommandWithID(NewCmd.ID) > 1 &&
                (m_Command is IQuataBex))
            {
                // The duplicate check counts steps by ID across the whole parent, not only the
                // steps added in this build.
                var vwmpComm = m_Command as IQuataBex;

                // Duplicate step IDs under one parent are reported only outside execution and only
                // when the parent's VWMP value is not "VWDL". Otherwise they are accepted
                // silently.
                if (!vwmpComm.IsExecuting &&
                    vwmpComm.VWMP != "VWDL")
                {
                    // The message names the parent and the repeated ID. The step is still stored
                    // and added to the list.
                    vwmpComm.ShowError(null, vwmpComm.ID + " has multiple internal commands with ID = " + NewCmd.ID, "");
                }
            }

            // The returned list receives every step, including ones whose key replaced an earlier
            // entry above.
            m_RetList.Add(NewCmd);
        }


        // A generic command string to use when a command doesn't have a variable name.
        // It's still a commandkey so it can be looked up.
        private string GetKeyCommandCounterString()
        {
            // The counter is increased first, so the first key after a reset is "Command_1", not
            // "Command_0".
            m_Counter++;
            // InvariantCulture keeps the number as plain digits, so counter 12 gives "Command_12".
            return ("Command_" + m_Counter.ToString(CultureInfo.InvariantCulture));
        }


        /// <summary>
        /// Builds a reference to an item inside the parent command. For example, parent ID "VW1"
        /// and item "PNT2" give "VW1.ITEM[PNT2]". Every Feature and reference parameter set in this
        /// class uses this form, except AddExternalTransAlign, which passes the feature text
        /// unchanged.
        /// </summary>
        private string GetReference(string Item)
        {
            // The parent ID is read on every call, so each reference uses the ID the parent has at
            // that moment.
            return m_Command.Get("ID") + ".ITEM[" + Item + "]";
        }

    }
}
