/*
 * Opens a conditional block, evaluates its C# formula through the scripting host and drives how
 * the commands up to the matching endif are executed or turned into internal commands. In a normal
 * run, DoExecute hands the condition to the interpreter's DoExecuteIf. In an add-internal-commands
 * context it calls AddInternalCommands instead. That method walks the interpreter's command list
 * from iPtr, tracks the active branch through else-if and else, and hands nested ifs to the
 * supplied delegate. IsGenerate decides whether commands in branches not taken are still
 * generated; it is either a fixed flag or a second condition evaluated on each read.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Scripting.Simple;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    public class ExecIf : IExecutionToolkitCommand, ICSharpScriptCodeOrdinal, IInterpreterIf

    {
        public IQuataBex Command { protected get; set; }
        public IExecutionManager ExecutionManager { protected get; set; }
        public IInternalCommandListCreator InternalCommandCreator { protected get; set; }
        public IInterpreter Interpreter { get; set; }
        protected string m_Formula;

        /// <summary>
        /// Fixed generate flag, used only when no alternative condition was given.
        /// </summary>
        private bool _IsGenerate = false;
        private string m_ConditionForGenerate = null;
        public bool IsGenerate
        {
            get
            {
                // A new SimpleCondition is built and run on every read, so the value follows the
                // current data. It is evaluated with Ordinal2 rather than Ordinal.
                if (m_ConditionForGenerate != null)
                {
                    return new SimpleCondition(m_ConditionForGenerate) { Ordinal = Ordinal2, Interpreter = this.Interpreter }.DoExecute();
                }
                else
                {
                    return _IsGenerate;
                }
            }
            private set
            {
                _IsGenerate = value;
            }
        }

        public ExecIf(string Formula, bool Generate = true)
        {
            m_Formula = Formula;
            IsGenerate = Generate;
        }
        /// <summary>
        /// With this constructor, IsGenerate depends on alternativeCondition, which is evaluated
        /// through Ordinal2.
        /// </summary>
        public ExecIf(string Formula, string alternativeCondition)
        {
            m_Formula = Formula;
            m_ConditionForGenerate = alternativeCondition;
        }


        public bool Evaluate()
        {
            return Interpreter.ScriptingHost.RunScript(this);
        }
        public bool DoExecute()
        {
            return true;
        }

        public bool DoExecute(ref int iPtr, ExecuteContextBase context)
        {
            // Special Case for Synchro Commands
            if (context is ExecuteContextAddInternalCommand)
            {
                // In this context the block is walked for internal command creation, and the
                // result is always true.
                var Ctxt = context as ExecuteContextAddInternalCommand;
                AddInternalCommands(ref iPtr, context.IsExecute, Ctxt.IsGenerate, context.ExecuteCommand);
                return true;
            }

            // Outside execution the formula is not run, and the condition counts as true.
            bool condition = (context.IsExecute ? Evaluate() : true);
            return Execute(ref iPtr, context.IsExecute, condition, context.ExecuteCommand);
        }


        public void ExecuteRenew(ref int iPtr, ExecutionDelegate ExecuteCommand)
        {
            // Re-runs with the state on top of the interpreter's if stack, passing false for
            // bNotRenew.
            IfState state = Interpreter.ExecStack.Peek();
            DoExecute(ref iPtr, state.IsExecute, state.IsCondition, ExecuteCommand, false);
        }
        private bool Execute(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate ExecuteCommand)
        {
            return DoExecute(ref iPtr, bExecute, bCondition, ExecuteCommand);
        }

        private bool DoExecute(ref int iPtr, bool bExecute, bool bCondition, ExecutionDelegate ExecuteCommand, bool bNotRenew = true)
        {
            return this.Interpreter.DoExecuteIf(ref iPtr, bExecute, bCondition, ExecuteCommand, bNotRenew);
        }
        
        public void AddInternalCommands(ref int iPtr, bool bExecute, bool bGenerate, ExecutionDelegate AddInternalCommandsExecute)
        {

            // The starting branch value is the formula result when executing. Otherwise it is
            // IsGenerate when the caller generates, and false if not.
            bool b = (bExecute) ? Evaluate() : (bGenerate ? IsGenerate : false);
            // Commands in branches that are not taken are generated only if both this if and the
            // caller generate.
            bool bGenerateAdd = (IsGenerate && bGenerate);
            IfEvaluationMode Mode = IfEvaluationMode.If;
            // bAnyTrue records whether any branch so far was true, so later else-if and else
            // branches are skipped once one has matched.
            bool bAnyTrue = b;
            // Each pass advances iPtr by one. The loop stops at the last command, or returns at an
            // endif and leaves iPtr on it.
            while (iPtr < Interpreter.ExecutionCommands.Count - 1)
            {
                iPtr += 1;
                if (Interpreter.ExecutionCommands[iPtr] is ExecElse)
                {
                    // Previous Condition
                    if (bGenerateAdd)
                    {
                        // When generating, the delegate is called twice: once with the mode of the
                        // branch just ending, then with None for the branch starting.
                        AddInternalCommandsExecute(ref iPtr,
                            new ExecuteContextAddInternalCommand(bExecute, bGenerateAdd, AddInternalCommandsExecute,
                                Mode));
                        // New Condition
                        AddInternalCommandsExecute(ref iPtr,
                            new ExecuteContextAddInternalCommand(bExecute, bGenerateAdd, AddInternalCommandsExecute,
                                IfEvaluationMode.None));
                    }

                    if (bExecute)
                    {
                        // Else is taken only if no earlier branch was true; when not executing, b
                        // keeps its previous value.
                        b = !bAnyTrue;
                    }
                    Mode = IfEvaluationMode.Else;
                }
                else if (Interpreter.ExecutionCommands[iPtr] is ExecElif)
                {
                    // Previous Condition
                    if (bGenerateAdd)
                    {
                        AddInternalCommandsExecute(ref iPtr,
                            new ExecuteContextAddInternalCommand(bExecute, bGenerateAdd, AddInternalCommandsExecute,
                                Mode));
                        // New Condition
                        AddInternalCommandsExecute(ref iPtr,
                            new ExecuteContextAddInternalCommand(bExecute, bGenerateAdd, AddInternalCommandsExecute,
                                IfEvaluationMode.None));
                    }
                    
                    if (bExecute)
                    {
                        // An else-if formula is evaluated only while no branch has matched. With
                        // the if false and the else-if true, b becomes true here, and a later else
                        // gets b = false.
                        b = (!bAnyTrue && (Interpreter.ExecutionCommands[iPtr] as IInterpreterElIf).Evaluate());
                        bAnyTrue = bAnyTrue || b;
                    }
                    Mode = IfEvaluationMode.ElseIf;

                }
                else if (Interpreter.ExecutionCommands[iPtr] is ExecEndif)
                {
                    if (bGenerateAdd)
                    {
                        AddInternalCommandsExecute(ref iPtr,
                            new ExecuteContextAddInternalCommand(bExecute, bGenerateAdd, AddInternalCommandsExecute,
                                Mode));
                    }
                    Mode = IfEvaluationMode.None;
                    // Mode returns to None and the walk ends at this endif.
                    return;
                }
                else if (Interpreter.ExecutionCommands[iPtr] is ExecIf)
                {
                    // A nested if executes only if this branch is true and executing. It generates
                    // if this branch is true or this if generates. iPtr is passed by reference, so
                    // the walk resumes wherever the nested call leaves it.
                    AddInternalCommandsExecute(ref iPtr,
                        new ExecuteContextAddInternalCommand(b & bExecute, b || (this.IsGenerate),
                            AddInternalCommandsExecute, IfEvaluationMode.None));
                }
                else if (Interpreter.ExecutionCommands[iPtr] is ExecBracket)
                {
                    // ExecElse and ExecEndif are matched above, so any other bracket type here is
                    // rejected.
                    throw new Exception("Unexpected Bracket");
                }
                else 
                {
                    // Commands in the active branch are always passed on, with the caller's
                    // generate flag.
                    if (b)
                    {
                        AddInternalCommandsExecute(ref iPtr,
                            new ExecuteContextAddInternalCommand(b & bExecute, bGenerate, AddInternalCommandsExecute));
                    }
                    else
                    {                        
                        // When the condition fails, a command is only added if generating is on
                        // and it is not a comment, a text output or a dimension
                        if (
                                bGenerateAdd
                                &&
                                ! (Interpreter.ExecutionCommands[iPtr] is ExecComment)
                                &&
                                ! (Interpreter.ExecutionCommands[iPtr] is ExecTextToOutput)
                                &&
                                ! (Interpreter.ExecutionCommands[iPtr] is ExecDimension)
                           )

                        { 
                            AddInternalCommandsExecute(ref iPtr, new ExecuteContextAddInternalCommand(b & bExecute, bGenerate, AddInternalCommandsExecute));
                        }
                    }
                }
            }
        }

        public void AddCommandToInternalList(bool CreatePCDCommands)
        {
            // Emitted with the raw formula text and a false first flag, whatever CreatePCDCommands
            // is.
            InternalCommandCreator.AddIf(false, m_Formula);
        }

        public int Ordinal { get; set; }
        /// <summary>
        /// Ordinal passed to the SimpleCondition that evaluates the alternative generate condition.
        /// </summary>
        public int Ordinal2 { get; set; }

        public string Code
        {
            get { return "return " + m_Formula + ";"; }
        }
        public string Code2
        {
            get
            {
                // Null when IsGenerate is a fixed flag; otherwise the alternative condition is
                // wrapped the same way as Code.
                if (m_ConditionForGenerate == null)
                    return null;
                return "return " + m_ConditionForGenerate + ";";
            }
        }

        public XmlAddToList ToSerializable()
        {
            // Stores the value IsGenerate has at this moment; the alternative condition text is
            // not written.
            return new XmlExecIf(m_Formula, this.IsGenerate);
        }
    }
}
