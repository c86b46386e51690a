/*
 * Draws one indexed design-line section of a given type and hands all the geometry to
 * DrawDesignLineSection. The command itself executes nothing and is not serialized.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    class CADSelectDrawDesignLineSection : CADSelectionDrawableCommand, ICloneable
    {
        static readonly Color DefaultColor = Color.Brown;

        /// <summary>
        /// An empty color argument falls back to brown for the base color.
        /// </summary>
        public CADSelectDrawDesignLineSection(string type, int index, Color color = default(Color)) :
            base("", color == default(Color) ? DefaultColor : color)
        {
            this.m_type = type;
            this.m_index = index;
            this.m_color = color;
        }

        public override void Init()
        {
            // Init keeps the index given to the constructor, so that section is drawn and cloned.
        }

        public object Clone()
        {
            // Clones with the base color, which is already brown if no color was given, so a clone
            // draws in the same color.
            return new CADSelectDrawDesignLineSection(m_type,m_index, m_Color);
        }
        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            DrawDesignLineSection.Draw(Command, m_type, m_index, false);
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }

        string m_type;
        int m_index;
        Color m_color;
    }
}
