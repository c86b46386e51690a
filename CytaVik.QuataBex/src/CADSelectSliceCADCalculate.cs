/*
 * Establishes the slice plane for a point and records whether it is valid. If the point is already
 * flagged valid, the code leaves it alone when SNAPTOCUTPLANE is set. Otherwise it re-selects the
 * point, or, when a measure point is given, builds the slice plane from that point and the slice
 * vector. If the point is not yet valid, CalculateSliceCAD computes a coordinate and vector, which
 * are stored back on success. In every path except the snap case, the resulting Valid is written
 * into the point's dictionary flag before it is returned.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Cad;

using QuataBex.Properties;

namespace CytaVik.QuataBex
{
    class CADSelectSliceCADCalculate : CADSelectionCommand, IInteractiveCAD
    {
        private BasicPoint Point { get; set; }

        private MeasurePointInfo mpi { get; set; }

        /// <summary>
        /// mpi is optional; leaving it null selects the SetSelectionPoint path instead of the
        /// CalculateSliceCADPlane path.
        /// </summary>
        public CADSelectSliceCADCalculate(BasicPoint Point, string errorMessage, MeasurePointInfo mpi = null)
            : base(errorMessage)
        {
            this.Point = Point;
            this.mpi = mpi;
        }

        public override bool DoExecute()
        {
            Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(Point.Coord);
            Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(Point.Vector);

            if (CADSelectionManager.GetDictionaryValue<bool>(Point.Valid))
            {
                // This early return skips writing Point.Valid at the end, so the stored flag and
                // Valid keep whatever values they had before this call.
                if (Command.Get<bool>("SNAPTOCUTPLANE", false))
                {
                    return Valid;
                }

                // Success here never sets Valid to true; it keeps its earlier value, and only a
                // failed SetSelectionPoint clears it.
                if (mpi == null)
                {
                    // SliceCADInWorkplane defaults to 0 when the dictionary has no entry.
                    int param = CADSelectionManager.GetDictionaryValueDefault<int>("SliceCADInWorkplane", 0);
                    if (!CADSelectionManager.SetSelectionPoint(TheoCoord, TheoVector, param))
                    {
                        Valid = false;
                    }
                }
                else
                {
                    Point3 mpiTheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(mpi.TheoCoord);
                    Point3 mpiTheoVector = CADSelectionManager.GetDictionaryValue<Point3>(mpi.TheoVector);

                    // The plane comes from the measure point's coordinate and vector together with
                    // the slice point's own vector. On failure, the manager's Information text is
                    // appended in parentheses.
                    ReturnCode result = CADSelectionManager.CalculateSliceCADPlane(mpiTheoCoord, mpiTheoVector, TheoVector);
                    if (!result.Successful)
                    {
                        Valid = false;
                        ErrorMessage += "(";
                        ErrorMessage += result.Information;
                        ErrorMessage += ")";
                    }
                }
            }
            else
            {
                int param = CADSelectionManager.GetDictionaryValueDefault<int>("SliceCADInWorkplane", 0);
                // Coordinate and vector are passed by ref and may be refined. They are saved only
                // on success, and the stored valid flag then sends a later run into the first
                // branch.
                ReturnCode result = CADSelectionManager.CalculateSliceCAD(ref TheoCoord, ref TheoVector, param);
                if (result.Successful)
                {
                    Valid = true;
                    CADSelectionManager.SetDictionaryValue(Point.Coord, TheoCoord);
                    CADSelectionManager.SetDictionaryValue(Point.Vector, TheoVector);
                }
                else
                {
                    Valid = false;
                    ErrorMessage += "(";
                    ErrorMessage += result.Information;
                    ErrorMessage += ")";
                }
            }

            // Persisting the flag lets later commands, and later runs of this one, see whether the
            // slice is usable.
            CADSelectionManager.SetDictionaryValue(Point.Valid, Valid);
            return Valid;
        }

        public override XmlAddToList ToSerializable()
        {
            // mpi?.Id stores null when no measure point was given, which matches the constructor's
            // optional parameter.
            return new XmlCADSelectSliceCADCalculate(Point.Id, ErrorMessageBase, mpi?.Id);
        }
    }
}
