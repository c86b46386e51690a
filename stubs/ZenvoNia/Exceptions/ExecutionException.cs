// Stand-in for the ZenvoNia host SDK: the error that stops a part-program run.
using System;

namespace CytaVik.Toolkit.Exceptions
{
    /// <summary>
    /// Thrown by a command or the machine to stop the run with a message.
    /// </summary>
    public class ExecutionException : Exception
    {
        public ExecutionException(string message)
            : base(message)
        {
        }
    }
}
