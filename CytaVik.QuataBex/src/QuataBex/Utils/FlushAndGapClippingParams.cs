/*
 * Builds the oriented box used to clip data around a flush-and-gap measurement from points picked
 * on a master side and a gauge side. obtainSegregationBox reads the click points, the runout
 * points and the gauge normal from the command's CAD selection dictionary, then derives a frame
 * from the slice vector. It centers the box between the master runout point and the gauge runout
 * point projected along the slice direction, and it sizes the box from the command's clipping
 * parameters, writing the length back to the command. obtainSegregationBoxInPartAlign calls it and
 * then maps the center and both directions through TransformToPart.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

using Transform = CytaVik.Toolkit.MathTools.Transform;

namespace QuataBex.Utils
{
    /// <summary>
    /// Represents a segregation box.
    /// </summary>
    public struct SegregationBox
    {
        /// <summary>
        /// Gets or sets the box as tuple.
        /// </summary>
        /// <value>
        /// The box.
        /// </value>
        public Tuple<Point3, Point3, Point3, Point3> Box { get; set; }
    }

    public class FlushAndGapClippingParams : IFlushAndGapClippingParams
    {
        /// <summary>
        /// The tuple order is center, size as (length, width, height), the side direction
        /// sArchivema, then vArchivema. boxOnClick is both input and output: it is set to true
        /// whenever either runout point reads back as the zero vector.
        /// </summary>
        public SegregationBox obtainSegregationBox(IQuataBex cmd,
            string clickMasterTheoCoord,
            string clickGaugeTheoCoord,
            string runoutMasterTheoCoord,
            string runoutGaugeTheoCoord,
            ref bool boxOnClick,
            Point3 sliceVector)
        {

            Point3 masterClickPoint = cmd.CADSelectionManager.GetDictionaryValue<Point3>(clickMasterTheoCoord, true); //in Part CS

            Point3 gaugeClickPoint = cmd.CADSelectionManager.GetDictionaryValue<Point3>(clickGaugeTheoCoord, true); //in Part CS

            //Normal vector
            string runoutGaugeNormalString = clickGaugeTheoCoord.Remove(clickGaugeTheoCoord.Length - 6);
            // The gauge normal key is the gauge coordinate key with its last six characters
            // replaced by Vector. The key must therefore be at least six characters long, or
            // Remove throws.
            runoutGaugeNormalString += "Vector";
            Point3 gaugeClickPointNormal = cmd.CADSelectionManager.GetDictionaryValue<Point3>(runoutGaugeNormalString, true); //in Part CS

            Point3 runoutMasterPoint, runoutGaugePoint;

            if (boxOnClick == true)
            {
                runoutMasterPoint = masterClickPoint;
                runoutGaugePoint = gaugeClickPoint;
            }
            else
            {
                runoutMasterPoint = cmd.CADSelectionManager.GetDictionaryValue<Point3>(runoutMasterTheoCoord, true);
                runoutGaugePoint = cmd.CADSelectionManager.GetDictionaryValue<Point3>(runoutGaugeTheoCoord, true);
            }

            // A runout point at the origin is treated as not set. The matching click point is used
            // instead, and boxOnClick tells the caller that this fallback was taken.
            if (runoutMasterPoint.Norm() == 0)
            {
                runoutMasterPoint = masterClickPoint;
                boxOnClick = true;
            }
            if (runoutGaugePoint.Norm() == 0)
            {
                runoutGaugePoint = gaugeClickPoint;
                boxOnClick = true;
            }

            //Slice vector
            Point3 uArchivema = sliceVector;
            uArchivema.Normalize();

            //V direction in Part CS
            Point3 runoutStandPoint = runoutGaugePoint + ((runoutMasterPoint - runoutGaugePoint).Dot(uArchivema) * uArchivema);
            Point3 vArchivema = runoutStandPoint - runoutMasterPoint;
            vArchivema.Normalize();

            // The result is perpendicular to both u and v. In the example, v × u = (0,1,0) ×
            // (1,0,0) = (0,0,-1).
            Point3 sArchivema = vArchivema.Cross(uArchivema);

            //Assure sArchivema is pointing to the right direction
            if (Point3.DotProduct(sArchivema, gaugeClickPointNormal) < 0)
            {
                // Flipped so that s points to the same side as the gauge normal. A normal of
                // (0,0,1) turns the example's (0,0,-1) into (0,0,1).
                sArchivema = sArchivema * (-1);
            }

            //Origin point in Part CS is the center of master and gauge
            Point3 centerArchivema = (runoutMasterPoint + runoutStandPoint) * 0.5;

            var length = cmd.Get<double>("LengthClipping");
            var lengthGauge = (masterClickPoint - gaugeClickPoint).Norm();

            // When the length is locked, it follows the master-to-gauge click distance, and under
            // the Distance strategy it grows by twice the computation distance. For example, a
            // click distance of 4.0 with a distance of 1.5 gives 7.0.
            if (cmd.Get<bool>("LengthClippingLocked".ToUpper()) == true)
            {
                length = lengthGauge;
                if (cmd.Contains("ComputationStrategy") && cmd.Contains("ComputationDistance"))
                {
                    var strategy = cmd.Get<int>("ComputationStrategy");
                    var distance = cmd.Get<double>("ComputationDistance");

                    if (strategy == (int)Strategies.Distance)
                    {
                        length += distance * 2;
                    }
                }
            }

            // The length is written back and LengthClippingValue is fired even when the length is
            // unlocked, so anything listening for that event can read the stored value.
            cmd.Set("LengthClipping", length);
            cmd.Listener.FireEvent("LengthClippingValue", null);

            // Width and height are looked up under upper-cased keys, while LengthClipping is read
            // and written under its mixed-case name.
            var width = cmd.Get<double>("WidthClipping".ToUpper());
            var height = cmd.Get<double>("HeightClipping".ToUpper());

            Point3 box = new Point3(length, width, height);

            SegregationBox result = new SegregationBox
            {
                //Theorical Box calculated on Click event, with size ( theoricalLength, width, height)
                Box = new Tuple<Point3, Point3, Point3, Point3>(centerArchivema, box, sArchivema, vArchivema)
            };

            return result;
        }

        public SegregationBox obtainSegregationBoxInPartAlign(IQuataBex cmd,
            string clickMasterTheoCoord,
            string clickGaugeTheoCoord,
            string runoutMasterTheoCoord,
            string runoutGaugeTheoCoord,
            ref bool boxOnClick,
            Point3 sliceVector)
        {
            SegregationBox result = default;

            //Theorical Box calculated on Click event, with size ( theoricalLength, width, height)

            result = obtainSegregationBox(cmd, clickMasterTheoCoord, clickGaugeTheoCoord, runoutMasterTheoCoord, runoutGaugeTheoCoord, ref boxOnClick, sliceVector);

            // The center is mapped with translations, and both direction vectors are mapped with
            // IgnoreTranslations so they stay directions. The size is kept as is, and Item3 and
            // Item4 keep their positions in the new tuple.
            Point3 centerPartAlign = cmd.CADSelectionManager.TransformToPart(result.Box.Item1, Transform.TransformOptions.None);
            Point3 sizePartAlign = result.Box.Item2; //directions should not change
            Point3 vPartAlign = cmd.CADSelectionManager.TransformToPart(result.Box.Item3, Transform.TransformOptions.IgnoreTranslations);
            Point3 uPartAlign = cmd.CADSelectionManager.TransformToPart(result.Box.Item4, Transform.TransformOptions.IgnoreTranslations);

            result.Box = new Tuple<Point3, Point3, Point3, Point3>(centerPartAlign, sizePartAlign, vPartAlign, uPartAlign);

            return result;
        }
    }
}
