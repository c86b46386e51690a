/*
 * Serializes source, projection and target vector references plus a Normalize flag, and passes all
 * of them to a CADSelectProjectVectorOnVector command.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectProjectVectorOnVector : XmlAddCadSelectionCommandToList
    {
        #region Properties
        [XmlAttribute]
        public string SourceVector { get; set; }    
        [XmlAttribute]
        public string ProjectOnVector { get; set; }
        [XmlAttribute]
        public string TargetVector { get; set; }
        /// <summary>
        /// When the attribute is absent from the XML, Normalize reads as false.
        /// </summary>
        [XmlAttribute]
        public bool Normalize { get; set; }
        #endregion
        #region Construction
        public XmlCADSelectProjectVectorOnVector() { }
        public XmlCADSelectProjectVectorOnVector(string SourceVector, string ProjectOnVector,string TargetVector,bool Normalize)
        {
            this.SourceVector = SourceVector;
            this.ProjectOnVector = ProjectOnVector;
            this.TargetVector = TargetVector;
            this.Normalize = Normalize;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // GetBaseDatatypeFromID is never called, so the three vector strings reach the command
            // exactly as stored, not as resolved objects.
            return new CADSelectProjectVectorOnVector(SourceVector, ProjectOnVector, TargetVector, Normalize);
        }
        #endregion
    }
}
