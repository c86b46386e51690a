/*
 * Wraps a single round-slot child built from the FeatureID measure point and reports that child's
 * list of valid properties as its own. Validation therefore follows whichever child is currently
 * set.
 */
using System;
using System.Collections.Generic;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_DALSARIX_FormDH : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base Slot;

        public ViewModel_DALSARIX_FormDH(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            // The as-cast yields null rather than throwing when FeatureID is not round-slot info,
            // and that null is passed on to ViewModel_RoundSlot.
            RoundSlotInfo info = m_Command.GetMeasurePointInfoFromId("FeatureID") as RoundSlotInfo;
            Slot = new ViewModel_RoundSlot(Command, info, AppRes.RoundSlotDH);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base RoundSlot
        {
            get
            {
                return Slot;
            }
            set
            {
                Slot = value;
                OnPropertyChanged("RoundSlot");
            }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Read on every access from the current Slot, so assigning RoundSlot changes the
                // list returned here.
                return Slot.ValidPropertiesList;
            }
        }


    }
}
