/*
 * Exposes the editable GB parameters as bindable numbers. Four of them (long and short spacer and
 * depth) match DI and II, and a start angle takes the place of the radial-runout distance. Each
 * property reads and writes the command's store under a mixed-case key, raises PropertyChanged
 * under its upper-case name, then redraws the path lines through the inherited RefreshPathLines.
 * The constructor registers those upper-case names as valid, and a reset command restores every
 * value to the command's default through the setters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using CytaVik.QuataBex;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_ParametersGB : ViewModel_VWMP_Parameter_Base
    {

        public ViewModel_VWMP_ParametersGB(QuataBex Command)
            : base(Command)
        {
            // The names must equal the property names below, because they are the names raised on
            // change; the store keys are spelled differently.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            // This entry is specific to GB; DI and II list DISTANCEFROMRADIALRUNOUT in this
            // position.
            ValidProperties.Add("STARTANGLE");
        }

        public double LONGSPACER
        {
            get
            {
                return m_Command.Get<double>("LongSpacer");
            }
            set
            {
                // Writing the store before notifying means the getter called by the binding
                // already returns the new value.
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

        public double STARTANGLE
        {
            get
            {
                return m_Command.Get<double>("StartAngle");
            }
            set
            {
                // The value is stored as given, with no range or unit conversion on this side.
                m_Command.Set("StartAngle", value);
                OnPropertyChanged("STARTANGLE");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            get
            {
                // Each read builds a new RelayCommand whose parameter is ignored.
                return new RelayCommand(p =>
                {
                    DoResetValues();
                });
            }
        }

        private void DoResetValues()
        {
            // Each line runs its setter, so every reset writes, notifies and redraws five times
            // before the final redraw below.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            STARTANGLE = m_Command.GetDefault<double>("StartAngle");
            RefreshPathLines();
        }
    }
}
