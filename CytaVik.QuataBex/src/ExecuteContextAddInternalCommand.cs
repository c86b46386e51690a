/*
 * Carries the flags for adding internal commands. Besides the base context's execute flag and
 * delegate, it records whether generation is requested and how If statements are evaluated, with
 * Always as the default mode.
 */
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Summary description for ExecuteContextAddInternalCommand.
	/// </summary>
	public class ExecuteContextAddInternalCommand : ExecuteContextBase
	{
		public bool IsGenerate { get; private set; }

		public IfEvaluationMode IfEvaluationMode { get; private set; }

		/// <summary>
		/// Private, so code outside the class must supply the flags through the public constructor.
		/// </summary>
		private ExecuteContextAddInternalCommand()
		{
		}

		public ExecuteContextAddInternalCommand(bool isExecute, bool isGenerate, ExecutionDelegate executeCommand,
			IfEvaluationMode ifEvaluationMode = IfEvaluationMode.Always)
			: base (isExecute, executeCommand)
		{
			IsGenerate = isGenerate;
			IfEvaluationMode = ifEvaluationMode;
		}
	} // endclass ExecuteContextAddInternalCommand
} // end namespace CytaVik.QuataBex
