/*
 * Moves a coordinate system to a point along one axis and then moves it back, as two named
 * alignments. Name shifts by the negated offset of the point along the major axis of its
 * theoretical vector, and Name2 applies the opposite shift. CommonPart records both translations
 * in TheoAlign, TargetAlign and InternalAligns. AddCommandToInternalList also emits matching
 * internal align commands when asked.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    class ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand
    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        private string Name { get; set; }
        private string Name2 { get; set; }
        private BasicPointInfo Point { get; set; }

        public ExecMoveCSToMeasurePointRelatedToVectorWithoutOffset(string name,string name2, BasicPointInfo point)
        {
            Name = name;
            Name2 = name2;
            Point = point;
        }

        public bool DoExecute()
        {
            Point3 theoVector, theoOffset;
            CommonPart(out theoVector, out theoOffset);
            return true;
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            Point3 theoVector, theoOffset;
            CommonPart(out theoVector, out theoOffset);
            if (CreatePCDCommand)
            {
                IDataDictionaryBase dictionary = Command;
                // A single axis is taken from the theoretical vector; the same axis drives the
                // translation in the first alignment and the offset index in the second.
                VectorMath.eAxis axis = VectorMath.GetMajorAxis(theoVector);
                InternalCommandCreator.AddStartAlign(false, dictionary.Get<string>(Name));
                InternalCommandCreator.AddTransAlign(false, axis, dictionary.Get<string>(Point.Id));
                InternalCommandCreator.AddEndAlign(false);

                // The second alignment is offset along that axis by the negated theoretical
                // component, which undoes the first translation.
                double axisVal = VectorMath.GetAxisValue(theoOffset, axis);
                InternalCommandCreator.AddStartAlign(false, Command.Get<string>(Name2));
                int ind = (int)axis;
                // The axis enum is cast to int because the offset command takes an axis index
                // rather than the enum.
                InternalCommandCreator.AddTransOffsetAlign(false,ind, -axisVal);
                InternalCommandCreator.AddEndAlign(false);
            }
        }
        private void CommonPart(out Point3 theoVector, out Point3 theoOffset)
        {
            // All inputs are converted to local form before any offsets are computed.
            theoVector = LocalizeCoordinates.GetLocalTheoVector(Command, Point.TheoVector);
            Point3 localMeas = LocalizeCoordinates.GetLocalTargetCoord(Command, Point.MeasCoord);
            Point3 poi = LocalizeCoordinates.GetLocalTheoCoord(Command, Point.TheoCoord);
            // Both the theoretical and the measured offsets are built against the theoretical
            // vector, so they use the same axis.
            theoOffset = VectorMath.GetCoordinateBasedOnMajorAxis(poi, theoVector);
            Point3 measOffset = VectorMath.GetCoordinateBasedOnMajorAxis(localMeas, theoVector);
            Command.TheoAlign.AddTransValue(Name, theoOffset);
            Command.TargetAlign.AddTransValue(Name, measOffset);

            Transform trans = new Transform();
            // For Name the offsets are negated, while Name2 below uses them unchanged. In both
            // AddAlignment calls the measured transform comes before the theoretical one.
            trans.SetOffset(-theoOffset);
            Transform orig = new Transform();
            orig.SetOffset(-measOffset);
            Command.InternalAligns.AddAlignment(Name, orig, trans);

            Transform tr = new Transform(); ;
            Transform ti = new Transform(); ;
            // The TheoAlign and TargetAlign entries for Name2 are the negatives of those stored
            // for Name.
            Command.TheoAlign.AddTransValue(Name2, -theoOffset);
            Command.TargetAlign.AddTransValue(Name2, -measOffset);
            tr.SetOffset(theoOffset);
            ti.SetOffset(measOffset);
            Command.InternalAligns.AddAlignment(Name2, ti, tr);
        }
        public XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
