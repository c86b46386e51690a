#region using directives

using System.Collections.Generic;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.MathTools;
using static CytaVik.Toolkit.MathTools.Transform;

#endregion

namespace CytaVik.QuataBex
{
    /// <summary>
    /// A point, vector, wrapper for the CADObject, FormType, and Hilited
    /// This is used to sync the dimensions to the CAD only as the CAD Object associated with the dimension changes.
    /// </summary>
    public class CadPoint3
    {
        /// <summary>
        /// Always holds a private CADObject built here, never the instance a caller passed in, so
        /// later changes to the caller's object do not reach this point.
        /// </summary>
        private ICADObject _objCAD;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CadPoint3()
        {
            Point = new Point3();
            Vector = new Point3();
            // A fresh empty CADObject keeps CadObject non-null, so the copy constructor and setter
            // can read its fields without a check.
            _objCAD = new CADObject();
        }
        /// <summary>
        /// Constructor for a CAD point with the information.
        /// </summary>
        /// <param name="point">Point in Part Space.</param>
        /// <param name="vector">Vector in Part Space.</param>
        /// <param name="cadObject">CAD Object that cooresponds to the point and vector.</param>
        public CadPoint3(Point3 point, Point3 vector, ICADObject cadObject)
        {
            // Point and vector are copied so this point does not share Point3 instances with the
            // caller's part-space values.
            Point = new Point3(point);
            Vector = new Point3(vector);
            // Only CADID, FormType and Hilighted are carried over; anything else on the given
            // object is dropped.
            _objCAD = new CADObject
            {
                CADID = cadObject.CADID,
                FormType = cadObject.FormType,
                Hilighted = cadObject.Hilighted
            };
        }
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="cadPoint">Point of copy.</param>
        public CadPoint3(CadPoint3 cadPoint)
        {
            Point = new Point3(cadPoint.Point);
            Vector = new Point3(cadPoint.Vector);
            // Reads through the source's CadObject property, which the shown constructors and
            // setter never leave null.
            _objCAD = new CADObject
            {
                CADID = cadPoint.CadObject.CADID,
                FormType = cadPoint.CadObject.FormType,
                Hilighted = cadPoint.CadObject.Hilighted
            };
        }
        /// <summary>
        /// Point.
        /// </summary>
        public Point3 Point { get; set; }
        /// <summary>
        /// Vector.
        /// </summary>
        public Point3 Vector { get; set; }
        /// <summary>
        /// CAD Object.
        /// </summary>
        public ICADObject CadObject
        {
            get
            {
                return _objCAD;
            }
            set
            {
                // The setter copies the three fields into a new CADObject rather than keeping the
                // reference, matching the constructors; a null value throws here.
                _objCAD = new CADObject
                {
                    CADID = value.CADID,
                    FormType = value.FormType,
                    Hilighted = value.Hilighted
                };
            }
        }
    }
    /// <summary>
    /// Extension to the list of CadPoints, for creating a CADPoint for a polyline.
    /// </summary>
    public static class CADPoint3PolylineExtension
    {
        /// <summary>
        /// Add a point from a part to create a CAD Point3.  Used by the dimensions and FormAlign commands only.
        /// </summary>
        /// <param name="i_CADPolyLine">List to extend.</param>
        /// <param name="i_FeatureAlignment">Alignment to create the new CADPoint3 in.</param>
        /// <param name="i_PartPoint">Point in Part Space.</param>
        /// <param name="i_PartVector">Vector in Part Space.</param>
        /// <param name="i_ICADObject">CADObject to hold (wrap).</param>
        public static void AddCADPoint(this List<CadPoint3> i_CADPolyLine, IAlignment i_FeatureAlignment, Point3 i_PartPoint, Point3 i_PartVector, ICADObject i_ICADObject)
        {
            // Both transforms write through out parameters, so these initial values are replaced
            // before use.
            Point3 cadPoint = new Point3();
            Point3 cadVector = new Point3();
            i_FeatureAlignment.TransformPartToCAD(TransformOptions.Point, i_PartPoint, out cadPoint);
            // Vectors go through the Vector option so they are handled as directions, separately
            // from the point transform.
            i_FeatureAlignment.TransformPartToCAD(TransformOptions.Vector, i_PartVector, out cadVector);
            // The new entry is appended in CAD space; callers get polyline order from the order of
            // their calls.
            i_CADPolyLine.Add(new CadPoint3(cadPoint, cadVector, i_ICADObject));
        }
    }
}
