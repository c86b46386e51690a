/*
 * Reads a round slot ID and a set of scan settings from XML attributes and, in Add, builds an
 * ExecScanDI command. Only the round slot ID is resolved, to a RoundSlotInfo, through the
 * IQuataBex object. Every other setting stays a raw string, numeric and flag-like ones too, and
 * goes to the command unparsed.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecScanDI : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string RoundslotID { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string PointCloudName { get; set; }

        /// <summary>
        /// This and the settings below are plain strings: the class does no parsing or range
        /// checking, and an absent attribute stays null.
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
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// fills the attributes.
        /// </summary>
        public XmlExecScanDI() { }

        public XmlExecScanDI(String RoundslotID, String PointCloudName, String SmoothingFactor, String MaxDistBetweenPoints, String MaxAvgDistance, String ForceComputation, String Cylinder1, String Cylinder2, String FromAbove, String FromBelow)
        {
            this.RoundslotID = RoundslotID;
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
            // The only lookup in this class; an object that is not a RoundSlotInfo arrives as
            // null.
            RoundSlotInfo GetRoundslotInfo = Command.GetBaseDatatypeFromID(RoundslotID) as RoundSlotInfo;
            // The strings are passed in the order they are declared, which is also the
            // constructor's parameter order. A reorder here would still compile, because every
            // parameter is a string, and it would then pair each value with the wrong setting.
            Command.ExecutionCommands.Add(new ExecScanDI(GetRoundslotInfo, PointCloudName, SmoothingFactor, MaxDistBetweenPoints, MaxAvgDistance, ForceComputation, Cylinder1, Cylinder2, FromAbove, FromBelow));
        }
    }
}
