/*
 * A goto command throws this to unwind execution; ExecuteStep catches it and jumps to the label
 * named in its message.
 */
using System;

namespace CytaVik.Scripting
{
    [Serializable()]
    public class ExceptionInterpreterGoto : Exception
    {
        public ExceptionInterpreterGoto(string label) : base(label) { }
    }
}
