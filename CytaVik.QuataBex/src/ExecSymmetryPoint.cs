/*
 * Builds a point halfway between two point features and stores it in a third. CommonPart averages
 * the two theoretical coordinates and the two measured coordinates. It either averages their
 * vectors or takes the first point's vectors, then writes all four values into the symmetry point.
 * CommonPart runs in DoExecute and again at the start of AddCommandToInternalList. There, if
 * internal commands are requested, the results are localized and a mid-point construction naming
 * both source points is added and registered with the internal alignments.
 */
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    class ExecSymmetryPoint : IExecutionToolkitCommand

    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        private BasicPointInfo Point1 { set; get; }
        private BasicPointInfo Point2 { set; get; }
        private BasicPointInfo PointSymmetry { set; get; }
        /// <summary>
        /// When false, the symmetry point reuses the first point's vectors instead of averaging.
        /// </summary>
        private bool AverageVectors { set; get; }

        public ExecSymmetryPoint(BasicPointInfo point1, BasicPointInfo point2, BasicPointInfo pointSymmetry, bool averageVectors = true)
        {
            Point1 = point1;
            Point2 = point2;
            PointSymmetry = pointSymmetry;
            AverageVectors = averageVectors;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();
            // CommonPart has just run, so the values localized below are the current midpoints.
            if (CreatePCDCommand)
            {
                string PointSymmetryId = Command.Get<string>(PointSymmetry.Id);
                string Point1Id = Command.Get<string>(Point1.Id);
                string Point2Id = Command.Get<string>(Point2.Id);

                Point3 TheoCoord =
                    LocalizeCoordinates.GetLocalTheoCoord(Command, PointSymmetry.TheoCoord);
                Point3 TheoVector =
                    LocalizeCoordinates.GetLocalTheoVector(Command, PointSymmetry.TheoVector);
                Point3 MeasCoord =
                    LocalizeCoordinates.GetLocalTargetCoord(Command, PointSymmetry.MeasCoord);
                Point3 MeasVector =
                    LocalizeCoordinates.GetLocalTargetVector(Command, PointSymmetry.MeasVector);

                // The symmetry point is emitted as a mid-point construction that references the
                // two source ids.
                IToolkitCommand r =
                    InternalCommandCreator.AddConstMidPoint(
                        false,
                        PointSymmetryId,
                        TheoCoord,
                        TheoVector,
                        MeasCoord,
                        MeasVector,
                        Point1Id,
                        Point2Id);
                // The symmetry point's id is registered as a feature and then paired with the new
                // command.
                Command.InternalAligns.AddFeature(PointSymmetryId);
                Command.InternalAligns.AddCommand(PointSymmetryId, r);
            }
        }

        private void CommonPart()
        {
            Point3 TheoCoord1 = Command.Get<Point3>(Point1.TheoCoord);
            Point3 TheoVector1 = Command.Get<Point3>(Point1.TheoVector);
            Point3 MeasCoord1 = Command.Get<Point3>(Point1.MeasCoord);
            Point3 MeasVector1 = Command.Get<Point3>(Point1.MeasVector);

            Point3 TheoCoord2 = Command.Get<Point3>(Point2.TheoCoord);
            Point3 TheoVector2 = Command.Get<Point3>(Point2.TheoVector);
            Point3 MeasCoord2 = Command.Get<Point3>(Point2.MeasCoord);
            Point3 MeasVector2 = Command.Get<Point3>(Point2.MeasVector);

            // Example: coordinates (0,0,0) and (2,4,0) give (1,2,0). Vectors (0,0,1) and (0,1,0)
            // give (0,0.5,0.5) when AverageVectors is true; otherwise (0,0,1) is kept.
            TargetPoint Initial = new TargetPoint((TheoCoord1 + TheoCoord2) / 2.0,
                (AverageVectors) ? (TheoVector1 + TheoVector2) / 2.0 : TheoVector1);

            // Measured values follow the same rule as the theoretical ones.
            TargetPoint Actual = new TargetPoint((MeasCoord1 + MeasCoord2) / 2.0,
                (AverageVectors) ? (MeasVector1 + MeasVector2) / 2.0 : MeasVector1);

            Command.Set(PointSymmetry.TheoCoord, Initial.Point);
            Command.Set(PointSymmetry.TheoVector, Initial.Vector);
            Command.Set(PointSymmetry.MeasCoord, Actual.Point);
            Command.Set(PointSymmetry.MeasVector, Actual.Vector);

        }
        public XmlAddToList ToSerializable()
        {
            // AverageVectors is stored together with the three ids.
            return (new XmlExecSymmetryPoint(Point1.Id, Point2.Id, PointSymmetry.Id, AverageVectors));
        }


    }
}
