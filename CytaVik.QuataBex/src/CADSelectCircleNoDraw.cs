/*
 * Copies the currently selected CAD circle into a CircleInfo, as CADSelectCircle does, but without
 * setting a colour or drawing anything.
 */
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectCircleNoDraw : CADSelectionCommand, IInteractiveCAD
    {
        private CircleInfo Info { get; set; }

        public CADSelectCircleNoDraw(CircleInfo info, string errorMessage) : base(errorMessage)
        {
            this.Info = info;
        }

        public override bool DoExecute()
        {
            // Returns false when no circle is selected; Info is then left unchanged.
            if (CADManagerUtils.IsSelectedCircle(this.CADSelectionManager))
            {
                CADManagerUtils.SetCircle(this.CADSelectionManager, this.Info);

                return true;
            }

            return false;
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
