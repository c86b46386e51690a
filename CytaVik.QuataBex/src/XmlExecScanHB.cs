/*
 * Reads a circle ID, a plane ID and scan settings from XML attributes and, in Add, builds an
 * ExecScanHB command. The circle resolves to CircleInfo and the plane to PlaneInfo. The other
 * attributes, FromAbove and FromBelow among them, are passed on as unparsed strings.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanHB : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string CircleID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// These settings are stored as text, with no conversion or validation in this class, and
        /// an absent attribute gives null.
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
        /// XmlSerializer uses this public parameterless constructor and then sets each attribute
        /// property.
        /// </summary>
        public XmlExecScanHB() { }

        public XmlExecScanHB(String CircleID, String PlaneID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2, String FromAbove, String FromBelow)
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
            // The casts yield null instead of throwing when an ID resolves to an object of another
            // type.
            CircleInfo GetCircleInfo = Command.GetBaseDatatypeFromID(CircleID) as CircleInfo;
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;
            // Unlike ExecScanGB, this command takes no orientation or edge count. The string
            // arguments follow the declaration order, which the compiler cannot check.
            Command.ExecutionCommands.Add(new ExecScanHB(GetCircleInfo, GetPlaneInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2, FromAbove, FromBelow));
        }
    }
}
