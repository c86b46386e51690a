/*
 * Copies values between the measured and nominal dictionary entries of each listed point through
 * CADSelectionManager.CopyDictionaryValue. Coord and vector are copied for every point. The extra
 * fields depend on the point's runtime type: diameter for circles and polygons, axis vector, width
 * and length for both slot kinds, and surface vector for lines. DoExecute walks the list in the
 * order it was passed in the constructor. The command starts with an empty error message, and
 * ToSerializable returns null.
 */
using System.Collections.Generic;
using System.Linq;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Cad;

using QuataBex.Properties;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Command that copies each point's measured values into its nominal values. The extra fields
    /// are copied by the point's runtime type.
    /// </summary>
    class CADSelectTheoToMeas : CADSelectionCommand
    {
        private List<BasicPointInfo> Points { get; set; }

        /// <summary>
        /// With params, callers can pass any number of points. ToList copies them into a new list,
        /// so later changes to the caller's array are not seen, and passing a null array throws
        /// here.
        /// </summary>
        public CADSelectTheoToMeas(params BasicPointInfo[] data) : base("")
        {
            Points = data.ToList();
        }

        public override bool DoExecute()
        {
            foreach(var point in Points)
            {
                CADSelectionManager.CopyDictionaryValue(point.MeasCoord, point.TheoCoord);
                CADSelectionManager.CopyDictionaryValue(point.MeasVector, point.TheoVector);
                // The checks are separate ifs rather than else-ifs, so a type that matches more
                // than one check gets every matching block.
                if(point is CircleInfo)
                {
                    CircleInfo circle = (point as CircleInfo);
                    CADSelectionManager.CopyDictionaryValue(circle.MeasDiameter, circle.TheoDiameter);
                }
                // Round and square slots copy the same three fields, each through its own type's
                // members.
                if(point is RoundSlotInfo)
                {
                    RoundSlotInfo slot = (point as RoundSlotInfo);
                    CADSelectionManager.CopyDictionaryValue(slot.MeasAxisVector, slot.TheoAxisVector);
                    CADSelectionManager.CopyDictionaryValue(slot.MeasWidth, slot.TheoWidth);
                    CADSelectionManager.CopyDictionaryValue(slot.MeasLength, slot.TheoLength);
                }
                if(point is SquareSlotInfo)
                {
                    SquareSlotInfo slot = (point as SquareSlotInfo);
                    CADSelectionManager.CopyDictionaryValue(slot.MeasAxisVector, slot.TheoAxisVector);
                    CADSelectionManager.CopyDictionaryValue(slot.MeasWidth, slot.TheoWidth);
                    CADSelectionManager.CopyDictionaryValue(slot.MeasLength, slot.TheoLength);
                }
                if(point is PolygonInfo)
                {
                    PolygonInfo polygon = (point as PolygonInfo);
                    CADSelectionManager.CopyDictionaryValue(polygon.MeasDiameter, polygon.TheoDiameter);
                }
                if (point is LineInfo)
                {
                    LineInfo line = (point as LineInfo);
                    CADSelectionManager.CopyDictionaryValue(line.MeasSurfaceVector, line.TheoSurfaceVector);
                }
            }

            // Always succeeds; an empty list copies nothing.
            return true;
        }

        /// <summary>
        /// Returning null gives this command no XML entry, unlike the commands that build an Xml
        /// object.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
