/*
 * Acts as a scripted conditional in the command list. Its formula is turned into a C# return
 * statement, and the interpreter's scripting host evaluates it. Branch control is delegated to the
 * interpreter's DoExecuteIf with the resulting truth value. The parameterless DoExecute does
 * nothing and reports success; the real work happens in the overload that takes an instruction
 * pointer and execution context.
 */
using System;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class CADSelectIf : CADSelectionCommand, ICSharpScriptCode, ICloneable, IInterpreterIf
    {
        public IInterpreter Interpreter { get; set; }
        private string Formula { get; set; }

        public CADSelectIf(string Formula)
        {
            this.Formula = Formula;
        }

        public bool Evaluate()
        {
            return Interpreter.ScriptingHost.RunScript(this);
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlCADSelectIf(Formula);
        }

        public object Clone()
        {
            // Only the formula is copied; Interpreter and Ordinal are left unset on the clone.
            return new CADSelectIf(Formula);
        }

        public bool DoExecute(ref int iPtr, ExecuteContextBase context)
        {
            // When the context is not executing, the condition counts as true without running the
            // script, so formulas inside skipped blocks are never evaluated.
            var Truth = !context.IsExecute || Evaluate();
            return Execute(ref iPtr, context.IsExecute, Truth, context.ExecuteCommand);
        }

        public void ExecuteRenew(ref int iPtr,
                                 ExecutionDelegate executeCommand
                                )
        {
            // Renewal reuses the execution and condition flags on the top of the interpreter's
            // if-stack. It passes bNotRenew as false so the interpreter can tell it apart from a
            // first evaluation.
            IfState I = Interpreter.ExecStack.Peek();
            DoExecute(ref iPtr, I.IsExecute, I.IsCondition, executeCommand, false);
        }

        bool Execute(ref int iPtr,
                        bool bExecute,
                        bool bCondition,
                        ExecutionDelegate executeCommand
                    )
        {
            return DoExecute(ref iPtr, bExecute, bCondition, executeCommand);
        }

        bool DoExecute(ref int iPtr,
                       bool bExecute,
                       bool bCondition,
                       ExecutionDelegate executeCommand,
                       bool bNotRenew = true
                      )
        {
            return Interpreter.DoExecuteIf(ref iPtr, bExecute, bCondition, executeCommand, bNotRenew);
        }

        public int Ordinal { get; set; }

        public string Code
        {
            get
            {
                // The translated formula is written back into Formula, so each read of Code
                // translates the previously translated text again.
                Formula = FormulaUtils.TranslateFormula(Command, Formula);
                return "return " + Formula + ";";
            }
        }
    }
}
