/*
 * Takes a selected CAD cylinder and writes its diameter and length into both the theoretical and
 * the measured entries of a measure point. Draw shows the point's report vector and an arrow along
 * its direction. Init registers the constructor color as the default for the point's color key,
 * which Draw then reads back through Command.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class CADSelectCylinder2 : CADSelectionDrawableCommand, IInteractiveCAD
    {
        //
        // Public Functions: IInteractiveCAD
        //
		
        public override void Init()
        {
            Command.SetDefaultColor(m_info.Color, m_Color);
        }

        public override bool DoExecute()
        {
            // When the current selection is not a cylinder, DoExecute writes nothing and returns
            // false.
            if (CADManagerUtils.IsSelectedCylinder(CADSelectionManager))
            {
                ICADCylinder cylinder = CADSelectionManager.SelectionObject as ICADCylinder;
                // m_info must be a CylinderInfo here; the as cast yields null otherwise, and the
                // Id lookups below depend on it.
                var tmpTheo = m_info as CylinderInfo;
                // The diameter is twice the radius, so radius 4.5 gives 9. Length is stored as an
                // absolute value, so -30 becomes 30.
                CADSelectionManager.SetDictionaryValue(tmpTheo.TheoDiameter.Id, cylinder.Radius * 2);
                CADSelectionManager.SetDictionaryValue(tmpTheo.MeasDiameter.Id, cylinder.Radius * 2);
                CADSelectionManager.SetDictionaryValue(tmpTheo.TheoLength.Id, Math.Abs(cylinder.Length));
                CADSelectionManager.SetDictionaryValue(tmpTheo.MeasLength.Id, Math.Abs(cylinder.Length));
				
                return true;
            }
		
            return false;
        }

        public override void Draw()
        {
            Point3 origin = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoCoord, false);
            Point3 dir = CADSelectionManager.GetDictionaryValue<Point3>(m_info.TheoVector, false);
            Point3 rep = CADSelectionManager.GetDictionaryValue<Point3>(m_info.ReportVector, false);
            Color tmpColor = Command.Get<Color>(m_info.Color);
            this.CADSelectionManager.DrawRT(tmpColor, origin, rep);
            this.CADSelectionManager.DrawArrow(tmpColor, origin, dir);
        }

        public override XmlAddToList ToSerializable()
        {
            // Serialized with the id, the base error message and the color, the same three values
            // the constructor takes.
            return new XmlCADSelectCylinder(m_info.Id, this.ErrorMessageBase, this.m_Color);
        }
		
        //
        // Constructors
        //

        public CADSelectCylinder2(MeasurePointInfo info, string ErrorMessage, Color Color)
            :
            base(ErrorMessage,Color)
        {
            m_info = info;
        }
		
		//
		// Private member variables
		//
		
        private MeasurePointInfo m_info;
    }
}
