/*
 * Recovers the polygon edge count from the stored inner and outer diameters and sets the matching
 * circle start angle. It reverses the d / cos(π/n) relation used when a polygon is selected.
 */
using CytaVik.Toolkit.Command.CommandData;
namespace CytaVik.QuataBex
{
    /// <summary>
    /// Calculate the Number of Edges for the Polygon
    /// </summary>
    public class CADSelectPolygonCalculateEdges : CADSelectionCommand
    {
        private PolygonInfo Info;
        private CircleInfo CircleInfo;
        public CADSelectPolygonCalculateEdges(PolygonInfo Info, CircleInfo CircleInfo):
            base("")
        {
            this.Info = Info;
            this.CircleInfo = CircleInfo;
        }

        public override void Init()
        {
         
        }

        public override bool DoExecute()
        {
            double theoInnerDiameter = Command.Get<double>(Info.TheoDiameter);
            double theoOuterDiameter = Command.Get<double>(Info.TheoOuterDiameter.Id);
           
             // n = π / acos(inner/outer), plus 0.1 so that a result such as 5.9999 is not cut down
             // to 5: inner 10 and outer 11.547 give acos(0.866) ≈ 0.5236, π/0.5236 ≈ 6.0, so n =
             // 6.
             int numOfEdges = (int)((System.Math.PI/System.Math.Acos((theoInnerDiameter/theoOuterDiameter))) + 0.1);
            Command.Set(Info.NumberOfEdges.Id, numOfEdges);

            // Start angle in degrees, −180/n, for example −30 for six edges.
            double v0 = -180.0 / numOfEdges;
            CADSelectionManager.SetDictionaryValue(CircleInfo.StartAngle.Id, v0);
           
            return true;
        }

        public override XmlAddToList ToSerializable()

        {
            return null;
        }
    }
}
