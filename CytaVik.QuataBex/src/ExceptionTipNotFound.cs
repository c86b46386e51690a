/*
 * Exception that carries a tip name and reports it in its Message as "Tip: <name> is not found".
 */
using System;

namespace CytaVik.QuataBex
{
    [Serializable]
    public class ExceptionTipNotFound : Exception
    {
        public ExceptionTipNotFound(string Tip)
            : base(Tip)
        {
        }

        public override string Message
        {
            get
            {
                return "Tip: " + base.Message + " is not found";
            }
        }
    }
}
