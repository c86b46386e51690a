/*
 * Walks the toolkit execution commands in a pass that only reports command positions to the
 * interpreter's delegate. AddInternalCommands visits each index with a context asking for
 * generation in inactive mode; ExecIf entries generate according to their own IsGenerate and then
 * run DoExecute with the same context and the index by reference. Other commands generate
 * according to the context.
 */
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
  public class ExecInterpreter : InterpreterBase
  {
    public ExecInterpreter(IScriptingHost iScriptingHost, List<IExecutionToolkitCommand> executionCommands, InterpreterExecutionDelegate delegatedFunction)
      : base(iScriptingHost, new ToolkitExecutionCommands(executionCommands), delegatedFunction)
    { }

    public void AddInternalCommands()
    {
      for(int i=0;i<this.ExecutionCommands.Count;i++)
      {
        // i goes by reference, so ExecIf.DoExecute may move it; the loop's i++ then continues from
        // wherever it was left.
        this.AddInternalCommandsExecute(ref i, new ExecuteContextAddInternalCommand(true, true, AddInternalCommandsExecute, IfEvaluationMode.Inactive));
      }
    }

    private void AddInternalCommandsGenerate(int iPtr, IfEvaluationMode mode)
    {
      // With no delegate supplied, generation does nothing.
      if (_interpreterExecutionDelegate != null)
      {
        _interpreterExecutionDelegate(this, iPtr, mode);
      }
    }

    /// <summary>
    /// Contexts of any other type are ignored, and the result is true in every case.
    /// </summary>
    bool AddInternalCommandsExecute(ref int iPtr, ExecuteContextBase context)
    {
      if (context is ExecuteContextAddInternalCommand)
      {
        ExecuteContextAddInternalCommand internalContext = context as ExecuteContextAddInternalCommand;
        if (ExecutionCommands[iPtr] is ExecIf)
        {
          if ((ExecutionCommands[iPtr] as ExecIf).IsGenerate)
          {
            AddInternalCommandsGenerate(iPtr, IfEvaluationMode.Inactive);
          }
          (ExecutionCommands[iPtr] as ExecIf).DoExecute(ref iPtr, context);
        }
        else
        {
          if (internalContext.IsGenerate)
          {
            AddInternalCommandsGenerate(iPtr, internalContext.IfEvaluationMode);
          }
        }
      }
      return true;
    }
  }
}
