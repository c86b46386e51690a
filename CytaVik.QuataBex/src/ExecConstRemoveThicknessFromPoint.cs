/*
 * Both DoExecute and AddCommandToInternalList first run CommonPart, which reads the artifact's
 * measured place and vector and writes the feature's measured coordinate and vector.
 * AddCommandToInternalList then reads those refreshed values in local coordinates to build an
 * offset-point internal command, and registers it with the internal alignments.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Gives the feature point the measured place of a scanned artifact (cone, cylinder or
    /// sphere) with the feature's actual thickness taken off along the artifact's measured
    /// vector; the vector is oriented against the report vector as in ExecConstCastPoint.
    /// </summary>
    class ExecConstRemoveThicknessFromPoint : IExecutionToolkitCommand
    {
        /// <summary>
        /// Both fields hold part-program names, and their values are read through Command each
        /// time.
        /// </summary>
        private MeasurePointInfo m_Feature;
        private MeasurePointInfo m_Artifact;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IToolkitCommand InternalCommand { get; private set; }

        public ExecConstRemoveThicknessFromPoint(MeasurePointInfo Feature, MeasurePointInfo Artifact)
        {
            m_Feature = Feature;
            m_Artifact = Artifact;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        void CommonPart()
        {
            Point3 MeasCoord = Command.Get<Point3>(m_Artifact.MeasCoord);
            Point3 MeasVector = Command.Get<Point3>(m_Artifact.MeasVector);
            // Thickness 2 with vector (0,0,1) moves (0,0,10) to (0,0,8).
            Command.Set(m_Feature.MeasCoord, ActualThicknessExtension.RemoveThickness(m_Feature, Command, MeasCoord, MeasVector));

            Point3 ReportVector = Command.Get<Point3>(m_Feature.ReportVector);
            // The vector is flipped only when both the nominal and the measured vector oppose the
            // report vector. For example, dot products of -1 and -0.9 negate it, but if the
            // nominal dot product is positive it is kept.
            if ((Command.Get<Point3>(m_Feature.TheoVector).Dot(ReportVector) < 0.0) && (MeasVector.Dot(ReportVector) < 0.0))
            {
                MeasVector = -MeasVector;
            }
            // The stored vector is the artifact's measured vector, possibly flipped, not one taken
            // from the feature.
            Command.Set(m_Feature.MeasVector, MeasVector);
        }

        /// <summary>
        /// The internal command is the feature offset from the artifact by the removed thickness.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // This must come first so that the feature's measured values read below are current.
            CommonPart();
            if (CreatePCDCommand)
            {
                Point3 TheoCoord = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Feature.TheoCoord);
                Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Feature.TheoVector);
                Point3 MeasCoord = LocalizeCoordinates.GetLocalTargetCoord(Command, m_Feature.MeasCoord);
                Point3 MeasVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_Feature.MeasVector);
                // The offset comes from the artifact's stored vector, not the flipped one. For
                // example, a vector of (0,0,1) and a thickness of 2 give an offset of (0,0,-2).
                Point3 Offset = -LocalizeCoordinates.GetLocalTargetVector(Command, m_Artifact.MeasVector)
                    * Command.GetActualThickness(m_Feature.ActualThickness.Id);
                string name = Command.Get<string>(m_Feature.Id);
                string ArtifactId = Command.Get<string>(m_Artifact.Id);
                // InternalCommand stays null unless this branch runs.
                InternalCommand = InternalCommandCreator.AddOffsetPoint(m_Feature.IsVisibleInDialog,
                    name, TheoCoord, TheoVector, MeasCoord, MeasVector, Offset, ArtifactId);
                Command.InternalAligns.AddFeature(name);
                Command.InternalAligns.AddCommand(name, InternalCommand);
            }
        }

        public XmlAddToList ToSerializable()
        {
            // Nothing is kept in the registry for this command.
            return null;
        }
    }
}
