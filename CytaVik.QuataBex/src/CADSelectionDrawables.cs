/*
 * Draws selection overlays for measurement features: slot outlines inset from the theoretical edge
 * and moved to a height-offset plane, boxes and cylinders that pick out segregated cloud points,
 * and the command's measured points with a size and plus/minus tolerance. Each class stores only
 * string keys, and Draw resolves them through Command.Get on every call, so the picture follows
 * the current command data rather than the values at construction. Positions start from the
 * theoretical coordinate and are pushed along the feature vector by the actual thickness; the slot
 * and box shapes also add the real-time RMeas offset when RMeas.HasRMeas and RMeas.GetRMeasOffset
 * both succeed. Results go either to CADSelectionManager line, arc and square-slot calls, or to
 * the graphics manager's segregation calls for the cloud named by the PointCloudName key.
 * DoExecute and ToSerializable do no work in any class.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using System.Windows;
using QuataBex.Utils;
using QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// 바운더리 2row에 대한 잔삭량을 추가한 타원
    /// </summary>
    class CADSelectDrawRoundslot2RowHeightOffset : CADSelectionDrawableCommand, ICloneable
    {
        /// <summary>
        /// Key of the RMeas type plus the four RMeas keys (base, X, Y, Z), passed unchanged to
        /// RMeas.HasRMeas and RMeas.GetRMeasOffset.
        /// </summary>
        private string rMeasType;
        private string rMeas;
        private string rMeasX;
        private string rMeasY;
        private string rMeasZ;

        /// <summary>
        /// These hold keys, not values: each is resolved with Command.Get when Draw runs, except
        /// Thickness, which goes through Command.GetActualThickness.
        /// </summary>
        private string TheoCoord;
        private string TheoVector;
        private string TheoAxisVector;
        private string TheoPlaneVector;
        private string Thickness;
        private string TheoLength;
        private string TheoWidth;
        /// <summary>
        /// Key of the distance by which the outline is moved back along theoVector; see the t1 step
        /// in Draw.
        /// </summary>
        private string heightOffset;


        /// <summary>
        /// rMeasKeys needs at least four entries, read as base, X, Y and Z keys; a shorter array
        /// throws IndexOutOfRangeException. The thickness key is taken from
        /// slot.ActualThickness.Id.
        /// </summary>
        public CADSelectDrawRoundslot2RowHeightOffset(string type, string[] rMeasKeys, SquareSlotInfo slot, string TheoPlaneVector, string heightOffset, Color color) :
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
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// Takes every key directly; Clone uses this form so a copy keeps the same keys and colour.
        /// </summary>
        public CADSelectDrawRoundslot2RowHeightOffset(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string TheoCoord, string TheoVector, string TheoAxisVector, string TheoPlaneVector, string Thickness, string TheoLength, string TheoWidth, string heightOffset, Color color)
            : base("", color)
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
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// The copy shares the key strings, so it resolves the same command data whenever it draws.
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawRoundslot2RowHeightOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, TheoAxisVector, TheoPlaneVector, Thickness, TheoLength, TheoWidth, heightOffset, m_Color);
        }

        /// <summary>
        /// Always reports success without doing anything; all of the work is in Draw.
        /// </summary>
        public override bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// Draws a rounded slot outline of two straight side lines and two half-arcs, each side
        /// inset 0.25 from the theoretical width and placed on the height-offset plane.
        /// </summary>
        public override void Draw()
        {
            double heightoffset = Command.Get<double>(heightOffset);

            Point3 theoCoord = Command.Get<Point3>(this.TheoCoord);

            Point3 theoVector = Command.Get<Point3>(this.TheoVector);

            Point3 theoAxisVector = Command.Get<Point3>(this.TheoAxisVector);

            // Moves the origin along theoVector by the actual thickness. Both this shift and the
            // RMeas shift below are plain additions, so their order does not change the resulting
            // point.
            theoCoord += Command.GetActualThickness(this.Thickness) * theoVector;

            // 파트프로그램 시작 시 RealTimeRmeas를 사용해서 원점 보정 적용 한 경우 처리
            Point3 rMeasOffset;
            Point3 rMeasOffsetRotate;

            // The offset is added only when RMeas data exists and the offset lookup also succeeds;
            // otherwise the outline stays at the thickness-shifted theoretical position.
            if (RMeas.HasRMeas(Command, rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ)
                && RMeas.GetRMeasOffset(Command, rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, out rMeasOffsetRotate, out rMeasOffset))
            {
               
                    theoCoord += rMeasOffset;
            }

            double theoLength = Command.Get<double>(TheoLength);
            double theoWidth = Command.Get<double>(TheoWidth);

            Point3 theoPlaneVector = Command.Get<Point3>(TheoPlaneVector);

            // Expanding the double cross product gives p(v·v) − v(v·p): RowVector is the part of
            // the plane vector at right angles to theoVector, normalised, so the two rows lie
            // across the slot. When theoVector and theoPlaneVector are parallel the inner product
            // is zero and RowVector has no direction.
            Point3 RowVector = Point3.CrossProduct(Point3.CrossProduct(theoVector, theoPlaneVector).Unity(), theoVector).Unity();

            // Ends of the first side line. Example: width 10 and length 20 put the rows ±4.75 from
            // centre along RowVector (half width less 0.25) and the ends ±5 along the axis (half
            // length less half width), the same points used as arc centres below.
            Point3 CenterPoint = theoCoord + RowVector * (theoWidth / 2 - 0.25) + theoAxisVector * (theoLength / 2 - theoWidth / 2);
            Point3 CenterPoint1 = theoCoord + RowVector * (theoWidth / 2 - 0.25) - theoAxisVector * (theoLength / 2 - theoWidth / 2);

            // The same two ends mirrored onto the opposite row.
            Point3 CenterPoint2 = theoCoord - RowVector * (theoWidth / 2 - 0.25) + theoAxisVector * (theoLength / 2 - theoWidth / 2);
            Point3 CenterPoint3 = theoCoord - RowVector * (theoWidth / 2 - 0.25) - theoAxisVector * (theoLength / 2 - theoWidth / 2);

            // deno1 is the dot product of the plane vector and theoVector; dividing by it makes t1
            // grow as the plane tilts, e.g. a height offset of 2 with deno1 of 0.5 gives t1 of 4.
            // A dot product of zero, with the vectors at right angles, makes t1 non-finite.
            double deno1 = Point3.DotProduct(theoPlaneVector, theoVector);
            double t1 = heightoffset / deno1;

            // Each end point is carried along theoVector onto the plane through the shifted origin
            // theoCoord − t1·theoVector with normal theoPlaneVector, so all four line ends lie on
            // that one plane.
            Point3 outTheoIntersecPoint = GeometryUtil.IntersectLinePlane(theoCoord - t1 * theoVector, theoPlaneVector, CenterPoint, theoVector);

            Point3 outTheoIntersecPoint1 = GeometryUtil.IntersectLinePlane(theoCoord - t1 * theoVector, theoPlaneVector, CenterPoint1, theoVector);
            Point3 outTheoIntersecPoint2 = GeometryUtil.IntersectLinePlane(theoCoord - t1 * theoVector, theoPlaneVector, CenterPoint2, theoVector);
            Point3 outTheoIntersecPoint3 = GeometryUtil.IntersectLinePlane(theoCoord - t1 * theoVector, theoPlaneVector, CenterPoint3, theoVector);
            // Only the two straight sides are drawn as lines; the rounded ends are closed by the
            // arcs below.
            this.CADSelectionManager.DrawLine(m_Color, outTheoIntersecPoint, outTheoIntersecPoint1);
            this.CADSelectionManager.DrawLine(m_Color, outTheoIntersecPoint2, outTheoIntersecPoint3);

            // 현재 Toolkit에서는 그릴수 있는 타원이 axis 정렬된 타원 뿐이라 Major Axis에 따라서 다르게 그린다.
            VectorMath.eSignedAxis axis = VectorMath.GetSignedMajorAxis(theoAxisVector);
            // The start and end angles of the two half-arcs swap with the signed major axis of
            // theoAxisVector: X_PLUS, Y_PLUS and the zero enum value draw 0–180 at the plus end
            // and 180–360 at the minus end, and any other axis draws them the other way round.
            if (axis == VectorMath.eSignedAxis.X_PLUS || axis == VectorMath.eSignedAxis.Y_PLUS || axis == 0)
            {
                // Arc centres sit ±(length/2 − width/2) along the axis, with radius width/2 −
                // 0.25, the same inset as the rows; the shifted origin and plane vector are passed
                // so the arc is drawn on the offset plane.
                this.CADSelectionManager.DrawEllipseSegment(m_Color, theoCoord + theoAxisVector * (theoLength / 2 - theoWidth / 2), theoVector, theoWidth / 2 - 0.25, theoCoord - t1 * theoVector, theoPlaneVector, 0, 180);
                this.CADSelectionManager.DrawEllipseSegment(m_Color, theoCoord - (theoAxisVector * (theoLength / 2 - theoWidth / 2)), theoVector, theoWidth / 2 - 0.25, theoCoord - t1 * theoVector, theoPlaneVector, 180, 360);
            }
            else
            {
                this.CADSelectionManager.DrawEllipseSegment(m_Color, theoCoord + theoAxisVector * (theoLength / 2 - theoWidth / 2), theoVector, theoWidth / 2 - 0.25, theoCoord - t1 * theoVector, theoPlaneVector, 180, 360);
                this.CADSelectionManager.DrawEllipseSegment(m_Color, theoCoord - (theoAxisVector * (theoLength / 2 - theoWidth / 2)), theoVector, theoWidth / 2 - 0.25, theoCoord - t1 * theoVector, theoPlaneVector, 0, 180);
            }
        }

        /// <summary>
        /// Returns null instead of an XmlAddToList, so this drawable supplies nothing to serialise.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
    /// <summary>
    /// Draws the cloud points that fall inside an oriented box around a slot, enlarged on each side
    /// by the slot offset.
    /// </summary>
    class CADSelectDrawSegregatedPointsInBox : CADSelectionDrawableCommand
    {
        private string rMeasType;
        private string rMeas;
        private string rMeasX;
        private string rMeasY;
        private string rMeasZ;

        /// <summary>
        /// Key of the margin added on both sides of the slot in the box's length and width.
        /// </summary>
        private string SlotOffset;

        private string TheoCoord;
        private string TheoVector;
        private string TheoAxisVector;
        private string ActualThickness;
        private string TheoLength;
        private string TheoWidth;
        /// <summary>
        /// The square-slot and round-slot constructors read the same set of keys; both need
        /// rMeasKeys with at least four entries.
        /// </summary>
        public CADSelectDrawSegregatedPointsInBox(string type, string[] rMeasKeys, SquareSlotInfo pointInfo, string slotOffset, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];

            this.SlotOffset = slotOffset;

            this.TheoCoord = pointInfo.TheoCoord;
            this.TheoVector = pointInfo.TheoVector;
            this.TheoAxisVector = pointInfo.TheoAxisVector;
            this.ActualThickness = pointInfo.ActualThickness.Id;
            this.TheoLength = pointInfo.TheoLength;
            this.TheoWidth = pointInfo.TheoWidth;
        }

        public CADSelectDrawSegregatedPointsInBox(string type, string[] rMeasKeys, RoundSlotInfo pointInfo, string slotOffset, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];

            this.SlotOffset = slotOffset;

            this.TheoCoord = pointInfo.TheoCoord;
            this.TheoVector = pointInfo.TheoVector;
            this.TheoAxisVector = pointInfo.TheoAxisVector;
            this.ActualThickness = pointInfo.ActualThickness.Id;
            this.TheoLength = pointInfo.TheoLength;
            this.TheoWidth = pointInfo.TheoWidth;
        }

        /// <summary>
        /// In this parameter list theoWidth comes before theoLength, so callers must pass them in
        /// that order.
        /// </summary>
        public CADSelectDrawSegregatedPointsInBox(string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ, string theoCoord, string theoVector, string theoAxisVector, string theoWidth, string theoLength, string slotOffset, string actualThickness, Color color)
            : base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeas;
            this.rMeasX = rMeasX;
            this.rMeasY = rMeasY;
            this.rMeasZ = rMeasZ;

            this.SlotOffset = slotOffset;

            this.TheoCoord = theoCoord;
            this.TheoVector = theoVector;
            this.TheoAxisVector = theoAxisVector;
            this.ActualThickness = actualThickness;
            this.TheoLength = theoLength;
            this.TheoWidth = theoWidth;
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            // Nothing is drawn unless the whole chain from Command to GraphicsManager is present,
            // since the final call goes through the graphics manager.
            if (Command != null && Command.CommandManager != null && Command.CommandManager.PartProgramManager != null && Command.CommandManager.PartProgramManager.GraphicsManager != null)
            {
                Point3 theoCoord = Command.Get<Point3>(TheoCoord);

                Point3 theoVector = Command.Get<Point3>(TheoVector);

                Point3 theoAxisVector = Command.Get<Point3>(TheoAxisVector);

                Point3 rMeasOffset;
                Point3 rMeasOffsetRotate;

                if (RMeas.HasRMeas(Command, rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ)
                    && RMeas.GetRMeasOffset(Command, rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, out rMeasOffsetRotate, out rMeasOffset))
                {
                    theoCoord += rMeasOffset;
                }

                // Thickness shift along theoVector, applied after the RMeas shift; the sum is the
                // same either way.
                theoCoord += Command.GetActualThickness(ActualThickness) * theoVector;

                double actualLength = Command.Get<double>(TheoLength);

                double actualWidth = Command.Get<double>(TheoWidth);

                double slotOffset = Command.Get<double>(SlotOffset);

                // Box depth along theoVector defaults to 10; for the three listed VWMP values it
                // becomes twice the sum of 10 and the slot width, e.g. width 8 gives 36.
                double height = 10;
                if(Command.Get<string>("VWMP") == "VWEH" || Command.Get<string>("VWMP") == "VWDH" || Command.Get<string>("VWMP") == "VWIH")
                {
                    height = (height + actualWidth)*2;
                }
                // Box size as length, width and depth: length 20, width 8 and slot offset 1 give
                // 22 × 10 × 10 with the default depth.
                Point3 crossbar_dimension = new Point3(actualLength+(slotOffset*2), actualWidth+(slotOffset*2), height);

                // The tuple holds centre, size, normal and axis in that order, which is the order
                // DrawSegregationPointsInBox receives.
                SegregationBox SegregationBox = new SegregationBox { Box = new Tuple<Point3, Point3, Point3, Point3>(theoCoord, crossbar_dimension, theoVector, theoAxisVector) };

                // The cloud to filter is the one named by the value stored under PointCloudName.
                string pointCloudName = Command.Get<string>("PointCloudName");

                Command.CommandManager.PartProgramManager.GraphicsManager.DrawSegregationPointsInBox(pointCloudName, SegregationBox.Box);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }

    /// <summary>
    /// Draws the command's measured points using a point size and plus/minus tolerances read from
    /// keys.
    /// </summary>
    class CADSelectDrawMeasuredPointsCop : CADSelectionDrawableCommand
    {
        private string PointSize;

        private string PlusTol;
        private string MinusTol;

        public CADSelectDrawMeasuredPointsCop(string _pointSize, string _plusTol, string _minusTol, Color color) :
            base("", color)
        {
            this.PointSize = _pointSize;

            this.PlusTol = _plusTol;
            this.MinusTol = _minusTol;
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            if (Command != null && Command.CommandManager != null && Command.CommandManager.PartProgramManager != null && Command.CommandManager.PartProgramManager.GraphicsManager != null)
            {
                // All three values are resolved at draw time, so changes to the keyed data appear
                // on the next redraw.
                double pointSize = Command.Get<double>(PointSize);

                double plusTol = Command.Get<double>(PlusTol);
                double minusTol = Command.Get<double>(MinusTol);

                Command.CommandManager.PartProgramManager.GraphicsManager.DrawMeasuredPoints(Command, pointSize, plusTol, minusTol);
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }

    /// <summary>
    /// Draws the cloud points inside a cylinder around a hole or round feature; the radius and two
    /// height values depend on the feature group and on VWMP.
    /// </summary>
    class CADSelectDrawSegregatedPointsInCylinder : CADSelectionDrawableCommand
    {
        private string rMeasType;
        private string rMeas;
        private string rMeasX;
        private string rMeasY;
        private string rMeasZ;

        private string TheoCoord;
        private string TheoVector;
        private string TheoDiameter;
        private string DiamOffset;
        private string ActualThickness;
        private string Height1;
        private string Height2;

        private string Length;

        /// <summary>
        /// This form takes only the coordinate and vector from the info, leaving TheoDiameter and
        /// ActualThickness null.
        /// </summary>
        public CADSelectDrawSegregatedPointsInCylinder(string type, string[] rMeasKeys, MeasurePointInfo pointInfo, string diamOffset, string height1, string height2, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];

            this.DiamOffset = diamOffset;

            this.Height1 = height1;
            this.Height2 = height2;

            this.TheoCoord = pointInfo.TheoCoord;
            this.TheoVector = pointInfo.TheoVector;

         }

        /// <summary>
        /// For circle infos the diameter key is TheoDiameter itself, whereas cylinder and cone
        /// infos supply it through .Id.
        /// </summary>
        public CADSelectDrawSegregatedPointsInCylinder(string type, string[] rMeasKeys, CircleInfo pointInfo, string diamOffset, string height1, string height2, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];

            this.DiamOffset = diamOffset;

            this.Height1 = height1;
            this.Height2 = height2;

            this.TheoCoord = pointInfo.TheoCoord;
            this.TheoVector = pointInfo.TheoVector;
            this.TheoDiameter = pointInfo.TheoDiameter;
            this.ActualThickness = pointInfo.ActualThickness.Id;
           }

        public CADSelectDrawSegregatedPointsInCylinder(string type, string[] rMeasKeys, CylinderInfo pointInfo, string diamOffset, string height1, string height2, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];

            this.DiamOffset = diamOffset;

            this.Height1 = height1;
            this.Height2 = height2;

            this.TheoCoord = pointInfo.TheoCoord;
            this.TheoVector = pointInfo.TheoVector;
            this.TheoDiameter = pointInfo.TheoDiameter.Id;
            this.ActualThickness = pointInfo.ActualThickness.Id;
           }

        /// <summary>
        /// Cone infos also provide a length key, stored in Length.
        /// </summary>
        public CADSelectDrawSegregatedPointsInCylinder(string type, string[] rMeasKeys, ConeInfo pointInfo, string diamOffset, string height1, string height2, Color color) :
            base("", color)
        {
            this.rMeasType = type;
            this.rMeas = rMeasKeys[0];
            this.rMeasX = rMeasKeys[1];
            this.rMeasY = rMeasKeys[2];
            this.rMeasZ = rMeasKeys[3];

            this.DiamOffset = diamOffset;

            this.Height1 = height1;
            this.Height2 = height2;

            this.TheoCoord = pointInfo.TheoCoord;
            this.TheoVector = pointInfo.TheoVector;
            this.TheoDiameter = pointInfo.TheoDiameter.Id;
            this.ActualThickness = pointInfo.ActualThickness.Id;
            this.Length = pointInfo.TheoLength.Id;
        }

        /// <summary>
        /// Direct form with every key given, in the order coordinate, vector, diameter, offset,
        /// thickness, heights.
        /// </summary>
        public CADSelectDrawSegregatedPointsInCylinder(string type, string _rMeas, string _rMeasX, string _rMeasY, string _rMeasZ, string theoCoord, string theoVector, string theoDiameter, string diamOffset, string actualThickness, string height1, string height2 , Color color)
            : base("", color)
        {
            this.rMeasType = type;
            this.rMeas = _rMeas;
            this.rMeasX = _rMeasX;
            this.rMeasY = _rMeasY;
            this.rMeasZ = _rMeasZ;

            TheoCoord = theoCoord;
            TheoVector = theoVector;
            TheoDiameter = theoDiameter;

            DiamOffset = diamOffset;

            Height1 = height1;
            Height2 = height2;

            ActualThickness = actualThickness;
         }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            if (Command != null && Command.CommandManager != null && Command.CommandManager.PartProgramManager != null && Command.CommandManager.PartProgramManager.GraphicsManager != null)
            {
                // Defaults: the radius is half of DiamOffset, and both heights are 2.5, half of
                // the base value 5.
                double offset = 0;
                double height1 = 5;
                double height2 = height1 / 2;
                double height3 = height1 / 2;

                Point3 theoCoord = Command.Get<Point3>(TheoCoord);
                Point3 theoVector = Command.Get<Point3>(TheoVector);
                offset = Command.Get<double>(DiamOffset) / 2;

                FeatureGroups.FeatureGroup featureGroup = FeatureGroups.FeatureGroup.None;

                // featureGroup comes from the Command.VWMP property, while isDL and isDGMR below
                // compare the value read through the VWMP key.
                featureGroup = FeatureGroups.GetFeatureGroup(Command.VWMP);
                // GreenHole 일 경우에도 RSLOT처럼 Diameter 입력을 받아오도록 변경
                bool isHole = featureGroup == FeatureGroups.FeatureGroup.GreenHole || featureGroup == FeatureGroups.FeatureGroup.BlueHole || featureGroup == FeatureGroups.FeatureGroup.PinkHole;

                string VWMP = Command.Get<string>("VWMP");
                // isDL covers three VWMP codes and isDGMR covers one; both take the same branch
                // below.
                bool isDL = (VWMP == "VWLB" || VWMP == "VWLD" || VWMP == "VWLE"); //히든 처리
                bool isDGMR = (VWMP == "VWLA");

                //히든 처리
                if (isDL || isDGMR)
                {
                    // For those codes the radius becomes half the diameter plus the full
                    // DiamOffset, and both heights grow by half of ArtifactTheoLength; e.g.
                    // diameter 10, offset 1 and artifact length 6 give radius 6 and heights 5.5.
                    offset = Command.Get<double>(TheoDiameter) / 2 + Command.Get<double>(DiamOffset);
                    double lengthArtifactMeasData = Command.Get<double>("ArtifactTheoLength");
                    height2 += lengthArtifactMeasData/2;
                    height3 += lengthArtifactMeasData/2;
                }

                // Moves the cylinder origin along theoVector by the actual thickness before the
                // hole adjustments.
                theoCoord += Command.GetActualThickness(ActualThickness) * theoVector;

                // Hole groups recompute the radius in the same way, replacing any value set by the
                // branch above.
                if (isHole)
                {
                    double diameter = Command.Get<double>(TheoDiameter) / 2;
                    offset = diameter + Command.Get<double>(DiamOffset);
                    // With MeasurementTypeOptTact equal to 2, the heights come from Height1 and
                    // the absolute value of Height2, dropping any artifact length added earlier;
                    // the absolute value keeps height2 non-negative when a negative number is
                    // stored.
                    if (Command.Get<int>("MeasurementTypeOptTact") == 2)
                    {
                        height3 = Command.Get<double>(Height1);
                        height2 = System.Math.Abs(Command.Get<double>(Height2));
                    }

                    // Blue holes then extend both heights by the radius, e.g. heights of 3 with
                    // radius 5 become 8.
                    if(featureGroup == FeatureGroups.FeatureGroup.BlueHole)
                    {
                        height3 += diameter;
                        height2 += diameter;
                    }
                }
                
                // Normal correction is requested for every feature group except Contour.
                bool correctNormal = featureGroup != FeatureGroups.FeatureGroup.Contour;

                string pointCloudName = Command.Get<string>("PointCloudName");
                Command.CommandManager.PartProgramManager.GraphicsManager.DrawSegregationPointsInCylinder(pointCloudName, theoCoord, theoVector, offset, height2, height3, correctNormal);
            }

        }

        /// <summary>
        /// Returns null, as in the other drawables here, so no serialisable entry is produced.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return null;
        }

    }

    /// <summary>
    /// 바운더리 2row에 대한 잔삭량을 추가한 사각홀
    /// </summary>
    class CADSelectDrawSquareslot2RowHeightOffset : CADSelectionDrawableCommand, ICloneable
    {
        /// <summary>
        /// Same key layout as the rounded slot drawable: RMeas keys, then slot geometry keys, the
        /// plane vector key and the height offset key.
        /// </summary>
        private string rMeasType;
        private string rMeas;
        private string rMeasX;
        private string rMeasY;
        private string rMeasZ;

        private string TheoCoord;
        private string TheoVector;
        private string TheoAxisVector;
        private string TheoPlaneVector;
        private string Thickness;
        private string TheoLength;
        private string TheoWidth;
        private string heightOffset;

        /// <summary>
        /// rMeasKeys needs at least four entries; the thickness key is taken from
        /// slot.ActualThickness.Id.
        /// </summary>
        public CADSelectDrawSquareslot2RowHeightOffset(string type, string[] rMeasKeys, SquareSlotInfo slot, string TheoPlaneVector, string heightOffset, Color color) :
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
            this.heightOffset = heightOffset;
        }

        public CADSelectDrawSquareslot2RowHeightOffset(string type,string rMeas, string rMeasX, string rMeasY, string rMeasZ, string TheoCoord, string TheoVector, string TheoAxisVector, string TheoPlaneVector, string Thickness, string TheoLength, string TheoWidth, string heightOffset, Color color)
            : base("", color)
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
            this.heightOffset = heightOffset;
        }

        /// <summary>
        /// The copy shares the key strings and colour, so it draws from the same command data.
        /// </summary>
        public object Clone()
        {
            return new CADSelectDrawSquareslot2RowHeightOffset(rMeasType, rMeas, rMeasX, rMeasY, rMeasZ, TheoCoord, TheoVector, TheoAxisVector, TheoPlaneVector, Thickness, TheoLength, TheoWidth, heightOffset, m_Color);
        }

        public override bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// Draws a square slot outline on the height-offset plane, using the same row inset and
        /// plane shift as the rounded slot but measuring the width after projection.
        /// </summary>
        public override void Draw()
        {
            double heightoffset = Command.Get<double>(heightOffset);


            Point3 theoCoord = Command.Get<Point3>(this.TheoCoord);

            Point3 theoVector = Command.Get<Point3>(this.TheoVector);

            Point3 theoAxisVector = Command.Get<Point3>(this.TheoAxisVector);

            theoCoord += Command.GetActualThickness(this.Thickness) * theoVector;

            // 파트프로그램 시작 시 RealTimeRmeas를 사용해서 원점 보정 적용 한 경우 처리
            Point3 rMeasOffset;
            Point3 rMeasOffsetRotate;
            if (RMeas.HasRMeas(Command, rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ)
                && RMeas.GetRMeasOffset(Command, rMeasType, this.rMeas, this.rMeasX, this.rMeasY, this.rMeasZ, out rMeasOffsetRotate, out rMeasOffset))
            {
               
                    theoCoord += rMeasOffset;
            }

            double theoLength = Command.Get<double>(TheoLength);
            double theoWidth = Command.Get<double>(TheoWidth);

            Point3 theoPlaneVector = Command.Get<Point3>(TheoPlaneVector);

            // Unit direction across the slot: the part of the plane vector perpendicular to
            // theoVector, undefined when the two are parallel.
            Point3 RowVector = Point3.CrossProduct(Point3.CrossProduct(theoVector, theoPlaneVector).Unity(), theoVector).Unity();

            // Only the two row centres are needed, each inset 0.25 from its side of the
            // theoretical width.
            Point3 CenterPoint = theoCoord + RowVector * (theoWidth / 2 - 0.25);
            Point3 CenterPoint2 = theoCoord - RowVector * (theoWidth / 2 - 0.25);
     
            double deno1 = Point3.DotProduct(theoPlaneVector, theoVector);
            // t1 is the height offset divided by the dot product of plane vector and theoVector,
            // so a tilted plane moves the origin further.
            double t1 = heightoffset / deno1;

            Point3 outTheoIntersecPoint3 = GeometryUtil.IntersectLinePlane(theoCoord - t1 * theoVector, theoPlaneVector, CenterPoint, theoVector);

            Point3 outTheoIntersecPoint5 = GeometryUtil.IntersectLinePlane(theoCoord - t1 * theoVector, theoPlaneVector, CenterPoint2, theoVector);

            // The width is the distance between the two projected row points, so it follows the
            // tilt of the plane: with unit vectors 60° apart, width 10 gives 9.5 / 0.5 = 19.
            double actualWidth = (outTheoIntersecPoint3 - outTheoIntersecPoint5).Norm();

            // The slot is centred on the shifted origin in the offset plane, with its length
            // reduced by 0.5, e.g. 20 becomes 19.5.
            this.CADSelectionManager.DrawSquareslot(m_Color, theoCoord - t1 * theoVector, theoPlaneVector, theoAxisVector, theoLength-0.5, actualWidth);
            
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
