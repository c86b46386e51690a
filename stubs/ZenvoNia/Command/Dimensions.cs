// Stand-in for the ZenvoNia host SDK: dimension commands.
using CytaVik.Toolkit.Command.Alignments;

namespace CytaVik.Toolkit.Command.Dimensions
{
    /// <summary>
    /// A dimension: the values "Nominal", "PlusTolerance", "MinusTolerance" and "Dim_Measured"
    /// are set in its data dictionary.
    /// </summary>
    public interface IDimension : IToolkitCommand
    {
        void SetToggleString(int value, int fieldType);

        /// <summary>Computes the measured value and the deviation in the given alignment.</summary>
        void Evaluate(IAlignment alignment);
    }

    /// <summary>
    /// A dimension info box: shows the dimensions of the feature named in "Feature1".
    /// </summary>
    public interface IDimInfo : IToolkitCommand
    {
        void SetToggleString(int value, int fieldType);

        /// <summary>Evaluates and draws the box; answers the graphic id.</summary>
        int EvaluateAndDraw();
    }
}
