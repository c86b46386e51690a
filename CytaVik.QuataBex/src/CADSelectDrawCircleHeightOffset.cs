/*
 * Draws a circle in the CAD selection view at a feature's theoretical coordinate. The center is
 * moved along the theoretical vector by the actual thickness and any rMeas offset, then back
 * against the vector by a height offset. The diameter is drawn unchanged. Fields hold lookup keys
 * that Draw resolves through Command on each call. Constructors copy keys from a CircleInfo,
 * SphereInfo, CylinderInfo or ConeInfo, or take them as flat strings, which is what Clone uses.
 * DoExecute only reports success, and ToSerializable returns null.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawCircleHeightOffset : CADSelectionDrawableCommand, ICloneable
    {
        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        string TheoCoord;
        string TheoVector;
        string Thickness;
        string TheoDiameter;
        string HeightOffset;

        /// <summary>
        /// rMeasKeys needs at least four entries (rMeas, then X, Y, Z); a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CADSelectDrawCircleHeightOffset(string type, string[] rMeasKeys, CircleInfo circle, string heightOffset, Color color)
            : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];
            this.TheoCoord = circle.TheoCoord;
            this.TheoVector = circle.TheoVector;
            this.Thickness = circle.ActualThickness.Id;
            // CircleInfo supplies TheoDiameter as a key directly; the other feature overloads take
            // TheoDiameter.Id.
            this.TheoDiameter = circle.TheoDiameter;
            this.HeightOffset = heightOffset;
        }

        public CADSelectDrawCircleHeightOffset(string type, string[] rMeasKeys, SphereInfo circle, string heightOffset, Color color)
            : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];
            this.TheoCoord = circle.TheoCoord;
            this.TheoVector = circle.TheoVector;
            this.Thickness = circle.ActualThickness.Id;
            this.TheoDiameter = circle.TheoDiameter.Id;
            this.HeightOffset = heightOffset;
        }

        public CADSelectDrawCircleHeightOffset(string type, string[] rMeasKeys, CylinderInfo circle, string heightOffset, Color color)
            : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];
            this.TheoCoord = circle.TheoCoord;
            this.TheoVector = circle.TheoVector;
            this.Thickness = circle.ActualThickness.Id;
            this.TheoDiameter = circle.TheoDiameter.Id;
            this.HeightOffset = heightOffset;
        }

        /// <summary>
        /// Takes every key as stored, so Clone can rebuild an instance created by any overload.
        /// </summary>
        public CADSelectDrawCircleHeightOffset(string type, string rMeas, string rMeasX, string rMeasY,
            string rMeasZ, string TheoCoord, string TheoVector, string Thickness, string TheoDiameter,
            string heightOffset, Color color)
            : base("", color)
        {
            rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;
            this.TheoCoord = TheoCoord;
            this.TheoVector = TheoVector;
            this.Thickness = Thickness;
            this.TheoDiameter = TheoDiameter;
            this.HeightOffset = heightOffset;
        }
       
        /// <summary>
        /// The cone overload reads the same members as the cylinder one, including TheoDiameter.Id.
        /// </summary>
        public CADSelectDrawCircleHeightOffset(string type, string[] rMeasKeys, ConeInfo circle, string heightOffset, Color color)
            : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];
            this.TheoCoord = circle.TheoCoord;
            this.TheoVector = circle.TheoVector;
            this.Thickness = circle.ActualThickness.Id;
            this.TheoDiameter = circle.TheoDiameter.Id;
            this.HeightOffset = heightOffset;
        }

        public object Clone()
        {
            return new CADSelectDrawCircleHeightOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, Thickness, TheoDiameter, HeightOffset, m_Color);
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            double heightOffsetValue = Command.Get<double>(HeightOffset);
            Point3 coordValue = Command.Get<Point3>(TheoCoord);
            Point3 vectorValue = Command.Get<Point3>(TheoVector);

            // Moves the center along the vector by the actual thickness, before any rMeas offset
            // is added.
            coordValue += Command.GetActualThickness(Thickness) * vectorValue;

            double diameterValue = Command.Get<double>(TheoDiameter);

            // The rMeas offset is added only when it is present and GetRMeasOffset succeeds.
            if (RMeas.HasRMeas(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ))
            {
                Point3 newPoint;

                if (RMeas.GetRMeasOffset(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out _, out newPoint))
                {
                    coordValue += newPoint;
                }
            }

            // The height offset is subtracted here, while the diameter-offset variant adds it. For
            // example, with vector (0,0,1), a center at z=12 and an offset of 5, the circle is
            // drawn at z=7.
            this.CADSelectionManager.DrawCircle(m_Color, coordValue - heightOffsetValue * vectorValue, vectorValue, diameterValue);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
