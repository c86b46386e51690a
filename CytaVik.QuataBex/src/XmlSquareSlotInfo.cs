/*
 * Adds slot geometry, point count, axis colour and width and length tolerances to the XML
 * measure-point form for a SquareSlotInfo. It converts in both directions through implicit
 * operators that each build a new object, and Add hands a converted SquareSlotInfo to the command
 * and then calls its Add.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    /// <summary>
    /// The properties match XmlRoundSlotInfo name for name, but the two classes share no code, so
    /// an edit to one does not reach the other.
    /// </summary>
    public class XmlSquareSlotInfo : XmlMeasurePointInfo {
        public XmlSquareSlotInfo () { }
        /// <summary>
        /// The base constructor copies the shared measure-point fields first. Every slot field must
        /// also appear here, or it is lost on conversion to XML.
        /// </summary>
        public XmlSquareSlotInfo (SquareSlotInfo NewVal) : base (NewVal) {
            Depth = NewVal.Depth;
            TheoAxisVector = NewVal.TheoAxisVector;
            MeasAxisVector = NewVal.MeasAxisVector;
            TheoLength = NewVal.TheoLength;
            MeasLength = NewVal.MeasLength;
            TheoWidth = NewVal.TheoWidth;
            MeasWidth = NewVal.MeasWidth;
            NumberOfPoints = NewVal.NumberOfPoints;
            LowerToleranceW = NewVal.LowerToleranceW;
            UpperToleranceW = NewVal.UpperToleranceW;
            LowerToleranceL = NewVal.LowerToleranceL;
            UpperToleranceL = NewVal.UpperToleranceL;
            IsDimensionW = NewVal.IsDimensionW;
            IsDimensionL = NewVal.IsDimensionL;
            AxisColor = NewVal.AxisColor;
        }
        /// <summary>
        /// Only Depth and NumberOfPoints use XmlData types. The vectors, lengths, widths,
        /// tolerances, dimension flags and axis colour are kept as unparsed strings.
        /// </summary>
        public XmlDataDouble Depth {
            set;
            get;
        }
        public string TheoAxisVector {
            set;
            get;
        }
        public string MeasAxisVector {
            set;
            get;
        }
        public string TheoLength {
            set;
            get;
        }
        public string MeasLength {
            set;
            get;
        }
        public string TheoWidth {
            set;
            get;
        }
        public string MeasWidth {
            set;
            get;
        }
        public XmlDataInteger NumberOfPoints {
            set;
            get;
        }
        public string LowerToleranceW {
            set;
            get;
        }
        public string UpperToleranceW {
            set;
            get;
        }
        public string LowerToleranceL {
            set;
            get;
        }
        public string UpperToleranceL {
            set;
            get;
        }
        public string IsDimensionW {
            set;
            get;
        }
        public string IsDimensionL {
            set;
            get;
        }
        public string AxisColor {
            get;
            set;
        }
        // Adds an XmlSquareSlotInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // The assignment runs the implicit operator, so p is a new SquareSlotInfo rather than
            // this instance. It is added to InternalDatatypes first, and its own Add runs after
            // that.
            SquareSlotInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        public static implicit operator XmlSquareSlotInfo (SquareSlotInfo NewVal) {
            return new XmlSquareSlotInfo (NewVal);
        }
        public static implicit operator SquareSlotInfo (XmlSquareSlotInfo NewVal) {
            return new SquareSlotInfo (NewVal);
        }
        #endregion
    }

}
