/*
 * Wraps a single square-slot child built from the FeatureID measure point and reports that child's
 * valid-property list as its own. Validation therefore tracks whichever child SquareSlot currently
 * holds.
 */
using System;
using System.Collections.Generic;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_DALSARIX_FormEH : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base Slot;

        public ViewModel_DALSARIX_FormEH(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            // When FeatureID is not square-slot info, the as-cast gives null instead of an
            // exception, and null is handed to ViewModel_SquareSlot.
            SquareSlotInfo info = m_Command.GetMeasurePointInfoFromId("FeatureID") as SquareSlotInfo;
            Slot = new ViewModel_SquareSlot(Command, info, AppRes.SquareSlotDG);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ViewModel_VWMP_Base SquareSlot
        {
            get
            {
                return Slot;
            }
            set
            {
                Slot = value;
                OnPropertyChanged("SquareSlot");
            }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Delegates on each read to the current Slot, so a new SquareSlot value changes
                // this list too.
                return Slot.ValidPropertiesList;
            }
        }


    }
}
