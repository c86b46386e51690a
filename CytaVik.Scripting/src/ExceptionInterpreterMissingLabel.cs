/*
 * Raised when a goto names a label that no command carries, either by CheckLabels or by the jump
 * itself.
 */
using System;

namespace CytaVik.Scripting
{
    public class ExceptionInterpreterMissingLabel : Exception
    {
        public ExceptionInterpreterMissingLabel(string label) : base(label) { }
    }
}
