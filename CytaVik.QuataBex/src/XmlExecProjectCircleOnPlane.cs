/*
 * Reads an original circle ID, a referenced circle ID and a plane ID from XML attributes and, in
 * Add, builds an ExecProjectCircleOnPlane command. Both circle IDs are cast to CircleInfo and the
 * plane ID to PlaneInfo. The IDs are resolved through the IQuataBex object when Add runs.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecProjectCircleOnPlane : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string OriginalID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ReferencedID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        public XmlExecProjectCircleOnPlane() { }

        public XmlExecProjectCircleOnPlane(String OriginalID, String ReferencedID, String PlaneID)
        {
            this.OriginalID = OriginalID;
            this.ReferencedID = ReferencedID;
            this.PlaneID = PlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            CircleInfo GetOriginalInfo = Command.GetBaseDatatypeFromID(OriginalID) as CircleInfo;
            CircleInfo GetReferencedInfo = Command.GetBaseDatatypeFromID(ReferencedID) as CircleInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;


            // The plane goes second and the referenced circle last, so the order differs from the
            // attribute order. A lookup of the wrong type is passed as null.
            Command.ExecutionCommands.Add(new ExecProjectCircleOnPlane(GetOriginalInfo, GetPlaneInfo, GetReferencedInfo));
        }
    }
}
