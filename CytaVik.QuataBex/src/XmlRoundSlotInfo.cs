/*
 * Adds round-slot geometry, point count, axis colour and separate width and length tolerances to
 * the XML measure-point form. It converts to and from the runtime RoundSlotInfo through the
 * implicit operators, and each conversion builds a new object. Add registers a converted
 * RoundSlotInfo with the command and then calls that object's Add.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlRoundSlotInfo : XmlMeasurePointInfo {
        public XmlRoundSlotInfo () { }
        /// <summary>
        /// The base constructor copies the shared measure-point fields first, and the slot fields
        /// are copied here. Any slot field left out of this list is lost when a runtime object is
        /// converted to XML.
        /// </summary>
        public XmlRoundSlotInfo (RoundSlotInfo NewVal) : base (NewVal) {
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
        /// Only Depth and NumberOfPoints use XmlData types. Lengths, widths, vectors, tolerances
        /// and the axis colour stay unparsed strings.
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
        /// <summary>
        /// These W and L tolerances and dimension flags sit beside the X, Y, Z and RT ones
        /// inherited from XmlMeasurePointInfo and are serialized as separate elements.
        /// </summary>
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
        // Adds an XmlRoundSlotInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // p is a new RoundSlotInfo made by the conversion, so edits to this XML object after
            // Add do not reach the registered one.
            RoundSlotInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        public static implicit operator XmlRoundSlotInfo (RoundSlotInfo NewVal) {
            return new XmlRoundSlotInfo (NewVal);
        }
        public static implicit operator RoundSlotInfo (XmlRoundSlotInfo NewVal) {
            return new RoundSlotInfo (NewVal);
        }
        #endregion
    }
}
