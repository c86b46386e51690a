/*
 * Sets a plane's theoretical centroid from a set of points. When the part program's math tools
 * manager is an IPCDMISMathToolsManager, a best-fit plane is computed through the points;
 * otherwise the first point's coordinate is used directly. Serialization keeps only the plane id
 * and the point ids in their given order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectBestfitPlane : CADSelectionCommand
    {
        private BasicPointInfo Plane { get; set; }
        private List<BasicPointInfo> Points { get; set; }

        public CADSelectBestfitPlane(BasicPointInfo Plane, params BasicPointInfo[] Points)
        {
            this.Plane = Plane;
            // The params array is copied into a list, so the points are fixed when the command is
            // built.
            this.Points = Points.ToList<BasicPointInfo>();
        }

        public override bool DoExecute()
        {
            Point3 vector = this.Command.Get<Point3>(this.Plane.TheoVector);

            if (this.Command.CommandManager.PartProgramManager.MathToolsManager is IPCDMISMathToolsManager)
            {
                IBestfitPlane bf = (this.Command.CommandManager.PartProgramManager.MathToolsManager as IPCDMISMathToolsManager).CreateBestfit(FEATTYPE.PLANE) as IBestfitPlane;
                List<IPoint> points = new List<IPoint>();

                foreach (var point in this.Points)
                {
                    // Each point's theoretical coordinate is written into its measured slot before
                    // CreateIPoint wraps it, so both slots match at that moment; any earlier
                    // measured value is overwritten.
                    this.Command.Set(point.MeasCoord, this.Command.Get(point.TheoCoord));
                    points.Add(this.Command.CreateIPoint(point));
                }

                // The fit is seeded with the plane's current theoretical vector. Only the centroid
                // is written back, so the plane vector stays as it was.
                bf.Initialize(points, MATHCALC.VECTOR, vector);
                bf.DoMath();

                this.Command.Set(this.Plane.TheoCoord, bf.TheoCentroid);
            }
            else
            {
                // Without the fit, the first point's coordinate becomes the plane coordinate and
                // the vector is written back unchanged. An empty point list makes this index throw
                // ArgumentOutOfRangeException.
                this.Command.Set(this.Plane.TheoCoord, this.Command.Get(this.Points[0].TheoCoord));
                this.Command.Set(this.Plane.TheoVector, vector);
            }

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            var ids = this.Points.Select(p => p.Id);
            return new XmlCADSelectBestfitPlane(this.Plane.Id, ids.ToArray());
        }
    }
}
