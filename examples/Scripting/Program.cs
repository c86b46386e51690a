/*
 * Declares four typed script properties on a host, seeds them, and builds a labelled loop plus an
 * if/else classification as a command list. An interpreter then runs the list and prints each
 * property.
 */
using System;
using System.Collections.Generic;
using CytaVik.Scripting;
using CytaVik.Scripting.Simple;

// Sums 1..N with a label and a goto, then classifies the sum with if/else.
var host = new SimpleScriptingHost();
host.ScriptingProperties["N"] = typeof(int);
host.ScriptingProperties["I"] = typeof(int);
host.ScriptingProperties["Sum"] = typeof(int);
host.ScriptingProperties["Size"] = typeof(string);
// N comes from the first command-line argument, or 5 without one; int.Parse throws on non-numeric
// text.
host.Set("N", args.Length > 0 ? int.Parse(args[0]) : 5);
host.Set("I", 0);
host.Set("Sum", 0);
host.Set("Size", "");

var commands = new List<IScriptingCommand>
{
    new SimpleLabel("next"),
    new SimpleFormula("I = I + 1"),
    new SimpleFormula("Sum = Sum + I"),
    new SimpleIf("I < N"),
        new SimpleGoto("next"),
    new SimpleEndif(),
    new SimpleIf("Sum > 20"),
        new SimpleFormula("Size = \"large\""),
    new SimpleElse(),
        new SimpleFormula("Size = \"small\""),
    new SimpleEndif(),
};
// Only commands implementing ICSharpScriptCode are registered with the host; the interpreter still
// gets the full list.
foreach (var command in commands)
    if (command is ICSharpScriptCode code)
        host.ScriptCommandList.Add(code);

// With N = 5 the loop ends at I = 5 and Sum = 15, which is not above 20, so Size becomes "small".
var interpreter = new SimpleInterpreter(host, commands, (i, iPtr, p) => i.ExecutionCommands[iPtr].DoExecute());
Console.WriteLine("Execute: " + interpreter.Execute());
foreach (var key in host.ScriptingProperties.Keys)
    Console.WriteLine(key + " = " + host.Get(key));
