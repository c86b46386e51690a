/*
 * Interactive command that copies the currently selected CAD circle into a CircleInfo and draws
 * it. Init seeds the circle's colour entry from the constructor colour. DoExecute fills the circle
 * data only when a circle is selected. Draw reads the stored centre and vectors back to render
 * them, and the command has no serialized form.
 */
using System.Drawing;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectCircle : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private CircleInfo Info { get; set; }

        public CADSelectCircle(CircleInfo info, string errorMessage, Color color) : base(errorMessage, color)
        {
            this.Info = info;
        }

        public override void Init()
        {
            DefaultsExtension.SetDefaultColor(this.Command, this.Info.Color, this.m_Color);
        }

        public override bool DoExecute()
        {
            // Returns false when no circle is selected, leaving Info untouched.
            if (CADManagerUtils.IsSelectedCircle(this.CADSelectionManager))
            {
                CADManagerUtils.SetCircle(this.CADSelectionManager, this.Info);

                return true;
            }

            return false;
        }

        public override void Draw()
        {
            Point3 theoCoord = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.TheoCoord, false);
            Point3 theoVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.TheoVector, false);
            Point3 reportVector = this.CADSelectionManager.GetDictionaryValue<Point3>(this.Info.ReportVector, false);
            var color = this.Command.Get<Color>(this.Info.Color);

            // The report vector is drawn with DrawRT and the theoretical vector as an arrow, both
            // at the circle centre in the stored colour.
            this.CADSelectionManager.DrawRT(color, theoCoord, reportVector);
            this.CADSelectionManager.DrawArrow(color, theoCoord, theoVector);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
