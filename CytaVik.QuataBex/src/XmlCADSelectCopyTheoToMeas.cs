/*
 * Holds a list of point IDs and turns it into a CADSelectCopyTheoToMeas over the matching points.
 */
using System.Collections.Generic;
using System.Linq;

namespace CytaVik.QuataBex {
    public class XmlCADSelectCopyTheoToMeas : XmlAddCadSelectionCommandToList {
        [System.Xml.Serialization.XmlAttribute]
        public List<string> IDs { get; set; }

        public XmlCADSelectCopyTheoToMeas() {
            ;
        }
        public XmlCADSelectCopyTheoToMeas(params string[] args) {
            this.IDs = args.ToList();
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command) {
            // Each ID is resolved in list order. An entry that is not a BasicPointInfo becomes a
            // null element, so the array has one slot per ID.
            List<BasicPointInfo> Points = IDs.Select(p => Command.GetBaseDatatypeFromID(p) as BasicPointInfo).ToList();
            return new CADSelectCopyTheoToMeas(Points.ToArray());
        }
    }
}
