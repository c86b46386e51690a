/*
 * Collects a title and a list of IDs and turns them into a CADSelectDebug over the resolved
 * objects.
 */
using System.Collections.Generic;
using System.Linq;

namespace CytaVik.QuataBex {
    public class XmlCADSelectDebug : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public List<string> IDs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string Title;

        public XmlCADSelectDebug() {
            ;
        }

        public XmlCADSelectDebug(string Title, params string[] args) {
            this.Title = Title;
            this.IDs = args.ToList<string>();
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // There is no type cast here, so any BaseDatatype passes. Select is lazy, and ToArray
            // below runs each lookup in order.
            IEnumerable<BaseDatatype> Points = this.IDs.Select(p => Command.GetBaseDatatypeFromID(p));

            return new CADSelectDebug(Title, Points.ToArray() );
        }
    }
}
