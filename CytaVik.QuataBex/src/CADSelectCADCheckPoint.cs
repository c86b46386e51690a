/*
 * Passes a measure point's theoretical coordinate and vector to the CAD selection manager's
 * CheckCADPoint test and returns its answer as the command result, so a false result fails the
 * command with the base error message that serialization also keeps.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectCADCheckPoint : CADSelectionCommand
    {
        private MeasurePointInfo m_Source;

        public CADSelectCADCheckPoint(MeasurePointInfo Source, string ErrorMessage) : base(ErrorMessage)
        {
            this.m_Source = Source;
        }

        public override bool DoExecute()
        {
            var source = this.CADSelectionManager.GetDictionaryValue<Point3>(this.m_Source.TheoCoord, true);
            var vector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.m_Source.TheoVector, true);
            // Fixed distance handed to CheckCADPoint; it is neither a constructor argument nor
            // serialized.
            double distance = 0.01;

            return this.CADSelectionManager.CheckCADPoint(source, vector, distance);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectCADCheckPoint(this.m_Source.Id, this.ErrorMessageBase);
        }
    }
}
