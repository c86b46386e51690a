/*
 * Draws a sphere centered on a measure point's theoretical coordinate, moved along its theoretical
 * vector by the point's actual thickness and by any rMeas offset. The diameter comes from a
 * separate key. All lookups go through Command on each Draw. Clone uses the flat-string
 * constructor, DoExecute only reports success, and ToSerializable returns null.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawSphere : CADSelectionDrawableCommand, ICloneable
    {
        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        MeasurePointInfo Point;
        string Diameter;

        /// <summary>
        /// rMeasKeys needs at least four entries (rMeas, then X, Y, Z); a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CADSelectDrawSphere(string type, string[] rMeasKeys, MeasurePointInfo point, string diameter, Color color)
            : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];
            this.Point = point;
            this.Diameter = diameter;
        }

        public CADSelectDrawSphere(string type, string rMeas, string rMeasX, string rMeasY,
            string rMeasZ, MeasurePointInfo point, string diameter, Color color)
            : base("", color)
        {
            rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;
            this.Point = point;
            this.Diameter = diameter;
        }

        public object Clone()
        {
            return new CADSelectDrawSphere(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, Point, Diameter, m_Color);
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            double diameterValue = Command.Get<double>(Diameter);
            Point3 coordValue = Command.Get<Point3>(Point.TheoCoord);
            Point3 vectorValue = Command.Get<Point3>(Point.TheoVector);

            // Thickness is resolved through the point's own ActualThickness.Id, not a separate
            // key.
            coordValue += Command.GetActualThickness(Point.ActualThickness.Id) * vectorValue;

            // The rMeas offset is added only when it is present and GetRMeasOffset succeeds.
            if (RMeas.HasRMeas(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ))
            {
                Point3 newPoint;

                if (RMeas.GetRMeasOffset(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out _, out newPoint))
                {
                    coordValue += newPoint;
                }
            }

            // No height offset is applied, and the diameter is passed exactly as looked up.
            this.CADSelectionManager.DrawSphere(m_Color, coordValue, diameterValue);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
