/*
 * Draws slot and box outlines as straight line segments through the graphics manager for a given
 * command. Each shape is built from a center, a normal Vector and an AxisVector. Offsets along the
 * axis and along their cross product place the corners.
 */
using System;
using System.Windows.Media.Media3D;
using System.Collections.Generic;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex
{
    public static class IGraphicsManagerManagerExtension
    {
        /// <summary>
        /// This function allows you to draw a circle or an elongated circle
        /// </summary>
        public static void DrawRoundslot(this IGraphicsManager GraphicsMgr, IToolkitCommand command, Point3 Center, Point3 Vector, Point3 AxisVector, double Length, double Width)
        {
            // Removes any part of the axis along the normal, so the outline lies in the plane
            // normal to Vector.
            AxisVector = VectorMath.ProjectVectorOnPlane(AxisVector, Vector);

            Point3 perpendicularVector = Point3.CrossProduct(Vector, AxisVector);

            // The two arc centers sit (Length - Width) / 2 along the axis: Length 30 and Width 10
            // give centers 10 either side, with radius 5.
            Point3 topCenter = new Point3(Center + (Length - Width) / 2.0 * AxisVector);
            Point3 bottomCenter = new Point3(Center - (Length - Width) / 2.0 * AxisVector);

            VWMPAlignment CircleAlignment = new VWMPAlignment();
            CircleAlignment.AddTransValue("", Center);

            // Builds a local frame at Center with its Z along the normal, so arcs can be drawn in
            // local XY.
            CircleAlignment.AlignToAxis(Vector, VectorMath.eSignedAxis.Z_PLUS);
            CircleAlignment.AlignAroundVectorToVector(CircleAlignment.GetLocalizedVector(Vector), CircleAlignment.GetLocalizedVector(AxisVector));

            // If the axis points negative along its main local axis, the centers are swapped so
            // each half arc bulges outward from the slot.
            if (CircleAlignment.GetLocalizedVector(AxisVector)[VectorMath.GetMajorAxisIndex(CircleAlignment.GetLocalizedVector(AxisVector))] < 0.0)
            {
                Point3 SwapPoint = topCenter;
                topCenter = bottomCenter;
                bottomCenter = SwapPoint;
            }

            // Moves the frame origin by topCenter's local coordinates, placing it at topCenter.
            CircleAlignment.AddTransValue("", CircleAlignment.GetLocalizedPoint(topCenter));
            List<Point3> seg = new List<Point3>();
            Point3 localPoint = new Point3();
            int indexOne = 0;
            int indexTwo = 1;
            // When the axis runs mostly along local X, cosine and sine swap axes, so sine always
            // follows the axis and the arc bulges along it.
            if (VectorMath.GetMajorAxisIndex(CircleAlignment.GetLocalizedVector(AxisVector)) == 0)
            {
                indexOne = 1;
                indexTwo = 0;
            }
            // Steps of 10 degrees from 0 to 180 give 19 points and 18 segments for each half
            // circle.
            for (int angle = 0; angle <= 180; angle += 10)

            {
                localPoint[indexOne] = Math.Cos(angle / 180.0 * Math.PI) * Width / 2.0;
                localPoint[indexTwo] = Math.Sin(angle / 180.0 * Math.PI) * Width / 2.0;
                localPoint[2] = 0.0;
                seg.Add(CircleAlignment.GetGlobalizedPoint(localPoint));
            }
            for (int j = 0; j < (seg.Count - 1); j++)
            {
                GraphicsMgr.DrawLine(command, seg[j], seg[j + 1]);
            }

            // Moves the origin to bottomCenter for the opposite half arc, 180 to 360 degrees.
            CircleAlignment.AddTransValue("", CircleAlignment.GetLocalizedPoint(bottomCenter));
            seg.Clear();
            // A fresh point is used for the second arc.
            localPoint = new Point3();
            for (int angle = 180; angle <= 360; angle += 10)
            {
                localPoint[indexOne] = Math.Cos(angle / 180.0 * Math.PI) * Width / 2.0;
                localPoint[indexTwo] = Math.Sin(angle / 180.0 * Math.PI) * Width / 2.0;
                localPoint[2] = 0.0;
                seg.Add(CircleAlignment.GetGlobalizedPoint(localPoint));
            }
            for (int j = 0; j < (seg.Count - 1); j++)
            {
                GraphicsMgr.DrawLine(command, seg[j], seg[j + 1]);
            }

            // The straight sides are offset by half the width along the cross product of normal
            // and axis.
            Point3 Normval = new Point3(Width / 2.0 * perpendicularVector);

            GraphicsMgr.DrawLine(command, topCenter + Normval, bottomCenter + Normval);
            GraphicsMgr.DrawLine(command, topCenter - Normval, bottomCenter - Normval);
        }

        /// <summary>
        /// Draws a rectangle Length long along the projected axis and Width wide across it. For
        /// example, Length 20 and Width 8 place the corners 10 along and 4 across from Center.
        /// </summary>
        public static void DrawSquareslot(this IGraphicsManager GraphicsMgr, IToolkitCommand command, Point3 Center, Point3 Vector, Point3 AxisVector, double Length, double Width)
        {
            AxisVector = VectorMath.ProjectVectorOnPlane(AxisVector, Vector);

            Point3 perpendicularVector = Point3.CrossProduct(Vector, AxisVector);

            Point3 left = new Point3(Center + Width / 2.0 * perpendicularVector);
            Point3 right = new Point3(Center - Width / 2.0 * perpendicularVector);

            // This is an offset, not a point; it is added to and subtracted from the two side
            // points to form the corners.
            Point3 top = new Point3(Length / 2.0 * AxisVector);

            GraphicsMgr.DrawLine(command, left + top, right + top);
            GraphicsMgr.DrawLine(command, left - top, right - top);

            GraphicsMgr.DrawLine(command, left + top, left - top);
            GraphicsMgr.DrawLine(command, right + top, right - top);
        }

        /// <summary>
        /// Draws two rectangles at plus and minus Height / 2 along AxisVector. Length runs along
        /// Vector and Width along AxisVector × Vector, and no lines join the two rectangles. The
        /// axis is not projected here.
        /// </summary>
        public static void DrawFlushAndGap(this IGraphicsManager GraphicsMgr, IToolkitCommand command, Point3 Center, Point3 Vector, Point3 AxisVector, double Length, double Width, double Height)
        {
            Point3 perpendicularVector = Point3.CrossProduct(AxisVector, Vector);

            Point3 left = new Point3(Center + Width / 2.0 * perpendicularVector);
            Point3 right = new Point3(Center - Width / 2.0 * perpendicularVector);


            Point3 atop = new Point3(Length / 2.0 * Vector);
            Point3 btop = new Point3(Height / 2.0 * AxisVector);

            GraphicsMgr.DrawLine(command, left + atop + btop, right + atop + btop);
            GraphicsMgr.DrawLine(command, left - atop + btop, right - atop + btop);

            GraphicsMgr.DrawLine(command, left + atop + btop, left - atop + btop);
            GraphicsMgr.DrawLine(command, right + atop + btop, right - atop + btop);

            GraphicsMgr.DrawLine(command, left + atop - btop, right + atop - btop);
            GraphicsMgr.DrawLine(command, left - atop - btop, right - atop - btop);

            GraphicsMgr.DrawLine(command, left + atop - btop, left - atop - btop);
            GraphicsMgr.DrawLine(command, right + atop - btop, right - atop - btop);

        }

    }
}
