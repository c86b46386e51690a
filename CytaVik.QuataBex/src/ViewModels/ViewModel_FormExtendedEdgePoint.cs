/*
 * A view model for an extended edge form point, built from four child measure-point view models
 * (form point, middle point and two tangent points), each made from the MeasurePointInfo looked up
 * under its DP feature ID key. Whether the middle and tangent points are shown is derived on each
 * read from search flags and result codes in InputVars. DataChangedEvent maps those keys, the ID
 * and the naming rules to notifications and hands any other key to DataChangedValidProperties with
 * the local property list. ValidPropertiesList merges the four children's lists.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_FormExtendedEdgePoint : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_dp1;
        private ViewModel_VWMP_Base m_dp2;
        private ViewModel_VWMP_Base m_dp4;
        private ViewModel_VWMP_Base m_dp5;

        private MeasurePointInfo m_cp1;
        private MeasurePointInfo m_cp2;
        private MeasurePointInfo m_cp4;
        private MeasurePointInfo m_cp5;

        /// <summary>
        /// Names handed to DataChangedValidProperties for keys not caught by an explicit branch in
        /// DataChangedEvent.
        /// </summary>
        private List<string> ValidProperties
            = new List<string>() { "HideDP1", "HideDP4", "HideDP5" };

        public ViewModel_FormExtendedEdgePoint(QuataBex Command) : base(Command)
        {
            Command.InputVars.Listener.Add(DataChangedEvent);

            this.m_cp2 = m_Command.GetMeasurePointInfoFromId("DP2FeatureID");
            this.m_cp1 = m_Command.GetMeasurePointInfoFromId("DP1FeatureID");
            this.m_cp4 = m_Command.GetMeasurePointInfoFromId("DP4FeatureID");
            this.m_cp5 = m_Command.GetMeasurePointInfoFromId("DP5FeatureID");

            // The fields follow the DP numbering rather than the captions: m_dp2 is the form point
            // and m_dp1 the middle point.
            this.m_dp2 = new ViewModel_MeasurePoint(Command, m_cp2, global::QuataBex.Properties.AppRes.FormPoint, true);
            this.m_dp1 = new ViewModel_MeasurePoint(Command, m_cp1, global::QuataBex.Properties.AppRes.MiddlePoint, true);
            this.m_dp4 = new ViewModel_MeasurePoint(Command, m_cp4, global::QuataBex.Properties.AppRes.TangentPoint1, true);
            this.m_dp5 = new ViewModel_MeasurePoint(Command, m_cp5, global::QuataBex.Properties.AppRes.TangentPoint2, true);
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
            else if (string.Compare(i_Key, "SearchDP4ByRPEdgeVector", true) == 0)
            {
                OnPropertyChanged("HideDP4");
            }
            else if (string.Compare(i_Key, "SearchDP5ByRPSurfaceVector", true) == 0)
            {
                OnPropertyChanged("HideDP5");
            }
            else if (string.Compare(i_Key, "ResultCodeDP1", true) == 0)
            {
                OnPropertyChanged("HideDP1");
            }
            else if (string.Compare(i_Key, "ResultCodeDP4", true) == 0)
            {
                OnPropertyChanged("HideDP4");
            }
            else if (string.Compare(i_Key, "ResultCodeDP5", true) == 0)
            {
                OnPropertyChanged("HideDP5");
            }
            else
            {
                // Every key not matched above, including keys owned by the child points, reaches
                // this call.
                DataChangedValidProperties(i_Key, ValidProperties);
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
        public ViewModel_VWMP_Base Point2
        {
            get { return m_dp2; }
            set
            {
                m_dp2 = value;
                OnPropertyChanged("Point2");
            }
        }
        public ViewModel_VWMP_Base Point4
        {
            get { return m_dp4; }
            set
            {
                m_dp4 = value;
                OnPropertyChanged("Point4");
            }
        }

        public ViewModel_VWMP_Base Point5
        {
            get { return m_dp5; }
            set
            {
                m_dp5 = value;
                OnPropertyChanged("Point5");
            }
        }

        public bool HideDP2 => false;

        /// <summary>
        /// A negative result code hides the point; for example ResultCodeDP1 = -1 gives true here
        /// and also forces HideDP4 and HideDP5 to true.
        /// </summary>
        public bool HideDP1 => (m_Command.InputVars.Get<int>("ResultCodeDP1") < 0);

        /// <summary>
        /// Shown only when the edge-vector search flag is true and both ResultCodeDP4 and
        /// ResultCodeDP1 are zero or above; flag true, DP4 = 0, DP1 = -2 still hides it.
        /// </summary>
        public bool HideDP4 =>
            (m_Command.InputVars.Get<bool>("SearchDP4ByRPEdgeVector") == false) ||
            (m_Command.InputVars.Get<int>("ResultCodeDP4") < 0) ||
            (m_Command.InputVars.Get<int>("ResultCodeDP1") < 0);

        /// <summary>
        /// Same rule as HideDP4, using the surface-vector flag and ResultCodeDP5.
        /// </summary>
        public bool HideDP5 =>
            (m_Command.InputVars.Get<bool>("SearchDP5ByRPSurfaceVector") == false) ||
            (m_Command.InputVars.Get<int>("ResultCodeDP5") < 0) ||
            (m_Command.InputVars.Get<int>("ResultCodeDP1") < 0);


        public string ID
        {
            get { return m_Command.InputVars.Get<string>("ID"); }
            set
            {
                m_Command.InputVars.Set("ID", value);
                OnPropertyChanged("ID");
            }
        }

        public bool IsReadonlyID
        {
            // Re-evaluated on each read; the NAMINGRULES branch of DataChangedEvent tells the view
            // to read it again.
            get { return (m_Command.NamingRule.Type == NamingRule.NamingRuleType_VW); }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // The combined list is built on the list object m_dp1 returns and extended with
                // the others in the order dp2, dp4, dp5; duplicates are kept.
                List<string> val = m_dp1.ValidPropertiesList;
                val.AddRange(m_dp2.ValidPropertiesList);
                val.AddRange(m_dp4.ValidPropertiesList);
                val.AddRange(m_dp5.ValidPropertiesList);
                return val;
            }
        }
    }
}
