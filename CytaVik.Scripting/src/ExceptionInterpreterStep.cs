/*
 * DoExecuteIf lets this exception pass without popping the if stack, so open blocks stay recorded.
 */
using System;

namespace CytaVik.Scripting
{
    public class ExceptionInterpreterStep : Exception
    {
        public ExceptionInterpreterStep() : base("") { }
    }
}
