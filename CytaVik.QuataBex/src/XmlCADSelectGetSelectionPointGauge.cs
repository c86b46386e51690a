/*
 * XML form of a point-gauge selection, storing a destination ID and an error message. GetCommand
 * resolves the ID through Command to a MeasurePointInfo for CADSelectGetSelectionPointGauge.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectGetSelectionPointGauge : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string DestinationID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        public XmlCADSelectGetSelectionPointGauge() { }

        public XmlCADSelectGetSelectionPointGauge(string DestinationID, string ErrorMessage)
        {
            this.DestinationID = DestinationID;
            this.ErrorMessage = ErrorMessage;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // The as cast passes null on when the ID's object is not a MeasurePointInfo.
            return new CADSelectGetSelectionPointGauge(Command.GetBaseDatatypeFromID(DestinationID) as MeasurePointInfo, ErrorMessage);
        }

    }
}
