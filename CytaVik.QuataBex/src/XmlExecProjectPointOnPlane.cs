/*
 * Reads an original point ID, a referenced point ID and a plane ID from XML attributes and, in
 * Add, builds an ExecProjectPointOnPlane command. The point IDs are cast to BasicPointInfo and the
 * plane ID to PlaneInfo when Add is called.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecProjectPointOnPlane : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string OriginalID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ReferencedID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        public XmlExecProjectPointOnPlane() { }

        public XmlExecProjectPointOnPlane(String OriginalID, String ReferencedID, String PlaneID)
        {
            this.OriginalID = OriginalID;
            this.ReferencedID = ReferencedID;
            this.PlaneID = PlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            BasicPointInfo GetOriginalInfo = Command.GetBaseDatatypeFromID(OriginalID) as BasicPointInfo;
            // The plane is looked up between the two points, matching the argument order the
            // command's constructor uses below.
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            BasicPointInfo GetReferencedInfo = Command.GetBaseDatatypeFromID(ReferencedID) as BasicPointInfo;

            // Each result of a lookup that is not of its cast type reaches the command as null.
            Command.ExecutionCommands.Add(new ExecProjectPointOnPlane(GetOriginalInfo, GetPlaneInfo, GetReferencedInfo));
        }
    }
}
