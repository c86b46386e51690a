/*
 * Draws a circle in the CAD selection view. The circle's center is a feature's theoretical
 * coordinate, moved along its theoretical vector by the actual thickness, by any rMeas offset, and
 * then by a height offset. Its diameter is widened by twice a diameter offset. Every field holds a
 * lookup key rather than a value, and Draw resolves all keys through Command on each call, so the
 * circle follows later changes to those values. Clone rebuilds the command through the flat-string
 * constructor. DoExecute only reports success, and ToSerializable returns null.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawCircleDiameterOffset : CADSelectionDrawableCommand, ICloneable
    {
        /// <summary>
        /// rMeasType and the four rMeas keys are passed unchanged to RMeas.HasRMeas and
        /// RMeas.GetRMeasOffset in Draw.
        /// </summary>
        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        string TheoCoord;
        string TheoVector;
        string Thickness;
        string TheoDiameter;
        string DiameterOffset;
        string HeightOffset;

        /// <summary>
        /// rMeasKeys needs at least four entries: index 0 is the rMeas key and 1 to 3 are the X, Y
        /// and Z keys; a shorter array throws IndexOutOfRangeException.
        /// </summary>
        public CADSelectDrawCircleDiameterOffset(string type, string[] rMeasKeys, CircleInfo circle, string diameterOffset, string heightOffset, Color color)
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
            // CircleInfo supplies TheoDiameter as a key directly, while the SphereInfo and
            // CylinderInfo overloads take TheoDiameter.Id.
            this.TheoDiameter = circle.TheoDiameter;
            this.DiameterOffset = diameterOffset;
            this.HeightOffset = heightOffset;
        }

        public CADSelectDrawCircleDiameterOffset(string type, string[] rMeasKeys, SphereInfo circle, string diameterOffset, string heightOffset, Color color)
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
            this.DiameterOffset = diameterOffset;
            this.HeightOffset = heightOffset;
        }

        public CADSelectDrawCircleDiameterOffset(string type, string[] rMeasKeys, CylinderInfo circle, string diameterOffset, string heightOffset, Color color)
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
            this.DiameterOffset = diameterOffset;
            this.HeightOffset = heightOffset;
        }

        /// <summary>
        /// Takes every key exactly as stored, which lets Clone reproduce an instance built by any
        /// overload.
        /// </summary>
        public CADSelectDrawCircleDiameterOffset(string type, string rMeas, string rMeasX, string rMeasY,
            string rMeasZ, string TheoCoord, string TheoVector, string Thickness, string TheoDiameter,
            string diameterOffset, string heightOffset, Color color)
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
            this.DiameterOffset = diameterOffset;
            this.HeightOffset = heightOffset;
        }

        public object Clone()
        {
            return new CADSelectDrawCircleDiameterOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, Thickness, TheoDiameter, DiameterOffset, HeightOffset, m_Color);
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            double diameterOffsetValue = Command.Get<double>(DiameterOffset);
            double heightOffsetValue = Command.Get<double>(HeightOffset);
            Point3 coordValue = Command.Get<Point3>(TheoCoord);
            Point3 vectorValue = Command.Get<Point3>(TheoVector);

            // Pushes the center along the vector by the actual thickness: with thickness 2 and
            // vector (0,0,1), a center at z=10 moves to z=12.
            coordValue += Command.GetActualThickness(Thickness) * vectorValue;

            double diameterValue = Command.Get<double>(TheoDiameter);

            // The rMeas offset is added only when it exists and GetRMeasOffset succeeds; otherwise
            // the center keeps the theoretical position plus thickness.
            if (RMeas.HasRMeas(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ))
            {
                Point3 newPoint;

                if (RMeas.GetRMeasOffset(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out _, out newPoint))
                {
                    coordValue += newPoint;
                }
            }


            // The value stored under "VWMP" chooses how the height offset is reinterpreted; any
            // value matching none of the literals leaves the looked-up offset unchanged. Both
            // flags compare the same string to different literals, so at most one branch runs.
            string artifact = Command.Get<string>("VWMP");
            bool isUnderTheValue = artifact == "VWLA";
            bool isAbove = artifact == "VWLB" || artifact == "VWLD" || artifact == "VWLE";
            if (isUnderTheValue)
            {
                double distAboveRTBowl = 2.5; //Offset from edge two calibrations tip to top of measuring cup
                // Halves the offset and adds the fixed distance: an offset of 10 becomes 10 / 2 +
                // 2.5 = 7.5.
                heightOffsetValue = heightOffsetValue / 2.0 + distAboveRTBowl;
            }
            if (isAbove)
            {
                // Only the sign of the looked-up offset survives here; zero counts as positive.
                double sign = 1.0;
                if (heightOffsetValue < 0.0)
                {
                    sign = -1.0;
                }

                //workspace height offset contains additional offset for the bowl of the peg
                double heightOfPeg = Command.Get<double>("ArtifactTheoLength") + 5.0; // plus 5mm for the cup.
                // With ArtifactTheoLength 40 and an offset of -3, this gives -(40 + 5) / 2 =
                // -22.5.
                heightOffsetValue = heightOfPeg * sign / 2.0;
            }

            // The height offset moves the center along the vector, so a positive value goes in the
            // vector's direction. The offset is applied to both sides of the diameter: a diameter
            // of 20 with an offset of 1.5 is drawn as 23.
            this.CADSelectionManager.DrawCircle(m_Color, coordValue + heightOffsetValue * vectorValue, vectorValue, diameterValue + diameterOffsetValue * 2);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
