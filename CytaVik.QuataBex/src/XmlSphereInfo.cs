/*
 * Adds sphere data, namely diameters, point and level counts, angles and turning direction, to the
 * XML measure-point form for a SphereInfo. The constructor copies these after the base has handled
 * the shared fields. The implicit operators convert in both directions, and Add registers a new
 * SphereInfo with the command before calling its Add.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {

    public class XmlSphereInfo : XmlMeasurePointInfo {
        public XmlDataDouble TheoDiameter {
            set;
            get;
        }
        public XmlDataDouble MeasDiameter {
            set;
            get;
        }
        public XmlDataInteger NumberOfPointsPerLevel {
            set;
            get;
        }
        public XmlDataInteger NumberOfLevels {
            set;
            get;
        }
        /// <summary>
        /// Unlike XmlPlaneInfo, StartAngle and CounterClockwise are typed here as XmlDataDouble and
        /// XmlDataBool, not strings, so the two classes' XML for these fields is not
        /// interchangeable.
        /// </summary>
        public XmlDataDouble StartAngle {
            set;
            get;
        }
        public XmlDataDouble SpanAngle {
            set;
            get;
        }
        public XmlDataBool CounterClockwise {
            set;
            get;
        }
        public XmlDataDouble StartAngle2 {
            set;
            get;
        }
        public XmlSphereInfo () { }
        /// <summary>
        /// The source parameter here is named sphere. A sphere field missing from this list is
        /// dropped when converting to XML.
        /// </summary>
        public XmlSphereInfo (SphereInfo sphere) : base (sphere) {
            TheoDiameter = sphere.TheoDiameter;
            MeasDiameter = sphere.MeasDiameter;
            NumberOfPointsPerLevel = sphere.NumberOfPointsPerLevel;
            NumberOfLevels = sphere.NumberOfLevels;
            StartAngle = sphere.StartAngle;
            SpanAngle = sphere.SpanAngle;
            CounterClockwise = sphere.CounterClockwise;
            StartAngle2 = sphere.StartAngle2;
        }
        // Adds an XmlSphereInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // The conversion yields a new SphereInfo, and that object is what InternalDatatypes
            // holds.
            SphereInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        public static implicit operator XmlSphereInfo (SphereInfo NewVal) {
            return new XmlSphereInfo (NewVal);
        }
        public static implicit operator SphereInfo (XmlSphereInfo NewVal) {
            return new SphereInfo (NewVal);
        }
        #endregion
    }
}
