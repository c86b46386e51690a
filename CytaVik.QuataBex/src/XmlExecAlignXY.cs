/*
 * Reads a name, a point ID and a vector from XML attributes. Add turns them into an ExecAlignXY
 * appended to Command.ExecutionCommands, after resolving the point ID to a MeasurePointInfo.
 */
namespace CytaVik.QuataBex
{
   using System.Xml.Serialization;

    public class XmlExecAlignXY : XmlAddToList
    {

        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string PointID { get; set; }
        [XmlAttribute]
        public string Vector { get; set; }

        /// <summary>
        /// XmlSerializer creates the object through this constructor.
        /// </summary>
        public XmlExecAlignXY()
        { }

        public XmlExecAlignXY(string Name, string PointID, string Vector)
        {
            this.Name = Name;
            this.PointID = PointID;
            this.Vector = Vector;
        }


        public override void Add(IQuataBex Command)
        {
            // The cast requires a MeasurePointInfo. Any other type, or a null lookup result,
            // leaves OriginPoint null.
            MeasurePointInfo OriginPoint = Command.GetBaseDatatypeFromID(PointID) as MeasurePointInfo;
            Command.ExecutionCommands.Add(new ExecAlignXY(Name, OriginPoint, Vector));
        }
    }
}
