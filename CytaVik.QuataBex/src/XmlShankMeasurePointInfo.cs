/*
 * Adds an immersion depth and its vector to the XML measure-point form for a
 * ShankMeasurePointInfo. It converts in both directions through implicit operators that build new
 * objects, and Add registers the converted runtime object before calling its Add.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlShankMeasurePointInfo : XmlMeasurePointInfo {
        public XmlShankMeasurePointInfo () { }
        public XmlShankMeasurePointInfo (ShankMeasurePointInfo NewVal) : base (NewVal) {
            ImmersionDepthVector = NewVal.ImmersionDepthVector;
            ImmersionDepth = NewVal.ImmersionDepth;
        }
        public string ImmersionDepthVector {
            set;
            get;
        }
        /// <summary>
        /// ImmersionDepth is typed DataDouble directly rather than one of the XmlData types used by
        /// the other classes here, so its XML form is whatever XmlSerializer produces for
        /// DataDouble.
        /// </summary>
        public DataDouble ImmersionDepth {
            set;
            get;
        }
        // Adds an XmlShankMeasurePointInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            ShankMeasurePointInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        public static implicit operator XmlShankMeasurePointInfo (ShankMeasurePointInfo NewVal) {
            return new XmlShankMeasurePointInfo (NewVal);
        }
        public static implicit operator ShankMeasurePointInfo (XmlShankMeasurePointInfo NewVal) {
            return new ShankMeasurePointInfo (NewVal);
        }
        #endregion
    }
}
