/*
 * Computes the mid point and the two tangent points of a run-out edge, and draws them. DoExecute
 * reads the edge's coordinate, vector and edge-tangent vector from the selection manager's
 * dictionary. It loads the three measure points and passes them by reference to
 * CalculateTangentAndMidPoints, which replaces each with a computed point or null. The results are
 * written back through CADManagerUtils.SetPoint. A tangent point that comes back null has its Skip
 * key set to 1, so Draw hides it and later runs leave it out. Draw reads the colours that Init
 * registers as defaults under each point's Color key.
 */
using System.Linq;

using System.Diagnostics;
using System.Drawing;

using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
	/// CAD selection command that calculates the mid, side1 and side2 points.
	/// </summary>
	class CADSelectTangentAndMidPoints : CADSelectionDrawableCommand
	{
        /// <summary>
        /// Dictionary keys of the run-out edge; DoExecute reads its coordinate, vector and
        /// edge-tangent vector through them.
        /// </summary>
        private EdgePoint m_RunOut;
        private MeasurePointInfo m_mid_pt;
        private MeasurePointInfo m_tg_pt1;
        private MeasurePointInfo m_tg_pt2;
        private Color m_ColorTg1;
        private Color m_ColorTg2;
        /// <summary>
        /// Passed unchanged to CalculateTangentAndMidPoints and kept in the XML form; the
        /// constructor defaults it to false.
        /// </summary>
        private bool m_bCloseSurface;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="RunOut">Data in the dictionary .</param>
		/// <param name="mid_pt">Mid point.</param>
		/// <param name="tg_pt">Result point 1 key.</param>
		/// <param name="tg_pt2">Result point 2 key.</param>
        public CADSelectTangentAndMidPoints(EdgePoint RunOut, MeasurePointInfo mid_pt, MeasurePointInfo tg_pt, MeasurePointInfo tg_pt2,
                            string ErrorMessage, Color Color, Color ColorTg1, Color ColorTg2, bool bCloseSurface = false)
            : base(ErrorMessage, Color)
		{   
            m_RunOut = RunOut;
			m_mid_pt = mid_pt;
			m_tg_pt1 = tg_pt;
			m_tg_pt2 = tg_pt2;
            m_ColorTg1 = ColorTg1;
            m_ColorTg2 = ColorTg2;

            m_bCloseSurface = bCloseSurface;
		}

        /// <summary>
        /// Registers the constructor colours as defaults for the three points' Color keys, which
        /// Draw reads back with Command.Get.
        /// </summary>
        public override void Init()
        {
            Command.SetDefaultColor(m_mid_pt.Color, m_Color);
            Command.SetDefaultColor(m_tg_pt1.Color, m_ColorTg1);
            Command.SetDefaultColor(m_tg_pt2.Color, m_ColorTg2);
        }

        /// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>True if the command is successfully. </returns>
		public override bool DoExecute()
		{
            Point3 edge_point = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, true);
            Point3 edge_vector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, true);
            Point3 edge_tg_vector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector, true);

            TargetPoint mid = CADManagerUtils.GetPoint(CADSelectionManager, m_mid_pt);

            TargetPoint tg_pt1 = null;
            // A nonzero Skip value excludes the point: it is not loaded, enters the calculation as
            // null, and raises no error if it comes back null.
            bool bSkip1 = (CADSelectionManager.GetDictionaryValue<int>(m_tg_pt1.Skip, true) != 0);
            if (!bSkip1)
            {
                tg_pt1 = CADManagerUtils.GetPoint(CADSelectionManager, m_tg_pt1); 
            }

            TargetPoint tg_pt2 = null;
            bool bSkip2 = (CADSelectionManager.GetDictionaryValue<int>(m_tg_pt2.Skip, true) != 0);
            if (!bSkip2)
            {
                tg_pt2 = CADManagerUtils.GetPoint(CADSelectionManager, m_tg_pt2);
            }

            /// Use the current ReportVector direction to invert the new ReportVector
            Point3 mid_ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.ReportVector, true);
            // Each flag is true when the point's stored report vector has a negative dot product
            // with the edge vector. For example, edge (0,0,1) and report (0,0,-1) give -1. The
            // flag is then passed to SetPoint. The report vectors of skipped points are read as
            // well.
            bool bMidInvert = Point3.DotProduct(edge_vector, mid_ReportVector) < 0;

            Point3 tg_pt1_ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt1.ReportVector, true);
            bool bTg11Invert = (Point3.DotProduct(edge_vector, tg_pt1_ReportVector) < 0);

            Point3 tg_pt2_ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt2.ReportVector, true);
            bool bTg12Invert = (Point3.DotProduct(edge_vector, tg_pt2_ReportVector) < 0);

            Trace.WriteLine(string.Format("CADSelectTangentAndMidPoints - RunOut: {0} {1} {2}", edge_point.ToString(), edge_vector.ToString(), edge_tg_vector.ToString()));
            
            /// RunOut is only used to call the function, it could be replaced by three point3.
            CalculatePointsReturnCode rc1, rc2;
            // Tangent point 2 and its return code come before tangent point 1 in this call. Each
            // point is replaced by reference with the computed point or null. Of the return codes,
            // rc1 and rc2 are only compared with ReachedEdge below.
            CADSelectionManager.CalculateTangentAndMidPoints(new RunOut(edge_point, edge_vector, edge_tg_vector), ref mid, ref tg_pt2, out rc2, ref tg_pt1, out rc1, m_bCloseSurface);
            // When both tangent points come back equal, the first is dropped. It is then treated
            // as not found below: unless it was skipped, an error is added and its Skip is set to
            // 1.
            if ((tg_pt1 != null) && (tg_pt2 != null))
            {
                if (tg_pt1 == tg_pt2)
                    tg_pt1 = null;
            }

            /// Assign the new points.
            CADManagerUtils.SetPoint(CADSelectionManager, m_mid_pt, mid, bMidInvert);
            CADManagerUtils.SetPoint(CADSelectionManager, m_tg_pt1, tg_pt1, bTg11Invert);
            CADManagerUtils.SetPoint(CADSelectionManager, m_tg_pt2, tg_pt2, bTg12Invert);
            
            // Only tangent-point failures make the method return false.
            bool bError = false; /// for clear code.
            // A missing mid point only extends ErrorMessage, with no separator, and leaves the
            // result true.
            if (mid == null)
                ErrorMessage += "Middle point not found";

            /// Tg is null only when error code is ReachedEdge.
            if ((tg_pt1 == null) && (!bSkip1))
            {
                // The message is the resource text for the missing point, with the edge-reached
                // text in parentheses when rc1 is ReachedEdge. It is appended after " ;".
                string error = global::QuataBex.Properties.AppRes.ErrorTgPoint1NotFound;
                if (rc1 == CalculatePointsReturnCode.ReachedEdge)
                {
                    error += "(";
                    error += global::QuataBex.Properties.AppRes.ErrorEdgeReached;
                    error += ")";
                }

                ErrorMessage += " ;";
                ErrorMessage += error;

                // Marking the point skipped hides it in Draw and keeps it out of the next
                // calculation, so the next run does not report this error again.
                CADSelectionManager.SetDictionaryValue(m_tg_pt1.Skip, 1);
                bError = true;
            }

            if ((tg_pt2 == null) && (!bSkip2))
            {
                // Same handling as tangent point 1, using rc2 and the Skip key of point 2.
                string error = global::QuataBex.Properties.AppRes.ErrorTgPoint2NotFound;
                if (rc2 == CalculatePointsReturnCode.ReachedEdge)
                {
                    error += "(";
                    error += global::QuataBex.Properties.AppRes.ErrorEdgeReached;
                    error += ")";
                }

                ErrorMessage += " ;";
                ErrorMessage += error;

                CADSelectionManager.SetDictionaryValue(m_tg_pt2.Skip, 1);
                bError = true;
            }

            return !bError;
		}

        /// <summary>
        /// Overriden method that draws the side1, mid and side2 points.
        /// </summary>
        public override void Draw()
        {
            // The mid point is drawn whenever the lookup returns a coordinate; the tangent points
            // are drawn only while their Skip value is 0.
            Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.TheoCoord, false);
            if (TheoCoord != null)
            {
                Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.TheoVector, false);
                Point3 ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.ReportVector, false);

                Color color = Command.Get<Color>(m_mid_pt.Color);

                CADSelectionManager.DrawRT(color, TheoCoord, ReportVector);
                CADSelectionManager.DrawArrow(color, TheoCoord, TheoVector);
            }

            if (CADSelectionManager.GetDictionaryValue<int>(m_tg_pt1.Skip, true) == 0)
            {
                TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt1.TheoCoord, false);
			    Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt1.TheoVector, false);
			    Point3 ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt1.ReportVector, false);

                Color color = Command.Get<Color>(m_tg_pt1.Color);
			
			    CADSelectionManager.DrawRT(color, TheoCoord, ReportVector);
			    CADSelectionManager.DrawArrow(color, TheoCoord, TheoVector);
            }

            if (CADSelectionManager.GetDictionaryValue<int>(m_tg_pt2.Skip, true) == 0)
            {
                TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt2.TheoCoord, false);
                Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt2.TheoVector, false);
                Point3 ReportVector = CADSelectionManager.GetDictionaryValue<Point3>(m_tg_pt2.ReportVector, false);

                Color color = Command.Get<Color>(m_tg_pt2.Color);

                CADSelectionManager.DrawRT(color, TheoCoord, ReportVector);
                CADSelectionManager.DrawArrow(color, TheoCoord, TheoVector);
            }
        }
		
		/// <summary>
		/// Creates an XML serializable object.
		/// </summary>
		public override XmlAddToList ToSerializable()
		{
            // Serializes the edge and point ids, the colours and the close-surface flag, in
            // constructor order.
            return new XmlCADSelectTangentAndMidPoints(m_RunOut.Id, m_mid_pt.Id, m_tg_pt1.Id, m_tg_pt2.Id, ErrorMessageBase,
                                                        m_Color, m_ColorTg1, m_ColorTg2, m_bCloseSurface);
		}
	}
}
