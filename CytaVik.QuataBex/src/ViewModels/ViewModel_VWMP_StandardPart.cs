/*
 * Exposes a command's standard-part (artifact) settings as bindable properties: the artifact
 * choice, a find-artifact flag, the shank offset, diameters, length, pitch and base size. Most of
 * these values are paired with a SHOW flag whose result depends on the command's strategy and its
 * measurement type. Values are read from and written to the command's keyed store, and getters
 * fall back to 0 or false when the stored object has another type. Every setter writes the store,
 * raises change notifications and refreshes path lines. The geometry setters also run
 * UpdateAndDraw, which re-notifies all values and visibilities, re-evaluates the command and
 * redraws the CAD selection. A converter at the end compares a bound bool with a bool parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using QuataBex.Properties;
using CytaVik.Toolkit.Command.CommandData;
using System.Windows.Media.Media3D;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_StandardPart : ViewModel_VWMP_Base
    {
        /// <summary>
        /// Filled once in the constructor, with "NONE" at index 0. Parts added to the command later
        /// do not appear here.
        /// </summary>
        public ObservableCollection<string> StandardParts { get; private set; }

        /// <summary>
        /// Passed to DataChangedValidProperties on every data change and returned through
        /// ValidPropertiesList.
        /// </summary>
        private List<string> ValidProperties = new List<string>
        {
            { "ARTIFACT" },
            { "DIAMETER2" },
            { "SHANKOFFSET" },
            { "DIAMETER" },
            { "LENGTH" },
            { "PITCH" }
        };

        public ViewModel_VWMP_StandardPart(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            // Get the standard part strategies
            StandardParts = new ObservableCollection<string>();
            m_Command.StandardParts.ForEach(std => StandardParts.Add(std.ID));
            // "NONE" is listed first so it appears as the first choice. The ARTIFACT setter turns
            // it into an empty stored name.
            StandardParts.Insert(0, "NONE");
        }

        /// <summary>
        /// Each comparison ignores case because of the true argument, so a key of "THEOPITCH" still
        /// matches "TheoPitch". Store keys are mapped to the property names the view binds to, for
        /// example THEODIAMETER raises DIAMETER.
        /// </summary>
        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);

            if (string.Compare(i_Key, "THEODIAMETER", true) == 0)
            {
                OnPropertyChanged("DIAMETER");
            }
            else if (string.Compare(i_Key, "THEOTOPDIAMETER", true) == 0)
            {
                OnPropertyChanged("DIAMETER2");
            }
            else if (string.Compare(i_Key, "TheoPitch", true) == 0)
            {
                OnPropertyChanged("PITCH");
            }
            else if (string.Compare(i_Key, "TheoLength", true) == 0)
            {
                OnPropertyChanged("LENGTH");
            }
            else if (string.Compare(i_Key, "MEASUREMENTTYPEOPTTACT", true) == 0)
            {
                this.OnPropertyChanged("SHOWFINDARTIFACT");
                this.OnPropertyChanged("SHOWSHANKOFFSET");
            }
        }

        /// <summary>
        /// Called after any value that affects geometry changes. It first notifies every value and
        /// SHOW property, since the other visibilities and keys may shift. It then evaluates the
        /// command and only after that draws, so the drawing reflects the new values.
        /// </summary>
        private void UpdateAndDraw()
        {
            OnPropertyChanged("DIAMETER2");
            OnPropertyChanged("DIAMETER");
            OnPropertyChanged("LENGTH");
            OnPropertyChanged("PITCH");
            OnPropertyChanged("BASEDIAMETER");
            OnPropertyChanged("BASEHEIGHT");
            OnPropertyChanged("HASNOARTIFACT");

            OnPropertyChanged("SHOWFINDARTIFACT");
            OnPropertyChanged("SHOWSHANKOFFSET");
            OnPropertyChanged("SHOWDIAMETER");
            OnPropertyChanged("SHOWDIAMETER2");
            OnPropertyChanged("SHOWLENGTH");
            OnPropertyChanged("SHOWPITCH");
            OnPropertyChanged("SHOWBASEDIAMETER");
            OnPropertyChanged("SHOWBASEHEIGHT");

            m_Command.DoEvaluate(false, CADSelectionManagerExecuteFlag.All);
            m_Command.CADSelectionManager.Draw();
            this.RefreshPathLines();
        }

        /// <summary>
        /// The getter shows "NONE" when the stored name is empty or matches no standard part ID
        /// exactly. The match is case-sensitive ==, so a stored "abc" with only "ABC" defined shows
        /// "NONE".
        /// </summary>
        public string ARTIFACT
        {
            get
            {
                string artifactName = m_Command.Get<string>(m_Command.ARTIFACT_INFO.ArtifactName.Id);
                if (string.IsNullOrEmpty(artifactName))
                    artifactName = "NONE"; // return "NONE" if nothing defined
                else
                {
                    if (null == m_Command.StandardParts.FirstOrDefault(std => std.ID == artifactName))
                    {
                        artifactName = "NONE";
                    }
                }
                return artifactName;
            }
            set
            {
                m_Command.Set(m_Command.ARTIFACT_INFO.ArtifactName.Id, value == "NONE" ? string.Empty : value);
                UpdateAndDraw();
            }
        }

        /// <summary>
        /// The setter also notifies SHOWSHANKOFFSET, because that getter reads this flag.
        /// </summary>
        public bool FINDARTIFACT
        {
            get
            {
                return SafeGetBool(QuataBex.FIND_ARTIFACT);
            }
            set
            {
                m_Command.Set(QuataBex.FIND_ARTIFACT, value);
                OnPropertyChanged("FINDARTIFACT");
                OnPropertyChanged("SHOWSHANKOFFSET");
                m_Command.RefreshPathLines();
            }
        }

        /// <summary>
        /// True only when the measurement is tactile (the key is absent or equals 1), find-artifact
        /// is supported for the strategy, and the flag is checked.
        /// </summary>
        public bool SHOWSHANKOFFSET
        {
            get
            {
                // Shank offset is not applicable for non-tactile measurements
                if (m_Command.Contains("MeasurementTypeOptTact") && m_Command.Get<int>("MeasurementTypeOptTact") != 1)
                    return false;
                return SHOWFINDARTIFACT && FINDARTIFACT;
            }
        }

        public double SHANKOFFSET
        {
            get
            {
                return SafeGetDouble("SHANKOFFSET");
            }
            set
            {
                m_Command.Set("SHANKOFFSET", value);
                OnPropertyChanged("SHANKOFFSET");
                m_Command.RefreshPathLines();
            }
        }

        private void RefreshPathLines()
        {
            m_Command.RefreshPathLines();
        }

        public bool SHOWFINDARTIFACT
        {
            get
            {
                // Disable checkbox for non-tactile measurements
                if (m_Command.Contains("MeasurementTypeOptTact") && m_Command.Get<int>("MeasurementTypeOptTact") != 1)
                    return false;
                return FeatureGroups.SupportsFindArtifact(m_Command.VWMPStrategy);
            }
        }

        /// <summary>
        /// Tests the raw stored name. An unknown name therefore gives false here even though
        /// ARTIFACT displays "NONE" for it.
        /// </summary>
        public bool HASNOARTIFACT
        {
            get
            {
                return string.IsNullOrEmpty(m_Command.Get<string>(m_Command.ARTIFACT_INFO.ArtifactName.Id));
            }
        }

        public bool SHOWDIAMETER
        {
            get
            {
                return FeatureGroups.IsStandardPart(m_Command.VWMPStrategy);
            }
        }

        /// <summary>
        /// Resolves to the artifact's diameter key unless the VWLE rule swaps in TheoDiameter. This
        /// test reads m_Command.VWMP, whereas the SHOW getters read VWMPStrategy.
        /// </summary>
        private string DIAMETER_KEY
        {
            get
            {
                string key = m_Command.ARTIFACT_INFO.TheoDiameter.Id;
                // For laser measurements we do not use artifacts so use the user supplied THEODIAMETER
                if (m_Command.VWMP == "VWLE" && HASNOARTIFACT)
                {
                    key = "TheoDiameter";
                }
                return key;
            }
        }

        public double DIAMETER
        {
            get
            {
                return SafeGetDouble(DIAMETER_KEY);
            }
            // The key is resolved again at write time, so the value goes to whichever key
            // DIAMETER_KEY picks at that moment.
            set
            {
                m_Command.Set(DIAMETER_KEY, value);
                UpdateAndDraw();
                OnPropertyChanged("DIAMETER");
                m_Command.RefreshPathLines();
            }
        }

        public bool SHOWPITCH
        {
            get
            {
                  // VWLD always shows pitch. VWLE shows it only when the measurement is tactile.
                  return m_Command.VWMPStrategy == "VWLD" ||              // Thread measurements
                        (m_Command.VWMPStrategy == "VWLE" && !isLaserFeature()); // Gear measurement 
            }
        }

        public double PITCH
        {
            get
            {
                return SafeGetDouble("TheoPitch");
            }
            set
            {
                m_Command.Set("TheoPitch", value);
                OnPropertyChanged("PITCH");
                m_Command.RefreshPathLines();
            }
        }

        /// <summary>
        /// Strategies that show length whatever the measurement type.
        /// </summary>
        private static string[] _StdPartsWithLength = { "VWLA", "VWLB", "VWLD", "VWLF", "VWLG" };

        /// <summary>
        /// For example, VWLE with MeasurementTypeOptTact = 2 returns true. VWLE with a tactile
        /// measurement returns false, because VWLE is not in the list.
        /// </summary>
        public bool SHOWLENGTH
        {
            get
            {
                // For laser measurements we let the user define the length because it is not stored in artifacts
                if (m_Command.VWMPStrategy == "VWLE" && isLaserFeature())
                    return true;
                return _StdPartsWithLength.Contains(m_Command.VWMPStrategy);
            }
        }

        public double LENGTH
        {
            get
            {
                return SafeGetDouble(LENGTH_KEY);
            }
            set
            {
                m_Command.Set(LENGTH_KEY, value);
                UpdateAndDraw();
                OnPropertyChanged("LENGTH");
                m_Command.RefreshPathLines();
            }
        }

        /// <summary>
        /// Follows the same VWLE and no-artifact rule as DIAMETER_KEY, swapping in TheoLength.
        /// </summary>
        private string LENGTH_KEY
        {
            get
            {
                string key = m_Command.ARTIFACT_INFO.TheoLength.Id;
                // For laser measurements we do not use artifacts so use the user supplied THEOLENGTH
                if (m_Command.VWMP == "VWLE" && HASNOARTIFACT)
                {
                    key = "TheoLength";
                }
                return key;
            }
        }

        public bool SHOWDIAMETER2
        {
            get 
            {
                return m_Command.VWMPStrategy == "VWLA" || m_Command.VWMPStrategy == "VWLF";
            }
        }

        public double DIAMETER2
        {
            get
            {
                return SafeGetDouble(m_Command.ARTIFACT_INFO.TheoTopDiameter.Id);
            }
            set
            {
                m_Command.Set(m_Command.ARTIFACT_INFO.TheoTopDiameter.Id, value);
                UpdateAndDraw();
                OnPropertyChanged("DIAMETER2");
                m_Command.RefreshPathLines();
            }
        }

        public bool SHOWBASEDIAMETER
        {
            get
            {
                return m_Command.VWMPStrategy == "VWLD";
            }
        }

        /// <summary>
        /// The store holds a radius while the view shows a diameter. A stored radius of 5 displays
        /// as 10, and entering 12 stores 6.
        /// </summary>
        public double BASEDIAMETER
        {
            get
            {
                return SafeGetDouble(m_Command.ARTIFACT_INFO.BaseRadius.Id) * 2.0;
            }
            set
            {
                // Radius = diameter / 2.0
                m_Command.Set(m_Command.ARTIFACT_INFO.BaseRadius.Id, value / 2.0);
                UpdateAndDraw();
                OnPropertyChanged("BASEDIAMETER");
                m_Command.RefreshPathLines();
            }
        }

        public bool SHOWBASEHEIGHT
        {
            get
            {
                return m_Command.VWMPStrategy == "VWLD";
            }
        }

        public double BASEHEIGHT
        {
            get
            {
                return SafeGetDouble(m_Command.ARTIFACT_INFO.BaseHeight.Id); 
            }
            set
            {
                m_Command.Set(m_Command.ARTIFACT_INFO.BaseHeight.Id, value);
                UpdateAndDraw();
                OnPropertyChanged("BASEHEIGHT");
                m_Command.RefreshPathLines();
            }
        }

        public override List<string> ValidPropertiesList
        {
            get { return ValidProperties; }
        }

        /// <summary>
        /// Only a boxed double is accepted. A stored int 5, a float or null all yield 0.0.
        /// </summary>
        private double SafeGetDouble(string key)
        {
            double d = 0.0;
            object o = m_Command.Get(key);
            if (o is double)
                d = (double)o;
            return d;
        }

        /// <summary>
        /// Only a boxed bool is accepted. Anything else, including null, reads as false.
        /// </summary>
        private bool SafeGetBool(string key)
        {
            bool b = false;
            object o = m_Command.Get(key);
            if (o is bool)
                b = (bool)o;
            return b;
        }

        /// <summary>
        /// Uses the same test as the SHOW getters. If the key is absent, the measurement counts as
        /// tactile and this returns false.
        /// </summary>
        private bool isLaserFeature()
        {
            return m_Command.Contains("MeasurementTypeOptTact") && m_Command.Get<int>("MeasurementTypeOptTact") != 1;
        }
    }

    /// <summary>
    /// Convert returns true when both value and parameter parse as bools and are equal. For
    /// example, value true with parameter "False" gives false, and an unparseable input gives
    /// false. ConvertBack uses the same comparison but returns true when parsing fails.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class IsCheckedToBooleanConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool A, B;
            if (bool.TryParse(value.ToString(), out A) && bool.TryParse(parameter.ToString(), out B))
                return A == B;
            return false;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool A, B;
            if (bool.TryParse(value.ToString(), out A) && bool.TryParse(parameter.ToString(), out B))
                return A == B;
            return true;
        }
    }

}
