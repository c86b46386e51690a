/*
 * Derives X, Y and Z tolerances from the owner's RT tolerances, writes them into the command, and
 * tracks whether the stored axis tolerances still match the derived ones. The owner supplies the
 * command, the key names, the RT tolerances, the vectors and the enabling flag. IsValviviaMethod
 * picks the formula: one scales the tolerance by the report vector component, the other divides it
 * by the theoretical vector component. Update writes the values, and IsCalculated compares the
 * stored values against them.
 */
using System;
using System.Linq;
using QuataBex.Properties;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels
{
  public class CalculateToleranceXYZByRT
  {
    ICalculateToleranceXYZByRT _owner;
    bool _isCalculated;

    public CalculateToleranceXYZByRT(ICalculateToleranceXYZByRT owner)
    {
      _owner = owner;
      // The flag is copied from the command once, here. Later changes to the command's flag are
      // not seen unless this property is set.
      IsValviviaMethod = _owner.Command.IsValvivia;

      Point3 lowerTolerance = new Point3(
        _owner.Command.Get<double>(_owner.FeatureInfo.LowerToleranceX),
        _owner.Command.Get<double>(_owner.FeatureInfo.LowerToleranceY),
        _owner.Command.Get<double>(_owner.FeatureInfo.LowerToleranceZ));

      Point3 upperTolerance = new Point3(
        _owner.Command.Get<double>(_owner.FeatureInfo.UpperToleranceX),
        _owner.Command.Get<double>(_owner.FeatureInfo.UpperToleranceY),
        _owner.Command.Get<double>(_owner.FeatureInfo.UpperToleranceZ));

      // Starts true only when all six stored values already equal the values computed now, for
      // example after an earlier Update.
      _isCalculated = (lowerTolerance == this.LowerTolerance) && (upperTolerance == this.UpperTolerance);

    }
    public bool IsValviviaMethod { get; set; }

    /// <summary>
    /// Gets and sets the calc xyz from rt flag
    /// </summary>
    public bool IsCalculated
    {
      //Check if _isCalculated hasnt been reset
      //if its been reset double check the values that might have been set by hand
      get
      {
        Point3 lowerTolerance = new Point3(
          _owner.Command.Get<double>(_owner.FeatureInfo.LowerToleranceX),
          _owner.Command.Get<double>(_owner.FeatureInfo.LowerToleranceY),
          _owner.Command.Get<double>(_owner.FeatureInfo.LowerToleranceZ));

        Point3 upperTolerance = new Point3(
          _owner.Command.Get<double>(_owner.FeatureInfo.UpperToleranceX),
          _owner.Command.Get<double>(_owner.FeatureInfo.UpperToleranceY),
          _owner.Command.Get<double>(_owner.FeatureInfo.UpperToleranceZ));

        // Any mismatch, such as a hand-edited axis tolerance, clears the flag. It is never set
        // back to true here, only by the setter or by a new instance.
        if (!(lowerTolerance == this.LowerTolerance && upperTolerance == this.UpperTolerance))
        {
          _isCalculated = false;
        }

        return _isCalculated;
      }
      set
      {
        _isCalculated = value;
      }
    }

    /// <summary>
    /// Example: tolerance 0.5 with component -0.6 gives |-0.6| * 0.5 = 0.3. Results are rounded to
    /// three decimals.
    /// </summary>
    static double Tolerance1(double toleranceRT, double axisReportVectorComponent)
    {
      return Math.Round(Math.Abs(axisReportVectorComponent) * toleranceRT, 3);
    }

    static double Tolerance2(double toleranceRT, double axisVectorComponent)
    {
      // Dividing by the absolute component widens the tolerance for small components. A zero
      // component would divide by zero, so it takes the cap of 10 * tolerance directly.
      double divideToleranceRT = (axisVectorComponent == 0) ? 10 * toleranceRT : toleranceRT / Math.Abs(axisVectorComponent);

      // The cap keeps the sign of the tolerance. For 0.2, component 0.5 gives 0.4, under the cap
      // of 2.0, while component 0.01 gives 20, which is cut to 2.0. For -0.2, Max keeps -0.4 and
      // cuts -20 to -2.0.
      if (toleranceRT >= 0)
      {
        return Math.Round(Math.Min(divideToleranceRT, 10 * toleranceRT), 3);
      }

      return Math.Round(Math.Max(divideToleranceRT, 10 * toleranceRT), 3);
    }

    /// <summary>
    /// Gets the lower tolerance for x, y and z axis
    /// </summary>
    public Point3 LowerTolerance
    {
      get
      {
        if (IsValviviaMethod == false)
        {
          return new Point3(
            Tolerance1(_owner.MINUSTOL_RT, _owner.THEOREPORTVECTORX),
            Tolerance1(_owner.MINUSTOL_RT, _owner.THEOREPORTVECTORY),
            Tolerance1(_owner.MINUSTOL_RT, _owner.THEOREPORTVECTORZ));
        }

        return new Point3(
          Tolerance2(_owner.MINUSTOL_RT, _owner.THEOVECTORX),
          Tolerance2(_owner.MINUSTOL_RT, _owner.THEOVECTORY),
          Tolerance2(_owner.MINUSTOL_RT, _owner.THEOVECTORZ));
      }
    }

    /// <summary>
    /// Gets the upper tolerance for x, y and z axis
    /// </summary>
    public Point3 UpperTolerance
    {
      get
      {
        if (IsValviviaMethod == false)
        {
          return new Point3(
            Tolerance1(_owner.PLUSTOL_RT, _owner.THEOREPORTVECTORX),
            Tolerance1(_owner.PLUSTOL_RT, _owner.THEOREPORTVECTORY),
            Tolerance1(_owner.PLUSTOL_RT, _owner.THEOREPORTVECTORZ));
        }

        return new Point3(
          Tolerance2(_owner.PLUSTOL_RT, _owner.THEOVECTORX),
          Tolerance2(_owner.PLUSTOL_RT, _owner.THEOVECTORY),
          Tolerance2(_owner.PLUSTOL_RT, _owner.THEOVECTORZ));
      }
    }

    /// <summary>
    /// Update the command's upper and lower tolerance in x, y  and z axis
    /// </summary>
    public void Update()
    {
      // Does nothing unless the owner's flag is set. Each property is read once, so all six writes
      // come from one calculation.
      if (_owner.CALCULATETOLXYZBYRT)
      {
        Point3 lowerTolerance = LowerTolerance;
        Point3 upperTolerance = UpperTolerance;

        _owner.Command.Set(_owner.FeatureInfo.LowerToleranceX, lowerTolerance.X);
        _owner.Command.Set(_owner.FeatureInfo.LowerToleranceY, lowerTolerance.Y);
        _owner.Command.Set(_owner.FeatureInfo.LowerToleranceZ, lowerTolerance.Z);

        _owner.Command.Set(_owner.FeatureInfo.UpperToleranceX, upperTolerance.X);
        _owner.Command.Set(_owner.FeatureInfo.UpperToleranceY, upperTolerance.Y);
        _owner.Command.Set(_owner.FeatureInfo.UpperToleranceZ, upperTolerance.Z);
      }

    }
  }
}
