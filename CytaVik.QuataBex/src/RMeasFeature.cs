/*
 * Base for wrappers that read a command's reference-measurement point data; it stores the command,
 * and its default Get returns the empty definition.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public abstract class RMeasFeature
    {
        protected IToolkitCommand Command { get; private set; }

        protected DescendableCommandTypes Type;

        protected RMeasFeature(IToolkitCommand cmd)
        {
            Command = cmd;
        }

        public virtual void Get(out RMeas_UseVectorType vectorType, out PointDefinition pointDefinition)
        {
            GetEmpty(out vectorType, out pointDefinition);
        }

        /// <summary>
        /// Empty data has no vector type, a zero theoretical point and vector, and (0,0,1) for both
        /// the measured point and the measured vector.
        /// </summary>
        public static void GetEmpty(out RMeas_UseVectorType vectorType, out PointDefinition pointDefinition)
        {
            vectorType = RMeas_UseVectorType.RMEAS_None;
            pointDefinition = new PointDefinition();
            pointDefinition.TheoPoint = new Point3();
            pointDefinition.MeasPoint = new Point3(0, 0, 1);
            pointDefinition.TheoVector = new Point3();
            pointDefinition.MeasVector = new Point3(0, 0, 1);
        }
    }
}
