/*
 * Reports a malformed if block: a stray bracket command, or an if with no endif.
 */
using System;

namespace CytaVik.Scripting
{
    public class ExceptionInterpreterError : Exception
    {
        public ExceptionInterpreterError(string label) : base(label) { }
    }
}
