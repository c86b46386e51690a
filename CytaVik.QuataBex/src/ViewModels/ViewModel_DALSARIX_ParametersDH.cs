/*
 * Exposes five numeric path parameters as bindable double properties. Each is read and written
 * through the command object's key-value store under a mixed-case key, while the property and its
 * ValidProperties entry use the upper-case name. Every setter stores the value, raises the change
 * notification, and then calls RefreshPathLines so the path display follows the new value.
 * ResetValues writes each stored default back through the same setters.
 */
using System.Windows.Input;

using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_DALSARIX_ParametersDH : ViewModel_VWMP_Parameter_Base
    {
        public ViewModel_DALSARIX_ParametersDH(QuataBex Command)
            : base(Command)
        {
            // The entries use the upper-case property names, not the mixed-case store keys; for
            // example, LONGSPACER stands for the key LongSpacer.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("DISTANCEFROMRADIALRUNOUT");
        }

        public double LONGSPACER
        {
            get
            {
                return m_Command.Get<double>("LongSpacer");
            }
            set
            {
                // The value is stored before the notification, so a binding that re-reads
                // LONGSPACER gets the new value, and the path lines are rebuilt last.
                m_Command.Set("LongSpacer", value);
                OnPropertyChanged("LONGSPACER");
                RefreshPathLines();
            }
        }
        
        public double SHORTSPACER
        {
            get
            {
                return m_Command.Get<double>("ShortSpacer");
            }
            set
            {
                m_Command.Set("ShortSpacer", value);
                OnPropertyChanged("SHORTSPACER");
                RefreshPathLines();
            }
        }

        public double LONGDEPTH
        {
            get
            {
                return m_Command.Get<double>("LongDepth");
            }
            set
            {
                m_Command.Set("LongDepth", value);
                OnPropertyChanged("LONGDEPTH");
                RefreshPathLines();
            }
        }

        public double SHORTDEPTH
        {
            get
            {
                return m_Command.Get<double>("ShortDepth");
            }
            set
            {
                m_Command.Set("ShortDepth", value);
                OnPropertyChanged("SHORTDEPTH");
                RefreshPathLines();
            }
        }
        public double DISTANCEFROMRADIALRUNOUT
        {
            get
            {
                return m_Command.Get<double>("DistanceFromRadialRunout");
            }
            set
            {
                m_Command.Set("DistanceFromRadialRunout", value);
                OnPropertyChanged("DISTANCEFROMRADIALRUNOUT");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            get
            {
                return new RelayCommand(p => DoResetValues());
            }
        }

        /// <summary>
        /// Assigning through the properties rather than calling Set directly gives each value its
        /// notification and refresh. Together with the final call, that makes six RefreshPathLines
        /// calls per reset.
        /// </summary>
        private void DoResetValues()
        {

            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            DISTANCEFROMRADIALRUNOUT = m_Command.GetDefault<double>("DistanceFromRadialRunout");

            RefreshPathLines();
        }
    }
}
