/*
 * Single-method contract for running work against an IExecutionManager.
 */
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    public interface IExecution
    {
        void Execute(IExecutionManager iExecutionManager);
    }
}
