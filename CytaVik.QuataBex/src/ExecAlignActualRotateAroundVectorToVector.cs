/*
 * Rotates the theoretical and target alignments about an axis vector, using the point's
 * theoretical vector for one and its measured vector for the other, and records a matching
 * rotation as a named internal alignment. DoExecute and AddCommandToInternalList both run
 * CommonPart, so either path changes alignment state. Only the list path with the flag set also
 * emits a start, rotate and end alignment block.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Rotates both the theoretical and the measured alignment so that a point's vector lines up
    /// around a given axis vector, and records the rotation as an internal alignment.
    /// </summary>
    class ExecAlignActualRotateAroundVectorToVector : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        
        public IExecutionManager ExecutionManager { private get; set; }
        
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        /// <summary>
        /// Holds a key, not a name; the alignment name is read through Command each time it is
        /// needed.
        /// </summary>
        private string KeyAlignmentName { get; set; }

        private string KeyVector { get; set; }
        
        private BasicPointInfo Point { get; set; }


        public ExecAlignActualRotateAroundVectorToVector(string alignmentName, string vector, BasicPointInfo pointInfo)
        {
            KeyAlignmentName  = alignmentName;
            KeyVector         = vector;
            Point             = pointInfo;
        }


        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        /// <summary>
        /// CommonPart runs before the flag test, so alignment state changes even when
        /// CreatePCDCommand is false.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            CommonPart();

            if (CreatePCDCommand)
            {
                string       TargetDataVar   = Command.Get<String>(Point.Id);
                string       AlignName       = Command.Get<String>(KeyAlignmentName);
                // Only the sign and major axis of the point's theoretical vector set the rotation
                // target; the magnitude is ignored.
                Toolkit.MathTools.Point3 Coords  = LocalizeCoordinates.GetLocalTheoVector(Command, Point.TheoVector);
                InternalCommandCreator.AddStartAlign(false, AlignName);
                // Axis1 is read from TheoAlign after CommonPart has updated it.
                InternalCommandCreator.AddRotateAlign(false, Command.TheoAlign.Axis1, VectorMath.GetSignedMajorAxis(Coords), TargetDataVar);
                InternalCommandCreator.AddEndAlign(false);
            }
        }

        private void CommonPart()
        {
            IDataDictionaryBase command   = Command;
            string            name      = command.Get<String>(KeyAlignmentName);
            string TargetDataVar = command.Get<String>(Point.Id);
            Toolkit.MathTools.Point3 vector     = LocalizeCoordinates.GetLocalTargetVector(Command, KeyVector);
            Toolkit.MathTools.Point3 theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, Point.TheoVector);
            Toolkit.MathTools.Point3 measVector = LocalizeCoordinates.GetLocalTargetVector(Command, Point.MeasVector);
            Command.TheoAlign.AlignAroundVectorToVector(vector, theoVector, name);
            Command.TargetAlign.AlignAroundVectorToVector(vector, measVector, name);

            // Only the theoretical angle is tested: a magnitude of 0.01 or less adds no internal
            // alignment, so -0.005 is skipped while 0.02 is recorded.
            if (Math.Abs(Command.TheoAlign.Angle1) > 0.01)
            {
                Toolkit.MathTools.Transform transform = new Toolkit.MathTools.Transform();
                // The rotation axis is the workplane of the axis vector's major axis, and the one
                // transform serves as both the target and the theoretical transform.
                transform.Rotate(Command.TheoAlign.Angle1, VectorMath.AxisToWorkplane(VectorMath.GetMajorAxis(vector)));
                Command.InternalAligns.AddAlignment(name, transform, transform);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return new XmlExecAlignActualRotateAroundVectorToVector(KeyAlignmentName, KeyVector, Point.Id);
        }

    }
}
