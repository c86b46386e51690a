/*
 * Moves the CAD selection to a runout. It reads the edge point's theoretical coordinate, vector
 * and edge vector from the selection manager's dictionary, wraps them in a RunOut and returns
 * SetSelectionFromRunout's result directly as the command's success. Serialization keeps only the
 * runout id and the base error message.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Cad;

using QuataBex.Properties;

namespace CytaVik.QuataBex
{
    class CADSelectSetSelectionPointFromRunout : CADSelectionCommand
    {
        EdgePoint m_RunOut;
        public CADSelectSetSelectionPointFromRunout(EdgePoint RunOut, string ErrorMessage)
            : base(ErrorMessage)
        {
            m_RunOut = RunOut;
        }

        public override bool DoExecute()
        {
            Point3 TheoCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord);
            Point3 TheoVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector);
            Point3 TheoEdgeVector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoEdgeVector);
            // Any failure is reported only through the boolean result; this command appends
            // nothing to the error message.
            return CADSelectionManager.SetSelectionFromRunout(new RunOut(TheoCoord, TheoVector, TheoEdgeVector));
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectSetSelectionPointFromRunout(m_RunOut.Id, ErrorMessageBase);
        }

    }
}
