/*
 * Computes a translation from three theoretical point/vector pairs whose vectors must lie along
 * different major axes, and applies it as a translation alignment. CommonPart resolves the stored
 * keys to local coordinates and sums one contribution per pair, chosen by the vector's major axis.
 * It then adds the sum to TheoAlign and TargetAlign and registers the negated translation under
 * m_Name. DoExecute only runs that step. AddCommandToInternalList can also emit the translation as
 * a start align, three translation offsets and an end align.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{

    class ExecAlignToCorrespondingAxis : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        
        public IExecutionManager ExecutionManager { private get; set; }
        
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        /// <summary>
        /// Dictionary key for the alignment name; AddCommandToInternalList resolves it through
        /// Command before emitting the internal commands.
        /// </summary>
        private string m_Name;
        
        /// <summary>
        /// Each coordinate key pairs with the vector key of the same number. All six keys are
        /// resolved again on every run.
        /// </summary>
        private string m_TheoCoord1;
        
        private string m_TheoVector1;

        private string m_TheoCoord2;
        
        private string m_TheoVector2;

        private string m_TheoCoord3;
        
        private string m_TheoVector3;

        
        public ExecAlignToCorrespondingAxis(string Name,
                                   string TheoCoord1, string TheoVector1,
                                   string TheoCoord2, string TheoVector2,
                                   string TheoCoord3, string TheoVector3)
        {
            m_Name        = Name;

            m_TheoCoord1  = TheoCoord1;
            m_TheoVector1 = TheoVector1;

            m_TheoCoord2  = TheoCoord2;
            m_TheoVector2 = TheoVector2;

            m_TheoCoord3  = TheoCoord3;
            m_TheoVector3 = TheoVector3;
        }


        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            Toolkit.MathTools.Point3 Translation = CommonPart();

            // If CommonPart returned early because two vectors share a major axis, this still
            // emits a start and end align, with the default-constructed translation as the
            // offsets.
            if (CreatePCDCommand)
            {
                IDataDictionaryBase command = Command;
                string Name = command.Get<String>(m_Name);
                InternalCommandCreator.AddStartAlign(false, Name);
                // The offset indices map X to 1, Y to 2 and Z to 0.
                InternalCommandCreator.AddTransOffsetAlign(false, 1, Translation.X);
                InternalCommandCreator.AddTransOffsetAlign(false, 2, Translation.Y);
                InternalCommandCreator.AddTransOffsetAlign(false, 0, Translation.Z);
                InternalCommandCreator.AddEndAlign(false);
            }
        }

        private Toolkit.MathTools.Point3 CommonPart()
        {
            Toolkit.MathTools.Point3 TheoVector1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_TheoVector1);
            Toolkit.MathTools.Point3 TheoVector2 = LocalizeCoordinates.GetLocalTheoVector(Command, m_TheoVector2);
            Toolkit.MathTools.Point3 TheoVector3 = LocalizeCoordinates.GetLocalTheoVector(Command, m_TheoVector3);
            // if any two vectors share a major axis, we can't do anything
            if (VectorMath.GetMajorAxis(TheoVector1) == VectorMath.GetMajorAxis(TheoVector2) ||
                VectorMath.GetMajorAxis(TheoVector1) == VectorMath.GetMajorAxis(TheoVector3) ||
                VectorMath.GetMajorAxis(TheoVector2) == VectorMath.GetMajorAxis(TheoVector3))
                return new Toolkit.MathTools.Point3();
            // Execution reaches this point only when all three major axes differ. If vectors 1 and
            // 3 had the same major axis, the second test above would match and return before any
            // coordinate is read or any alignment is changed.
            Toolkit.MathTools.Point3 Translation = new Toolkit.MathTools.Point3();
            
            Toolkit.MathTools.Point3 TheoCoord1 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TheoCoord1);
            // Each pair adds the vector returned by VectorMath for that coordinate and that
            // vector's major axis, so the total collects one contribution per pair.
            Translation += VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(TheoCoord1, TheoVector1);
            Toolkit.MathTools.Point3 TheoCoord2 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TheoCoord2);
            Translation += VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(TheoCoord2, TheoVector2);
            Toolkit.MathTools.Point3 TheoCoord3 = LocalizeCoordinates.GetLocalTheoCoord(Command, m_TheoCoord3);
            Translation += VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(TheoCoord3, TheoVector3);

            // Both alignments receive the same translation under the same name.
            Command.TheoAlign.AddTransValue(m_Name, Translation);
            Command.TargetAlign.AddTransValue(m_Name, Translation);

            Toolkit.MathTools.Transform transform = new Toolkit.MathTools.Transform();
            // The internal alignment stores the negated translation, which is the opposite of the
            // value added to TheoAlign and TargetAlign.
            transform.SetOffset(-Translation);
            Command.InternalAligns.AddAlignment(m_Name, transform, transform);

            // The translation is returned so AddCommandToInternalList can emit the same values
            // without computing them again.
            return Translation;
        }


        public XmlAddToList ToSerializable()
        {
            // The keys are serialized, not the resolved coordinates, in the same order as the
            // constructor parameters.
            return new XmlExecAlignToCorrespondingAxis(m_Name, m_TheoCoord1, m_TheoVector1, m_TheoCoord2, m_TheoVector2, m_TheoCoord3, m_TheoVector3);
        }
    }

}
