/*
 * Reads, stashes and restores a part thickness held in a command's data dictionary, and offsets
 * point coordinates by it. ThicknessToggle gates every method: the getters return the stored value
 * only when the toggle is nonzero, while SaveActualThickness and ResetActualThickness act only
 * when it is zero. SaveActualThickness moves ActlThickness into TheoThickness, zeroes it and
 * returns what it held; ResetActualThickness writes a given value back into ActlThickness.
 * ApplyThickness and RemoveThickness shift a coordinate along a vector by the thickness stored
 * under the key that a MeasurePointInfo names.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class ActualThicknessExtension
    {
        /// <summary>
        /// Returns 0 rather than the stored ActlThickness whenever ThicknessToggle is 0.
        /// </summary>
        public static double GetActualThickness(this IDataDictionaryBase cmd)
        {
            if (cmd.Get<int>("ThicknessToggle") != 0)
            {
                return cmd.Get<double>("ActlThickness");
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same gate as the overload above, but reads the thickness from the caller's key, which
        /// ApplyThickness and RemoveThickness take from MeasurePointInfo.ActualThickness.Id.
        /// </summary>
        public static double GetActualThickness(this IDataDictionaryBase cmd, string id)
        {
            if (cmd.Get<int>("ThicknessToggle") != 0)
            {
                return cmd.Get<double>(id);
            }
            else
            {
                return 0;
            }
        }


        public static double SaveActualThickness(this IDataDictionaryBase cmd)
        {
            // If CMS_ESF_ThicknessToggle==0 then the ActlThickness is enabled
            if (cmd.Get<int>("ThicknessToggle") == 0)
            {
                // Get the actual thickness
                double value = cmd.Get<double>("ActlThickness");
                // A zero thickness leaves every key untouched, and 0 is returned.
                if (value != 0)
                {
                    // TheoThickness is overwritten only when both keys exist, but ActlThickness is
                    // zeroed either way, so later reads see 0 until ResetActualThickness writes a
                    // value back.
                    if (cmd.Contains("TheoThickness") && cmd.Contains("ThicknessChanged"))
                    {
                        cmd.Set("ThicknessChanged", true);
                        cmd.Set("TheoThickness", value);
                    }
                    cmd.Set("ActlThickness", 0);
                }
                return value;
            }
            return 0;
        }


        public static void ResetActualThickness(this IDataDictionaryBase cmd, double value)
        {
            // If ThicknessToggle==0 then the ActlThickness is enabled
            if (cmd.Get<int>("ThicknessToggle") == 0)
            {
                // Set the actual thickness
                if (value != 0)
                {
                    if (cmd.Contains("ThicknessChanged"))
                    {
                        cmd.Set("ThicknessChanged", false);
                    }
                    cmd.Set("ActlThickness", value);
                }
            }
        }


        /// <summary>
        /// Any Point that is not a MeasurePointInfo returns Coord unchanged. Example: Coord
        /// (10,0,0), Vector (0,0,1) and a thickness of 2 give (10,0,2); with ThicknessToggle 0 the
        /// thickness reads as 0 and Coord comes back as it was.
        /// </summary>
        public static Point3 ApplyThickness(this object Point, IDataDictionaryBase DataDictionary, Point3 Coord, Point3 Vector)
        {
            if (Point is MeasurePointInfo)
            {
                double actualThickness = DataDictionary.GetActualThickness((Point as MeasurePointInfo).ActualThickness.Id);
                Coord += Vector * actualThickness;
            }
            return Coord;
        }


        /// <summary>
        /// Inverse of ApplyThickness: with the same Vector and thickness, (10,0,2) goes back to
        /// (10,0,0).
        /// </summary>
        public static Point3 RemoveThickness(this object Point, IDataDictionaryBase DataDictionary, Point3 Coord, Point3 Vector)
        {

            if (Point is MeasurePointInfo)
            {
                double actualThickness = DataDictionary.GetActualThickness((Point as MeasurePointInfo).ActualThickness.Id);
                Coord -= Vector * actualThickness;
            }
            return Coord;
        }
    }
}
