/*
 * Draws a basic point either as a dot at its theoretical coordinate or as an arrow from that
 * coordinate along its theoretical vector; DoExecute does nothing and always succeeds. Init
 * registers the constructor color as the default for the point's color key, which Draw then reads
 * through Command.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectDrawBasicPoint : CADSelectionDrawableCommand, ICloneable
    {
        public object Clone()
        {
            return new CADSelectDrawBasicPoint(m_Point, m_Color);
        }
        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            Color tmpColor = Command.Get<Color>(m_Point.Color);
            Point3 origin = CADSelectionManager.GetDictionaryValue<Point3>(m_Point.TheoCoord, false);
            // Returns early, so the vector is read only when an arrow is drawn.
            if (m_DrawPointOnly) { CADSelectionManager.DrawPoint(tmpColor, origin); return; }
            Point3 dir = CADSelectionManager.GetDictionaryValue<Point3>(m_Point.TheoVector, false);
            this.CADSelectionManager.DrawArrow(tmpColor, origin, dir);
        }

        public override XmlAddToList ToSerializable()
        {
            // The point-only flag is serialized along with the id and the color.
            return new XmlCADSelectDrawBasicPoint(m_Point.Id, m_Color, m_DrawPointOnly);
        }

        public override void Init()
        {
            Command.SetDefaultColor(m_Point.Color, m_Color);
        }

        public CADSelectDrawBasicPoint(BasicPointInfo Point, Color Color, bool DrawPointOnly = false)
            :
            base("", Color)
        {
            m_Point = Point;
            m_DrawPointOnly = DrawPointOnly;
        }

        private BasicPointInfo m_Point;
        private bool m_DrawPointOnly;
    }
}
