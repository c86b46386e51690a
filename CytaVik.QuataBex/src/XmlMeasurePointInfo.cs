/*
 * Carries the measurement fields of a measure point, such as skip flags, thickness, tolerances and
 * dimension flags, on top of XmlBasicPointInfo in a form XmlSerializer can write. It converts to
 * and from the runtime MeasurePointInfo through two implicit operators, each of which builds a new
 * object with a copying constructor. Add turns the XML object into a runtime one, registers that
 * with the command and then lets it add itself. The derived point-info classes repeat this pattern
 * for their own runtime types.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlMeasurePointInfo : XmlBasicPointInfo {
        /// <summary>
        /// None of these properties has an XmlAttribute mark, so each is written as a child
        /// element. Only CanBeSkipped, ActualThickness, CounterOffset and IsComputed use XmlData
        /// types; every other field is kept as an unparsed string.
        /// </summary>
        public string Skip {
            set;
            get;
        }
        public XmlDataBool CanBeSkipped {
            set;
            get;
        }
        public XmlDataDouble ActualThickness {
            set;
            get;
        }
        public string ReportVector {
            set;
            get;
        }
        public string T1 {
            set;
            get;
        }
        public string T2 {
            set;
            get;
        }
        public string T3 {
            set;
            get;
        }
        public string DimensionName {
            set;
            get;
        }
        public string LowerToleranceX {
            set;
            get;
        }
        public string UpperToleranceX {
            set;
            get;
        }
        public string LowerToleranceY {
            set;
            get;
        }
        public string UpperToleranceY {
            set;
            get;
        }
        public string LowerToleranceZ {
            set;
            get;
        }
        public string UpperToleranceZ {
            set;
            get;
        }
        public string LowerToleranceRT {
            set;
            get;
        }
        public string UpperToleranceRT {
            set;
            get;
        }
        public string ERule {
            set;
            get;
        }
        public string IsDimensionX {
            set;
            get;
        }
        public string IsDimensionY {
            set;
            get;
        }
        public string IsDimensionZ {
            set;
            get;
        }
        public string IsDimensionRT {
            set;
            get;
        }
        public XmlDataInteger CounterOffset { set; get; }
        public XmlDataBool IsComputed { set; get; }
        public XmlMeasurePointInfo () { }
        /// <summary>
        /// The base constructor runs first with the same source, and then every field is copied
        /// here. A property added to the class must also be copied here, or it is dropped whenever
        /// a runtime object is converted to XML.
        /// </summary>
        public XmlMeasurePointInfo (MeasurePointInfo NewVal) : base (NewVal) {
            Skip = NewVal.Skip;
            CanBeSkipped = NewVal.CanBeSkipped;
            ActualThickness = NewVal.ActualThickness;
            ReportVector = NewVal.ReportVector;
            T1 = NewVal.T1;
            T2 = NewVal.T2;
            T3 = NewVal.T3;
            DimensionName = NewVal.DimensionName;
            LowerToleranceX = NewVal.LowerToleranceX;
            UpperToleranceX = NewVal.UpperToleranceX;
            LowerToleranceY = NewVal.LowerToleranceY;
            UpperToleranceY = NewVal.UpperToleranceY;
            LowerToleranceZ = NewVal.LowerToleranceZ;
            UpperToleranceZ = NewVal.UpperToleranceZ;
            LowerToleranceRT = NewVal.LowerToleranceRT;
            UpperToleranceRT = NewVal.UpperToleranceRT;
            ERule = NewVal.ERule;
            IsDimensionX = NewVal.IsDimensionX;
            IsDimensionY = NewVal.IsDimensionY;
            IsDimensionZ = NewVal.IsDimensionZ;
            IsDimensionRT = NewVal.IsDimensionRT;
            CounterOffset = NewVal.CounterOffset;
            IsComputed = NewVal.IsComputed;
        }
        // Adds an XmlMeasurePointInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // Assigning this to a MeasurePointInfo runs the implicit operator, so p is a new
            // runtime object and not this instance. p is added to InternalDatatypes before its own
            // Add runs, and later changes to this XML object do not reach it.
            MeasurePointInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        /// <summary>
        /// A null source throws rather than converting to null, because the constructor reads its
        /// members.
        /// </summary>
        public static implicit operator XmlMeasurePointInfo (MeasurePointInfo NewVal) {
            return new XmlMeasurePointInfo (NewVal);
        }
        public static implicit operator MeasurePointInfo (XmlMeasurePointInfo NewVal) {
            return new MeasurePointInfo (NewVal);
        }
        #endregion
    }
}
