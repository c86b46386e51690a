/*
 * Extends the XML measure-point form with a Distance value, so a PerimeterPointInfo can be
 * serialized. The constructor copies Distance after the base constructor has copied the shared
 * fields, and the implicit operators convert in both directions.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlPerimeterPointInfo : XmlMeasurePointInfo {
        public XmlDataDouble Distance {
            set;
            get;
        }
        public XmlPerimeterPointInfo () { }
        public XmlPerimeterPointInfo (PerimeterPointInfo NewVal) : base (NewVal) {
            Distance = NewVal.Distance;
        }
        // Adds an XmlPerimeterPointInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // The conversion creates a new PerimeterPointInfo from this object. That new object,
            // not this XML instance, is what the command holds.
            PerimeterPointInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        public static implicit operator XmlPerimeterPointInfo (PerimeterPointInfo NewVal) {
            return new XmlPerimeterPointInfo (NewVal);
        }
        public static implicit operator PerimeterPointInfo (XmlPerimeterPointInfo NewVal) {
            return new PerimeterPointInfo (NewVal);
        }
        #endregion
    }

}
