/*
 * Exposes a caller's list of CAD selection commands through the IExecutionCommands indexer and
 * count; the list is held by reference, so later changes to it show through.
 */
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
  public class CADManagerExecutionCommands : IExecutionCommands
  {
    private List<ICADSelectionCommand> m_list;

    public CADManagerExecutionCommands(List<ICADSelectionCommand> executionCommands)
    {
      this.m_list = executionCommands;
    }

    public IScriptingCommand this[int index]
    {
      get { return this.m_list[index]; }
    }

    public int Count { get { return this.m_list.Count; } }
  }
}
