/*
 * Builds the form view model for an IH feature. It wraps one round-slot view model built from the
 * "FeatureID" info and labelled with the fixed RoundSlotDG resource text. A data-change handler is
 * registered but empty. The form exposes the child through a notifying property and reports the
 * child's valid-properties list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;  

using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_FormIH : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base Slot;

        public ViewModel_VWMP_FormIH(QuataBex Command) : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));

            // A non-RoundSlotInfo result of the as cast becomes null and is passed on as is.
            var round_slot_info = m_Command.GetMeasurePointInfoFromId("FeatureID") as RoundSlotInfo;

            // The fixed label differs from the DI and II forms, which build theirs from the
            // command's feature prefix.
            Slot = new ViewModel_RoundSlot(Command, round_slot_info, AppRes.RoundSlotDG);
        }
        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base RoundSlot
        {
            get { return Slot; }
            set
            {
                Slot = value;
                OnPropertyChanged("RoundSlot");
            }
        }

        /// <summary>
        /// Delegates to the current child, so swapping RoundSlot swaps the reported list too.
        /// </summary>
        public override List<string> ValidPropertiesList
        {
            get { return Slot.ValidPropertiesList; }
        }
    }
}
