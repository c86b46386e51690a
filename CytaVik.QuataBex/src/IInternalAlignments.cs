using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Use this interface to manage commands which can create an alignment
	/// </summary>
	public interface IInternalAlignments
	{
		/// <summary>
		/// Method for resetting to initial alignment
		/// </summary>
		/// <param name="Command">IQuataBex</param>
		void Reset(IQuataBex Command);

		/// <summary>
		/// Method for adding an alignment
		/// </summary>
		/// <param name="Name">string</param>
		/// <param name="TransformMachineToPart">Transform</param>
		/// <param name="TransformCadToPart">Transform</param>
		void AddAlignment(string Name, Transform TransformMachineToPart, Transform TransformCadToPart);

		/// <summary>
		/// Method for adding a recall coordinate system
		/// </summary>
		/// <param name="Name">string</param>
		void AddRecallCS(string Name);

		/// <summary>
		/// Method for adding a feature
		/// </summary>
		/// <param name="Name">string</param>
		void AddFeature(string Name);

		/// <summary>
		/// Method for returning an alignment from a feature
		/// </summary>
		/// <param name="Name">string</param>
		/// <returns></returns>
		IAlignment GetAlignmentForFeature(string Name);

		/// <summary>
		/// Returns iTransform of cad to the current DCS
		/// </summary>
		ITransform CurrentCADToPart { get; }

		/// <summary>
		/// Returns iTransform of master to the current DCS
		/// </summary>
		ITransform CurrentMachineToPart { get; }

		/// <summary>
		/// Method for adding a command
		/// </summary>
		/// <param name="name">string</param>
		/// <param name="cmd">IToolkitCommand</param>
		void AddCommand(string name, IToolkitCommand cmd);

		/// <summary>
		/// Returns an IToolkitCommand from the Command List
		/// </summary>
		/// <param name="name">string</param>
		/// <returns></returns>
		IToolkitCommand GetCommand(string name);

		/// <summary>
		/// Method for transforming a point with the alignment from a feature
		/// </summary>
		/// <param name="FeatureName">string</param>
		/// <param name="i_pt">Point3</param>
		/// <returns></returns>
		Point3 TransformPoint(string FeatureName, Point3 i_pt);

		/// <summary>
		/// Method for transforming a vector with the alignment from a feature
		/// </summary>
		/// <param name="FeatureName">string</param>
		/// <param name="i_vec">Point3</param>
		/// <returns></returns>
		Point3 TransformVector(string FeatureName, Point3 i_vec);
	}

}
