using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Header of the extended edge point page: whether the tangent points DP4 and DP5 are searched
    /// along the run-out point's edge and surface vectors.
    /// </summary>
    public class ViewModel_CAD_HeaderEEP : ViewModel_VWMP_Base
    {
        private List<string> ValidProperties = new List<string> { "SearchDP4ByRPEdgeVector", "SearchDP5ByRPSurfaceVector" };

        public ViewModel_CAD_HeaderEEP(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);
        }

        public bool SearchDP4ByRPEdgeVector
        {
            get { return m_Command.Get<bool>("SearchDP4ByRPEdgeVector"); }
            set
            {
                m_Command.Set("SearchDP4ByRPEdgeVector", value);
                OnPropertyChanged("SearchDP4ByRPEdgeVector");
                Refresh();
            }
        }

        public bool SearchDP5ByRPSurfaceVector
        {
            get { return m_Command.Get<bool>("SearchDP5ByRPSurfaceVector"); }
            set
            {
                m_Command.Set("SearchDP5ByRPSurfaceVector", value);
                OnPropertyChanged("SearchDP5ByRPSurfaceVector");
                Refresh();
            }
        }

        public override List<string> ValidPropertiesList
        {
            get { return ValidProperties; }
        }

        /// <summary>
        /// The tangent points are searched only in full runs, so the selection is run with All.
        /// </summary>
        private void Refresh()
        {
            m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.All);
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }
    }
}
