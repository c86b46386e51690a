/*
 * A view model that binds a flush-and-gap dimension to the command's shared InputVars store: the
 * theoretical gap, the upper and lower tolerances and two display flags. The FlushAndGapInfo
 * passed in supplies the key names, and every value property reads and writes the store through
 * those keys. DataChangedEvent, registered on the InputVars listener in the constructor, turns
 * incoming key changes into property-changed notifications. The tolerance setters also append the
 * value to the plus or minus tolerance list and broadcast the list key, which DataChangedEvent
 * answers by rebuilding that collection from the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_FlushAndGap : ViewModel_VWMP_Base
    {
        public IQuataBex Command { get { return m_Command; } }

        /// <summary>
        /// Holds only key names into InputVars; the values themselves live in the store, so every
        /// get and set goes through m_Command.InputVars with one of these keys.
        /// </summary>
        private FlushAndGapInfo m_Distance;
        private string m_Description;

        private ObservableCollection<ToleranceViewModel> m_TolerancesPlus;
        private ObservableCollection<ToleranceViewModel> m_TolerancesMinus;


        public ViewModel_FlushAndGap( QuataBex Command, FlushAndGapInfo Distance, string Description) : base(Command)
        {
            // Subscribes this view model to every key change in the store, not only its own keys;
            // DataChangedEvent filters them.
            Command.InputVars.Listener.Add(DataChangedEvent);

            this.m_Distance = Distance;
            this.m_Description = Description;

            // Both tolerance collections start as snapshots of the dialog's lists and are
            // replaced, not edited, when the matching list key is reported.
            this.m_TolerancesPlus =
                ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesPlus);

            this.m_TolerancesMinus =
                ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesMinus);

            // Only in insert mode is a feature ID assigned here; outside it the constructor leaves
            // the ID untouched.
            if (this.m_Command.IsInsertMode)
            {
                UpdateID();
            }
        }

        /// <summary>
        /// Keys are compared case-insensitively and the first matching branch wins, so if two
        /// FlushAndGapInfo keys were equal only the earlier branch would notify; unmatched keys are
        /// ignored.
        /// </summary>
        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            if (string.Compare(i_Key, this.m_Distance.TheoGap, true) == 0)
            {
                this.OnPropertyChanged("THEODISTANCE");
            }
            else if (string.Compare(i_Key, "TolerancesPlus", true) == 0)
            {
                this.m_TolerancesPlus =
                    ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesPlus);
                OnPropertyChanged("MINUSTOL_DISTANCE");
            }
            else if (string.Compare(i_Key, "TolerancesMinus", true) == 0)
            {
                this.m_TolerancesMinus =
                    ToleranceViewModel.GetTolerancesOC(m_Command.VWDialog.TolerancesMinus);
                OnPropertyChanged("PLUSTOL_DISTANCE");
            }
            else if (string.Compare(i_Key, this.m_Distance.LowerToleranceL, true) == 0)
            {
                this.OnPropertyChanged("MINUSTOL_DISTANCE");
            }
            else if (string.Compare(i_Key, this.m_Distance.UpperToleranceL, true) == 0)
            {
                this.OnPropertyChanged("PLUSTOL_DISTANCE");
            }
            else if (string.Compare(i_Key, "GraphicalAnalisys", true) == 0)
            {
                this.OnPropertyChanged("ISGRAPHANALISYS");
            }
            else if (string.Compare(i_Key, this.m_Distance.IsDimInfo, true) == 0)
            {
                this.OnPropertyChanged("ISDIMINFO");
            }
        }

        private void UpdateID()
        {
            m_Command.UpdateFeatureID(this.m_Distance, false);
            // Notifies DimensionLabel after the feature ID update so the bound label is re-read.
            OnPropertyChanged("DimensionLabel");
        }

        private void AddTolerancePlus(double tol)
        {
            // The helper takes the field by ref so it can replace the collection; the notification
            // and the broadcast happen only when it returns true.
            if (ToleranceViewModel.AddTolerancePlus(m_Command, ref this.m_TolerancesPlus, tol))
            {
                OnPropertyChanged("PLUSTOL_DISTANCE");
                m_Command.InputVars.Listener.FireEvent("TolerancesPlus", null);
            }
        }

        private void AddTolerancesMinus(double tol)
        {
            if (ToleranceViewModel.AddToleranceMinus(m_Command, ref this.m_TolerancesMinus, tol))
            {
                OnPropertyChanged("MINUSTOL_DISTANCE");
                m_Command.InputVars.Listener.FireEvent("TolerancesMinus", null);
            }
        }


        public double THEODISTANCE
        {
            get { return m_Command.InputVars.Get<double>(this.m_Distance.TheoGap); }
            // The setter raises no notification itself; the TheoGap branch of DataChangedEvent
            // raises THEODISTANCE when the store reports the change.
            set
            {
                m_Command.InputVars.Set(this.m_Distance.TheoGap, value);
            }
        }

        public bool ISDIMINFO
        {
            get { return m_Command.InputVars.Get<bool>(this.m_Distance.IsDimInfo); }
            set
            {
                m_Command.InputVars.Set(this.m_Distance.IsDimInfo, value);
                OnPropertyChanged("ISDIMINFO");
            }
        }

        public bool ISGRAPHANALISYS
        {
            get { return m_Command.InputVars.Get<bool>("GraphicalAnalisys"); }
            set
            {
                m_Command.InputVars.Set("GraphicalAnalisys", value);
                this.OnPropertyChanged("ISGRAPHANALISYS");
            }
        }

        public ObservableCollection<ToleranceViewModel> TolerancesPlus
        {
            get { return this.m_TolerancesPlus; }
        }
        public ObservableCollection<ToleranceViewModel> TolerancesMinus
        {
            get { return this.m_TolerancesMinus; }
        }

        public double MINUSTOL_DISTANCE
        {
            get { return m_Command.InputVars.Get<double>(this.m_Distance.LowerToleranceL); }
            // Order matters: the value is stored first, then offered to the minus list, then
            // announced; for example setting 0.5 stores 0.5 under LowerToleranceL and, if
            // AddToleranceMinus accepts 0.5, also fires the TolerancesMinus key.
            set
            {
                m_Command.InputVars.Set(this.m_Distance.LowerToleranceL, value);
                AddTolerancesMinus(value);
                OnPropertyChanged("MINUSTOL_DISTANCE");
            }
        }

        public double PLUSTOL_DISTANCE
        {
            get { return m_Command.InputVars.Get<double>(this.m_Distance.UpperToleranceL); }
            set
            {
                m_Command.InputVars.Set(this.m_Distance.UpperToleranceL, value);
                AddTolerancePlus(value);
                OnPropertyChanged("PLUSTOL_DISTANCE");
            }
        }

        public String Description
        {
            get { return m_Description; }
        }

        public int NumberOfDecimalPlaces => m_Command.NumberOfDecimalPlaces;
        public int NumberOfDecimalPlaces2 => m_Command.NumberOfDecimalPlaces2;

        public string DimensionLabel
        {
            get
            {
                // Example: VWMP "VWNA" gives "D"; any other value, null included, gives "L".
                string label = "L";
                if (m_Command.VWMP == "VWNA")
                {
                    label = "D";
                }
                return label;
            }

        }

        /// <summary>
        /// A new list is built on each access from the current keys; the theoretical gap key is not
        /// among them.
        /// </summary>
        public override List<string> ValidPropertiesList
            => new List<string>() {
                this.m_Distance.LowerToleranceL,
                this.m_Distance.UpperToleranceL,
                "GraphicalAnalisys",
                this.m_Distance.IsDimInfo
            };
    }
}
