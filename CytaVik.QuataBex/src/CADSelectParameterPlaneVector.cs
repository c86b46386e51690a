/*
 * Reads the first object in the CAD selection manager's selection. If it is a plane, its normal is
 * written to the dictionary under the key held in m_Vector.
 */
using CytaVik.Toolkit.Cad;

namespace CytaVik.QuataBex
{
    public class CADSelectParameterPlaneVector : CADSelectionCommand, IInteractiveCAD
    {
        private string m_Vector;

        public CADSelectParameterPlaneVector(string ErrorMessage, string Vector)
            : base(ErrorMessage)
        {
            m_Vector = Vector;
        }

        /// <summary>
        /// Init is overridden with an empty body.
        /// </summary>
        public override void Init()
        {
        
        }
        public override bool DoExecute()
        {
            // With nothing selected, the command returns false without writing anything.
            if (Command.CADSelectionManager.SelectionObjects.Count == 0)
                return false;

            ICADObject selectionObject = Command.CADSelectionManager.SelectionObjects[0];

            // Only the first selected object is examined. A plane writes its Normal and returns
            // true; any other object type returns false.
            if (selectionObject is ICADPlane)
            {
                ICADPlane plane = selectionObject as ICADPlane;
                this.CADSelectionManager.SetDictionaryValue(m_Vector, plane.Normal);
                return true;
            }
            else
            {
                return false;
            }
        }
        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectParameterPlaneVector(ErrorMessageBase, m_Vector);
        }
    }
}
