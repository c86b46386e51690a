/*
 * Reads a circle ID, a plane ID and scan settings from XML attributes and, in Add, builds an
 * ExecScanGBNM command. It matches the ExecScanGB wrapper apart from FromAbove and FromBelow. The
 * circle and the plane are resolved through the IQuataBex object, and the other values pass
 * through as strings.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanGBNM : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        /// <summary>
        /// Settable only through its setter, which XmlSerializer calls from the attribute, because
        /// the second constructor has no parameter for it or for NumberOfEdges.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Orientation { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string NumberOfEdges { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// None of these string settings is parsed or checked here; a missing attribute reaches the
        /// command as null.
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


        public XmlExecScanGBNM() { }

        public XmlExecScanGBNM(String CircleID, String PlaneID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2)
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
            CircleInfo GetCircleInfo = Command.GetBaseDatatypeFromID(CircleID) as CircleInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;

            // Orientation and NumberOfEdges follow the plane. All the later arguments are strings
            // in declaration order, so a reorder would compile silently.
            Command.ExecutionCommands.Add(new ExecScanGBNM(GetCircleInfo, GetPlaneInfo, Orientation, NumberOfEdges, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2));
        }
    }
}
