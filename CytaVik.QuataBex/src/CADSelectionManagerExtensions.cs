/*
 * Holds a result type for CAD lookups and two extension methods on ICADSelectionManager: one
 * copies a stored value from one key to another, the other checks that the current CAD slice has
 * cut-section points.
 */
using System.Drawing;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
    /// <summary>
    /// Result of a CAD lookup. Point, Vector and CADObject default to null, so callers test
    /// Successful before reading them, as the helper-segment drawing does.
    /// </summary>
    public class GetPoint {
        public GetPoint(bool Found, Point3 Point = null, Point3 Vector = null, ICADObject CadObject = null) {
            this.Point = Point;
            this.Vector = Vector;
            this.CADObject = CadObject;
            this.Successful = Found;
        }
        public bool Successful { get; set; }
        public Point3 Point { get; set; }
        public Point3 Vector { get; set; }
        public ICADObject CADObject { get; set; }
    }

    public static class CADSelectionManagerExtensions {

        /// <summary>
        /// The value is moved as a plain object, with no type argument as in the generic getter.
        /// </summary>
        public static void CopyDictionaryValue(this ICADSelectionManager cadSelectionManager, string keyTo, string keyFrom) {
            object dataFrom = cadSelectionManager.GetDictionaryValue(keyFrom, true);
            cadSelectionManager.SetDictionaryValue(keyTo, dataFrom);
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first null, so this returns false rather than failing
        /// for a null manager or a missing slice.
        /// </summary>
        public static bool ValidSliceCAD(this ICADSelectionManager cadSelectionManager) {
            return cadSelectionManager != null && cadSelectionManager.SliceCAD != null && cadSelectionManager.SliceCAD.RawCutSectionPoints.Count > 0;
        }

    }
}
