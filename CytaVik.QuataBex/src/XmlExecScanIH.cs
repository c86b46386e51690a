/*
 * Reads a round slot ID, a plane ID and scan settings from XML attributes and, in Add, builds an
 * ExecScanIH command. The slot resolves to RoundSlotInfo and the plane to PlaneInfo through the
 * IQuataBex object. The other settings, FromAbove and FromBelow included, are passed on as raw
 * strings.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanIH : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string RoundslotID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// Nothing in this class parses or range-checks these string settings, and a missing
        /// attribute leaves null.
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
        [System.Xml.Serialization.XmlAttribute]
        public string FromAbove { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string FromBelow { get; set; }


        /// <summary>
        /// This public parameterless constructor lets XmlSerializer create the object before
        /// filling its attributes.
        /// </summary>
        public XmlExecScanIH() { }

        public XmlExecScanIH(String RoundslotID, String PlaneID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2, String FromAbove, String FromBelow)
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
            // It uses a round slot where the HB and GB wrappers use a circle; the as-cast gives
            // null on a type mismatch.
            RoundSlotInfo GetRoundslotInfo = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            // The arguments mirror the ExecScanHB call with a RoundSlotInfo in place of the
            // CircleInfo. The strings keep the declaration order.
            Command.ExecutionCommands.Add(new ExecScanIH(GetRoundslotInfo, GetPlaneInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2, FromAbove, FromBelow));
        }
    }
}
