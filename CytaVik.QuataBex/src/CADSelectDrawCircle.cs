/*
 * Draws a circle for a measure point. Its position is built from the point's theoretical
 * coordinate, the actual thickness, an optional rMeas offset and half the given height. The
 * diameter comes from a Command key rather than a number, so Draw picks up the key's current value
 * each time. DoExecute does nothing, and the command has no serialized form.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawCircle : CADSelectionDrawableCommand, ICloneable
    {
        /// <summary>
        /// rMeasKeys must hold at least four entries, taken in order as rMeas, rMeasX, rMeasY and
        /// rMeasZ; any further entries are ignored.
        /// </summary>
        public CADSelectDrawCircle(string type, string[] rMeasKeys, MeasurePointInfo point, string diameter, double height, Color color)
            :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];
            this.Point = point;
            this.Diameter = diameter;
            this.Height = height; 
        }

        public CADSelectDrawCircle(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, MeasurePointInfo point, string diameter, double height, Color color)
            :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;
            this.Point = point;
            this.Diameter = diameter;
            this.Height = height;
        }
        
        
        public object Clone()
        {
            // Clone uses the string-key constructor, so the key array need not be rebuilt.
            return new CADSelectDrawCircle(this.rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, this.Point, this.Diameter, this.Height, this.m_Color);
        }
        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            double CircleDiameter =  Command.Get<Double>(Diameter);
            Point3 CirclePoint = Command.Get<Point3>(Point.TheoCoord);
            Point3 CircleVector = Command.Get<Point3>(Point.TheoVector);

            // Shifts the centre along the vector by the actual thickness: (0,0,0) with vector
            // (0,0,1) and thickness 1.5 gives (0,0,1.5).
            CirclePoint += Command.GetActualThickness(Point.ActualThickness.Id) * CircleVector;

            Point3 intersectReport, intersectTheoretical;
            // GetRMeasOffset runs only when HasRMeas returns true, and only the theoretical part
            // of its output moves the centre.
            if (RMeas.HasRMeas(Command, this.rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ) &&
                RMeas.GetRMeasOffset(Command, this.rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, out intersectReport, out intersectTheoretical))
            {
                CirclePoint += intersectTheoretical;
            }
            double d = CircleDiameter;

            // The circle is drawn halfway up the height; continuing the example, height 4 puts its
            // centre at (0,0,3.5).
            this.CADSelectionManager.DrawCircle(this.m_Color, CirclePoint + (Height / 2) * CircleVector, CircleVector, d);
        }



        public override XmlAddToList ToSerializable()
        {
            return null;
        }

        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        MeasurePointInfo Point { get; set; }
        string Diameter { get; set; }
        double Height { get; set; }
    }
}
