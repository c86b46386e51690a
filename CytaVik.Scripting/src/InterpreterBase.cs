/*
 * Runs a flat list of commands in order, with if/elif/else/endif blocks, labels and gotos. Execute
 * checks labels, then calls ExecuteStep for each index. Plain commands go to the delegate given at
 * construction, while if commands call back into DoExecuteIf, which walks their block to the
 * matching endif and recurses into nested ifs. Each open block has an IfState on ExecStack, pushed
 * at its if and popped at its endif or on an error. A goto arrives as ExceptionInterpreterGoto;
 * ExecuteStep moves iPtr to the label and restores the if stack the label recorded, and the next
 * step resumes those blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace CytaVik.Scripting
{
    public class InterpreterBase : IInterpreter
    {
        /// <summary>
        /// Called for every plain command that runs, with ModeNone as its parameter; when it is
        /// null, such commands do nothing and count as success.
        /// </summary>
        protected InterpreterExecutionDelegate _interpreterExecutionDelegate = null;

        public IExecutionCommands ExecutionCommands { get; set; }
        public Stack<IfState> ExecStack { get; private set; }
        public IScriptingHost ScriptingHost { get; private set; }

        /// <summary>
        /// Wires this interpreter into the commands already in the list, so commands added to the
        /// list afterwards get no interpreter.
        /// </summary>
        public InterpreterBase(IScriptingHost iScriptingHost, IExecutionCommands executionCommands, InterpreterExecutionDelegate delegatedFunction)
        {
            ExecutionCommands = executionCommands;
            ExecStack = new Stack<IfState>();
            ScriptingHost = iScriptingHost;
            _interpreterExecutionDelegate += delegatedFunction;

            SetupCommands();
        }

        /// <summary>
        /// Gives every label, if and C# script command a back reference to this interpreter; a
        /// command that implements several of these interfaces gets the same value for each.
        /// </summary>
        private void SetupCommands()
        {
            for (int iPtr = 0; iPtr < ExecutionCommands.Count; iPtr++)
            {
                IScriptingCommand iScriptingCommand = ExecutionCommands[iPtr];
                
                if (iScriptingCommand as IInterpreterLabel != null)
                    (iScriptingCommand as IInterpreterLabel).Interpreter = this;
                
                if (iScriptingCommand as IInterpreterIf != null)
                    (iScriptingCommand as IInterpreterIf).Interpreter = this;
                
                if (iScriptingCommand as ICSharpScriptCode != null)
                    (iScriptingCommand as ICSharpScriptCode).Interpreter = this;
            }
        }

        /// <summary>
        /// Fails before running anything if a label name repeats or a goto has no label. The loop's
        /// iPtr++ runs after each step, so a step that leaves iPtr on an endif or a label resumes
        /// at the command after it.
        /// </summary>
        public bool Execute()
        {
            CheckLabels();

            for (int iPtr = 0; iPtr < ExecutionCommands.Count; iPtr++)
            {
                if (!ExecuteStep(ref iPtr, ScriptingHost))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The parameter shadows the ScriptingHost property; Execute passes that property, so open
        /// if blocks restored by a goto are resumed.
        /// </summary>
        public bool ExecuteStep(ref int iPtr, IScriptingHost ScriptingHost)
        {
            try
            {
                // With no open blocks, runs the command at iPtr with execution on; an if command
                // handles its whole block itself and leaves iPtr on its endif.
                if (ScriptingHost == null || ExecStack.Count == 0)
                {
                    if (!ExecuteCommand(ref iPtr, new ExecuteContextBase(true, new ExecutionDelegate(ExecuteCommand))))
                        return false;
                }
                else
                {
                    // With open if blocks, resumes the innermost one and keeps going until every
                    // block has reached its endif. iPtr is the next command to run, and the block
                    // moves on before it looks at a command, so it starts one back.
                    iPtr--;
                    do
                    {
                        // The if command saved at state.iPtr continues with its stored flags and
                        // pushes no new state; DoExecuteIf pops that state at the endif, so the
                        // next pass peeks the enclosing block.
                        IfState state = ExecStack.Peek();
                        (ExecutionCommands[state.iPtr] as IInterpreterIf).ExecuteRenew(ref iPtr, new ExecutionDelegate(ExecuteCommand));
                    }
                    while (ExecStack.Count > 0);
                }
            }
            catch (ExceptionInterpreterGoto exceptionGoto)
            {
                // Scans from the start and compares names exactly. iPtr is left on the label, so
                // Execute's increment continues after it and the label does not run again.
                iPtr = 0;
                while (iPtr < ExecutionCommands.Count)
                {
                    if (ExecutionCommands[iPtr] as IInterpreterLabel != null)
                    {
                        IInterpreterLabel iInterpreterLabel = ExecutionCommands[iPtr] as IInterpreterLabel;
                        if (iInterpreterLabel.Label == exceptionGoto.Message)
                        {
                            // A label that has not run yet has no snapshot, and the stack is then
                            // kept as the unwinding left it.
                            if (iInterpreterLabel.ExecStack != null)
                            {
                                // The label's copy is already reversed, so copying it again puts
                                // the innermost block back on top.
                                ExecStack = new Stack<IfState>(iInterpreterLabel.ExecStack);
                            }
                            return true;
                        }
                    }
                    iPtr++;
                }

                throw new ExceptionInterpreterMissingLabel(exceptionGoto.Message);
            }

            return true;
        }

        /// <summary>
        /// Dispatches one command: an if command runs its whole block itself; any other command
        /// reaches the delegate only when context.IsExecute is true, and otherwise is skipped and
        /// counts as success.
        /// </summary>
        private bool ExecuteCommand(ref int iPtr, ExecuteContextBase context)
        {
            if (ExecutionCommands[iPtr] as IInterpreterIf !=  null)
            {
                return (ExecutionCommands[iPtr] as IInterpreterIf).DoExecute( ref iPtr, context);
            }
            return context.IsExecute && _interpreterExecutionDelegate != null ? _interpreterExecutionDelegate(this, iPtr, IfEvaluationMode.ModeNone) : true;
        }

        /// <summary>
        /// Walks the block of the if at iPtr. bExecute says whether the enclosing code runs, and
        /// bCondition whether the current branch is selected. With bNotRenew it pushes a new
        /// IfState, while a resume passes false and reuses the top one. On return, iPtr is on the
        /// matching endif.
        /// </summary>
        public bool DoExecuteIf(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate executeCommand, bool bNotRenew = true)
        {
            int iPtrBegin = iPtr;
            bool bFoundEndif = false;
            
            if (bNotRenew)
                ExecStack.Push(new IfState(bExecute, bCondition, iPtrBegin));

            // Records whether any branch has been taken. Example: for if false, elif true, else,
            // the elif sets bCondition and this flag to true, so the else gets false. For if true,
            // the elif's Evaluate is skipped by the short-circuit, and both later branches get
            // false.
            bool bIsAnyConditionPrior = bCondition;
            try
            {
                // Stops one short of the end because the index is advanced before use; with 5
                // commands and the if at 2, indices 3 and 4 are examined.
                while (iPtr < ExecutionCommands.Count - 1)
                {
                    iPtr++;

                    if (ExecutionCommands[iPtr] as IInterpreterElse != null)
                    {
                        bCondition = !bIsAnyConditionPrior;
                        // The top entry belongs to this block, because nested blocks pop their own
                        // before returning; it is replaced so that a resume sees the new branch.
                        var state = ExecStack.Pop();
                        ExecStack.Push(new IfState(state.IsExecute, bCondition, state.iPtr));
                    }
                    else if (ExecutionCommands[iPtr] as IInterpreterElIf != null)
                    {
                        // In a block that is not running, the elif is not evaluated and bCondition
                        // keeps its value; commands stay skipped because bExecute is false.
                        if (bExecute)
                        {
                            bCondition = !bIsAnyConditionPrior && (ExecutionCommands[iPtr] as IInterpreterElIf).Evaluate();
                            var state = ExecStack.Pop();
                            ExecStack.Push(new IfState(state.IsExecute, bCondition, state.iPtr));
                            bIsAnyConditionPrior = bIsAnyConditionPrior ? bIsAnyConditionPrior : bCondition;
                        }
                    }
                    else if (ExecutionCommands[iPtr] as IInterpreterEndif != null)
                    {
                        bFoundEndif = true;
                        break;
                    }
                    else if (ExecutionCommands[iPtr] as IInterpreterIf != null)
                    {
                        // The nested if leaves iPtr on its own endif, so the scan continues after
                        // it.
                        if ((ExecutionCommands[iPtr] as IInterpreterIf).DoExecute(ref iPtr, new ExecuteContextBase(bCondition & bExecute, executeCommand)))
                            continue;
                        else
                            return false;
                    }
                    else if (ExecutionCommands[iPtr] as IInterpreterBracket != null)
                    {
                        // Else and endif are tested first, so only other bracket commands reach
                        // here.
                        throw new ExceptionInterpreterError("Unexpected Bracket");
                    }
                    else
                    {
                        // Plain commands run only in a selected branch of a running block, so the
                        // context passed on is always true.
                        if ((bCondition && bExecute) && !executeCommand(ref iPtr, new ExecuteContextBase(bExecute & bCondition, executeCommand)))
                            return false;
                    }
                }
            }
            catch (Exception e)
            {
                // A step exception leaves this block's IfState for ExecuteStep's resume path. Any
                // other exception, a goto included, pops it first, so the stack unwinds along with
                // the calls.
                if (e as ExceptionInterpreterStep != null)
                    throw e;

                ExecStack.Pop();
                throw e;
            }

            // The pop comes before the endif check, so a missing endif still removes this block's
            // state.
            ExecStack.Pop();

            if (!bFoundEndif)
                throw new ExceptionInterpreterError("Could not find EndIf for If: on line: " + iPtrBegin.ToString());

            return true;
        }

        /// <summary>
        /// The first pass collects label names and rejects a repeat; the second rejects any goto
        /// whose name is not among them. Names compare case-sensitively.
        /// </summary>
        public void CheckLabels()
        {
            HashSet<string> hashSet = new HashSet<string>();
            for (int iPtr = 0; iPtr < ExecutionCommands.Count; iPtr++)
            {
                if (ExecutionCommands[iPtr] as IInterpreterLabel != null)
                {
                    IInterpreterLabel iInterpreterLabel = ExecutionCommands[iPtr] as IInterpreterLabel;
                    if (hashSet.Contains(iInterpreterLabel.Label))
                        throw new ExceptionInterpreterDuplicatedLabel(iInterpreterLabel.Label);
                    hashSet.Add(iInterpreterLabel.Label);
                }
            }
            for (int iPtr = 0; iPtr < ExecutionCommands.Count; iPtr++)
            {
                if (ExecutionCommands[iPtr] as IInterpreterGoto != null)
                {
                    IInterpreterGoto iInterpreterGoto = ExecutionCommands[iPtr] as IInterpreterGoto;
                    if (!hashSet.Contains(iInterpreterGoto.Label))
                        throw new ExceptionInterpreterMissingLabel(iInterpreterGoto.Label);
                }
            }
        }
    }
}
