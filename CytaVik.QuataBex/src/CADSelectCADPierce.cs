/*
 * Pierces the CAD model from a point along its theoretical vector. On a hit, the point's
 * theoretical coordinate moves to the hit and the surface normal is stored, turned to face the
 * same way as the original vector. When TheoVector names a second vector, the pierce starts 6
 * units out along it instead of at the point itself.
 */
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectCADPierce : CADSelectionCommand
    {
        private BasicPointInfo Point;
        private string TheoVector;

        public CADSelectCADPierce(string ErrorMessage, BasicPointInfo Point, string TheoVector = null) :
            base(ErrorMessage)
        {
            this.Point = Point;
            this.TheoVector = TheoVector;
        }

        public override bool DoExecute()
        {
            // Without a CAD manager the command succeeds and changes nothing; with a manager but
            // no CAD it fails with a fixed message.
            if (this.Command.CommandManager.PartProgramManager.CADManager == null) return true;

            if (!this.Command.CADExists)
            {
                this.ErrorMessage = "CAD has to be available";
                return false;
            }

            Point3 source = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Point.TheoCoord, true);
            Point3 vector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Point.TheoVector, true);

            Point3 pnt = source;

            if (this.TheoVector != null)
            {
                Point3 tVec = this.CADSelectionManager.GetDictionaryValue<Point3>(this.TheoVector, true);
                // Example: source (0,0,0) and TheoVector (0,0,1) start the pierce at (0,0,6).
                pnt = source + 6 * tVec;
            }

            GetPoint gp = this.CADSelectionManager.CADPierce(pnt, vector);

            if (!gp.Successful)
            {
                gp = this.CADSelectionManager.CADPierce(pnt, vector);
            }

            if (gp.Successful)
            {
                this.CADSelectionManager.SetDictionaryValue(this.Point.TheoCoord, gp.Point);

                // The normal is flipped when it opposes the incoming vector. For example, vector
                // (0,0,1) and hit normal (0,0,-1) give a dot product of -1, so (0,0,1) is stored.
                if (vector.Dot(gp.Vector) < 0)
                {
                    this.CADSelectionManager.SetDictionaryValue(this.Point.TheoVector, -gp.Vector);
                }
                else
                {
                    this.CADSelectionManager.SetDictionaryValue(this.Point.TheoVector, gp.Vector);
                }

                return true;
            }

            // A miss returns false and leaves the coordinate and vector untouched.
            return false;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectCADPierce(this.Point.Id, this.ErrorMessageBase, this.TheoVector);
        }
    }
}
