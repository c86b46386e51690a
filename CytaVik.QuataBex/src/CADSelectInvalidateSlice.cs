/*
 * Marks a slice as not valid in the dictionary and clears the matching slice held by the CAD
 * selection manager. It always reports success.
 */
using System;
using System.Linq;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Cad;

namespace CytaVik.QuataBex
{
    class CADSelectInvalidateSlice : CADSelectionCommand
    {
        private BasicPoint m_Slice = null;

        public CADSelectInvalidateSlice(BasicPoint Slice) : base("")
        {
            m_Slice = Slice;
        }

        public override bool DoExecute()
        {
            CADSelectionManager.SetDictionaryValue(this.m_Slice.Valid, false);

            // The slice's Id decides which manager slice is cleared: an Id containing
            // SliceCADGaugeSide_ID clears SliceCADGaugeSide, and any other Id clears SliceCAD.
            if (m_Slice.Id.Contains("SliceCADGaugeSide_ID"))
                this.CADSelectionManager.SliceCADGaugeSide = null;
            else
                this.CADSelectionManager.SliceCAD = null; 
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectInvalidateSlice(m_Slice.Id);
        }
    }
}
