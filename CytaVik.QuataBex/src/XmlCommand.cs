/*
 * Defines XML descriptors for execution steps: each holds the raw attribute strings for one step
 * and, when Add is called with an IQuataBex, builds the matching Exec object and adds it to
 * Command.ExecutionCommands. XmlSerializer fills the public properties from XML attributes, which
 * is why every class keeps a public parameterless constructor. The other constructors let code
 * build the same descriptor directly. Add resolves ID attributes through
 * Command.GetBaseDatatypeFromID and narrows each result with an as-cast, so an ID whose result is
 * not of the expected type reaches the Exec constructor as null instead of throwing. Distances,
 * factors and flags stay strings here and are handed on unparsed, except the one integer in
 * XmlExecVariable.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Scan step against a square slot and a plane. It matches XmlExecScanEHNM except for the two
    /// extra attributes FromAbove and FromBelow. The nine shared attributes appear in the same
    /// order in both classes.
    /// </summary>
    public class XmlExecScanEH : XmlAddToList
    {
        /// <summary>
        /// Resolved to a SquareSlotInfo only when Add runs, not when the XML is read. XmlSerializer
        /// leaves it null if the attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string SquareslotID { get; set; }
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string PointCloudName { get; set; }
        /// <summary>
        /// SmoothingFactor and the attributes after it keep the literal attribute text. For
        /// example, SmoothingFactor="0.5" stays the string "0.5", and no parsing happens in this
        /// class.
        /// </summary>
        [XmlAttribute]
        public string SmoothingFactor { get; set; }
        [XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }
        [XmlAttribute]
        public string MaxAvgDistance { get; set; }
        [XmlAttribute]
        public string ForceComputation { get; set; }
        [XmlAttribute]
        public string Cylinder1 { get; set; }
        [XmlAttribute]
        public string Cylinder2 { get; set; }
        [XmlAttribute]
        public string FromAbove { get; set; }
        [XmlAttribute]
        public string FromBelow { get; set; }

        public XmlExecScanEH() { }
        /// <summary>
        /// Parameters map one-to-one onto the attributes in declaration order. Because each
        /// parameter shadows the property of the same name, the this. prefix is what makes every
        /// assignment reach the property rather than the parameter itself.
        /// </summary>
        public XmlExecScanEH(string SquareslotID, string PlaneID, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
        {
            this.SquareslotID = SquareslotID;
            this.PlaneID = PlaneID;
            this.PointCloudName = PointCloudName;
            this.SmoothingFactor = SmoothingFactor;
            this.MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.MaxAvgDistance = MaxAvgDistance;
            this.ForceComputation = ForceComputation;
            this.Cylinder1 = Cylinder1;
            this.Cylinder2 = Cylinder2;
            this.FromAbove = FromAbove;
            this.FromBelow = FromBelow;
        }

        /// <summary>
        /// Two independent lookups feed ExecScanEH. If PlaneID names an object that is not a
        /// PlaneInfo, planeInfo becomes null through the as-cast while ss can still be set, and
        /// vice versa. Argument order here must match the ExecScanEH constructor, since every value
        /// after the two objects is an untyped string and a swap would still compile.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            SquareSlotInfo ss = Command.GetBaseDatatypeFromID(SquareslotID) as SquareSlotInfo;
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecScanEH(ss, planeInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2, FromAbove, FromBelow));
        }
    }

    /// <summary>
    /// Round-slot counterpart of XmlExecScanEHNM: the slot is resolved as a RoundSlotInfo, and
    /// there are no FromAbove or FromBelow attributes. XmlExecScanDH is the variant that adds them.
    /// </summary>
    public class XmlExecScanDHNM : XmlAddToList
    {
        [XmlAttribute]
        public string RoundslotID { get; set; }
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string PointCloudName { get; set; }
        [XmlAttribute]
        public string SmoothingFactor { get; set; }
        [XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }
        [XmlAttribute]
        public string MaxAvgDistance { get; set; }
        [XmlAttribute]
        public string ForceComputation { get; set; }
        [XmlAttribute]
        public string Cylinder1 { get; set; }
        [XmlAttribute]
        public string Cylinder2 { get; set; }

        public XmlExecScanDHNM() { }
        public XmlExecScanDHNM(string RoundslotID, string PlaneID, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            this.RoundslotID = RoundslotID;
            this.PlaneID = PlaneID;
            this.PointCloudName = PointCloudName;
            this.SmoothingFactor = SmoothingFactor;
            this.MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.MaxAvgDistance = MaxAvgDistance;
            this.ForceComputation = ForceComputation;
            this.Cylinder1 = Cylinder1;
            this.Cylinder2 = Cylinder2;
        }

        /// <summary>
        /// A RoundslotID whose lookup result is not a RoundSlotInfo yields rs == null. Each of the
        /// two casts can fail on its own without affecting the other.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            RoundSlotInfo rs = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecScanDHNM(rs, planeInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2));
        }
    }

    /// <summary>
    /// Round-slot scan with no plane. Instead of Cylinder1 and Cylinder2 it carries SlotDistance1
    /// and SlotDistance2, plus FromAbove and FromBelow, which XmlExecScanIINM omits.
    /// </summary>
    public class XmlExecScanII : XmlAddToList
    {
        [XmlAttribute]
        public string RoundslotID { get; set; }
        [XmlAttribute]
        public string PointCloudName { get; set; }
        [XmlAttribute]
        public string SmoothingFactor { get; set; }
        [XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }
        [XmlAttribute]
        public string MaxAvgDistance { get; set; }
        [XmlAttribute]
        public string ForceComputation { get; set; }
        [XmlAttribute]
        public string SlotDistance1 { get; set; }
        [XmlAttribute]
        public string SlotDistance2 { get; set; }
        [XmlAttribute]
        public string FromAbove { get; set; }
        [XmlAttribute]
        public string FromBelow { get; set; }

        public XmlExecScanII() { }
        public XmlExecScanII(string RoundslotID, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string SlotDistance1, string SlotDistance2, string FromAbove, string FromBelow)
        {
            this.RoundslotID = RoundslotID;
            this.PointCloudName = PointCloudName;
            this.SmoothingFactor = SmoothingFactor;
            this.MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.MaxAvgDistance = MaxAvgDistance;
            this.ForceComputation = ForceComputation;
            this.SlotDistance1 = SlotDistance1;
            this.SlotDistance2 = SlotDistance2;
            this.FromAbove = FromAbove;
            this.FromBelow = FromBelow;
        }

        /// <summary>
        /// Only one lookup runs here. Every other value goes to ExecScanII as raw text, or as null
        /// for any attribute missing from the XML.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            RoundSlotInfo rs = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            Command.ExecutionCommands.Add(new ExecScanII(rs, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, SlotDistance1, SlotDistance2, FromAbove, FromBelow));
        }
    }

    /// <summary>
    /// Same attributes as XmlExecScanII minus FromAbove and FromBelow. The constructor's argument
    /// order matches the ExecScanIINM call in Add.
    /// </summary>
    public class XmlExecScanIINM : XmlAddToList
    {
        [XmlAttribute]
        public string RoundslotID { get; set; }
        [XmlAttribute]
        public string PointCloudName { get; set; }
        [XmlAttribute]
        public string SmoothingFactor { get; set; }
        [XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }
        [XmlAttribute]
        public string MaxAvgDistance { get; set; }
        [XmlAttribute]
        public string ForceComputation { get; set; }
        [XmlAttribute]
        public string SlotDistance1 { get; set; }
        [XmlAttribute]
        public string SlotDistance2 { get; set; }

        public XmlExecScanIINM() { }
        public XmlExecScanIINM(string RoundslotID, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string SlotDistance1, string SlotDistance2)
        {
            this.RoundslotID = RoundslotID;
            this.PointCloudName = PointCloudName;
            this.SmoothingFactor = SmoothingFactor;
            this.MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.MaxAvgDistance = MaxAvgDistance;
            this.ForceComputation = ForceComputation;
            this.SlotDistance1 = SlotDistance1;
            this.SlotDistance2 = SlotDistance2;
        }

        public override void Add(IQuataBex Command)
        {
            // As in the other scans, the slot is looked up at Add time. A null rs is passed on
            // unchanged rather than rejected here.
            RoundSlotInfo rs = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            Command.ExecutionCommands.Add(new ExecScanIINM(rs, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, SlotDistance1, SlotDistance2));
        }
    }

    /// <summary>
    /// Wraps a single reference that Add expects to be a MeasurePointInfo. If ReferenceID resolves
    /// to any other type, it reaches ExecDimension as null.
    /// </summary>
    public class XmlExecDimension : XmlAddToList
    {
        [XmlAttribute]
        public string ReferenceID { get; set; }

        public XmlExecDimension() { }
        public XmlExecDimension(string ReferenceID)
        {
            this.ReferenceID = ReferenceID;
        }

        public override void Add(IQuataBex Command)
        {
            MeasurePointInfo mp = Command.GetBaseDatatypeFromID(ReferenceID) as MeasurePointInfo;
            Command.ExecutionCommands.Add(new ExecDimension(mp));
        }
    }

    /// <summary>
    /// Ends a section tied to a feature. Add narrows the lookup result only to BasicPointInfo, so
    /// any object of that type is accepted.
    /// </summary>
    public class XmlExecGotoEnd : XmlAddToList
    {
        [XmlAttribute]
        public string FeatureID { get; set; }

        public XmlExecGotoEnd() { }
        /// <summary>
        /// The parameter is named feature but is stored in FeatureID, the property name
        /// XmlSerializer uses for the attribute.
        /// </summary>
        public XmlExecGotoEnd(string feature) 
        {
            this.FeatureID = feature;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo basicPointInfo = Command.GetBaseDatatypeFromID(FeatureID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecGotoEnd(basicPointInfo));
        }
    }

    /// <summary>
    /// Single-reference step: ConeID must resolve to a ConeInfo, otherwise ExecMeasureCone receives
    /// null.
    /// </summary>
    public class XmlExecMeasureCone : XmlAddToList
    {
        [XmlAttribute]
        public string ConeID { get; set; }

        public XmlExecMeasureCone() { }
        public XmlExecMeasureCone(string coneID)
        {
            ConeID = coneID;
        }

        public override void Add(IQuataBex Command)
        {
            ConeInfo coneInfo = Command.GetBaseDatatypeFromID(ConeID) as ConeInfo;
            Command.ExecutionCommands.Add(new ExecMeasureCone(coneInfo));
        }
    }

    /// <summary>
    /// Single-reference step: CylinderID must resolve to a CylinderInfo, otherwise
    /// ExecMeasureCylinder receives null.
    /// </summary>
    public class XmlExecMeasureCylinder : XmlAddToList
    {
        [XmlAttribute]
        public string CylinderID { get; set; }

        public XmlExecMeasureCylinder() { }
        public XmlExecMeasureCylinder(string cylinderID)
        {
            CylinderID = cylinderID;
        }

        public override void Add(IQuataBex Command)
        {
            CylinderInfo cylinderInfo = Command.GetBaseDatatypeFromID(CylinderID) as CylinderInfo;
            Command.ExecutionCommands.Add(new ExecMeasureCylinder(cylinderInfo));
        }
    }

    /// <summary>
    /// Measures a plane given only its ID. Unlike XmlExecMeasurePlaneWithMovePoints, it carries no
    /// distance attribute.
    /// </summary>
    public class XmlExecMeasurePlaneWithCircularMoves : XmlAddToList
    {
        [XmlAttribute]
        public string PlaneID { get; set; }

        public XmlExecMeasurePlaneWithCircularMoves() { }
        public XmlExecMeasurePlaneWithCircularMoves(string PlaneID)
        {
            this.PlaneID = PlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecMeasurePlaneWithCircularMoves(planeInfo));
        }
    }

    /// <summary>
    /// Pairs a plane reference with a Distance string. Both are handed to
    /// ExecMeasurePlaneWithMovePoints in that order, and Distance is not parsed here.
    /// </summary>
    public class XmlExecMeasurePlaneWithMovePoints : XmlAddToList
    {
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string Distance { get; set; }

        public XmlExecMeasurePlaneWithMovePoints() { }
        public XmlExecMeasurePlaneWithMovePoints(string PlaneID, string Distance)
        {
            this.PlaneID = PlaneID;
            this.Distance = Distance;
        }

        public override void Add(IQuataBex Command)
        {
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecMeasurePlaneWithMovePoints(planeInfo, Distance));
        }
    }

    /// <summary>
    /// Square-slot scan without FromAbove and FromBelow. Its nine attributes and their order match
    /// the first nine of XmlExecScanEH.
    /// </summary>
    public class XmlExecScanEHNM : XmlAddToList
    {
        [XmlAttribute]
        public string SquareslotID { get; set; }
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string PointCloudName { get; set; }
        [XmlAttribute]
        public string SmoothingFactor { get; set; }
        [XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }
        [XmlAttribute]
        public string MaxAvgDistance { get; set; }
        [XmlAttribute]
        public string ForceComputation { get; set; }
        [XmlAttribute]
        public string Cylinder1 { get; set; }
        [XmlAttribute]
        public string Cylinder2 { get; set; }

        public XmlExecScanEHNM() { }
        public XmlExecScanEHNM(string SquareslotID, string PlaneID, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
        {
            this.SquareslotID = SquareslotID;
            this.PlaneID = PlaneID;
            this.PointCloudName = PointCloudName;
            this.SmoothingFactor = SmoothingFactor;
            this.MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.MaxAvgDistance = MaxAvgDistance;
            this.ForceComputation = ForceComputation;
            this.Cylinder1 = Cylinder1;
            this.Cylinder2 = Cylinder2;
        }

        /// <summary>
        /// Same two-lookup pattern as XmlExecScanEH.Add, with the final two string arguments left
        /// out.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            SquareSlotInfo ss = Command.GetBaseDatatypeFromID(SquareslotID) as SquareSlotInfo;
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecScanEHNM(ss, planeInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2));
        }
    }

    /// <summary>
    /// Round-slot version of XmlExecScanEH with identical attributes apart from RoundslotID. Its
    /// eleven constructor arguments follow the same order as the ExecScanDH call in Add.
    /// </summary>
    public class XmlExecScanDH : XmlAddToList
    {
        [XmlAttribute]
        public string RoundslotID { get; set; }
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string PointCloudName { get; set; }
        [XmlAttribute]
        public string SmoothingFactor { get; set; }
        [XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }
        [XmlAttribute]
        public string MaxAvgDistance { get; set; }
        [XmlAttribute]
        public string ForceComputation { get; set; }
        [XmlAttribute]
        public string Cylinder1 { get; set; }
        [XmlAttribute]
        public string Cylinder2 { get; set; }
        [XmlAttribute]
        public string FromAbove { get; set; }
        [XmlAttribute]
        public string FromBelow { get; set; }

        public XmlExecScanDH() { }
        public XmlExecScanDH(string RoundslotID, string PlaneID, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow)
        {
            this.RoundslotID = RoundslotID;
            this.PlaneID = PlaneID;
            this.PointCloudName = PointCloudName;
            this.SmoothingFactor = SmoothingFactor;
            this.MaxDistBetweenPoints = MaxDistBetweenPoints;
            this.MaxAvgDistance = MaxAvgDistance;
            this.ForceComputation = ForceComputation;
            this.Cylinder1 = Cylinder1;
            this.Cylinder2 = Cylinder2;
            this.FromAbove = FromAbove;
            this.FromBelow = FromBelow;
        }

        public override void Add(IQuataBex Command)
        {
            // The slot cast is to RoundSlotInfo. A SquareslotID-style reference to a square slot
            // here would therefore produce rs == null.
            RoundSlotInfo rs = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecScanDH(rs, planeInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2, FromAbove, FromBelow));
        }
    }

    /// <summary>
    /// Holds three IDs. Despite their names, all three are narrowed only to BasicPointInfo, so the
    /// casts do not tell a plane, a hole or a line apart.
    /// </summary>
    public class XmlExecMovePointBetweenPlaneAndHole : XmlAddToList
    {
        [XmlAttribute]
        public string PlaneID { get; set; }
        [XmlAttribute]
        public string HoleID { get; set; }
        [XmlAttribute]
        public string LineID { get; set; }

        public XmlExecMovePointBetweenPlaneAndHole() { }
        public XmlExecMovePointBetweenPlaneAndHole(string PlaneID, string HoleID, string LineID)
        {
            this.PlaneID = PlaneID;
            this.HoleID = HoleID;
            this.LineID = LineID;
        }

        /// <summary>
        /// The lookups run in the order plane, hole, line, and the results are passed to
        /// ExecMovePointBetweenPlaneAndHole in that same order. Each failed cast gives null
        /// independently of the others.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            BasicPointInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as BasicPointInfo;
            BasicPointInfo holeInfo = Command.GetBaseDatatypeFromID(HoleID) as BasicPointInfo;
            BasicPointInfo lineInfo = Command.GetBaseDatatypeFromID(LineID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecMovePointBetweenPlaneAndHole(planeInfo, holeInfo, lineInfo));
        }
    }

    /// <summary>
    /// No ID lookup happens for this step. Name, Type, RMeas and the three RMeas axis values go
    /// straight into ExecRMeas2 as strings.
    /// </summary>
    public class XmlExecRMeas2 : XmlAddToList
    {
        [XmlAttribute]
        public string Name { get; set; }
        /// <summary>
        /// A plain string attribute that happens to be called Type. It is not a System.Type.
        /// </summary>
        [XmlAttribute]
        public string Type { get; set; }
        [XmlAttribute]
        public string RMeas { get; set; }
        [XmlAttribute]
        public string RMeasX { get; set; } 
        [XmlAttribute]
        public string RMeasY { get; set; } 
        [XmlAttribute]
        public string RMeasZ { get; set; }

        public XmlExecRMeas2() { }
        public XmlExecRMeas2(string Name, string Type, string RMeas, string RMeasX, string RMeasY, string RMeasZ)
        {
            this.Name = Name;
            this.Type = Type;
            this.RMeas = RMeas;
            this.RMeasX = RMeasX;
            this.RMeasY = RMeasY;
            this.RMeasZ = RMeasZ;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecRMeas2(Name, Type, RMeas, RMeasX, RMeasY, RMeasZ));
        }
    }

    /// <summary>
    /// Carries no attributes, so its XML element can be empty. Each Add call creates a new
    /// ExecDualArmSync.
    /// </summary>
    public class XmlExecDualArmSync : XmlAddToList
    {
        public XmlExecDualArmSync() { }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecDualArmSync());
        }
    }

    /// <summary>
    /// Single-reference step for a square slot. A lookup result of another type reaches
    /// ExecMeasureSquareslot as null.
    /// </summary>
    public class XmlExecMeasureSquareslot : XmlAddToList
    {
        [XmlAttribute]
        public string SquareslotID { get; set; }

        public XmlExecMeasureSquareslot() { }
        public XmlExecMeasureSquareslot(string SquareslotID)
        {
            this.SquareslotID = SquareslotID;
        }

        public override void Add(IQuataBex Command)
        {
            SquareSlotInfo squareSlotInfo = Command.GetBaseDatatypeFromID(SquareslotID) as SquareSlotInfo;
            Command.ExecutionCommands.Add(new ExecMeasureSquareslot(squareSlotInfo));
        }
    }

    /// <summary>
    /// Like XmlExecDualArmSync, it carries no data and adds a fresh command on each Add call.
    /// </summary>
    public class XmlExecSkipExecution : XmlAddToList
    {
        public XmlExecSkipExecution() { }
        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecSkipExecution());
        }
    }

    /// <summary>
    /// Passes Name through unchanged. No lookup is involved, because a variable is named rather
    /// than referenced by ID.
    /// </summary>
    public class XmlExecDefineVariable : XmlAddToList
    {
        [XmlAttribute]
        public string Name { get; set; }

        public XmlExecDefineVariable() { }
        public XmlExecDefineVariable(string Name)
        {
            this.Name = Name;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecDefineVariable(Name));
        }
    }

    /// <summary>
    /// Goto and XmlExecLabel carry a plain label string, not an ID, so Add performs no lookup.
    /// Nothing in this class checks that the Label matches any XmlExecLabel.
    /// </summary>
    public class XmlExecGoto : XmlAddToList
    {
        [XmlAttribute]
        public string Label { get; set; }

        public XmlExecGoto() { }
        public XmlExecGoto(string Label)
        {
            this.Label = Label;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecGoto(Label));
        }
    }

    /// <summary>
    /// The label text is stored as given. A Goto refers to it only by equal string content, as far
    /// as this file shows.
    /// </summary>
    public class XmlExecLabel : XmlAddToList
    {
        [XmlAttribute]
        public string Label { get; set; }

        public XmlExecLabel() { }
        public XmlExecLabel(string Label)
        {
            this.Label = Label;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecLabel(Label));
        }
    }

    /// <summary>
    /// Unlike XmlExecLabel, this class and XmlExecLabelStart take a FeatureID and resolve it to a
    /// BasicPointInfo rather than storing a label string.
    /// </summary>
    public class XmlExecLabelEnd : XmlAddToList
    {
        [XmlAttribute]
        public string FeatureID { get; set; }

        public XmlExecLabelEnd() { }
        public XmlExecLabelEnd(string FeatureID)
        {
            this.FeatureID = FeatureID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo basicPointInfo = Command.GetBaseDatatypeFromID(FeatureID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecLabelEnd(basicPointInfo));
        }
    }

    /// <summary>
    /// Start marker tied to a feature. It uses the same lookup and cast as XmlExecLabelEnd and
    /// XmlExecGotoEnd.
    /// </summary>
    public class XmlExecLabelStart : XmlAddToList
    {
        [XmlAttribute]
        public string FeatureID { get; set; }

        public XmlExecLabelStart() { }
        public XmlExecLabelStart(string FeatureID)
        {
            this.FeatureID = FeatureID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo basicPointInfo = Command.GetBaseDatatypeFromID(FeatureID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecLabelStart(basicPointInfo));
        }
    }

    /// <summary>
    /// Name is passed as text. No lookup checks that a matching XmlExecDefineVariable or
    /// XmlExecVariable exists.
    /// </summary>
    public class XmlExecOnErrorProbeMissedSetVariable : XmlAddToList
    {
        [XmlAttribute]
        public string Name { get; set; }

        public XmlExecOnErrorProbeMissedSetVariable() { }
        public XmlExecOnErrorProbeMissedSetVariable(string Name)
        {
            this.Name = Name;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecOnErrorProbeMissedSetVariable(Name));
        }
    }

    /// <summary>
    /// Carries no attributes. Each Add call adds a new ExecOnErrorOff.
    /// </summary>
    public class XmlExecOnErrorOff : XmlAddToList
    {
        public XmlExecOnErrorOff() { }
        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecOnErrorOff());
        }
    }

    public class XmlExecVariable : XmlAddToList
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The only non-string attribute in the file. XmlSerializer parses it as an int, so text
        /// such as "1.5" makes deserialization fail, and a missing attribute leaves it at 0.
        /// </summary>
        [XmlAttribute]
        public int Value { get; set; }

        public XmlExecVariable() { }
        public XmlExecVariable(string Name, int Value)
        {
            this.Name = Name;
            this.Value = Value;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecVariable(Name, Value));
        }
    }

    /// <summary>
    /// PointID is cast to MeasurePointInfo, not to the BasicPointInfo used by XmlExecMeasurePoint.
    /// Text is passed through exactly as given.
    /// </summary>
    public class XmlExecMoveJogBoxToPoint : XmlAddToList
    {
        [XmlAttribute]
        public string PointID { get; set; }

        [XmlAttribute]
        public string Text { get; set; }

        public XmlExecMoveJogBoxToPoint() { }
        public XmlExecMoveJogBoxToPoint(string PointID, string Text)
        {
            this.PointID = PointID;
            this.Text = Text;
        }

        public override void Add(IQuataBex Command)
        {
            MeasurePointInfo pt = Command.GetBaseDatatypeFromID(PointID) as MeasurePointInfo;
            Command.ExecutionCommands.Add(new ExecMoveJogBoxToPoint(pt, Text));
        }
    }

    /// <summary>
    /// Single-reference step: CircleID must resolve to a CircleInfo, otherwise ExecMeasureCircle
    /// receives null.
    /// </summary>
    public class XmlExecMeasureCircle : XmlAddToList
    {
        [XmlAttribute]
        public string CircleID { get; set; }

        public XmlExecMeasureCircle() { }
        public XmlExecMeasureCircle(string CircleID)
        {
            this.CircleID = CircleID;
        }

        public override void Add(IQuataBex Command)
        {
            CircleInfo circleInfo = Command.GetBaseDatatypeFromID(CircleID) as CircleInfo;
            Command.ExecutionCommands.Add(new ExecMeasureCircle(circleInfo));
        }
    }

    /// <summary>
    /// Single-reference step: LineID must resolve to a LineInfo, otherwise ExecMeasureLine receives
    /// null.
    /// </summary>
    public class XmlExecMeasureLine : XmlAddToList
    {
        [XmlAttribute]
        public string LineID { get; set; }

        public XmlExecMeasureLine() { }
        public XmlExecMeasureLine(string LineID)
        {
            this.LineID = LineID;
        }

        public override void Add(IQuataBex Command)
        {
            LineInfo lineInfo = Command.GetBaseDatatypeFromID(LineID) as LineInfo;
            Command.ExecutionCommands.Add(new ExecMeasureLine(lineInfo));
        }
    }

    /// <summary>
    /// Plain plane measurement, with the same lookup as the other plane steps.
    /// </summary>
    public class XmlExecMeasurePlane : XmlAddToList
    {
        [XmlAttribute]
        public string PlaneID { get; set; }

        public XmlExecMeasurePlane() { }
        public XmlExecMeasurePlane(string PlaneID)
        {
            this.PlaneID = PlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            PlaneInfo planeInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            Command.ExecutionCommands.Add(new ExecMeasurePlane(planeInfo));
        }
    }

    /// <summary>
    /// Point measurement that narrows the lookup result to BasicPointInfo.
    /// </summary>
    public class XmlExecMeasurePoint : XmlAddToList
    {
        [XmlAttribute]
        public string PointID { get; set; }

        public XmlExecMeasurePoint() { }
        public XmlExecMeasurePoint(string PointID)
        {
            this.PointID = PointID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo basicPointInfo = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecMeasurePoint(basicPointInfo));
        }
    }

    /// <summary>
    /// Extends the point measurement with two strings, TempOffsetName and ImmersionDepth. Both are
    /// passed after the resolved point, in that order.
    /// </summary>
    public class XmlExecMeasurePointWithShank : XmlAddToList
    {
        [XmlAttribute]
        public string PointID { get; set; }

        [XmlAttribute]
        public string TempOffsetName { get; set; }

        [XmlAttribute]
        public string ImmersionDepth { get; set; }

        public XmlExecMeasurePointWithShank() { }
        public XmlExecMeasurePointWithShank(string PointID, string TempOffsetName, string ImmersionDepth)
        {
            this.PointID = PointID;
            this.TempOffsetName = TempOffsetName;
            this.ImmersionDepth = ImmersionDepth;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo basicPointInfo = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecMeasurePointWithShank(basicPointInfo, TempOffsetName, ImmersionDepth));
        }
    }

    /// <summary>
    /// Single-reference step for a round slot. A lookup result of another type reaches
    /// ExecMeasureRoundslot as null.
    /// </summary>
    public class XmlExecMeasureRoundslot : XmlAddToList
    {
        [XmlAttribute]
        public string RoundslotID { get; set; }

        public XmlExecMeasureRoundslot() { }
        public XmlExecMeasureRoundslot(string RoundslotID)
        {
            this.RoundslotID = RoundslotID;
        }

        public override void Add(IQuataBex Command)
        {
            RoundSlotInfo roundSlotInfo = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            Command.ExecutionCommands.Add(new ExecMeasureRoundslot(roundSlotInfo));
        }
    }

    /// <summary>
    /// No lookup happens here. Prehit and Retract are strings passed in that order, so swapping
    /// them in the XML would swap them in the command.
    /// </summary>
    public class XmlExecRestorePrehitAndRetract : XmlAddToList
    {
        [XmlAttribute]
        public string Prehit { get; set; }

        [XmlAttribute]
        public string Retract { get; set; }

        public XmlExecRestorePrehitAndRetract() { }
        public XmlExecRestorePrehitAndRetract(string Prehit, string Retract)
        {
            this.Prehit = Prehit;
            this.Retract = Retract;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecRestorePrehitAndRetract(Prehit, Retract));
        }
    }

    /// <summary>
    /// Diameter comes first in both the constructor and the ExecSetPrehitAndRetractDiameter call,
    /// followed by Prehit and Retract. All three stay strings.
    /// </summary>
    public class XmlExecSetPrehitAndRetractDiameter : XmlAddToList
    {
        [XmlAttribute]
        public string Diameter { get; set; }

        [XmlAttribute]
        public string Prehit { get; set; }

        [XmlAttribute]
        public string Retract { get; set; }

        public XmlExecSetPrehitAndRetractDiameter() { }
        public XmlExecSetPrehitAndRetractDiameter(string Diameter, string Prehit, string Retract)
        {
            this.Diameter = Diameter;
            this.Prehit = Prehit;
            this.Retract = Retract;
        }

        public override void Add(IQuataBex Command)
        {
            Command.ExecutionCommands.Add(new ExecSetPrehitAndRetractDiameter(Diameter, Prehit, Retract));
        }
    }

    /// <summary>
    /// Pairs a point reference, narrowed to BasicPointInfo, with a Distance string. Both go to
    /// ExecMoveCheck in that order.
    /// </summary>
    public class XmlExecMoveCheck : XmlAddToList
    {
        [XmlAttribute]
        public string PointID { get; set; }

        [XmlAttribute]
        public string Distance { get; set; }

        public XmlExecMoveCheck() { }
        public XmlExecMoveCheck(string PointID, string Distance)
        {
            this.PointID = PointID;
            this.Distance = Distance;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo basicPointInfo = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;
            Command.ExecutionCommands.Add(new ExecMoveCheck(basicPointInfo, Distance));
        }
    }
}
