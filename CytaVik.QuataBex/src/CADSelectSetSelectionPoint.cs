/*
 * Moves the CAD selection point to the theoretical coordinate and vector stored for a
 * BasicPointInfo, using either SetSelectionPoint or its gauge-side variant. The boolean from that
 * call becomes the step's result. The gauge-side choice is fixed at construction and written back
 * by ToSerializable.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectSetSelectionPoint : CADSelectionCommand
    {
        private BasicPointInfo Source { get; set; }

        /// <summary>
        /// With false (the default), SetSelectionPoint is called; with true,
        /// SetSelectionPointGaugeSide is called.
        /// </summary>
        private bool useGaugeSide;

        public CADSelectSetSelectionPoint(BasicPointInfo source, string errorMessage, bool useGaugeSide = false)
            : base(errorMessage)
        {
            Source = source;
            this.useGaugeSide = useGaugeSide;
        }

        public override bool DoExecute()
        {
            Point3 pos = CADSelectionManager.GetDictionaryValue<Point3>(Source.TheoCoord, true);
            Point3 vct = CADSelectionManager.GetDictionaryValue<Point3>(Source.TheoVector, true);

            bool res;
            if(useGaugeSide)
            {
                res = CADSelectionManager.SetSelectionPointGaugeSide(pos, vct, 0);
            }
            else
            {
                res = CADSelectionManager.SetSelectionPoint(pos, vct, 0);
            }
            return res;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectSetSelectionPoint(Source.Id, ErrorMessageBase, useGaugeSide);
        }
    }
}
