/*
 * Reads the IDs of two round slots and a plane from XML attributes and, in Add, builds an
 * ExecConstProjectRoundslotOnPlane command from them. Both slot IDs are cast to RoundSlotInfo and
 * the plane ID to PlaneInfo. The lookups happen only when Add is called, against the IQuataBex
 * object passed in.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecConstProjectRoundslotOnPlane : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string OriginalID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string RefRoundslotID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string RefPlaneID { get; set; }

        public XmlExecConstProjectRoundslotOnPlane() { }

        public XmlExecConstProjectRoundslotOnPlane(String OriginalID, String RefRoundslotID, String RefPlaneID)
        {
            this.OriginalID = OriginalID;
            this.RefRoundslotID = RefRoundslotID;
            this.RefPlaneID = RefPlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            RoundSlotInfo GetOriginalInfo = Command.GetBaseDatatypeFromID(OriginalID) as RoundSlotInfo;
            RoundSlotInfo GetRefRoundslotInfo = Command.GetBaseDatatypeFromID(RefRoundslotID) as RoundSlotInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(RefPlaneID) as PlaneInfo;

            // The plane goes second and the reference round slot third, the reverse of the
            // attribute order. Swapping them would hand a PlaneInfo where a RoundSlotInfo is
            // expected, and the compiler would reject it.
            Command.ExecutionCommands.Add(new ExecConstProjectRoundslotOnPlane(GetOriginalInfo, GetPlaneInfo, GetRefRoundslotInfo));
        }
    }
}
