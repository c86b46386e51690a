/*
 * Moves a point onto a CAD boundary by piercing the CAD surface near the point and asking the CAD
 * selection manager for the boundary from that hit. The boundary point, and unless KeepVector is
 * set its vector, are then written back into the dictionary. FindBoundary makes one such attempt
 * for given offsets. DoExecute either calls it once with D1 and D2 or, when iterate is set,
 * bisects the D1 offset to find the smallest one that still yields a boundary.
 */
using System;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectCADDropBoundary : CADSelectionCommand
    {
        private BasicPointInfo Point;
        private string TheoVector;
        private bool KeepVector;
        /// <summary>
        /// When TheoVector is set, D1 moves the start point back along the point vector and D2
        /// moves it out along the TheoVector direction; without TheoVector neither offset has any
        /// effect.
        /// </summary>
        private double D1;
        private double D2;
        private bool iterate;

        public CADSelectCADDropBoundary(string ErrorMessage, BasicPointInfo Point, string TheoVector = null, bool KeepVector = false, double D1 = 0.5, double D2 = 6, bool iterate = false) :
            base(ErrorMessage)
        {
            this.Point = Point;
            this.TheoVector = TheoVector;
            this.KeepVector = KeepVector;
            this.D1 = D1;
            this.D2 = D2;
            this.iterate = iterate;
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
            GetPoint gp;
            var found = false;

            if (this.iterate)
            {
                double testD1High = this.D1;
                double testD1Low = 0.0;

                // fast calculation for a pierce hit with close to clean surface
                if (!this.FindBoundary(source, vector, testD1Low, this.D2, out gp))
                {
                    // is there a boundary point higher than D1?
                    if (this.FindBoundary(source, vector, testD1High, this.D2, out gp))
                    {
                        // increase mean until there is no boundary or the to distance is to small
                        double middle1 = 0;
                        bool found1 = false;

                        // Bisection keeps High as an offset known to succeed and Low as one known
                        // to fail. With D1 = 0.5 the interval halves to 0.25, 0.125, 0.0625 and
                        // then 0.03125, which ends the loop after four FindBoundary calls.
                        while (Math.Abs(testD1High - testD1Low) > 0.05)
                        {
                            middle1 = (testD1High + testD1Low) / 2.0;
                            found1 = this.FindBoundary(source, vector, middle1, this.D2, out gp);
                            if (found1)
                            {
                                testD1High = middle1;
                            }
                            else
                            {
                                testD1Low = middle1;
                            }
                        }

                        double testD1 = middle1;

                        // If the last probe failed, the smallest offset known to succeed is used
                        // instead.
                        if (!found1)
                        {
                            testD1 = testD1High;
                        }

                        // The search is run again at the chosen offset so gp holds that attempt's
                        // result rather than whatever the last bisection probe left in it.
                        found = this.FindBoundary(source, vector, testD1, this.D2, out gp);
                    }
                }
                else
                {
                    // The zero-offset attempt succeeded, so gp already holds its result.
                    found = true;
                }
            }
            else
            {
                // Without iteration, a single attempt uses the configured offsets. If the attempt
                // at D1 fails in the iterative branch, found stays false and nothing is written.
                found = this.FindBoundary(source, vector, this.D1, this.D2, out gp);
            }

            if (found)
            {
                this.CADSelectionManager.SetDictionaryValue(this.Point.TheoCoord, gp.Point);

                // With KeepVector set, only the coordinate moves and the stored vector is kept.
                if (!this.KeepVector)
                {
                    this.CADSelectionManager.SetDictionaryValue(this.Point.TheoVector, gp.Vector);
                }
            }

            return found;
        }

        /// <summary>
        /// Makes one attempt. With a TheoVector, it starts D2 out along that vector and testD1 back
        /// along Vec, then pierces back along -TheoVector. If that misses, or there is no
        /// TheoVector, it pierces along Vec from the same start point. A boundary dropped from the
        /// hit counts only when it lies within 10 of the start point.
        /// </summary>
        private bool FindBoundary(Point3 Pnt, Point3 Vec, double testD1, double testD2, out GetPoint getPoint)
        {
            Point3 pnt = Pnt;
            GetPoint gp = new GetPoint(false, null, null, null);
            getPoint = new GetPoint(false, null, null, null);

            if (this.TheoVector != null)
            {
                Point3 tVec = this.CADSelectionManager.GetDictionaryValue<Point3>(this.TheoVector, true);
                // Example: Pnt (0,0,0), Vec (0,0,1), TheoVector (1,0,0), testD1 0.5 and testD2 6
                // give a start point of (6,0,-0.5).
                pnt = Pnt - testD1 * Vec + testD2 * tVec;
                gp = this.CADSelectionManager.CADPierce(pnt, -tVec);
            }

            if (!gp.Successful)
            {
                gp = this.CADSelectionManager.CADPierce(pnt, Vec);
            }

            if (gp.Successful)
            {
                getPoint = this.CADSelectionManager.CADDropBoundary(gp.Point, gp.Vector);

                if (getPoint.Successful)
                {
                    if ((getPoint.Point - pnt).Norm() < 10)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectCADDropBoundary(this.Point.Id, this.ErrorMessageBase, this.TheoVector, this.KeepVector, this.D1, this.D2, this.iterate);
        }
    }
}
