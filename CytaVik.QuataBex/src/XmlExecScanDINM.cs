/*
 * Reads a round slot ID and scan settings from XML attributes and, in Add, builds an ExecScanDINM
 * command. It has the same attributes as the ExecScanDI wrapper apart from FromAbove and
 * FromBelow. Only the round slot ID is resolved; the rest are passed on as raw strings.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanDINM : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string RoundslotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// No attribute value is parsed or validated here, and one that is absent stays null when
        /// it reaches the command.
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


        public XmlExecScanDINM() { }

        public XmlExecScanDINM(String RoundslotID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2)
        {
            this.RoundslotID = RoundslotID;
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
            // An as-cast that does not match yields null and is passed on unchecked.
            RoundSlotInfo GetRoundslotInfo = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            // All the settings are strings, so the compiler cannot catch a misordered argument;
            // the order follows the declarations.
            Command.ExecutionCommands.Add(new ExecScanDINM(GetRoundslotInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2));
        }
    }
}
