/*
 * Draws an arrow from the point stored under m_Coord along the vector stored under m_Vector. Both
 * are read from the CAD selection dictionary on every Draw. Unlike the sibling draw commands, it
 * serializes to an XmlCADSelectDrawVector carrying both keys and the color.
 */
using System;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawVector : CADSelectionDrawableCommand, ICloneable
    {
        string m_Coord;
        string m_Vector;

        public CADSelectDrawVector(string Coord, string Vector, System.Drawing.Color Color)
            : base("", Color)
        {
            m_Coord = Coord;
            m_Vector = Vector;
        }

        public object Clone()
        {
            return new CADSelectDrawVector(m_Coord,  m_Vector, m_Color);
        }


        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            this.CADSelectionManager.DrawArrow(m_Color, this.CADSelectionManager.GetDictionaryValue<Point3>(m_Coord), this.CADSelectionManager.GetDictionaryValue<Point3>(m_Vector));
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectDrawVector(m_Coord, m_Vector, m_Color);
        }
    }
}
