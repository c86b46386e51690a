/*
 * Serializes a point ID, a workplane slice reference and an error message for a
 * CADSelectSliceInWorkplaneCADCalculate command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectSliceInWorkplaneCADCalculate : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string PointID { get; set; }
        /// <summary>
        /// Kept as plain text and passed to the command without a lookup, unlike PointID.
        /// </summary>
        [XmlAttribute]
        public string SliceCADInWorkplane { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectSliceInWorkplaneCADCalculate() { }
        public XmlCADSelectSliceInWorkplaneCADCalculate(string PointID, string SliceCADInWorkplane, string ErrorMessage)
        {
            this.PointID = PointID;
            this.SliceCADInWorkplane = SliceCADInWorkplane;
            this.ErrorMessage = ErrorMessage;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Only PointID goes through GetBaseDatatypeFromID, cast to BasicPoint; an ID of
            // another type gives null.
            return new CADSelectSliceInWorkplaneCADCalculate(Command.GetBaseDatatypeFromID(PointID) as BasicPoint,SliceCADInWorkplane, ErrorMessage);
        }
        #endregion
    }
}
