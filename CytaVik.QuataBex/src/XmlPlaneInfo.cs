/*
 * Adds a start angle, a turning direction and a point count to the XML measure-point form for a
 * PlaneInfo. It converts to and from the runtime type through the implicit operators, and Add
 * registers a freshly converted PlaneInfo with the command before calling its Add.
 */
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
    public class XmlPlaneInfo : XmlMeasurePointInfo {
        public XmlPlaneInfo () { }
        public XmlPlaneInfo (PlaneInfo NewVal) : base (NewVal) {
            StartAngle = NewVal.StartAngle;
            CounterClockwise = NewVal.CounterClockwise;
            NumberOfPoints = NewVal.NumberOfPoints;
        }
        /// <summary>
        /// StartAngle and CounterClockwise are plain strings here and pass through unparsed, while
        /// NumberOfPoints uses an XmlData type.
        /// </summary>
        public string StartAngle {
            set;
            get;
        }
        public string CounterClockwise {
            get;
            set;
        }
        public XmlDataInteger NumberOfPoints {
            get;
            set;
        }
        // Adds an XmlPlaneInfo object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            PlaneInfo p = this;
            Command.InternalDatatypes.Add (p);
            p.Add (Command);
        }
        #region operators
        public static implicit operator XmlPlaneInfo (PlaneInfo NewVal) {
            return new XmlPlaneInfo (NewVal);
        }
        public static implicit operator PlaneInfo (XmlPlaneInfo NewVal) {
            return new PlaneInfo (NewVal);
        }
        #endregion
    }
}
