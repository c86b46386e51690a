/*
 * Reads a round slot ID, a plane ID and scan settings from XML attributes and, in Add, builds an
 * ExecScanIHNM command. It matches the ExecScanIH wrapper without FromAbove and FromBelow. Two
 * lookups resolve the slot and the plane, and the remaining values stay unparsed strings.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanIHNM : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string RoundslotID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// Stored and forwarded as text, with no conversion here; an absent attribute stays null.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string SmoothingFactor { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string MaxDistBetweenPoints { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string MaxAvgDistance { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ForceComputation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Cylinder1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Cylinder2 { get; set; }


        public XmlExecScanIHNM() { }

        public XmlExecScanIHNM(String RoundslotID, String PlaneID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2)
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

        public override void Add(IQuataBex Command)
        {
            // An object of another type behind either ID yields null from its as-cast, and that
            // null is passed on unchecked.
            RoundSlotInfo GetRoundslotInfo = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            // All the settings after the plane are strings in declaration order, so the compiler
            // cannot catch a reorder.
            Command.ExecutionCommands.Add(new ExecScanIHNM(GetRoundslotInfo, GetPlaneInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2));
        }
    }
}
