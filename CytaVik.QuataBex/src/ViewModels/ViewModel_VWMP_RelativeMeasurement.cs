/*
 * Binds a relative-measurement mode and four reference-feature names of a QuataBex command. The
 * constructor subscribes DataChangedEvent to the command's listener and applies the current mode.
 * Mode 0, 1 or 2 is shown as three mutually exclusive flags, and each mode change re-applies the
 * mode on the command and refreshes the CAD data. Feature names are shown without their leading
 * item and are mapped back to full names before being stored.
 */
using System;
using System.Collections.Generic;
using QuataBex.Properties;
using CytaVik.Toolkit;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_RelativeMeasurement : ViewModel_VWMP_Base
    {
        List<string> _FeatureList;
        List<string> _FeatureListFullName;
        /// <summary>
        /// Names the four feature properties for DataChangedValidProperties and
        /// ValidPropertiesList; RMeasType is handled separately.
        /// </summary>
        List<string> ValidProperties = new List<string>()
        { 
            "RELATIVEMEASUREFEATURE", "RELATIVEMEASUREFEATUREX", "RELATIVEMEASUREFEATUREY", "RELATIVEMEASUREFEATUREZ"
        };

        public ViewModel_VWMP_RelativeMeasurement(QuataBex Command) : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
            ApplyRMeasType();
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            // The key match ignores case. A mode change from outside refreshes all three flags and
            // skips the property-list handling.
            if (string.Compare(i_Key, "RMeasType", true) == 0)
            {
                OnPropertyChanged("IsRmeasOff");
                OnPropertyChanged("IsRmeasSingle");
                OnPropertyChanged("IsRmeasMultiple");
                return;
            }
            DataChangedValidProperties(i_Key, ValidProperties);
        }

        public int RMeasType
        {
            get { return m_Command.Get<int>("RMeasType"); }
            set
            {
                m_Command.Set("RMeasType", value);
                OnPropertyChanged("IsRmeasOff");
                OnPropertyChanged("IsRmeasSingle");
                OnPropertyChanged("IsRmeasMultiple");
                // The order is: store the mode, notify the flags, apply the mode on the command,
                // then refresh the CAD data.
                ApplyRMeasType(); 
                Refresh(); 
            }
        }
        private void ApplyRMeasType()
        {
            m_Command.ApplyRMeasType();
        }
        public bool IsRmeasOff
        {
            get { return RMeasType == 0; }
            // Setting false writes the current mode back, which still runs the full RMeasType
            // setter. Setting IsRmeasSingle true stores 1, after which IsRmeasOff reads false.
            set { RMeasType = (value) ? 0 : RMeasType; }
        }
        public bool IsRmeasSingle
        {
            get { return RMeasType == 1; }
            set { RMeasType = (value) ? 1 : RMeasType; }
        }
        public bool IsRmeasMultiple
        {
            get { return RMeasType == 2; }
            set { RMeasType = (value) ? 2 : RMeasType; }
        }

        private string NameWithoutItem(string name)
        {
            return m_Command.Get<string>(name).NameWithoutLeadingItem();
        }
        public string RELATIVEMEASUREFEATURE
        {
            get { return NameWithoutItem("RELATIVEMEASUREFEATURE"); }
            set
            {
                // The short display name is turned back into its full name before storing, so the
                // command holds the full name while the UI sees the short one.
                var name = NameWithLeadingItem(value);
                m_Command.Set("RELATIVEMEASUREFEATURE", name);
                OnPropertyChanged("RELATIVEMEASUREFEATURE");
                Refresh();
            }
        }

        public string RELATIVEMEASUREFEATUREX
        {
            get { return NameWithoutItem("RELATIVEMEASUREFEATUREX"); }
            set
            {
                var name = NameWithLeadingItem(value);
                m_Command.Set("RELATIVEMEASUREFEATUREX", name);
                OnPropertyChanged("RELATIVEMEASUREFEATUREX");
                Refresh();
            }
        }
        public string RELATIVEMEASUREFEATUREY
        {
            get { return NameWithoutItem("RELATIVEMEASUREFEATUREY"); }
            set
            {
                var name = NameWithLeadingItem(value);
                m_Command.Set("RELATIVEMEASUREFEATUREY", name);
                OnPropertyChanged("RELATIVEMEASUREFEATUREY");
                Refresh();
            }
        }
        public string RELATIVEMEASUREFEATUREZ
        {
            get { return NameWithoutItem("RELATIVEMEASUREFEATUREZ"); }
            set
            {
                var name = NameWithLeadingItem(value);
                m_Command.Set("RELATIVEMEASUREFEATUREZ", name);
                OnPropertyChanged("RELATIVEMEASUREFEATUREZ");
                Refresh();
            }
        }

        public List<string> FeatureList
        {
            get
            {
                // Built once and then cached. Index 0 is an empty entry, followed by the short
                // form of each name in FeatureListBeforeCommand, in order. This getter also fills
                // _FeatureListFullName, which NameWithLeadingItem searches.
                if (_FeatureList != null) return _FeatureList;

                _FeatureList = new List<string>();
                _FeatureList.Add("");
                _FeatureListFullName = m_Command.FeatureListBeforeCommand;
                _FeatureList.AddRange(_FeatureListFullName.ConvertAll(s => s.NameWithoutLeadingItem()));
                return _FeatureList;
            }
        }
        string NameWithLeadingItem(string name)
        {
            // Returns the first full name whose short form equals the given name, or null when
            // none does. If two full names share a short form, the first one wins.
            return _FeatureListFullName.Find(s => s.NameWithoutLeadingItem() == name);
        }
        private void Refresh()
        {
            // When IsValidSliceCAD is false, nothing is executed, drawn or refreshed. Otherwise
            // the selection commands run data-only, then the drawing and path lines update.
            if (m_Command.IsValidSliceCAD)
            {
                m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
                m_Command.CADSelectionManager.Draw();
                m_Command.RefreshPathLines();
            }
        }

        public override List<string> ValidPropertiesList { get { return ValidProperties; } }
    }
}
