/*
 * Reads the IDs of two square slots and a plane from XML attributes and, in Add, builds an
 * ExecConstProjectSquareslotOnPlane command. The IDs are resolved through the IQuataBex object
 * when Add is called and are cast to SquareSlotInfo or PlaneInfo.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecConstProjectSquareslotOnPlane : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string OriginalID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string RefSlotID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string RefPlaneID { get; set; }

        public XmlExecConstProjectSquareslotOnPlane() { }

        public XmlExecConstProjectSquareslotOnPlane(String OriginalID, String RefSlotID, String RefPlaneID)
        {
            this.OriginalID = OriginalID;
            this.RefSlotID = RefSlotID;
            this.RefPlaneID = RefPlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            SquareSlotInfo GetOriginalInfo = Command.GetBaseDatatypeFromID(OriginalID) as SquareSlotInfo;
            SquareSlotInfo GetRefSlotInfo = Command.GetBaseDatatypeFromID(RefSlotID) as SquareSlotInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(RefPlaneID) as PlaneInfo;

            // The plane is passed before the reference slot, unlike the attribute order. Any
            // lookup whose type does not match its cast arrives here as null.
            Command.ExecutionCommands.Add(new ExecConstProjectSquareslotOnPlane(GetOriginalInfo, GetPlaneInfo, GetRefSlotInfo));
        }
    }
}
