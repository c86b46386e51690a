/*
 * Wraps a CodeBlock as a selection command that invokes it with the owning command, always
 * succeeds and has no serialized form.
 */
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    internal class CADSelectCode : CADSelectionCommand, ICloneable
    {
        private CodeBlock CodeBlock { get; set; }

        public CADSelectCode(CodeBlock codeBlock)
        {
            this.CodeBlock = codeBlock;
        }

        public object Clone()
        {
            // The clone shares the same CodeBlock instance rather than a copy of it.
            return new CADSelectCode(this.CodeBlock);
        }

        public override bool DoExecute()
        {
            this.CodeBlock.Invoke(this.Command);
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
