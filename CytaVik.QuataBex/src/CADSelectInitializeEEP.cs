/*
 * Builds a RunOut from the edge point's theoretical coordinate, vector and edge vector, read
 * through the CAD selection manager. It then hands that RunOut to EEP_InitializeSliceCAD. The
 * command succeeds or fails exactly as that call returns.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal class CADSelectInitializeEEP : CADSelectionCommand
    {
        private EdgePoint RunOut;
        /// <summary>
        /// The error message is passed through to the base command.
        /// </summary>
        public CADSelectInitializeEEP(EdgePoint RunOut, string ErrorMessage)
      : base(ErrorMessage)
        {
            this.RunOut = RunOut;
        }
        public override bool DoExecute()
        {
            CytaVik.QuataBex.RunOut artifactToMeasure = new CytaVik.QuataBex.RunOut(
                this.CADSelectionManager.GetDictionaryValue<Point3>(RunOut.TheoCoord, true),
                this.CADSelectionManager.GetDictionaryValue<Point3>(RunOut.TheoVector, true),
                this.CADSelectionManager.GetDictionaryValue<Point3>(RunOut.TheoEdgeVector, true)
             );

            return this.CADSelectionManager.EEP_InitializeSliceCAD(artifactToMeasure);

        }
        public override XmlAddToList ToSerializable()
        {

            // Returns null rather than a serializable entry.
            return null;
        }
    }
}
