/*
 * Builds an interpreter over CAD selection commands by wrapping them in
 * CADManagerExecutionCommands for the base class, and keeps the execute flag given at
 * construction, read-only afterwards.
 */
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
  public class CADSelectInterpreter : InterpreterBase
  {
    public CADSelectionManagerExecuteFlag Flag { get; private set; }
    public CADSelectInterpreter(IScriptingHost iScriptingHost, List<ICADSelectionCommand> executionCommands, InterpreterExecutionDelegate delegatedFunction, 
                                CADSelectionManagerExecuteFlag flag)
      : base(iScriptingHost, new CADManagerExecutionCommands(executionCommands), delegatedFunction)
    {
      this.Flag = flag;
    }
  }
}
