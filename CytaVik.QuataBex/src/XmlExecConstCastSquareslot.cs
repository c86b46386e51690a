/*
 * Cast commands for square and round slots, plus a plane offset command that takes any number of
 * points. The slot classes resolve their two IDs to the slot type and add one cast command.
 * XmlExecConstOffsetPlane2 keeps a list of point IDs and resolves each one in list order when Add
 * runs.
 */
using CytaVik.Scripting;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    public class XmlExecConstCastSquareslot : XmlAddToList
    {
        /// <summary>
        /// Original Slot ID to be "re-casted".
        /// </summary>
        [XmlAttribute]
        public string OriginalSlotID { get; set; }

        /// <summary>
        /// Earlier defined slot ID to be referened.
        /// </summary>
        [XmlAttribute]
        public string ReferenceFeatureID { get; set; }

        public XmlExecConstCastSquareslot() { }
        public XmlExecConstCastSquareslot(string OriginalSlotID, string ReferenceFeatureID)
        {
            this.OriginalSlotID = OriginalSlotID;
            this.ReferenceFeatureID = ReferenceFeatureID;
        }

        public override void Add(IQuataBex Command)
        {
            SquareSlotInfo TargetSquareSlot = Command.GetBaseDatatypeFromID(OriginalSlotID) as SquareSlotInfo;
            SquareSlotInfo ReferenceSquareSlot = Command.GetBaseDatatypeFromID(ReferenceFeatureID) as SquareSlotInfo;
            Command.ExecutionCommands.Add(new ExecConstCastSquareslot(TargetSquareSlot, ReferenceSquareSlot));
        }
    }

    public class XmlExecConstCastRoundslot : XmlAddToList
    {
        [XmlAttribute]
        public string OriginalSlotID { get; set; }

        [XmlAttribute]
        public string ReferenceFeatureID { get; set; }

        public XmlExecConstCastRoundslot() { }
        public XmlExecConstCastRoundslot(string OriginalSlotID, string ReferenceFeatureID)
        {
            this.OriginalSlotID = OriginalSlotID;
            this.ReferenceFeatureID = ReferenceFeatureID;
        }

        public override void Add(IQuataBex Command)
        {
            RoundSlotInfo TargetRoundslot = Command.GetBaseDatatypeFromID(OriginalSlotID) as RoundSlotInfo;
            RoundSlotInfo ReferenceRoundSlot = Command.GetBaseDatatypeFromID(ReferenceFeatureID) as RoundSlotInfo;
            Command.ExecutionCommands.Add(new ExecConstCastRoundslot(TargetRoundslot, ReferenceRoundSlot));
        }
    }

    /// <summary>
    /// Variant of the plane offset that takes an ID prefix string and a variable number of points
    /// instead of four fixed point and offset attributes.
    /// </summary>
    public class XmlExecConstOffsetPlane2 : XmlAddToList
    {
        [XmlAttribute]
        public string PlaneID { get; set; }

        [XmlAttribute]
        public string OffsetPrefix { get; set; }

        /// <summary>
        /// Point IDs in the order they are passed on to ExecConstOffsetPlane2. The list may hold
        /// any count, including none.
        /// </summary>
        [XmlAttribute]
        public List<string> PointIDs { get; set; }

        public XmlExecConstOffsetPlane2() { }
        public XmlExecConstOffsetPlane2(string PlaneID, string OffsetPrefix, params string[] args)
        {
            this.PlaneID = PlaneID;
            this.OffsetPrefix = OffsetPrefix;
            // ToList copies the params array, so later changes to the caller's array do not affect
            // PointIDs.
            this.PointIDs = args.ToList();
        }

        public override void Add(IQuataBex Command)
        {
            PlaneInfo Target = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            // Select is lazy. The ToArray call below runs one lookup per ID, in list order. For
            // example, IDs [a, b, c] give a three-element array, and any entry whose ID is not a
            // BasicPointInfo is null.
            IEnumerable<BasicPointInfo> basicPointInfos = PointIDs.Select(p => Command.GetBaseDatatypeFromID(p) as BasicPointInfo);
            Command.ExecutionCommands.Add(new ExecConstOffsetPlane2(Target, OffsetPrefix, basicPointInfos.ToArray()));
        }
    }
}
