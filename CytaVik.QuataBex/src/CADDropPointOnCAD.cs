/*
 * Projects a measure point's theoretical coordinate and vector onto the CAD model, writes the
 * adjusted pair back to the command, and has no serialized form.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADDropPointOnCAD : CADSelectionCommand
    {
        private MeasurePointInfo point;

        public CADDropPointOnCAD(MeasurePointInfo i_Point)
        {
            this.point = i_Point;
        }

        public override bool DoExecute()
        {
            Point3 theoCoord = this.Command.Get<Point3>(this.point.TheoCoord);
            Point3 theoVector = this.Command.Get<Point3>(this.point.TheoVector);

            // The projection updates both values through ref, and they are stored only when it
            // reports success. The command returns true either way, so a failed projection leaves
            // the point unchanged without stopping execution.
            if (this.CADSelectionManager.AdjustPointByProjectiontOnCAD(ref theoCoord, ref theoVector, 0))
            {
                this.Command.Set(this.point.TheoCoord, theoCoord);
                this.Command.Set(this.point.TheoVector, theoVector);
            }

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
