/*
 * Reads a circle ID, a plane ID and scan settings from XML attributes and, in Add, builds an
 * ExecScanGB command. The circle is resolved to CircleInfo and the plane to PlaneInfo through the
 * IQuataBex object. Orientation, NumberOfEdges and the rest remain raw strings, passed on without
 * parsing.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanGB : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        /// <summary>
        /// Orientation and NumberOfEdges are read from XML like the others, but they are not
        /// parameters of the second constructor, so objects built with it keep both at null.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Orientation { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string NumberOfEdges { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// The settings from here down are text. Nothing in this class converts or range-checks
        /// them.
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


        public XmlExecScanGB() { }

        /// <summary>
        /// The parameters skip Orientation and NumberOfEdges and otherwise follow the declaration
        /// order.
        /// </summary>
        public XmlExecScanGB(String CircleID, String PlaneID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2, String FromAbove, String FromBelow)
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
            this.FromAbove = FromAbove;
            this.FromBelow = FromBelow;
        }

        public override void Add(IQuataBex Command)
        {
            CircleInfo GetCircleInfo = Command.GetBaseDatatypeFromID(CircleID) as CircleInfo;
            // Each lookup is cast on its own, so a wrong type for one ID yields null for that
            // argument only.
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            // Orientation and NumberOfEdges go in right after the plane, ahead of the point cloud
            // name. Every setting is a string, so a swap in this list would not be caught at
            // compile time.
            Command.ExecutionCommands.Add(new ExecScanGB(GetCircleInfo, GetPlaneInfo, Orientation, NumberOfEdges, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2, FromAbove, FromBelow));
        }
    }
}
