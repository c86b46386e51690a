/*
 * Obtains the gauge-side CAD slice, and skips the work when the command dictionary already marks
 * that slice valid (an absent entry counts as false). Otherwise it returns GetSliceCADGaugeSide's
 * result. Draw delegates to DrawSliceGaugeSide in the command colour.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;


using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Cad;

using QuataBex.Properties;

namespace CytaVik.QuataBex
{
    class CADSelectSliceCADGaugeSide : CADSelectionDrawableCommand, IInteractiveCAD2
    {
        public CADSelectSliceCADGaugeSide(String errorMessage, Color color) : base(errorMessage, color) { }

        public override bool DoExecute()
        {
            // A slice already flagged valid counts as success without any further CAD interaction.
            if (((IDataDictionary)Command).Get<bool>(InternalDatatypeExtensions.SliceCADGaugeSideInfo(Command).Valid, false))
            {
                return true;
            }



            return CADSelectionManager.GetSliceCADGaugeSide();
        }

        public override void Draw()
        {
            CADSelectionManager.DrawSliceGaugeSide(m_Color);
        }


        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectSliceCADGaugeSide(ErrorMessageBase, m_Color);
        }
    }
}
