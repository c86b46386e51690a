using System;
using System.Windows;
using System.Drawing;
using System.CodeDom;
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

/// <summary>
/// Holds the alignment extension method code for the users manually selecting the points in the CAD
/// </summary>
namespace CytaVik.QuataBex
{
	/// <summary>
	/// This class contains the actual logic for drawing the square slot for the user's CAD selection.
	/// </summary>
	class CADSelectDrawSquareslot2RowDiameterOffset : CADSelectionDrawableCommand, ICloneable
    {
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

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="slot">Contains all of the theoretical coords of this square slot</param>
        /// <param name="color">The color we will draw this square slot as.</param>
        public CADSelectDrawSquareslot2RowDiameterOffset(string type, string[] rMeasKeys, SquareSlotInfo slot, string TheoPlaneVector, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            // rMeasKeys must hold at least four entries, read in the order rMeas, X, Y, Z; a
            // shorter array throws IndexOutOfRangeException here.
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            TheoCoord = slot.TheoCoord;
            TheoVector = slot.TheoVector;
            TheoAxisVector = slot.TheoAxisVector;
            this.TheoPlaneVector = TheoPlaneVector;
            // Only the Id of the thickness is kept, so the thickness is looked up by key each time
            // Draw runs rather than fixed at construction.
            Thickness = slot.ActualThickness.Id;
            TheoLength = slot.TheoLength;
            TheoWidth = slot.TheoWidth;
            DiameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="color">The color we will draw this square slot as.</param>
        public CADSelectDrawSquareslot2RowDiameterOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string TheoCoord, string TheoVector, string TheoAxisVector, string TheoPlaneVector, string Thickness, string TheoLength, string TheoWidth, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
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
        /// Creates a copy of this command
        /// </summary>
        public object Clone()
        {
            // The clone copies the key strings, not the values behind them, so the original and
            // the copy both draw from whatever Command holds at draw time.
            return new CADSelectDrawSquareslot2RowDiameterOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, TheoAxisVector, TheoPlaneVector, Thickness, TheoLength, TheoWidth, DiameterOffset, heightOffset, m_Color);
        }

        /// <summary>
        /// Perform all the action to do
        /// </summary>
        public override bool DoExecute()
        {
            // Executing does nothing; all the visible work happens in Draw.
            return true;
        }

        /// <summary>
        /// This method draws this slot.  This method assumes all needed values are in the Command Data
        /// </summary>
        public override void Draw()
        {
            // Get the data
            double diaO = Command.Get<double>(DiameterOffset);
            // Every field holds a key into Command, not a number, so each value is read fresh on
            // every redraw and edits to the command data show on the next Draw.
            double heightO = Command.Get<double>(heightOffset);
            double theoLen = Command.Get<double>(TheoLength);
            double theoWid = Command.Get<double>(TheoWidth);
            // When the VWMP entry equals VWIH, the height offset is rebuilt from the slot width
            // instead of being used as given.
            if (Command.Get<string>("VWMP") == "VWIH")
            {
                // The sign of the entered offset is kept, while only its magnitude feeds the
                // formula below, so a negative entry still moves the outline the other way.
                double heightOffsetSign = 1.0;
                if (heightO < 0)
                {
                    heightOffsetSign = -1;
                }
                // Half of width plus the offset magnitude plus a fixed 5. For example, with a
                // width of 10 and an offset of -3, the result is (10 + 3 + 5) * -1 / 2 = -9.
                heightO = (theoWid + Math.Abs(heightO) + 5) * heightOffsetSign/2.0;
            }

            // Adjust the start and end coords with height offset
            Point3 start = Command.Get<Point3>(TheoCoord);
            Point3 vector = Command.Get<Point3>(TheoVector);
            Point3 axisVector = Command.Get<Point3>(TheoAxisVector);
            // The nominal point is first pushed along the feature vector by the actual material
            // thickness, so every later offset starts from the material face.
            start += Command.GetActualThickness(Thickness) * vector;

            // The reference offset is added only when both calls succeed; otherwise the outline
            // stays at the thickness-adjusted nominal point. rOriginOffset is not used.
            if (Command.HasRMeas(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ) &&
                Command.GetRMeasOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out Point3 rOriginOffset, out Point3 rMeasOffset))
            {
                start += rMeasOffset;
            }

