/*
 * Sets up a polygon feature from the selected CAD element and draws it. Init registers default
 * colors for the polygon and its orientation arrow. When the selection is a polygon, DoExecute
 * copies it into the polygon entries, derives the outer diameter from the inner diameter and the
 * edge count, and turns the orientation. Draw then shows the point, its vectors and the
 * orientation from the stored values.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

using Color = System.Drawing.Color;

namespace CytaVik.QuataBex
{
    public class CADSelectPolygon : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private PolygonInfo Info;
        private Color OrientationColor;

        /// <summary>
        /// Constructor for indirection represenation of a polygon
        /// </summary>
        /// <param name="Info">Basic information for the polygon calculation</param>
        /// <param name="ErrorMessage">The message what is wrong with the current point without Indirection</param>
        /// <param name="Color">Color of the point</param>
        /// <param name="OrientationColor">Color for the Direction vector</param>
        public CADSelectPolygon(PolygonInfo Info, string ErrorMessage, Color Color, Color OrientationColor)
            : base(ErrorMessage, Color)
        {
            this.Info = Info;
            this.OrientationColor = OrientationColor;
        }

        public override void Init()
        {
            Command.SetDefaultColor(this.Info.Color, m_Color);
            Command.SetDefaultColor(this.Info.OrientationColor.Id, OrientationColor);
        }

        public override bool DoExecute()
        {
            // Returns false without touching any value when the selection is not a polygon.
            if (CADManagerUtils.IsSelectedPolygon(CADSelectionManager))
            {
                CADManagerUtils.SetPolygon(CADSelectionManager, Info);

                int NumOfEdges = Command.Get<int>(Info.NumberOfEdges.Id);
                if (NumOfEdges % 2 == 1)
                {
                    ErrorMessage = "Only odd number fo edges is supported";
                    return false;
                }

                // Gives the across-corner diameter of a regular polygon from its across-flat
                // diameter, d / cos(π/n): for n = 6 and d = 10, cos(30°) ≈ 0.866 gives about
                // 11.547.
                double theoOuterDiameter = Command.Get<double>(Info.TheoDiameter) / System.Math.Cos(System.Math.PI / NumOfEdges);
                Command.Set(Info.TheoOuterDiameter.Id, theoOuterDiameter);

                Point3 theoVector = Command.Get<Point3>(Info.TheoVector);
                Point3 vec = Command.Get<Point3>(Info.Orientation.Id);
                // Rotate gets an angle of −π/n (−30° for six edges), the theoretical vector and
                // the current orientation. Its result overwrites the same Orientation entry it was
                // read from, so each successful run turns the value left by the previous run.
                Point3 direction = RotationAround3DAxis.Rotate(-System.Math.PI / NumOfEdges, theoVector, vec);
                Command.Set(Info.Orientation.Id, direction);

                return true;
            }
            return false;
        }

        public override void Draw()
        {
            Point3 theoCoord = CADSelectionManager.GetDictionaryValue<Point3>(Info.TheoCoord, false);
            Point3 theoVector = CADSelectionManager.GetDictionaryValue<Point3>(Info.TheoVector, false);
            Point3 reportVector = CADSelectionManager.GetDictionaryValue<Point3>(Info.ReportVector, false);
            Color color = Command.Get<Color>(Info.Color);
            Point3 orient = Command.Get<Point3>(Info.Orientation.Id);
            Color orientColor = Command.Get<Color>(Info.OrientationColor.Id);
            CADSelectionManager.DrawRT(color, theoCoord, reportVector);
            CADSelectionManager.DrawArrow(color, theoCoord, theoVector);
            CADSelectionManager.DrawArrow(orientColor, theoCoord, orient);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectPolygon(Info.Id, ErrorMessageBase, m_Color, OrientationColor);
        }
    }
}
