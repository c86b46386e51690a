/*
 * Resets a point's theoretical and measured coordinates and vectors to the zero vector in the
 * command dictionary. It also resets the report vector when the point is a MeasurePointInfo.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    class CADSelectInvalidatePoint : CADSelectionCommand
    {
        private BasicPointInfo m_Point = null;

        /// <summary>
        /// Passes an empty error message to the base command.
        /// </summary>
        public CADSelectInvalidatePoint(BasicPointInfo Point) : base("")
        {
            m_Point = Point;
        }

        public override bool DoExecute()
        {
            this.Command.Set(m_Point.TheoCoord, new Point3(0, 0, 0));
            this.Command.Set(m_Point.TheoVector, new Point3(0, 0, 0));
            // Only MeasurePointInfo has a ReportVector, so the type check is needed before that
            // key is set.
            if(m_Point is MeasurePointInfo)
                this.Command.Set((m_Point as MeasurePointInfo).ReportVector, new Point3(0, 0, 0));
            this.Command.Set(m_Point.MeasCoord, new Point3(0, 0, 0));
            this.Command.Set(m_Point.MeasVector, new Point3(0, 0, 0));
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectInvalidatePoint(m_Point.Id);
        }
    }
}
