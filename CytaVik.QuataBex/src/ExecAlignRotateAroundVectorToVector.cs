/*
 * Aligns by rotating about an axis so that one theoretical vector turns onto another, as a command
 * that can be run, replayed or serialized. The constructor stores only dictionary keys. CommonPart
 * resolves them against Command on every run, updates TheoAlign and TargetAlign, and registers a
 * rotation under the resolved name when the angle is large enough. DoExecute and
 * AddCommandToInternalList both run CommonPart; the latter can also emit the rotation as start,
 * rotate-offset and end align commands.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    class ExecAlignRotateAroundVectorToVector : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        public IQuataBex Command { private get; set; }

        public IExecutionManager ExecutionManager { private get; set; }

        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        
        /// <summary>
        /// These hold keys into the Command data dictionary, not values, and are resolved each time
        /// CommonPart runs.
        /// </summary>
        private string m_KeyAlignmentName;
        
        private string m_KeyVector1;
        
        private string m_KeyVector2;

        /// <summary>
        /// CommonPart writes the resolved alignment name here and AddCommandToInternalList reads it
        /// afterwards, so CommonPart must run first.
        /// </summary>
        private string m_Name1;


        public ExecAlignRotateAroundVectorToVector(string AlignmentName, string Vector1, string Vector2)
        {
            m_KeyAlignmentName = AlignmentName;
            m_KeyVector1        = Vector1;
            m_KeyVector2        = Vector2;
        }

        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();

            if (CreatePCDCommand)
            {
                // This uses the same 0.01 threshold as CommonPart. An Angle1 of -0.005 has an
                // absolute value of 0.005, so nothing is emitted or registered.
                if (Math.Abs(Command.TheoAlign.Angle1) > 0.01)
                {
                    InternalCommandCreator.AddStartAlign(false, m_Name1);
                    InternalCommandCreator.AddRotateOffsetAlign(false, Command.TheoAlign.Axis1, Command.TheoAlign.Angle1);
                    InternalCommandCreator.AddEndAlign(false);
                }
            }
        }

        private void CommonPart()
        {
            IDataDictionaryBase command = Command;
            m_Name1 = command.Get<String>(m_KeyAlignmentName);
            Toolkit.MathTools.Point3 v1 = LocalizeCoordinates.GetLocalTheoVector(Command, m_KeyVector1);
            Toolkit.MathTools.Point3 v2 = LocalizeCoordinates.GetLocalTheoVector(Command, m_KeyVector2);
            // The theoretical and the target alignment are both rotated using the same two
            // vectors.
            Command.TheoAlign.AlignAroundVectorToVector(v1, v2, m_Name1);
            Command.TargetAlign.AlignAroundVectorToVector(v1, v2, m_Name1);

            if (Math.Abs(Command.TheoAlign.Angle1) > 0.01)
            {
                Toolkit.MathTools.Transform transform = new Toolkit.MathTools.Transform();
                transform.Rotate(Command.TheoAlign.Angle1, VectorMath.AxisToWorkplane(Command.TheoAlign.Axis1));
                Command.InternalAligns.AddAlignment(m_Name1, transform, transform);
            }
        }

        /// <summary>
        /// The keys are serialized rather than the resolved vectors, so a reloaded command looks
        /// them up again.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecAlignRotateAroundVectorToVector(m_KeyAlignmentName, m_KeyVector1, m_KeyVector2);
        }

    }
}
