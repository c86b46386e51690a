/*
 * Builds a round slot from two circles that already hold theoretical data. The slot centre is
 * their midpoint, its width their mean diameter, its axis the direction between the centres, and
 * its length that distance plus the width. Theoretical and measured entries receive identical
 * values, and DoExecute always succeeds. Init seeds the slot and axis colours, and Draw renders
 * the slot with its axis arrow in the second colour.
 */
using System.Drawing;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectCircles2RoundSlot : CADSelectionDrawableCommand
    {
        private CircleInfo Circle1 { get; set; }
        private CircleInfo Circle2 { get; set; }
        private RoundSlotInfo Info { get; set; }
        private Color AxisColor { get; set; }

        public CADSelectCircles2RoundSlot(RoundSlotInfo info, CircleInfo circle1, CircleInfo circle2, string ErrorMessage, Color Color, Color AxisColor) : base(ErrorMessage, Color)
        {
            this.Info = info;
            this.Circle1 = circle1;
            this.Circle2 = circle2;
            this.AxisColor = AxisColor;
        }

        public override void Init()
        {
            DefaultsExtension.SetDefaultColor(this.Command, this.Info.Color, this.m_Color);
            // The axis colour is defaulted separately so the axis arrow can differ from the slot
            // colour.
            DefaultsExtension.SetDefaultColor(this.Command, this.Info.AxisColor, this.AxisColor);
        }

        public override bool DoExecute()
        {
            var theoCoord1 = this.Command.Get<Point3>(this.Circle1.TheoCoord);
            var theoVector1 = this.Command.Get<Point3>(this.Circle1.TheoVector);
            double theoDiameter1 = this.Command.Get<double>(this.Circle1.TheoDiameter);

            var theoCoord2 = this.Command.Get<Point3>(this.Circle2.TheoCoord);
            var theoVector2 = this.Command.Get<Point3>(this.Circle2.TheoVector);
            double theoDiameter2 = this.Command.Get<double>(this.Circle2.TheoDiameter);

            // The mean diameter becomes the slot width; diameters 8 and 10 give 9.
            double Diameter = (theoDiameter1 + theoDiameter2) / 2;
            var theoCoord = new Point3((theoCoord1 + theoCoord2) / 2);
            // The slot normal, measured vector and report vector are all taken from the first
            // circle.
            var theoVector = new Point3(theoVector1);
            var diff = new Point3(theoCoord1 - theoCoord2);
            // The value returned by Normalize is used as the centre distance, and diff after the
            // call as the axis. With a returned value of 20 and width 9 the length is 29, which
            // covers both circles end to end.
            double length = diff.Normalize();
            length += Diameter;

            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoCoord, theoCoord);
            // Measured coordinate, vector, width and length receive the same values as their
            // theoretical counterparts.
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasCoord, theoCoord);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoVector, theoVector);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasVector, theoVector);

            this.CADSelectionManager.SetDictionaryValue(this.Info.ReportVector, theoVector);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoAxisVector, diff);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoWidth, Diameter);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasWidth, Diameter);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoLength, length);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasLength, length);

            return true;
        }

        public override void Draw()
        {
            Point3 theoCoord = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.TheoCoord, false);
            Point3 theoVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.TheoVector, false);
            Point3 reportVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.ReportVector, false);
            Point3 axisVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.TheoAxisVector, false);
            var color = this.Command.Get<Color>(this.Info.Color);
            var color2 = this.Command.Get<Color>(this.Info.AxisColor);

            this.CADSelectionManager.DrawRT(color, theoCoord, reportVector);
            this.CADSelectionManager.DrawArrow(color, theoCoord, theoVector);
            // The axis arrow starts at the slot centre and uses the separate axis colour.
            this.CADSelectionManager.DrawArrow(color2, theoCoord, axisVector);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
