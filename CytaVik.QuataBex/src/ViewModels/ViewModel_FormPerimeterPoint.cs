/*
 * A view model for a perimeter form point with a single child measure-point view model built from
 * the MeasurePointInfo under the DP1 feature ID key. It exposes the ID from InputVars and raises
 * notifications when the ID or naming-rules keys change, while its valid-property list comes
 * wholly from the child.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_FormPerimeterPoint : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_dp1;


        public ViewModel_FormPerimeterPoint(QuataBex Command) : base(Command)
        {
            Command.InputVars.Listener.Add(DataChangedEvent);

            var DP1FeatureID = m_Command.GetMeasurePointInfoFromId("DP1FeatureID");
            m_dp1 = new ViewModel_MeasurePoint(Command, DP1FeatureID, global::QuataBex.Properties.AppRes.FormPoint, false);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            if (string.Compare(i_Key, "ID", true) == 0)
            {
                OnPropertyChanged("ID");
            }
            else if (i_Key == "NAMINGRULES")
            {
                OnPropertyChanged("IsReadonlyID");
            }
        }

        public ViewModel_VWMP_Base Point1
        {
            get { return m_dp1; }
            set
            {
                m_dp1 = value;
                OnPropertyChanged("Point1");
            }
        }

        public string ID
        {
            get { return m_Command.InputVars.Get<string>("ID"); }
            set
            {
                m_Command.InputVars.Set("ID", value);
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Always read-only here, even though a NAMINGRULES change still raises a notification for
        /// it.
        /// </summary>
        public bool IsReadonlyID => true;

        /// <summary>
        /// Delegates to whichever child is current, so replacing Point1 changes this list as well.
        /// </summary>
        public override List<string> ValidPropertiesList => m_dp1.ValidPropertiesList;
    }
}
