/*
 * Reads a circle ID, a plane ID and scan settings from XML attributes and, in Add, builds an
 * ExecScanHBNM command. It has the same attributes as the ExecScanHB wrapper without FromAbove and
 * FromBelow. Two lookups resolve the circle and the plane; the rest pass through as strings.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanHBNM : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// Plain text, not parsed here, so any value, empty or null included, goes on as it is.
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


        public XmlExecScanHBNM() { }

        public XmlExecScanHBNM(String CircleID, String PlaneID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2)
        {
            this.CircleID = CircleID;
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
            // A lookup result that is not a CircleInfo, or not a PlaneInfo below, becomes null.
            CircleInfo GetCircleInfo = Command.GetBaseDatatypeFromID(CircleID) as CircleInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            // The string settings follow the declaration order. Because they share one type, a
            // swapped pair would not fail at compile time.
            Command.ExecutionCommands.Add(new ExecScanHBNM(GetCircleInfo, GetPlaneInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2));
        }
    }
}