            Point3 planeVector = Command.Get<Point3>(TheoPlaneVector);

            // Crossing twice gives the part of planeVector at right angles to vector, normalised,
            // so the slot width runs across the feature inside the tilted plane. If vector and
            // planeVector are parallel, the inner cross product is zero and this axis has no
            // defined direction.
            Point3 yAxis = (Point3.CrossProduct((Point3.CrossProduct(vector, planeVector)).Unity(), vector)).Unity();

            // The two width edges sit half the width plus the diameter offset away from the
            // centre. For example, a width of 10 and an offset of 1 puts them 6 either side, 12
            // apart.
            Point3 lineStart = start + yAxis * (theoWid / 2 + diaO);
            Point3 lineEnd = start - yAxis * (theoWid / 2 + diaO);

            // This is the cosine between the plane normal and the feature vector. It is what turns
            // a height measured along the normal into a distance along the vector.
            double vDotZ = Point3.DotProduct(planeVector, vector);
            // Travel along vector needed to rise heightO along the plane normal. For example,
            // heightO 2 with vDotZ 0.5 gives 4. If the vectors are perpendicular, vDotZ is 0 and
            // the division yields infinity or NaN.
            double distToTravel = heightO / vDotZ;

            // Both edge points are carried along vector onto the plane through the shifted centre.
            // lineStart is reused for the second projected point, so the order of these two calls
            // matters: the first must read the unprojected lineStart.
            Point3 directionEnd = GeometryUtil.IntersectLinePlane(start + distToTravel * vector, planeVector, lineStart, vector);
            lineStart = GeometryUtil.IntersectLinePlane(start + distToTravel * vector, planeVector, lineEnd, vector);

            // The projected width grows as the plane tilts away from vector. At zero tilt it
            // equals theoWid + 2 * diaO.
            double width = (directionEnd - lineStart).Norm();

            // Draw the slot
            CADSelectionManager.DrawSquareslot(m_Color, start + distToTravel * vector, planeVector, axisVector, theoLen + diaO * 2, width);
        }

