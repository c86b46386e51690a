/*
 * XML-serializable record of a CAD selection copy between two IDs. GetCommand passes both ID
 * strings straight to CADSelectCopy without looking them up in Command.
 */
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectCopy : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SourceID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string TargetID { get; set; }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor.
        /// </summary>
        public XmlCADSelectCopy() { }

        public XmlCADSelectCopy(string SourceID, string TargetID)
        {
            this.SourceID = SourceID;
            this.TargetID = TargetID;
        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectCopy(SourceID, TargetID);
        }

    }
}
