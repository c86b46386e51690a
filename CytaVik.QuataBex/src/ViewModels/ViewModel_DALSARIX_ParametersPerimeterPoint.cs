/*
 * Exposes the perimeter point's definition-point distance. Setting it stores the value, raises the
 * change and calls the inherited RefreshPathLines. The ResetValues command restores the command's
 * default through that same setter.
 */
using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Parameter page of the perimeter point: the distance of its definition point.
    /// </summary>
    public class ViewModel_DALSARIX_ParametersPerimeterPoint : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_ParametersPerimeterPoint(QuataBex Command) : base(Command)
        {
            ValidProperties.Add("DP1DISTANCE");
        }

        public double DP1DISTANCE
        {
            get { return m_Command.Get<double>("DP1DISTANCE"); }
            set
            {
                m_Command.Set("DP1DISTANCE", value);
                OnPropertyChanged("DP1DISTANCE");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            // A new RelayCommand is built on each get, and its parameter p is ignored.
            get { return new RelayCommand(p => { DP1DISTANCE = m_Command.GetDefault<double>("DP1DISTANCE"); }); }
        }
    }
}
