/*
 * Stores a format string and a list of parameter strings, and turns them into a CADSelectFormula2.
 */
using System.Collections.Generic;
using System.Linq;

namespace CytaVik.QuataBex {
    public class XmlCADSelectFormula2 : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public string Format { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public List<string> Parameters { get; set; }

        public XmlCADSelectFormula2() {
            ;
        }
        
        public XmlCADSelectFormula2(string Format,params string[] args) {
            this.Format = Format;
            // The params array is copied into a list, so the list can be serialized.
            this.Parameters = args.ToList<string>();
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // Parameters are passed as plain strings, not as resolved IDs. ToArray makes a new
            // array on each call.
            return new CADSelectFormula2(this.Format, this.Parameters.ToArray());
        }
    }
}
