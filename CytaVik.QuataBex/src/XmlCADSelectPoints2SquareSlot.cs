/*
 * Stores a square slot ID, a theoretical vector key, five point IDs and an error message as XML
 * attributes. GetCommand resolves the slot and the five points through Command before building
 * CADSelectPoints2SquareSlot. The IDs are independent strings, and nothing here checks that they
 * exist.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Serializable form of a square slot built from five points; TheoVector stays a key string and
    /// is resolved by the command, not here.
    /// </summary>
    public class XmlCADSelectPoints2SquareSlot : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string InfoID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string TheoVector { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point1ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point2ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point3ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point4ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Point5ID { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Required by XmlSerializer to create the object before it sets the attribute properties.
        /// </summary>
        public XmlCADSelectPoints2SquareSlot() { }

        /// <summary>
        /// Keep the five point IDs in their order, since GetCommand passes them positionally as I1
        /// to I5.
        /// </summary>
        public XmlCADSelectPoints2SquareSlot(string InfoID, string TheoVector, string Point1ID, string Point2ID, string Point3ID, string Point4ID, string Point5ID, string ErrorMessage)
        {
            this.InfoID        = InfoID;
            this.TheoVector    = TheoVector;
            this.Point1ID      = Point1ID;
            this.Point2ID      = Point2ID;
            this.Point3ID      = Point3ID;
            this.Point4ID      = Point4ID;
            this.Point5ID      = Point5ID;
            this.ErrorMessage  = ErrorMessage;

        }


        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Each lookup casts with as, so an ID naming a different type passes null to the
            // command instead of throwing.
            SquareSlotInfo Info = Command.GetBaseDatatypeFromID(InfoID) as SquareSlotInfo;
            BasicPointInfo  I1  = Command.GetBaseDatatypeFromID(Point1ID) as BasicPointInfo;
            BasicPointInfo  I2  = Command.GetBaseDatatypeFromID(Point2ID) as BasicPointInfo;
            BasicPointInfo  I3  = Command.GetBaseDatatypeFromID(Point3ID) as BasicPointInfo;
            BasicPointInfo  I4  = Command.GetBaseDatatypeFromID(Point4ID) as BasicPointInfo;
            BasicPointInfo  I5  = Command.GetBaseDatatypeFromID(Point5ID) as BasicPointInfo;

            return new CADSelectPoints2SquareSlot(Info, TheoVector, I1, I2, I3, I4, I5, ErrorMessage);
        }

    }
}