        /// <summary>
        /// Common method to convert the VWMP command to a serializable version and add it to the serializable list
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            // Null is always returned here, so callers that serialise commands must tolerate a
            // null entry from this type.
            return null;
        }
    }
    
    /// <summary>
    /// This class contains the actual logic for drawing the circle for the user's CAD selection.
    /// </summary>
    class CADSelectDrawEllipseHeightOffset : CADSelectionDrawableCommand, ICloneable
    {
        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        string TheoCoord;
        string TheoVector;
        string TheoPlaneVector;
        string Thickness;
        string TheoDiameter;
        string heightOffset;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="circle">Contains all of the theoretical coords of this circle</param>
        /// <param name="color">The color we will draw this circle as.</param>
        public CADSelectDrawEllipseHeightOffset(string type, string[] rMeasKeys, CircleInfo circle, string TheoPlaneVector, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            TheoCoord = circle.TheoCoord;
            TheoVector = circle.TheoVector;
            this.TheoPlaneVector = TheoPlaneVector;
            Thickness = circle.ActualThickness.Id;
            TheoDiameter = circle.TheoDiameter;
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="color">The color we will draw this circle as.</param>
        public CADSelectDrawEllipseHeightOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string TheoCoord, string TheoVector, string TheoPlaneVector, string Thickness, string TheoDiameter, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;

            this.TheoCoord = TheoCoord;
            this.TheoVector = TheoVector;
            this.TheoPlaneVector = TheoPlaneVector;
            this.Thickness = Thickness;
            this.TheoDiameter = TheoDiameter;
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// Creates a copy of this command
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawEllipseHeightOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, TheoPlaneVector, Thickness, TheoDiameter, heightOffset, m_Color);
        }

        /// <summary>
        /// Perform all the action to do
        /// </summary>
        public override bool DoExecute()
        {
            // Executing does nothing; the ellipse exists only as a drawing.
            return true;
        }

        /// <summary>
        /// This method draws this ellipse.  This method assumes all needed values are in the Command Data
        /// </summary>
        public override void Draw()
        {
            // Get the data
            double heightO = Command.Get<double>(heightOffset);

            // Adjust the start and end coords with height offset
            Point3 start = Command.Get<Point3>(TheoCoord);
            Point3 vector = Command.Get<Point3>(TheoVector);
            start += Command.GetActualThickness(Thickness) * vector;

            double dia = Command.Get<double>(TheoDiameter);
            Point3 planeVector = Command.Get<Point3>(TheoPlaneVector);
            Point3 yAxis = (Point3.CrossProduct((Point3.CrossProduct(vector, planeVector)).Unity(), vector)).Unity();

            // The edges are pulled in by 0.25 from the nominal radius. For example, a diameter of
            // 10 gives 4.75 either side and a 9.5 extent.
            Point3 circleStart = start + yAxis* (dia / 2 - 0.25);
            Point3 circleEnd = start - yAxis * (dia / 2 - 0.25);

            double vDotZ = Point3.DotProduct(planeVector, vector);
            // Same height-to-travel conversion as the slot, with a zero result from vDotZ when the
            // vectors are perpendicular.
            double distToTravel = heightO / vDotZ;

            // This class moves against vector, with start - distToTravel, while the
            // diameter-offset ellipse moves with it.
            Point3 directionEnd = GeometryUtil.IntersectLinePlane(start - distToTravel * vector, planeVector, circleStart, vector);

            Point3 end = GeometryUtil.IntersectLinePlane(start - distToTravel * vector, planeVector, circleEnd, vector);

            // The width comes from the centre before any reference offset. Because both points
            // shift together, adding the offset afterwards moves the ellipse but leaves this width
            // unchanged.
            double width = (directionEnd - end).Norm();

            // The reference offset is applied after the width is computed, so it moves only the
            // centre passed to DrawEllipse.
            if (Command.HasRMeas(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ) &&
                Command.GetRMeasOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out Point3 rOriginOffset, out Point3 rMeasOffset))
            {
                start += rMeasOffset;
            }
            // Draw the circle
            CADSelectionManager.DrawEllipse(m_Color, start - distToTravel * vector, planeVector, yAxis, width, (dia-0.50));
        }

        /// <summary>
        /// Common method to convert the VWMP command to a serializable version and add it to the serializable list
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            // Null is always returned; no serialisable form exists for this command.
            return null;
        }
    }
    /// <summary>
    /// This class contains the actual logic for drawing the circle for the user's CAD selection.
    /// </summary>
    class CADSelectDrawEllipseDiameterOffset : CADSelectionDrawableCommand, ICloneable
    {
        string rMeasType;
        string rMeas;
        string rMeasX;
        string rMeasY;
        string rMeasZ;
        string TheoCoord;
        string TheoVector;
        string TheoPlaneVector;
        string Thickness;
        string TheoDiameter;
        string DiameterOffset;
        string heightOffset;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="circle">Contains all of the theoretical coords of this circle</param>
        /// <param name="color">The color we will draw this circle as.</param>
        public CADSelectDrawEllipseDiameterOffset(string type, string[] rMeasKeys, CircleInfo circle, string TheoPlaneVector, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            TheoCoord = circle.TheoCoord;
            TheoVector = circle.TheoVector;
            this.TheoPlaneVector = TheoPlaneVector;
            Thickness = circle.ActualThickness.Id;
            TheoDiameter = circle.TheoDiameter;
            DiameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="color">The color we will draw this circle as.</param>
        public CADSelectDrawEllipseDiameterOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string TheoCoord, string TheoVector, string TheoPlaneVector, string Thickness, string TheoDiameter, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;

            this.TheoCoord = TheoCoord;
            this.TheoVector = TheoVector;
            this.TheoPlaneVector = TheoPlaneVector;
            this.Thickness = Thickness;
            this.TheoDiameter = TheoDiameter;
            this.DiameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// Creates a copy of this command
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawEllipseDiameterOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, TheoPlaneVector, Thickness, TheoDiameter, DiameterOffset, heightOffset, m_Color);
        }

        /// <summary>
        /// Perform all the action to do
        /// </summary>
        public override bool DoExecute()
        {
            // Executing does nothing; only Draw has an effect.
            return true;
        }

        /// <summary>
        /// This method draws this ellipse.  This method assumes all needed values are in the Command Data
        /// </summary>
        public override void Draw()
        {
            double diaO = Command.Get<double>(DiameterOffset);
            double heightO = Command.Get<double>(heightOffset);

            // Adjust the start and end coords with height offset
            Point3 start = Command.Get<Point3>(TheoCoord);
            Point3 vector = Command.Get<Point3>(TheoVector);
            start += Command.GetActualThickness(Thickness) * vector;

            double dia = Command.Get<double>(TheoDiameter);
            Point3 planeVector = Command.Get<Point3>(TheoPlaneVector);
            Point3 yAxis = (Point3.CrossProduct((Point3.CrossProduct(vector, planeVector)).Unity(), vector)).Unity();

            // Both edges move out by the full diameter offset. For example, a diameter of 10 with
            // an offset of 1 gives 6 either side.
            Point3 circleStart = start + yAxis * (dia / 2 + diaO);
            Point3 circleEnd = start - yAxis * (dia / 2 + diaO);

            double vDotZ = Point3.DotProduct(planeVector, vector);
            // A zero vDotZ, when the plane normal is perpendicular to vector, makes this travel
            // infinite or NaN.
            double distToTravel = heightO / vDotZ;

            Point3 directionEnd = GeometryUtil.IntersectLinePlane(start + distToTravel * vector, planeVector, circleStart, vector);

            Point3 end = GeometryUtil.IntersectLinePlane(start + distToTravel * vector, planeVector, circleEnd, vector);

            // The width is measured before the reference offset is added, and the offset cannot
            // change it since both projected points would shift equally.
            double width = (directionEnd - end).Norm();

            // Draw the circle
            if (Command.HasRMeas(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ) &&
                Command.GetRMeasOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out Point3 rOriginOffset, out Point3 rMeasOffset))
            {
                start += rMeasOffset;
            }
            // The nominal axis is the diameter plus twice the offset. For example, 10 + 1 * 2 =
            // 12. The other axis is the projected width.
            CADSelectionManager.DrawEllipse(m_Color, start + distToTravel * vector, planeVector, yAxis, width, (dia + diaO*2));
        }

        /// <summary>
        /// Common method to convert the VWMP command to a serializable version and add it to the serializable list
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            // Null is always returned; this command has no serialisable form.
            return null;
        }
    }

    /// <summary>
    /// This class contains the actual logic for drawing the square slot for the user's CAD selection.
    /// </summary>
    class CADSelectDrawSquareslotHeightOffset : CADSelectionDrawableCommand, ICloneable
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
        string HeightOffset;

        /// <summary>
        /// Default Constructor for Round Slot
        /// </summary>
        /// <param name="slot">Contains all of the theoretical coords of this slot</param>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawSquareslotHeightOffset(string type, string[] rMeasKeys, RoundSlotInfo slot, string heightOffset, Color color) : base("", color)
        {
            // rMeasKeys needs at least four entries, in rMeas, X, Y, Z order.
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            // The round-slot and square-slot constructors store the same fields. Only the input
            // type differs, and Draw always draws a square slot.
            theoCenter = slot.TheoCoord;
            theoVector = slot.TheoVector;
            theoAxisVector = slot.TheoAxisVector;
            actualThickness = slot.ActualThickness.Id;
            theoLength = slot.TheoLength;
            theoWidth = slot.TheoWidth;
            HeightOffset = heightOffset;
        }

        /// <summary>
        /// Default Constructor for Square Slot
        /// </summary>
        /// <param name="slot">Contains all of the theoretical coords of this slot</param>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawSquareslotHeightOffset(string type, string[] rMeasKeys, SquareSlotInfo slot, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];
            theoCenter = slot.TheoCoord;
            theoVector = slot.TheoVector;
            theoAxisVector = slot.TheoAxisVector;
            actualThickness = slot.ActualThickness.Id;
            theoLength = slot.TheoLength;
            theoWidth = slot.TheoWidth;
            HeightOffset = heightOffset;
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawSquareslotHeightOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string theoCenter, string theoVector, string theoAxisVector, string actualThickness, string theoLength, string theoWidth, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;

            this.theoCenter = theoCenter;
            this.theoVector = theoVector;
            this.theoAxisVector = theoAxisVector;
            this.actualThickness = actualThickness;
            this.theoLength = theoLength;
            this.theoWidth = theoWidth;
            HeightOffset = heightOffset;
        }

        /// <summary>
        /// Creates a copy of this command
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawSquareslotHeightOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, theoCenter, theoVector, theoAxisVector, actualThickness, theoLength, theoWidth, HeightOffset, m_Color);
        }

        /// <summary>
        /// Perform all the action to do
        /// </summary>
        public override bool DoExecute()
        {
            // Executing does nothing; only Draw has an effect.
            return true;
        }

        /// <summary>
        /// This method draws this slot.  This method assumes all needed values are in the Command Data
        /// </summary>
        public override void Draw()
        {
            // Get the data
            double heightO = Command.Get<double>(HeightOffset);
            Point3 start = Command.Get<Point3>(theoCenter);
            Point3 vector = Command.Get<Point3>(theoVector);
            Point3 axisVector = Command.Get<Point3>(theoAxisVector);
            // The thickness shift is applied before the reference offset, and both happen before
            // the height move in the draw call.
            start += Command.GetActualThickness(actualThickness) * vector;
            double theoLen = Command.Get<double>(theoLength);
            double theoWid = Command.Get<double>(theoWidth);
            // The reference offset is added only when it exists and can be read. rOriginOffset is
            // ignored.
            if (Command.HasRMeas(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ) &&
                Command.GetRMeasOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out Point3 rOriginOffset, out Point3 rMeasOffset))
            {
                start += rMeasOffset;
            }
            // Draw the slot
            CADSelectionManager.DrawSquareslot(m_Color, start - heightO * vector, vector, axisVector, theoLen, theoWid);
        }

        /// <summary>
        /// Common method to convert the VWMP command to a serializable version and add it to the serializable list
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            // Null is always returned; this command has no serialisable form.
            return null;
        }
    }

    /// <summary>
    /// This class contains the actual logic for drawing the square slot for the user's CAD selection.
    /// </summary>
    class CADSelectDrawSquareslotDiameterOffset : CADSelectionDrawableCommand, ICloneable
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
        /// Default Constructor For Round Slot
        /// </summary>
        /// <param name="slot">Contains all of the theoretical coords of this slot</param>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawSquareslotDiameterOffset(string type, string[] rMeasKeys, RoundSlotInfo slot, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            // rMeasKeys needs at least four entries, in rMeas, X, Y, Z order.
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            theoCenter = slot.TheoCoord;
            theoVector = slot.TheoVector;
            theoAxisVector = slot.TheoAxisVector;
            actualThickness = slot.ActualThickness.Id;
            theoLength = slot.TheoLength;
            theoWidth = slot.TheoWidth;
        }

        /// <summary>
        /// Default Constructor for Square Slot
        /// </summary>
        /// <param name="slot">Contains all of the theoretical coords of this slot</param>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawSquareslotDiameterOffset(string type, string[] rMeasKeys, SquareSlotInfo slot, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            this.diameterOffset = diameterOffset;
            this.heightOffset = heightOffset;
            theoCenter = slot.TheoCoord;
            theoVector = slot.TheoVector;
            theoAxisVector = slot.TheoAxisVector;
            actualThickness = slot.ActualThickness.Id;
            theoLength = slot.TheoLength;
            theoWidth = slot.TheoWidth;

        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawSquareslotDiameterOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string theoCenter, string theoVector, string theoAxisVector, string actualThickness, string theoLength, string theoWidth, string diameterOffset, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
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

        /// <summary>
        /// Creates a copy of this command
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawSquareslotDiameterOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, theoCenter, theoVector, theoAxisVector, actualThickness, theoLength, theoWidth, diameterOffset, heightOffset, m_Color);
        }

        /// <summary>
        /// Perform all the action to do
        /// </summary>
        public override bool DoExecute()
        {
            // Executing does nothing; only Draw has an effect.
            return true;
        }

        /// <summary>
        /// This method draws this slot.  This method assumes all needed values are in the Command Data
        /// </summary>
        public override void Draw()
        {
            // Get the data
            double diaO = Command.Get<double>(diameterOffset);
            double heightO = Command.Get<double>(heightOffset);
            Point3 start = Command.Get<Point3>(theoCenter);
            Point3 vector = Command.Get<Point3>(theoVector);
            Point3 axisVector = Command.Get<Point3>(theoAxisVector);
            // The order is thickness, then reference offset, then the height move in the draw
            // call. All three are plain additions along fixed vectors.
            start += Command.GetActualThickness(actualThickness) * vector;
            double theoLen = Command.Get<double>(theoLength);
            double theoWid = Command.Get<double>(theoWidth);
            // Without a readable reference offset, the outline stays at the thickness-adjusted
            // nominal centre.
            if (Command.HasRMeas(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ) &&
                Command.GetRMeasOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out Point3 rOriginOffset, out Point3 rMeasOffset))
            {
                start += rMeasOffset;
            }
            // Draw the slot
            CADSelectionManager.DrawSquareslot(m_Color, start + heightO * vector, vector, axisVector, theoLen + diaO * 2, theoWid + diaO * 2);
        }

        /// <summary>
        /// Common method to convert the VWMP command to a serializable version and add it to the serializable list
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            // Null is always returned; this command has no serialisable form.
            return null;
        }
    }

    /// <summary>
    /// This class contains the actual logic for drawing the round slot for the user's CAD selection.
    /// </summary>
    class CADSelectDrawRoundslotHeightOffset : CADSelectionDrawableCommand, ICloneable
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
        string HeightOffset;

        /// <summary>
        /// Default Constructor for Round Slot
        /// </summary>
        /// <param name="slot">Contains all of the theoretical coords of this slot</param>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawRoundslotHeightOffset(string type, string[] rMeasKeys, RoundSlotInfo slot, string heightOffset, Color color) : base("", color)
        {
            // rMeasKeys needs at least four entries, in rMeas, X, Y, Z order.
            rMeasType = type;
            rMeas = rMeasKeys[0];
            rMeasX = rMeasKeys[1];
            rMeasY = rMeasKeys[2];
            rMeasZ = rMeasKeys[3];

            theoCenter = slot.TheoCoord;
            theoVector = slot.TheoVector;
            theoAxisVector = slot.TheoAxisVector;
            actualThickness = slot.ActualThickness.Id;
            theoLength = slot.TheoLength;
            theoWidth = slot.TheoWidth;
            HeightOffset = heightOffset;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="color">The color we will draw this slot as.</param>
        public CADSelectDrawRoundslotHeightOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string theoCenter, string theoVector, string theoAxisVector, string actualThickness, string theoLength, string theoWidth, string heightOffset, Color color) : base("", color)
        {
            rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;

            this.theoCenter = theoCenter;
            this.theoVector = theoVector;
            this.theoAxisVector = theoAxisVector;
            this.actualThickness = actualThickness;
            this.theoLength = theoLength;
            this.theoWidth = theoWidth;
            HeightOffset = heightOffset;
        }

        /// <summary>
        /// Creates a copy of this command
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawRoundslotHeightOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, theoCenter, theoVector, theoAxisVector, actualThickness, theoLength, theoWidth, HeightOffset, m_Color);
        }

        /// <summary>
        /// Perform all the action to do
        /// </summary>
        public override bool DoExecute()
        {
            // Executing does nothing; only Draw has an effect.
            return true;
        }

        /// <summary>
        /// This method draws this slot.  This method assumes all needed values are in the Command Data
        /// </summary>
        public override void Draw()
        {
            // Get the data
            double heightO = Command.Get<double>(HeightOffset);
            Point3 start = Command.Get<Point3>(theoCenter);
            Point3 vector = Command.Get<Point3>(theoVector);
            Point3 axisVector = Command.Get<Point3>(theoAxisVector);
            // The thickness is applied first, so the height offset is measured from the material
            // face.
            start += Command.GetActualThickness(actualThickness) * vector;
            double theoLen = Command.Get<double>(theoLength);
            double theoWid = Command.Get<double>(theoWidth);
            // The reference offset is added only when present and readable.
            if (Command.HasRMeas(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ) &&
                Command.GetRMeasOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, out Point3 rOriginOffset, out Point3 rMeasOffset))
            {
                start += rMeasOffset;
            }
            // Draw the slot
            CADSelectionManager.DrawRoundslot(m_Color, start - heightO * vector, vector, axisVector, theoLen, theoWid);
        }

        /// <summary>
        /// Common method to convert the VWMP command to a serializable version and add it to the serializable list
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            // Null is always returned; this command has no serialisable form.
            return null;
        }
    }
}
