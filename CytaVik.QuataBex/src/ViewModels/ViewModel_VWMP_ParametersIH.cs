/*
 * Exposes five double parameters of the IH feature as bindable properties whose values live in the
 * command's key-value store rather than in this class. Each getter reads from m_Command under a
 * mixed-case key, and each setter writes under the same key before raising the upper-case property
 * name and calling the inherited RefreshPathLines. The constructor registers those upper-case
 * names in the inherited ValidProperties list. ResetValues pulls each default with GetDefault and
 * pushes it back through the setters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using CytaVik.QuataBex;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Parameter view model for the IH feature; it holds the same five values as II and DI.
    /// </summary>
    public class ViewModel_VWMP_ParametersIH : ViewModel_VWMP_Parameter_Base
    {

        public ViewModel_VWMP_ParametersIH(QuataBex Command)
            : base(Command)
        {
            // These upper-case keys are the names raised by OnPropertyChanged; the stored keys are
            // mixed case.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("DISTANCEFROMRADIALRUNOUT");
        }

        #region IH Parameters



        /// <summary>
        /// Each setter stores the value, notifies the view and redraws the path.
        /// </summary>
        public double LONGSPACER
        {
            // The getter reads the store on every call, so a value written elsewhere under
            // "LongSpacer" shows up here, but this class raises no notification for such outside
            // writes.
            get
            {
                return m_Command.Get<double>("LongSpacer");
            }
            set
            {
                // Set runs before OnPropertyChanged so that a view re-reading LONGSPACER through
                // the getter already gets the new value.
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

        /// <summary>
        /// The property name, the ValidProperties entry and the OnPropertyChanged string must stay
        /// identical; only the stored key "DistanceFromRadialRunout" differs in case.
        /// </summary>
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
                // A new RelayCommand is built on every read of ResetValues, and its parameter p is
                // ignored.
                return new RelayCommand(p =>
                {
                    DoResetValues();
                });
            }
        }

        /// <summary>
        /// The setters redraw once each, and the last call redraws again with all defaults in
        /// place.
        /// </summary>
        private void DoResetValues()
        {
            // The order sets the intermediate redraws: after this line the path is drawn with the
            // default long spacer and the four previous values.
            LONGSPACER = m_Command.GetDefault<double>("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double>("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            DISTANCEFROMRADIALRUNOUT = m_Command.GetDefault<double>("DistanceFromRadialRunout");
            RefreshPathLines();
        }

        #endregion
    }
}
