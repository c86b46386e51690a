/*
 * Picks a point in the CAD view and writes its coordinate and vector into a measure point's
 * entries in the selection manager's dictionary. DoExecute looks for the point on the cut plane
 * when snapping is on and a slice is valid, and otherwise takes it from the current selection.
 * When no point is found it returns false and writes nothing.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectGetSelectionPoint : CADSelectionCommand, IInteractiveCAD
    {
        private MeasurePointInfo Point { get; set; }

        public CADSelectGetSelectionPoint(MeasurePointInfo point, string errorMessage) : base(errorMessage)
        {
            Point = point;
        }

        public override bool DoExecute()
        {
            TargetPoint targetPoint = null;
            // Both flags must be true, each read with false as its default, before the cut plane
            // is searched.
            if (Command.Get<bool>("SNAPTOCUTPLANE", false) &&
                Command.Get<bool>(Command.SliceCADInfo().Valid, false))
            {
                targetPoint = CADSelectionManager.SearchPointOnCutPlane();
                if (targetPoint == null)
                { return false; }
            }
            else
            {
                targetPoint = CADSelectionManager.GetSelection();
                if (targetPoint == null)
                { return false; }
            }
            // The same hit fills the theoretical and measured entries, and its vector also becomes
            // the report vector.
            CADSelectionManager.SetDictionaryValue(Point.TheoCoord, targetPoint.Point);
            CADSelectionManager.SetDictionaryValue(Point.TheoVector, targetPoint.Vector);
            CADSelectionManager.SetDictionaryValue(Point.MeasCoord, targetPoint.Point);
            CADSelectionManager.SetDictionaryValue(Point.MeasVector, targetPoint.Vector);
            CADSelectionManager.SetDictionaryValue(Point.ReportVector, targetPoint.Vector);

            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectGetSelectionPoint(Point.Id, ErrorMessageBase);
        }
    }
}
