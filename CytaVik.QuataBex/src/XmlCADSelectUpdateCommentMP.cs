/*
 * Saves a comment-update selection step as three attributes: a point ID, the comment text and an
 * UpdateOnly flag. GetCommand looks the ID up as a BasicPointInfo and wraps it in a
 * CADSelectUpdateCommentMP.
 */
using System.Windows.Forms;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectUpdateCommentMP
      : XmlAddCadSelectionCommandToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string ID { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public string Comment { set; get; }
        [System.Xml.Serialization.XmlAttribute]
        public bool UpdateOnly { set; get; }

        public XmlCADSelectUpdateCommentMP() { }

        public XmlCADSelectUpdateCommentMP(string ID, string Comment, bool UpdateOnly)
        {
            this.ID = ID;
            this.Comment = Comment;
            this.UpdateOnly = UpdateOnly;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // If the ID resolves to something that is not a BasicPointInfo, BPI is null and is
            // passed on as is.
            BasicPointInfo BPI = Command.GetBaseDatatypeFromID(ID) as BasicPointInfo;
            return new CADSelectUpdateCommentMP(BPI, Comment, UpdateOnly);
        }
    }
}
