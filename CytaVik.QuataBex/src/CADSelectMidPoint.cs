/*
 * Computes a mid point from a stored runout and writes it into a measure point, so that it can
 * also be drawn and saved. DoExecute reads the runout's theoretical coordinate, normal and edge
 * vector from the selection manager's dictionary and passes them to CalculateMidPoint as a RunOut.
 * It stores the resulting target point with a sense flag and reports failure when no point comes
 * back. Draw shows the measure point's theoretical coordinate and vector as an arrow.
 * ToSerializable records only the ids of the two data items.
 */
using System;
using System.Drawing;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Cad;

using QuataBex.Properties;

namespace CytaVik.QuataBex
{
    class CADSelectMidPoint : CADSelectionDrawableCommand, IInteractiveCAD
    {
        /// <summary>
        /// Only the dictionary keys and Id of this edge point are used; the geometry itself always
        /// comes from the selection manager's dictionary.
        /// </summary>
        private EdgePoint m_RunOut;
        private MeasurePointInfo m_mid_pt;

        public CADSelectMidPoint(EdgePoint runOut, MeasurePointInfo mid_pt, String errorMessage, Color color)
            : base(errorMessage, color)
        {
            m_RunOut = runOut;
            m_mid_pt = mid_pt;
        }

        public override bool DoExecute()
        {
            Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord);
            Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector);
            Point3 TheoEdgeVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector);

            // The current point is passed by ref so that CalculateMidPoint can replace it; a null
            // point afterwards is what marks the calculation as failed.
            TargetPoint point = CADManagerUtils.GetPoint(CADSelectionManager, m_mid_pt);
            Point3 originalVectorSense = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.ReportVector);
            // The sense is true when the runout vector opposes the previously stored report
            // vector. For example, (0,0,1)·(0,0,-1) = -1 < 0 gives true.
            bool sense =  Point3.DotProduct(TheoVector, originalVectorSense) < 0;

            CalculatePointsReturnCode result =
            CADSelectionManager.CalculateMidPoint(new RunOut(TheoCoord, TheoVector, TheoEdgeVector), ref point);

            // The point is written back before the null check, so a failed calculation still
            // passes its null result to SetPoint.
            CADManagerUtils.SetPoint(CADSelectionManager, m_mid_pt, point, sense);

            if (point == null)
            {
                // Only the ReachedEdge code adds a reason, in parentheses, to the existing
                // message; other failures leave the message as it was.
                if(result ==  CalculatePointsReturnCode.ReachedEdge)
                {
                    ErrorMessage += "(";
                    ErrorMessage += AppRes.ErrorEdgeReached;
                    ErrorMessage += ")";
                }

                return false; ;
            }

            return true; ;
        }

        public override void Draw()
        {
            Point3 coord = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.TheoCoord, false);
            Point3 vector = CADSelectionManager.GetDictionaryValue<Point3>(m_mid_pt.TheoVector, false);
            CADSelectionManager.DrawArrow(m_Color, coord, vector);
        }

        public override XmlAddToList ToSerializable()
        {
            // Saves ErrorMessageBase, not the ErrorMessage that DoExecute may have extended with
            // an edge-reached reason.
            return new XmlCADSelectMidPoint(m_RunOut.Id, m_mid_pt.Id, ErrorMessageBase, m_Color);
        }
    }
}
