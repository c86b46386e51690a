/*
 * Exposes the editable II parameters as bindable numbers: long and short spacer, long and short
 * depth, and distance from radial runout. Each property reads and writes the command's store under
 * a mixed-case key, raises PropertyChanged under its upper-case name and calls the inherited
 * RefreshPathLines. The constructor records the upper-case names in the inherited ValidProperties
 * list. A reset command restores all five defaults through the setters, and a title joins the
 * feature prefix with a resource word. The layout matches the DI parameters, differing only in the
 * title fallback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using CytaVik.QuataBex;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
   public class ViewModel_VWMP_ParametersII : ViewModel_VWMP_Parameter_Base
    {

        public ViewModel_VWMP_ParametersII(QuataBex Command)
            : base(Command)
        {
            // These strings must match the property names below, which double as the
            // PropertyChanged names; the command keys use mixed case.
            ValidProperties.Add("LONGSPACER");
            ValidProperties.Add("SHORTSPACER");
            ValidProperties.Add("LONGDEPTH");
            ValidProperties.Add("SHORTDEPTH");
            ValidProperties.Add("DISTANCEFROMRADIALRUNOUT");
        }

        

        #region VWMP II Parameters



        public string FeatureParameterTitle
        {
            get
            {
               
                // Falls back to the literal "II" when the command is null; otherwise prefix P
                // gives "P " plus the Feature resource text. The title is not re-announced on
                // change.
                return (((m_Command != null) ? m_Command.Get<string>("FEATURE_IDPREFIX") : "II" ) + " " + AppRes.Feature);
            }
        }

        public double LONGSPACER
        {
            get
            {
                return m_Command.Get<double>("LongSpacer"); 
            }
            set
            {
                // The store is written first, then bindings are told, then the path lines are
                // redrawn with the new value.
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
                // Stored as given; no range check is made here.
                m_Command.Set("DistanceFromRadialRunout", value);
                OnPropertyChanged("DISTANCEFROMRADIALRUNOUT");
                RefreshPathLines();
            }
        }

        public ICommand ResetValues
        {
            get
            {
                // A new RelayCommand is created on every read of the property, and its parameter
                // is not used.
                return new RelayCommand(p =>
                {
                    DoResetValues();
                });
            }
        }

        private void DoResetValues()
        {
            // Every assignment goes through its setter, so each triggers its own notify and
            // redraw; with the trailing call, a reset redraws six times.
            LONGSPACER = m_Command.GetDefault<double> ("LongSpacer");
            SHORTSPACER = m_Command.GetDefault<double> ("ShortSpacer");
            LONGDEPTH = m_Command.GetDefault<double>("LongDepth");
            SHORTDEPTH = m_Command.GetDefault<double>("ShortDepth");
            DISTANCEFROMRADIALRUNOUT = m_Command.GetDefault<double>("DistanceFromRadialRunout");
            RefreshPathLines();
        }

        #endregion
    }
}
