/*
 * Rotates a named alignment about Z so that its X or Y axis points along a stored vector. The same
 * rotation is applied to the theoretical and target alignments and recorded in InternalAligns.
 * AddCommandToInternalList can also emit an internal rotate command that uses the angle CommonPart
 * returns.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class RotateAxisToVector : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        /// <summary>
        /// These hold dictionary keys, not values; the alignment name and the vector are looked up
        /// through Command each time CommonPart runs.
        /// </summary>
        private string AlignmentKey;
        private string VectorKey;
        private VectorMath.Axis2D Axis;

        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        public RotateAxisToVector(string alignmentName, VectorMath.Axis2D axis, string vector)
        {
            AlignmentKey = alignmentName;
            VectorKey = vector;
            Axis = axis;
        }

        public bool DoExecute()
        {
            double axisRadians = CommonPart();
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand) 
        {
            
            double axisRadians = CommonPart();
            if (CreatePCDCommand)
            {
                string alignmentName = Command.Get<string>(AlignmentKey);

                InternalCommandCreator.AddStartAlign(false, alignmentName);
                // The rotation is always about Z, using the angle in radians from the theoretical
                // alignment.
                InternalCommandCreator.AddRotateOffsetAlign(false, VectorMath.eAxis.Z_AXIS, (axisRadians));
                InternalCommandCreator.AddEndAlign(false);
            }
        }
        private double CommonPart()
        {
            double radians = 0.0;
            IDataDictionaryBase dict = Command;
            // The stored vector is localized through TheoAlign before either rotation uses it.
            Point3 _vec = Command.TheoAlign.GetLocalizedVector(dict.Get<Point3>(VectorKey));
            string alignmentName = dict.Get<string>(AlignmentKey);
            

            // Any Axis value other than X takes the Y branch.
            if ( Axis == VectorMath.Axis2D.X)
            {
                radians = Command.TheoAlign.RotateAroundZToXPlusDir(alignmentName, _vec);
                // The target alignment is rotated with the same vector, but only the theoretical
                // call's angle is kept for the internal transform and the command.
                Command.TargetAlign.RotateAroundZToXPlusDir(alignmentName, _vec);
            }
            else
            {
                radians = Command.TheoAlign.RotateAroundZToYPlusDir(alignmentName, _vec);
                Command.TargetAlign.RotateAroundZToYPlusDir(alignmentName, _vec);
            }

            Transform t_ = new Transform();
            // One transform serves as both arguments of AddAlignment, so the measured and
            // theoretical sides get the same rotation.
            t_.Rotate(radians, Transform.WorkPlanes.XY);
            Command.InternalAligns.AddAlignment(alignmentName, t_, t_);
            return radians;
        }
        public XmlAddToList ToSerializable() 
        { 
            return null; 
        }
    }
}
