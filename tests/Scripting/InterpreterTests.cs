/*
 * Tests SimpleInterpreter on scripts made of labels, gotos, formulas and nested if/else blocks by
 * checking the values left in a SimpleScriptingHost. Each test builds a command list and passes it
 * to Host, which gives a host with int properties X and Y set to zero. It then runs the list
 * through Run, which executes whichever command the interpreter's pointer names. The last test
 * expects specific exceptions for scripts with broken structure.
 */
using System;
using System.Collections.Generic;
using CytaVik.Scripting;
using CytaVik.Scripting.Simple;
using Xunit;

namespace CytaVik.Tests.Scripting
{
    public class InterpreterTests
    {
        /// <summary>
        /// Of the given commands, only those that are ICSharpScriptCode go into ScriptCommandList,
        /// so Host() with no arguments yields a host that has just X and Y.
        /// </summary>
        private static SimpleScriptingHost Host(params IScriptingCommand[] commands)
        {
            var host = new SimpleScriptingHost();
            host.ScriptingProperties["X"] = typeof(int);
            host.ScriptingProperties["Y"] = typeof(int);
            host.Set("X", 0);
            host.Set("Y", 0);
            foreach (var c in commands)
                if (c is ICSharpScriptCode code)
                    host.ScriptCommandList.Add(code);
            return host;
        }

        private static bool Run(SimpleScriptingHost host, List<IScriptingCommand> commands)
        {
            // The callback runs the command at index iPtr of the interpreter's ExecutionCommands,
            // and Run returns whatever Execute reports.
            var interpreter = new SimpleInterpreter(host, commands, (i, iPtr, p) => i.ExecutionCommands[iPtr].DoExecute());
            return interpreter.Execute();
        }

        [Fact]
        public void ScriptWithNestedIfLabelsAndGotoReachesHostValues()
        {
            var commands = new List<IScriptingCommand>
            {
                new SimpleLabel("loop"),
                new SimpleFormula("X = X + 1"),
                new SimpleIf("X < 3"),
                    new SimpleGoto("loop"),
                new SimpleEndif(),
                new SimpleIf("X == 3"),
                    new SimpleIf("Y > 0"),
                        new SimpleFormula("Y = 100"),
                    new SimpleElse(),
                        new SimpleFormula("Y = X * 10"),
                    new SimpleEndif(),
                new SimpleElse(),
                    new SimpleFormula("Y = -1"),
                new SimpleEndif(),
                new SimpleCodeIf(i => (int)i.ScriptingHost.Get("Y") == 30),
                    new SimpleCode(() => { }),
                new SimpleEndif(),
            };
            // The host is built from the list before the swap below, which replaces the
            // second-to-last entry, the empty SimpleCode, with one that records that it ran.
            var host = Host(commands.ToArray());
            bool ran = false;
            commands[commands.Count - 2] = new SimpleCode(() => ran = true);

            // Tracing it, the loop raises X to 1, 2 and 3. At 3 the outer if holds and Y > 0 fails
            // because Y is 0, so the inner else sets Y = 3 * 10 = 30. That makes the final code-if
            // true and runs the recording code.
            Assert.True(Run(host, commands));
            Assert.Equal(3, host.Get("X"));
            Assert.Equal(30, host.Get("Y"));
            Assert.True(ran);
        }

        /// <summary>
        /// A goto to a label inside two open if blocks resumes both: the outer block's else stays
        /// skipped.
        /// </summary>
        [Fact]
        public void GotoToALabelInsideIfBlocksKeepsTheirElseSkipped()
        {
            var commands = new List<IScriptingCommand>
            {
                new SimpleCodeIf(i => true),
                    new SimpleCodeIf(i => true),
                        new SimpleLabel("loop"),
                        new SimpleFormula("X = X + 1"),
                    new SimpleEndif(),
                    new SimpleIf("X < 3"),
                        new SimpleGoto("loop"),
                    new SimpleEndif(),
                new SimpleElse(),
                    new SimpleFormula("Y = -1"),
                new SimpleEndif(),
            };
            var host = Host(commands.ToArray());

            // While X is below 3, each pass jumps back to the label, so X stops at 3 after two
            // gotos, and a Y still at 0 is the check on the outer else.
            Assert.True(Run(host, commands));
            Assert.Equal(3, host.Get("X"));
            Assert.Equal(0, host.Get("Y"));
        }

        /// <summary>
        /// The label keeps the branch it ran in, though the block's else was reached after it.
        /// </summary>
        [Fact]
        public void GotoFromAfterAnIfBlockReentersTheBranchOfItsLabel()
        {
            var commands = new List<IScriptingCommand>
            {
                new SimpleCodeIf(i => true),
                    new SimpleLabel("again"),
                    new SimpleFormula("X = X + 1"),
                new SimpleElse(),
                    new SimpleFormula("Y = Y - 1"),
                new SimpleEndif(),
                new SimpleIf("X < 3"),
                    new SimpleGoto("again"),
                new SimpleEndif(),
            };
            var host = Host(commands.ToArray());

            // X reaches 3 after two jumps to "again", and a Y of 0 shows that Y = Y - 1 never ran
            // on any pass.
            Assert.True(Run(host, commands));
            Assert.Equal(3, host.Get("X"));
            Assert.Equal(0, host.Get("Y"));
        }

        [Fact]
        public void InterpreterRejectsBrokenStructure()
        {
            var host = Host();
            // In order, these cases are a label defined twice, a goto whose label does not exist,
            // an if never closed by an endif, and a foreign bracket type placed between an if and
            // its endif.
            Assert.Throws<ExceptionInterpreterDuplicatedLabel>(() => Run(host, new List<IScriptingCommand> { new SimpleLabel("a"), new SimpleLabel("a") }));
            Assert.Throws<ExceptionInterpreterMissingLabel>(() => Run(host, new List<IScriptingCommand> { new SimpleGoto("nowhere") }));
            Assert.Throws<ExceptionInterpreterError>(() => Run(host, new List<IScriptingCommand> { new SimpleCodeIf(i => true), new SimpleCode(() => { }) }));
            Assert.Throws<ExceptionInterpreterError>(() => Run(host, new List<IScriptingCommand> { new SimpleCodeIf(i => true), new Bracket(), new SimpleEndif() }));
        }

        /// <summary>
        /// This is a bracket type of its own, distinct from the if, else and endif commands, and it
        /// is used above to break the block structure.
        /// </summary>
        private class Bracket : SimpleBracket, IInterpreterBracket { }
    }
}
