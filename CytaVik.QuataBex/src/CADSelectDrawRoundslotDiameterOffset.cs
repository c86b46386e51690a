/*
 * Draws a round slot outline in the CAD selection view. Its center is the slot's theoretical
 * center, moved along the slot vector by the actual thickness, any rMeas offset, and a height
 * offset. The axis vector is passed with the normal vector to orient the slot. Length and width
 * each grow by twice a diameter offset. Fields are lookup keys that Draw resolves through Command
 * on each call. Clone uses the flat-string constructor, DoExecute only reports success, and
 * ToSerializable returns null.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawRoundslotDiameterOffset : CADSelectionDrawableCommand, ICloneable
    {
        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        string theoCenter;
        string theoVector;
        string theoAxisVector;
        string actualThickness;
        string theoLength;
        string theoWidth;
        string diameterOffset;
        string heightOffset;

        /// <summary>
        /// rMeasKeys needs at least four entries (rMeas, then X, Y, Z); a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CADSelectDrawRoundslotDiameterOffset(string type, string[] rMeasKeys, RoundSlotInfo slot, string diameterOffset, string heightOffset, Color color)
            : base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];
            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            this.theoCenter = slot.TheoCoord;
            this.theoVector = slot.TheoVector;
            this.theoAxisVector = slot.TheoAxisVector;
            this.actualThickness = slot.ActualThickness.Id;
            this.theoLength = slot.TheoLength;
            this.theoWidth = slot.TheoWidth;
        }

        /// <summary>
        /// Takes every key as stored, so Clone can rebuild an instance made from a RoundSlotInfo.
        /// </summary>
        public CADSelectDrawRoundslotDiameterOffset(string type, string rMeas, string rMeasX, string rMeasY,
            string rMeasZ, string theoCenter, string theoVector, string theoAxisVector, string 
            actualThickness, string theoLength, string theoWidth, string diameterOffset, 
            string heightOffset, Color color)
            : base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;
            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            this.theoCenter = theoCenter;
            this.theoVector = theoVector;
            this.theoAxisVector = theoAxisVector;
            this.actualThickness = actualThickness;
            this.theoLength = theoLength;
            this.theoWidth = theoWidth;
        }
        
        public object Clone()
        {
            return new CADSelectDrawRoundslotDiameterOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, theoCenter, theoVector, theoAxisVector, actualThickness, theoLength, theoWidth, diameterOffset, heightOffset, m_Color);
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            double diameterOffsetValue = Command.Get<double>(diameterOffset);
            double heightOffsetValue = Command.Get<double>(heightOffset);
            Point3 coordValue = Command.Get<Point3>(theoCenter);
            Point3 vectorValue = Command.Get<Point3>(theoVector);
            Point3 axisVectorValue = Command.Get<Point3>(theoAxisVector);

            // Applies the thickness along the slot vector before any rMeas offset is added.
            coordValue += Command.GetActualThickness(actualThickness) * vectorValue;

            double lengthValue = Command.Get<double>(theoLength);
            double widthValue = Command.Get<double>(theoWidth);

            // The rMeas offset is added only when it exists and GetRMeasOffset succeeds.
            if (RMeas.HasRMeas(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ))
            {
                Point3 newPoint;

                if (RMeas.GetRMeasOffset(Command, rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out _, out newPoint))
                {
                    coordValue += newPoint;
                }
            }

            // The height offset moves the center along the vector, and no artifact-based
            // adjustment applies here. Both dimensions grow on each side: length 30 and width 10
            // with an offset of 0.5 become 31 by 11.
            this.CADSelectionManager.DrawRoundslot(m_Color, coordValue + heightOffsetValue * vectorValue, vectorValue, axisVectorValue, lengthValue + diameterOffsetValue * 2, widthValue + diameterOffsetValue * 2);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
