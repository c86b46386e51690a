using System.Linq;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Offset plane through any number of points; the offset of point n (counted from 1) is the
    /// value named OffsetPrefix + n, e.g. "Offset1".."Offset8".
    /// </summary>
    class ExecConstOffsetPlane2 : ExecConstOffsetPlane
    {
        private string OffsetPrefix { get; set; }

        public ExecConstOffsetPlane2(PlaneInfo Plane, string OffsetPrefix, params BasicPointInfo[] Points)
            : base(Plane, Points, Enumerable.Range(1, Points.Length).Select(n => OffsetPrefix + n).ToArray())
        {
            this.OffsetPrefix = OffsetPrefix;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlExecConstOffsetPlane2(Plane.Id, OffsetPrefix, Points.Select(p => p.Id).ToArray());
        }
    }
}
