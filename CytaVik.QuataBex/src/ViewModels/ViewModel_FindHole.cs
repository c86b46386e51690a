/*
 * Exposes hole-search settings kept in the QuataBex command's keyed data store as bindable
 * properties. Each setter writes through m_Command.Set and raises a change notification, and
 * HOLE_SEARCH also calls RefreshPathLines on the command. The constructor registers with the
 * command's listener so that data changes flow back: each change is passed to
 * DataChangedValidProperties with this class's key list, and changes to ARTIFACT or
 * MEASUREMENTTYPEOPTTACT re-evaluate ENABLE_FINDHOLE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CytaVik.Toolkit.Command.CommandData;

using CytaVik.QuataBex;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_FindHole : ViewModel_VWMP_Base
    {
        /// <summary>
        /// The keys this view model handles on data changes, also returned by ValidPropertiesList.
        /// </summary>
        private List<string> ValidProperties = new List<string>()
        {
            "ENABLE_FINDHOLE",
            "HOLE_SEARCH",
            "HOLE_CHECKSTAMPED",
            "HOLE_CHECKDISTANCESTAMPED",
            "HOLE_SHOWERRORMESSAGEIFNOTSTAMPED"
        };

        public ViewModel_FindHole(QuataBex Command) : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);

            // Keys are upper-cased before comparing, so any casing of these two keys raises a
            // notification for ENABLE_FINDHOLE.
            if (i_Key.ToUpper() == "ARTIFACT" || i_Key.ToUpper() == "MEASUREMENTTYPEOPTTACT")
            {
                OnPropertyChanged("ENABLE_FINDHOLE");
            }
        }

        public bool ENABLE_FINDHOLE
        {
            get
            {
                // When a measurement type is stored and it is anything other than 1, hole finding
                // is disabled; when the key is absent, this check is skipped.
                if (m_Command.Contains("MeasurementTypeOptTact") && m_Command.Get<int>("MeasurementTypeOptTact") != 1)
                {
                    return false;
                }

                // Otherwise enabled only when the current strategy does not require an artifact.
                return !FeatureGroups.RequiresArtifact(m_Command.VWMPStrategy);
            }
        }

        public int HOLE_SEARCH
        {
            get
            {
                return m_Command.Get<int>("HOLE_SEARCH");
            }

            set
            {
                m_Command.Set("HOLE_SEARCH", value);

                OnPropertyChanged("HOLE_SEARCH");

                m_Command.RefreshPathLines();
            }
        }

        public bool HOLE_CHECKSTAMPED
        {
            get
            {
                return m_Command.Get<bool>("HOLE_CHECKSTAMPED");
            }

            set
            {
                m_Command.Set("HOLE_CHECKSTAMPED", value);
                OnPropertyChanged("HOLE_CHECKSTAMPED");
            }
        }

        public double HOLE_CHECKDISTANCESTAMPED
        {
            get
            {
                return m_Command.Get<double>("HOLE_CHECKDISTANCESTAMPED");
            }

            set
            {
                m_Command.Set("HOLE_CHECKDISTANCESTAMPED", value);
                OnPropertyChanged("HOLE_CHECKDISTANCESTAMPED");
            }
        }

        public bool HOLE_SHOWERRORMESSAGEIFNOTSTAMPED
        {
            get
            {
                return m_Command.Get<bool>("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED");
            }

            set
            {
                m_Command.Set("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED", value);
                OnPropertyChanged("HOLE_SHOWERRORMESSAGEIFNOTSTAMPED");
            }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                return ValidProperties;
            }
        }
    }
}
