/*
 * Raised by CheckLabels when two label commands share a name; the message is that name.
 */
using System;

namespace CytaVik.Scripting
{
    public class ExceptionInterpreterDuplicatedLabel : Exception
    {
        public ExceptionInterpreterDuplicatedLabel(string label) : base(label) { }
    }
}
