/*
 * Derives a shank measure point by moving the run-out's theoretical coordinate back along its
 * theoretical vector by the immersion depth. It stores the result as both the theoretical and the
 * measured coordinate. The run-out values must already be stored, for example by a run-out
 * selection step. Draw shows nothing.
 */
using CytaVik.Toolkit.MathTools;
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class CADSelectShankPoint : CADSelectionDrawableCommand
    {
        private ShankMeasurePointInfo m_Point;
        private EdgePoint m_RunOut;
        public CADSelectShankPoint(ShankMeasurePointInfo Point, EdgePoint RunOut, string ErrorMessage, Color Color)
            : base(ErrorMessage, Color)
        {
            m_Point = Point;
            m_RunOut = RunOut;
        }

        public override bool DoExecute()
        {
            double offset = CADSelectionManager.GetDictionaryValue<double>(m_Point.ImmersionDepth.Id, true);
            Point3 NominalCoord = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoCoord, true);
            Point3 Vector = CADSelectionManager.GetDictionaryValue<Point3>(m_RunOut.TheoVector, true);
            // Example: coordinate (10,0,0), vector (1,0,0) and depth 2 give (8,0,0); a negative
            // depth moves forward instead. The shift scales with the vector's length.
            NominalCoord -= Vector * offset;
            CADSelectionManager.SetDictionaryValue(m_Point.TheoCoord, NominalCoord);
            CADSelectionManager.SetDictionaryValue(m_Point.MeasCoord, NominalCoord);
            return true;
        }

        public override void Draw()
        {
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectShankPoint(m_Point.Id, m_RunOut.Id, ErrorMessageBase, m_Color);
        }
    }
}
