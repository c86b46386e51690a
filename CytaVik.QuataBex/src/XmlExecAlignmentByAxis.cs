/*
 * Reads a name, a point ID, a vector and an Axis2D value from XML attributes. Add resolves the
 * point through Command and appends an ExecAlignmentByAxis to Command.ExecutionCommands.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;
   using static CytaVik.QuataBex.VectorMath;

    public class XmlExecAlignmentByAxis : XmlAddToList
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string PointID { get; set; }
        [XmlAttribute]
        public string Vector { get; set; }
        /// <summary>
        /// XmlSerializer writes only simple types, such as enums, as attributes, so Axis2D must be
        /// serializable as text.
        /// </summary>
        [XmlAttribute]
        public Axis2D Axis { get; set; }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor.
        /// </summary>
        public XmlExecAlignmentByAxis()
        { }

        public XmlExecAlignmentByAxis(string Name, string PointID, string Vector, Axis2D Axis)
        {
            this.Name = Name;
            this.PointID = PointID;
            this.Vector = Vector;
            this.Axis = Axis;
        }


        public override void Add(IQuataBex Command)
        {
            // The as cast gives null if the ID resolves to something other than a BasicPointInfo.
            BasicPointInfo DirectionPoint = Command.GetBaseDatatypeFromID(PointID) as BasicPointInfo;

            Command.ExecutionCommands.Add(new ExecAlignmentByAxis(Name, DirectionPoint, Vector, Axis));
        }
    }
}
