using System.IO.Compression;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Line feature that keeps theoretical and measured surface vectors on top of the base point
    /// data. The string properties hold data ids, not vector values.
    /// </summary>
    public class LineInfo : MeasurePointInfo
    {
        /// <summary>
        /// TheoSurfaceVector refers to the surface vector in theoretical space, that is, the surface vector which is drawn from the CAD system.
        /// </summary>
        public string TheoSurfaceVector { get; set; }

        /// <summary>
        /// MeasSurfaceVector refers to the surface vector in measurement space, that is, the surface vector which is measured by the probe.  
        /// This value is the measured surface vector at the nominal point.
        /// </summary>
        public string MeasSurfaceVector { get; set; }

        public LineInfo()
            : base()
        { 
        }

        public LineInfo(XmlLineInfo NewVal) : base(NewVal)
        {
            TheoSurfaceVector = NewVal.TheoSurfaceVector;
            MeasSurfaceVector = NewVal.MeasSurfaceVector;
        }

        /// <summary>
        /// Ids are built by prefixing, so Prefix "L1_" gives "L1_TheoSurfaceVector" and
        /// "L1_MeasSurfaceVector"; the prefix must differ between features to keep the ids apart.
        /// </summary>
        public LineInfo(string Name, string Prefix) : base(Name, Prefix)
        {
            TheoSurfaceVector = Prefix + "TheoSurfaceVector";
            MeasSurfaceVector = Prefix + "MeasSurfaceVector";
        }

        /// <summary>
        /// Adding and copying are done by the command's DataType, so new fields must also be
        /// handled there.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddLineInfo(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyLineInfo(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlLineInfo(this);
        }
    }
}
