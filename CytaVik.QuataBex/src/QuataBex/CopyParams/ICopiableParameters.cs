/*
 * A contract that returns, for a given command, the names of its copiable parameters.
 */
using System.Collections.Generic;
using CytaVik.QuataBex;
namespace QuataBex.CopyParams
{
    public interface ICopiableParameters
    {
        List<string> GetCopiableParams(IQuataBex command);
    }
}
