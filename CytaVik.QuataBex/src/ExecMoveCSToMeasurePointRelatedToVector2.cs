/*
 * Shifts the coordinate system by the offset between two points' theoretical coordinates, reduced
 * by GetCoordinateBasedOnMajorAxis using the first point's theoretical vector. CommonPart applies
 * that shift to both alignments and stores its negation as a named internal alignment. DoExecute
 * and AddCommandToInternalList both run it, and the list path can also emit a single translation
 * offset command.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Moves the coordinate system along Point's major vector axis by the distance from Point to
    /// Point2.
    /// </summary>
    class ExecMoveCSToMeasurePointRelatedToVector2 : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        
        public IExecutionManager ExecutionManager { private get; set; }
        
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }

        
        private string Name { get; set; }
        
        private BasicPointInfo Point { get; set; }
        
        private BasicPointInfo Point2 { get; set; }

        
        public ExecMoveCSToMeasurePointRelatedToVector2(string Name, BasicPointInfo Point, BasicPointInfo Point2)
        {
            this.Name    = Name;
            this.Point   = Point;
            this.Point2  = Point2;
        }


        public bool DoExecute()
        {
            CommonPart();
            return true;
        }

        /// <summary>
        /// CommonPart runs before the flag test, so the shift is applied even when CreatePCDCommand
        /// is false.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // This holds CommonPart's return value, the raw Point2 minus Point coordinate
            // difference, not the major-axis result that CommonPart applied to the alignments.
            Toolkit.MathTools.Point3 Translation = CommonPart();

            if (CreatePCDCommand)
            {
                Toolkit.MathTools.Point3 TheoVector = LocalizeCoordinates.GetLocalTheoVector(Command, Point.TheoVector);
                // Only the component of the returned vector on Point's major axis is emitted, as a
                // single translation.
                VectorMath.eAxis axis = VectorMath.GetMajorAxis(TheoVector);
                double value = VectorMath.GetAxisValue(Translation, axis);
                string alignName = Command.Get<String>(Name);
                InternalCommandCreator.AddStartAlign(false, alignName);
                // (int)axis passes the enum's numeric value as the axis index, so the order of the
                // eAxis members matters here.
                InternalCommandCreator.AddTransOffsetAlign(false, (int)axis, value);
                InternalCommandCreator.AddEndAlign(false);
            }
        }

        private Toolkit.MathTools.Point3 CommonPart()
        {
            Toolkit.MathTools.Point3 TheoVectorOfPoint1 = LocalizeCoordinates.GetLocalTheoVector(Command, Point.TheoVector);
            // Both points' coordinates are theoretical; no measured values enter the shift.
            Toolkit.MathTools.Point3 TheoCoord1 = Command.Get<Toolkit.MathTools.Point3>(Point.TheoCoord);
            Toolkit.MathTools.Point3 TheoCoord2 = Command.Get<Toolkit.MathTools.Point3>(Point2.TheoCoord);
            // Vector points from Point to Point2; swapping the two points reverses the shift.
            Toolkit.MathTools.Point3 Vector = TheoCoord2 - TheoCoord1;

            // Translation, not Vector, is what the alignments and the internal alignment receive.
            Toolkit.MathTools.Point3 Translation = VectorMath.GetCoordinateBasedOnMajorAxis(Vector, TheoVectorOfPoint1);

            // The same Translation is added to both the theoretical and the target alignment under
            // Name.
            Command.TheoAlign.AddTransValue(Name, Translation);
            Command.TargetAlign.AddTransValue(Name, Translation);

            Toolkit.MathTools.Transform theoTransform = new Toolkit.MathTools.Transform();
            // The internal alignment stores -Translation, the opposite of the value added to the
            // alignments above.
            theoTransform.SetOffset(-Translation);
            Toolkit.MathTools.Transform targetTransform = new Toolkit.MathTools.Transform();
            targetTransform.SetOffset(-Translation);
            // Target and theoretical transforms are separate objects that hold the same negated
            // offset.
            Command.InternalAligns.AddAlignment(Name, targetTransform, theoTransform);

            return Vector;
        }

        
        public XmlAddToList ToSerializable()
        {
            return new XmlExecMoveCSToMeasurePointRelatedToVector2(Name, Point.Id, Point2.Id);
        }
    }

}
