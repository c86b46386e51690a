/*
 * Copies the theoretical values of a set of points into their measured entries in the selection
 * manager's dictionary, one point at a time in DoExecute. Every point gets its coordinate and
 * vector copied. Circles and round slots then get their measured coordinate moved back along the
 * vector by their stored depth, and their size values copied. Lines also get their surface vector
 * copied. Only the point ids are serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectCopyTheoToMeas : CADSelectionCommand
    {
        /// <summary>
        /// The points serve only as sets of dictionary keys and ids; the values themselves are read
        /// from and written to CADSelectionManager.
        /// </summary>
        private List<BasicPointInfo> Points { get; set; }

        public CADSelectCopyTheoToMeas(params BasicPointInfo[] Data)
            : 
            base("")
        {
            Points = Data.ToList();
        }

        public override bool DoExecute()
        {
            foreach (BasicPointInfo Point in Points)
            {
                // This copy runs first for every point, so the circle and slot branches below
                // overwrite MeasCoord and MeasVector with their own values.
                CADSelectionManager.SetDictionaryValue(Point.MeasCoord, CADSelectionManager.GetDictionaryValue(Point.TheoCoord, true));
                CADSelectionManager.SetDictionaryValue(Point.MeasVector, CADSelectionManager.GetDictionaryValue(Point.TheoVector, true));
                
                if (Point is CircleInfo)
                {
                    CircleInfo circle = Point as CircleInfo;
                    var Coord = CADSelectionManager.GetDictionaryValue<Point3>(circle.TheoCoord, true);
                    var Vector = CADSelectionManager.GetDictionaryValue<Point3>(circle.TheoVector, true);
                    var Depth = CADSelectionManager.GetDictionaryValue<Double>(circle.Depth.Id, true);
                    CADSelectionManager.SetDictionaryValue(circle.MeasVector, Vector);
                    // The measured coordinate moves back along the vector by Depth times the
                    // vector's length: TheoCoord (0,0,10), TheoVector (0,0,1) and depth 2 give
                    // MeasCoord (0,0,8).
                    CADSelectionManager.SetDictionaryValue(circle.MeasCoord, Coord - Depth * Vector);
                    CADSelectionManager.SetDictionaryValue(circle.MeasDiameter, CADSelectionManager.GetDictionaryValue(circle.TheoDiameter, true));
                }
                if (Point is RoundSlotInfo)
                {
                    RoundSlotInfo slot = Point as RoundSlotInfo;
                    var Coord = CADSelectionManager.GetDictionaryValue<Point3>(slot.TheoCoord, true);
                    var Vector = CADSelectionManager.GetDictionaryValue<Point3>(slot.TheoVector, true);
                    var Depth = CADSelectionManager.GetDictionaryValue<Double>(slot.Depth.Id, true);
                    CADSelectionManager.SetDictionaryValue(slot.MeasVector, Vector);
                    // Same depth shift as in the circle branch, applied to the slot's coordinate
                    // before its axis vector, width and length are copied.
                    CADSelectionManager.SetDictionaryValue(slot.MeasCoord, Coord - Depth * Vector);
                    CADSelectionManager.SetDictionaryValue(slot.MeasAxisVector, CADSelectionManager.GetDictionaryValue(slot.TheoAxisVector, true));
                    CADSelectionManager.SetDictionaryValue(slot.MeasWidth, CADSelectionManager.GetDictionaryValue(slot.TheoWidth, true));
                    CADSelectionManager.SetDictionaryValue(slot.MeasLength, CADSelectionManager.GetDictionaryValue(slot.TheoLength, true));
                }
                if (Point is LineInfo)
                {
                    LineInfo line = Point as LineInfo;
                    CADSelectionManager.SetDictionaryValue(line.MeasSurfaceVector, CADSelectionManager.GetDictionaryValue(line.TheoSurfaceVector, true));
                }
            }
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            // Stores only the point ids, not any coordinate values, since DoExecute reads the
            // values from the dictionary when it runs.
            return new XmlCADSelectCopyTheoToMeas(Points.Select(p => p.Id).ToArray());
        }
    }
}
