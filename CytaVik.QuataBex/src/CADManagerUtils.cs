/*
 * Copies the geometry of the current CAD selection into a selection manager's key-value store and
 * reads it back. Each feature info object only supplies the keys: the coordinate, vector and size
 * slots that a value goes under. The Is* predicates test what kind of object is selected. The Set*
 * methods copy that object's center, normal and dimensions into both the theoretical and the
 * measured slots, so the two start out equal. GetPoint and GetDictionaryValue read a coordinate
 * and vector back as a TargetPoint, and Draw reads stored values to draw a colored arrow at the
 * point.
 */
using System.Drawing;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    static public class CADManagerUtils
    {
        static public bool IsSelectedSurfacePlanar(ICADSelectionManager cadSelectionManager)
        {
            // Unlike the other predicates, this one reads FormType directly instead of trying an
            // interface cast, so it needs a non-null SelectionObject; the cast-based checks below
            // simply return false when nothing is selected.
            return cadSelectionManager.SelectionObject.FormType == CADFormType.Plane;
        }
        static public bool IsSelectedCylinder(ICADSelectionManager cadSelectionManager)
        {
            // An `as` cast that is not null is true for any object implementing the interface,
            // including types that also implement other shape interfaces.
            return cadSelectionManager.SelectionObject as ICADCylinder != null;
        }
        static public bool IsSelectedCircle(ICADSelectionManager cadSelectionManager)
        {
            return cadSelectionManager.SelectionObject as ICADCircle != null;
        }
        static public bool IsSelectedRoundSlot(ICADSelectionManager cadSelectionManager)
        {
            return cadSelectionManager.SelectionObject as ICADRoundSlot != null;
        }
        static public bool IsSelectedSquareSlot(ICADSelectionManager cadSelectionManager)
        {
            return cadSelectionManager.SelectionObject as ICADSquareSlot != null;
        }
        static public bool IsSelectedPolygon(ICADSelectionManager cadSelectionManager)
        {
            return cadSelectionManager.SelectionObject as ICADPolygon != null;
        }
        /// <summary>
        /// With a null target, one default-constructed Point3 is written as both the coordinate and
        /// the vector, and flipping is forced off whatever IsFlipped says.
        /// </summary>
        static public void SetPoint(this ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi, TargetPoint target, bool IsFlipped)
        {
            if (target == null)
            {
                Point3 _temp = new Point3();
                // The same instance is passed for both pnt and vec.
                SetPoint(cadSelectionManager, mpi, _temp, _temp, false);
            }
            else
            {
                SetPoint(cadSelectionManager, mpi, target.Point, target.Vector, IsFlipped);
            }
        }
        /// <summary>
        /// Writes one point into both coordinate slots and one vector into all three vector slots.
        /// The only exception is ReportVector, which is negated only when ExecuteFlag is DataOnly
        /// and IsFlipped is true. Example: with vec (0,0,1), DataOnly and flipped, ReportVector
        /// gets (0,0,-1) while TheoVector and MeasVector keep (0,0,1).
        /// </summary>
        static public void SetPoint(this ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi, Point3 pnt, Point3 vec, bool IsFlipped)
        {
            cadSelectionManager.SetDictionaryValue(mpi.TheoCoord, pnt);
            cadSelectionManager.SetDictionaryValue(mpi.MeasCoord, pnt);
            cadSelectionManager.SetDictionaryValue(mpi.TheoVector, vec);
            if ((cadSelectionManager.ExecuteFlag == CADSelectionManagerExecuteFlag.DataOnly) && (IsFlipped == true))
            {
                cadSelectionManager.SetDictionaryValue(mpi.ReportVector, -vec);
            }
            else
            {
                cadSelectionManager.SetDictionaryValue(mpi.ReportVector, vec);
            }
            cadSelectionManager.SetDictionaryValue(mpi.MeasVector, vec);
        }
        /// <summary>
        /// Takes the point and vector from the manager's SelectionPoint and SelectionVector rather
        /// than from SelectionObject, and applies no flip, so all three vector slots get the same
        /// value.
        /// </summary>
        static public void SetSelectionPoint(ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi)
        {
            cadSelectionManager.SetDictionaryValue(mpi.TheoCoord, cadSelectionManager.SelectionPoint);
            cadSelectionManager.SetDictionaryValue(mpi.MeasCoord, cadSelectionManager.SelectionPoint);
            cadSelectionManager.SetDictionaryValue(mpi.TheoVector, cadSelectionManager.SelectionVector);
            cadSelectionManager.SetDictionaryValue(mpi.ReportVector, cadSelectionManager.SelectionVector);
            cadSelectionManager.SetDictionaryValue(mpi.MeasVector, cadSelectionManager.SelectionVector);
        }
        /// <summary>
        /// Does nothing unless the selection is a polygon, so the dictionary keeps its previous
        /// values for any other selection.
        /// </summary>
        static public void SetPolygon(ICADSelectionManager cadSelectionManager, PolygonInfo pi)
        {
            if (cadSelectionManager.SelectionObject as ICADPolygon != null)
            {
                ICADPolygon poly = cadSelectionManager.SelectionObject as ICADPolygon;
                cadSelectionManager.SetDictionaryValue(pi.TheoCoord, poly.Center);
                cadSelectionManager.SetDictionaryValue(pi.MeasCoord, poly.Center);
                cadSelectionManager.SetDictionaryValue(pi.TheoVector, poly.Normal);
                cadSelectionManager.SetDictionaryValue(pi.MeasVector, poly.Normal);
                cadSelectionManager.SetDictionaryValue(pi.ReportVector, poly.Normal);
                cadSelectionManager.SetDictionaryValue(pi.TheoDiameter, poly.Diameter);
                cadSelectionManager.SetDictionaryValue(pi.MeasDiameter, poly.Diameter);
                // Orientation and NumberOfEdges are addressed through their Id, while the other
                // keys are passed as they are.
                cadSelectionManager.SetDictionaryValue(pi.Orientation.Id, poly.Orientation);
                cadSelectionManager.SetDictionaryValue(pi.NumberOfEdges.Id, poly.NumberOfEdges);
            }
        }
        /// <summary>
        /// Fills a circle or a cylinder record from a selected cylinder. The two type tests are
        /// independent: an info object that matches both gets both blocks written, and one that
        /// matches neither gets nothing.
        /// </summary>
        static public void SetCylinder(ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi)
        {
            if (cadSelectionManager.SelectionObject as ICADCylinder != null)
            {
                ICADCylinder cyl = cadSelectionManager.SelectionObject as ICADCylinder;
                if (mpi as CircleInfo != null)
                {
                    CircleInfo ci = mpi as CircleInfo;
                    cadSelectionManager.SetDictionaryValue(ci.TheoCoord, cyl.Center);
                    cadSelectionManager.SetDictionaryValue(ci.MeasCoord, cyl.Center);
                    cadSelectionManager.SetDictionaryValue(ci.TheoVector, cyl.Normal);
                    cadSelectionManager.SetDictionaryValue(ci.MeasVector, cyl.Normal);
                    cadSelectionManager.SetDictionaryValue(ci.ReportVector, cyl.Normal);
                    // Only the radius is stored on the CAD object, so the diameter is derived from
                    // it; for example, radius 5.0 gives TheoDiameter and MeasDiameter of 10.0.
                    cadSelectionManager.SetDictionaryValue(ci.TheoDiameter, cyl.Radius * 2.0);
                    cadSelectionManager.SetDictionaryValue(ci.MeasDiameter, cyl.Radius * 2.0);
                }
                if (mpi as CylinderInfo != null)
                {
                    CylinderInfo ci = mpi as CylinderInfo;
                    cadSelectionManager.SetDictionaryValue(ci.TheoCoord, cyl.Center);
                    cadSelectionManager.SetDictionaryValue(ci.MeasCoord, cyl.Center);
                    cadSelectionManager.SetDictionaryValue(ci.TheoVector, cyl.Normal);
                    cadSelectionManager.SetDictionaryValue(ci.MeasVector, cyl.Normal);
                    cadSelectionManager.SetDictionaryValue(ci.ReportVector, cyl.Normal);
                    cadSelectionManager.SetDictionaryValue(ci.TheoDiameter.Id, cyl.Radius * 2.0);
                    cadSelectionManager.SetDictionaryValue(ci.MeasDiameter.Id, cyl.Radius * 2.0);
                    // Only the cylinder record receives the length; the circle record has no
                    // length slot.
                    cadSelectionManager.SetDictionaryValue(ci.TheoLength.Id, cyl.Length);
                    cadSelectionManager.SetDictionaryValue(ci.MeasLength.Id, cyl.Length);
                }
            }
        }
        static public void SetCircle(ICADSelectionManager cadSelectionManager, CircleInfo ci)
        {
            if (cadSelectionManager.SelectionObject as ICADCircle != null)
            {
                ICADCircle circle = cadSelectionManager.SelectionObject as ICADCircle;
                // Same copy as the circle branch of SetCylinder: the center goes to both
                // coordinate slots and the normal to all three vector slots.
                cadSelectionManager.SetDictionaryValue(ci.TheoCoord, circle.Center);
                cadSelectionManager.SetDictionaryValue(ci.MeasCoord, circle.Center);
                cadSelectionManager.SetDictionaryValue(ci.TheoVector, circle.Normal);
                cadSelectionManager.SetDictionaryValue(ci.MeasVector, circle.Normal);
                cadSelectionManager.SetDictionaryValue(ci.ReportVector, circle.Normal);
                cadSelectionManager.SetDictionaryValue(ci.TheoDiameter, circle.Radius * 2.0);
                cadSelectionManager.SetDictionaryValue(ci.MeasDiameter, circle.Radius * 2.0);
            }
        }
        /// <summary>
        /// Unlike SetCircle there is no type guard here. Callers must first confirm the selection
        /// with IsSelectedRoundSlot, because any other object makes rst null and the next line
        /// throws.
        /// </summary>
        static public void SetRoundSlot(ICADSelectionManager cadSelectionManager, RoundSlotInfo rsi)
        {
            ICADRoundSlot rst = cadSelectionManager.SelectionObject as ICADRoundSlot;
            cadSelectionManager.SetDictionaryValue(rsi.TheoCoord, rst.Center);
            cadSelectionManager.SetDictionaryValue(rsi.MeasCoord, rst.Center);
            cadSelectionManager.SetDictionaryValue(rsi.TheoVector, rst.Normal);
            cadSelectionManager.SetDictionaryValue(rsi.MeasVector, rst.Normal);
            cadSelectionManager.SetDictionaryValue(rsi.ReportVector, rst.Normal);
            // The slot's axis vector is stored separately from its normal, and its length and
            // width go to both the theoretical and measured slots.
            cadSelectionManager.SetDictionaryValue(rsi.TheoAxisVector, rst.AxisVector);
            cadSelectionManager.SetDictionaryValue(rsi.MeasAxisVector, rst.AxisVector);
            cadSelectionManager.SetDictionaryValue(rsi.TheoLength, rst.Length);
            cadSelectionManager.SetDictionaryValue(rsi.MeasLength, rst.Length);
            cadSelectionManager.SetDictionaryValue(rsi.TheoWidth, rst.Width);
            cadSelectionManager.SetDictionaryValue(rsi.MeasWidth, rst.Width);
        }
        /// <summary>
        /// Mirrors SetRoundSlot for square slots and has the same precondition: check
        /// IsSelectedSquareSlot first, or sqr is null and the first property access throws.
        /// </summary>
        static public void SetSquareSlot(ICADSelectionManager cadSelectionManager, SquareSlotInfo rsi)
        {
            ICADSquareSlot sqr = cadSelectionManager.SelectionObject as ICADSquareSlot;
            cadSelectionManager.SetDictionaryValue(rsi.TheoCoord, sqr.Center);
            cadSelectionManager.SetDictionaryValue(rsi.MeasCoord, sqr.Center);
            cadSelectionManager.SetDictionaryValue(rsi.TheoVector, sqr.Normal);
            cadSelectionManager.SetDictionaryValue(rsi.MeasVector, sqr.Normal);
            cadSelectionManager.SetDictionaryValue(rsi.ReportVector, sqr.Normal);
            cadSelectionManager.SetDictionaryValue(rsi.TheoAxisVector, sqr.AxisVector);
            cadSelectionManager.SetDictionaryValue(rsi.MeasAxisVector, sqr.AxisVector);
            cadSelectionManager.SetDictionaryValue(rsi.TheoLength, sqr.Length);
            cadSelectionManager.SetDictionaryValue(rsi.MeasLength, sqr.Length);
            cadSelectionManager.SetDictionaryValue(rsi.TheoWidth, sqr.Width);
            cadSelectionManager.SetDictionaryValue(rsi.MeasWidth, sqr.Width);
        }
        /// <summary>
        /// Returns null when nothing is stored under TheoCoord, so callers can tell an unset point
        /// from a set one; otherwise it pairs TheoCoord with TheoVector.
        /// </summary>
        static public TargetPoint GetPoint(this ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi)
        {
            object _temp = cadSelectionManager.GetDictionaryValue(mpi.TheoCoord, true);
            if (_temp == null)
                return null;

            return new TargetPoint(cadSelectionManager.GetDictionaryValue<Point3>(mpi.TheoCoord, true), cadSelectionManager.GetDictionaryValue<Point3>(mpi.TheoVector, true));

        }
        /// <summary>
        /// Unlike the TargetPoint overload, this one does no null check on the stored coordinate
        /// before reading typed values.
        /// </summary>
        static public void GetPoint(this ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi, out Point3 pnt, out Point3 vec)
        {
            pnt = cadSelectionManager.GetDictionaryValue<Point3>(mpi.TheoCoord, true);
            vec = cadSelectionManager.GetDictionaryValue<Point3>(mpi.TheoVector, true);
        }
        /// <summary>
        /// Draws an arrow along TheoVector at TheoCoord in the stored color. With DrawRT set, it
        /// first draws from the same coordinate along ReportVector, which SetPoint may have
        /// negated, so the two drawings can point in opposite directions.
        /// </summary>
        static public void Draw(this ICADSelectionManager cadSelectionManager, MeasurePointInfo point, bool DrawRT = false)
        {
            Point3 theoCoord = cadSelectionManager.GetDictionaryValue<Point3>(point.TheoCoord, false);
            Point3 theoVec = cadSelectionManager.GetDictionaryValue<Point3>(point.TheoVector, false);
            Point3 actVec = cadSelectionManager.GetDictionaryValue<Point3>(point.ReportVector, false);
            System.Drawing.Color clr = cadSelectionManager.GetDictionaryValue<Color>(point.Color, true);
            if (DrawRT == true)
            {
                cadSelectionManager.DrawRT(clr, theoCoord, actVec);
            }
            cadSelectionManager.DrawArrow(clr, theoCoord, theoVec);
        }
        /// <summary>
        /// Same read as GetPoint, but without the null check on TheoCoord.
        /// </summary>
        static public TargetPoint GetDictionaryValue(this ICADSelectionManager cadSelectionManager, MeasurePointInfo mpi)
        {
            return new TargetPoint(cadSelectionManager.GetDictionaryValue<Point3>(mpi.TheoCoord, true), cadSelectionManager.GetDictionaryValue<Point3>(mpi.TheoVector, true));
        }
        /// <summary>
        /// Like SetPoint with explicit values, except that ReportVector always equals the given
        /// vector and is never flipped.
        /// </summary>
        static public void SetDictionaryValue(this ICADSelectionManager cadSelectionManager, MeasurePointInfo point, Point3 coord, Point3 vector)
        {
            cadSelectionManager.SetDictionaryValue(point.TheoCoord, coord);
            cadSelectionManager.SetDictionaryValue(point.MeasCoord, coord);
            cadSelectionManager.SetDictionaryValue(point.TheoVector, vector);
            cadSelectionManager.SetDictionaryValue(point.ReportVector, vector);
            cadSelectionManager.SetDictionaryValue(point.MeasVector, vector);
        }
        /// <summary>
        /// A null targetPoint leaves the dictionary untouched. This differs from
        /// SetPoint(TargetPoint), which writes default values in that case.
        /// </summary>
        static public void SetDictionaryValue(this ICADSelectionManager cadSelectionManager, MeasurePointInfo point, TargetPoint targetPoint)
        {
            if (targetPoint != null)
            {
                cadSelectionManager.SetDictionaryValue(point.TheoCoord, targetPoint.Point);
                cadSelectionManager.SetDictionaryValue(point.MeasCoord, targetPoint.Point);
                cadSelectionManager.SetDictionaryValue(point.TheoVector, targetPoint.Vector);
                cadSelectionManager.SetDictionaryValue(point.ReportVector, targetPoint.Vector);
                cadSelectionManager.SetDictionaryValue(point.MeasVector, targetPoint.Vector);
            }
        }
        /// <summary>
        /// Only CADID, FormType and Hilighted are carried over into the new CADObject; no other
        /// state of the source is copied.
        /// </summary>
        static public ICADObject Clone(this ICADObject cadObject)
        {
            ICADObject result = new CADObject();
            result.CADID = cadObject.CADID;
            result.FormType = cadObject.FormType;
            result.Hilighted = cadObject.Hilighted;
            return result;
        }
    }
}
