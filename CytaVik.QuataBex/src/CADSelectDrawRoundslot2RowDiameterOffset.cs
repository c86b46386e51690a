/*
 * Draws a widened slot outline: two straight sides and two half-ellipse ends. Each is pushed
 * outward from the slot's half-width by a diameter offset and projected onto a plane at a given
 * height. The centre is the theoretical coordinate, shifted by the actual thickness and by any
 * rMeas offset. Length, width, offset and height are all read from Command keys in Draw, so the
 * drawing follows their current values. DoExecute does nothing and nothing is serialized.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawRoundslot2RowDiameterOffset : CADSelectionDrawableCommand, ICloneable
    {

        /// <summary>
        /// Takes the dictionary keys from the slot and the four rMeas keys, which must come in
        /// order rMeas, X, Y and Z; the plane vector and the two offsets are passed as separate
        /// keys.
        /// </summary>
        public CADSelectDrawRoundslot2RowDiameterOffset(string type, string[] rMeasKeys, SquareSlotInfo slot, string TheoPlaneVector, string diameterOffset, string heightOffset, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];
            this.TheoCoord = slot.TheoCoord;
            this.TheoVector = slot.TheoVector;
            this.TheoAxisVector = slot.TheoAxisVector;
            this.TheoPlaneVector = TheoPlaneVector;
            this.Thickness = slot.ActualThickness.Id;
            this.TheoLength = slot.TheoLength;
            this.TheoWidth = slot.TheoWidth;
            this.DiameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
        }

        public CADSelectDrawRoundslot2RowDiameterOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string TheoCoord, string TheoVector, string TheoAxisVector, string TheoPlaneVector, string Thickness, string TheoLength, string TheoWidth, string diameterOffset, string heightOffset, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;
            this.TheoCoord = TheoCoord;
            this.TheoVector = TheoVector;
            this.TheoAxisVector = TheoAxisVector;
            this.TheoPlaneVector = TheoPlaneVector;
            this.Thickness = Thickness;
            this.TheoLength = TheoLength;
            this.TheoWidth = TheoWidth;
            this.DiameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
        }


        /// <summary>
        /// Cloning goes through the all-keys constructor, so no slot object is needed.
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawRoundslot2RowDiameterOffset(this.rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, this.TheoCoord, this.TheoVector, this.TheoAxisVector, this.TheoPlaneVector, this.Thickness, this.TheoLength, this.TheoWidth, this.DiameterOffset, this.heightOffset, this.m_Color);
        }
        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            double offset = Command.Get<double>(this.DiameterOffset);
            double Height = Command.Get<double>(this.heightOffset);

            Point3 coord = Command.Get<Point3>(this.TheoCoord);
            Point3 vector = Command.Get<Point3>(this.TheoVector);
            Point3 axisVector = Command.Get<Point3>(this.TheoAxisVector);

            coord += Command.GetActualThickness(this.Thickness) * vector;

            Point3 intersectReport; Point3 intersectTheoretical;
            // As in the circle drawing, only the theoretical part of the rMeas offset moves the
            // centre.
            if (RMeas.HasRMeas(Command, this.rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ) &&
                RMeas.GetRMeasOffset(Command, this.rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, out intersectReport, out intersectTheoretical))
            {
                coord += intersectTheoretical;
            }


            double Length = Command.Get<double>(this.TheoLength);
            double Width = Command.Get<double>(this.TheoWidth);
            Point3 perpendicularVector = Command.Get<Point3>(this.TheoPlaneVector);

            // parallelVector is the plane vector with its component along vector removed, then
            // normalized: vector (0,0,1) and plane vector (1,0,1) give (1,0,0).
            var tmpCrossProd = Point3.CrossProduct(vector, perpendicularVector).Unity();
            var parallelVector = Point3.CrossProduct(tmpCrossProd, vector).Unity();

            // These are the ends of the straight sides: Width/2 + offset out along parallelVector
            // and Length/2 - Width/2 along the axis. Length 20, Width 8 and offset 1 place them 5
            // to each side and 6 along the axis from coord.
            var a11 = coord + parallelVector * (Width / 2 + offset) + axisVector * (Length / 2 - Width / 2);
            var a12 = coord + parallelVector * (Width / 2 + offset) - axisVector * (Length / 2 - Width / 2);

            var a21 = coord - parallelVector * (Width / 2 + offset) + axisVector * (Length / 2 - Width / 2);
            var a22 = coord - parallelVector * (Width / 2 + offset) - axisVector * (Length / 2 - Width / 2);

            double dotCos = Point3.DotProduct(perpendicularVector, vector);
            // For unit vectors, dividing by the dot product places coord + height * vector at
            // distance Height from coord measured along perpendicularVector. For example, a dot
            // product of 0.5 and Height 2 give a step of 4 along vector.
            double height = Height / dotCos;
            // Each side point is projected along vector onto the plane through coord + height *
            // vector, with normal perpendicularVector.
            Point3 lNo1 = GeometryUtil.IntersectLinePlane(coord + height * vector, perpendicularVector, a11, vector);
            Point3 lNo2 = GeometryUtil.IntersectLinePlane(coord + height * vector, perpendicularVector, a12, vector);
            Point3 lNo3 = GeometryUtil.IntersectLinePlane(coord + height * vector, perpendicularVector, a21, vector);
            Point3 lNo4 = GeometryUtil.IntersectLinePlane(coord + height * vector, perpendicularVector, a22, vector);

            // The first line joins the points on the plus side and the second the points on the
            // minus side, each running between opposite axis ends.
            this.CADSelectionManager.DrawLine(this.m_Color, lNo1, lNo2);
            this.CADSelectionManager.DrawLine(this.m_Color, lNo3, lNo4);
            var sign = VectorMath.GetSignedMajorAxis(axisVector);
            // Which half of each end arc is drawn depends on the signed major axis of axisVector.
            // When it is positive, the plus-axis end gets 0 to 180 and the minus end gets 180 to
            // 360; otherwise the ranges swap.
            if (sign == VectorMath.eSignedAxis.X_PLUS || sign == VectorMath.eSignedAxis.Y_PLUS || sign == VectorMath.eSignedAxis.Z_PLUS)
            {
                // Each arc has radius Width/2 + offset, is centred where the straight sides end,
                // and is drawn on the same height plane as the sides.
                this.CADSelectionManager.DrawEllipseSegment(this.m_Color, coord + axisVector * (Length / 2 - Width / 2), vector, Width / 2 + offset,
                                                            coord + height * vector, perpendicularVector, 0, 180);
                this.CADSelectionManager.DrawEllipseSegment(this.m_Color, coord - axisVector * (Length / 2 - Width / 2), vector, Width / 2 + offset,
                                                             coord + height * vector, perpendicularVector, 180, 360);
            }
            else
            {
                this.CADSelectionManager.DrawEllipseSegment(this.m_Color, coord + axisVector * (Length / 2 - Width / 2), vector, Width / 2 + offset,
                                                            coord + height * vector, perpendicularVector, 180, 360);
                this.CADSelectionManager.DrawEllipseSegment(this.m_Color, coord - axisVector * (Length / 2 - Width / 2), vector, Width / 2 + offset,
                                                             coord + height * vector, perpendicularVector, 0, 180);
            }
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
        string TheoCoord;
        string TheoVector;
        string TheoAxisVector;
        string TheoPlaneVector;
        string Thickness;
        string TheoLength;
        string TheoWidth;
        string DiameterOffset;
        string heightOffset;
    }
}
