using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    // Serializer XML class for LineInfo
    public class XmlLineInfo : XmlMeasurePointInfo {
        // default constructor used by serializer to re-create object.
        public XmlLineInfo () { }
        // used by program to create serializer object
        public XmlLineInfo (LineInfo NewVal) : base (NewVal) {
            // The base constructor has already copied the measure point fields; only the two
            // surface vectors are added here.
            TheoSurfaceVector = NewVal.TheoSurfaceVector;
            MeasSurfaceVector = NewVal.MeasSurfaceVector;
        }
        // Theoretical surface vector
        public string TheoSurfaceVector {
            get; set;
        }
        // Measured surface vector
        public string MeasSurfaceVector {
            get; set;
        }
        // Adds an XmlLineInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // Registers a new LineInfo built from this object, then lets it add itself to the
            // command.
            LineInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        /// <summary>
        /// Both conversions create new objects, so edits to one form do not reach the other.
        /// </summary>
        public static implicit operator XmlLineInfo (LineInfo NewVal) {
            return new XmlLineInfo (NewVal);
        }
        public static implicit operator LineInfo (XmlLineInfo NewVal) {
            return new LineInfo (NewVal);
        }
        #endregion
    }
}
