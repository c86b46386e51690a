/*
 * Resolves PointID to a MeasurePointInfo when Add runs and adds one ExecTextToOutput command for
 * it. An ID that names another type passes null instead.
 */
using CytaVik.Scripting;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace CytaVik.QuataBex
{
    public class XmlExecTextToOutput : XmlAddToList
    {
        [XmlAttribute]
        public string PointID { get; set; }

        public XmlExecTextToOutput() { }
        public XmlExecTextToOutput(string PointID)
        {
            this.PointID = PointID;
        }

        public override void Add(IQuataBex Command)
        {
            MeasurePointInfo mp = Command.GetBaseDatatypeFromID(PointID) as MeasurePointInfo;
            Command.ExecutionCommands.Add(new ExecTextToOutput(mp));
        }
    }
}
