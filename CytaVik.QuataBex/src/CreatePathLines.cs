/*
 * Extension that returns true only when the execution manager is non-null, implements
 * ICreatePathLines and reports IsCreatePathLines.
 */
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex {
    public static class CreatePathLines {
        public static bool IsExecutingCreatePathLines(this IExecutionManager i_ExecutionManager) {
            return (i_ExecutionManager != null && i_ExecutionManager is ICreatePathLines && (i_ExecutionManager as ICreatePathLines).IsCreatePathLines());
        }
    }
}
