/*
 * Reads three IDs from XML attributes and, when Add is called, turns them into an
 * ExecConstParallelPlane execution command. Add looks each ID up through the IQuataBex object,
 * casts the plane IDs to PlaneInfo and the point ID to BasicPointInfo, and hands the command to
 * Command.ExecutionCommands.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecConstParallelPlane : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ReferencedPlaneID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointID { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor so it can create the object
        /// before setting the attributes.
        /// </summary>
        public XmlExecConstParallelPlane() { }

        public XmlExecConstParallelPlane(String PlaneID, String ReferencedPlaneID, String PointID)
        {
            this.PlaneID = PlaneID;
            this.ReferencedPlaneID = ReferencedPlaneID;
            this.PointID = PointID;
        }

        public override void Add(IQuataBex Command)
        {
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            PlaneInfo GetReferencedPlaneInfo = Command.GetBaseDatatypeFromID(ReferencedPlaneID) as PlaneInfo;
            BasicPointInfo GetPointInfo = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;

            // The command's constructor takes the point second and the referenced plane third,
            // which is not the attribute order. A lookup result of another type reaches it as null
            // from the as-cast.
            Command.ExecutionCommands.Add(new ExecConstParallelPlane(GetPlaneInfo, GetPointInfo, GetReferencedPlaneInfo));
        }
    }
}
