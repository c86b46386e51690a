/*
 * A view model that wraps a single design-line view model, exposed as Distance, and the ID stored
 * in InputVars. It raises notifications when the ID or naming-rules keys change and reports an
 * empty valid-property list.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_VWMP_FormDesignLine : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_designLine;
        /// <summary>
        /// Never filled in this class, so ValidPropertiesList returns this same empty list on every
        /// access and any caller that adds to it changes later reads.
        /// </summary>
        private List<string> ValidProperties = new List<string>();


        public ViewModel_VWMP_FormDesignLine(QuataBex Command) : base(Command)
        {
            Command.InputVars.Listener.Add(DataChangedEvent);
            // The child is built with its own caption and shares the same command and InputVars
            // store.
            m_designLine = new ViewModel_DesignLine(Command, "Design Line Points");
        }

        public void DataChangedEvent(string i_Key, object i_Obj, System.Guid i_Guid)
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

        public ViewModel_VWMP_Base Distance
        {
            get { return m_designLine; }
            set
            {
                m_designLine = value;
                OnPropertyChanged("Distance");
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
        /// Constant true, so the NAMINGRULES notification never changes the value read.
        /// </summary>
        public bool IsReadonlyID => true;

        public override List<string> ValidPropertiesList
            => ValidProperties;
    }
}
