/*
 * Wraps a formula string and turns it into a CADSelectFormula without using the IQuataBex.
 */
namespace CytaVik.QuataBex {
    public class XmlCADSelectFormula : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string Formula { get; set; }

        public XmlCADSelectFormula() {
            ;
        }
        public XmlCADSelectFormula(string Formula) {
            this.Formula = Formula; 
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // The formula text is passed as is, with no parsing or lookup here.
            return new CADSelectFormula(Formula);
        }
    }
}
