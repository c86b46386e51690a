using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Base of the parameter pages: the page lists its property names in ValidProperties, and a
    /// change of one of those keys on the command is raised under the page's property name.
    /// </summary>
    public abstract class ViewModel_VWMP_Parameter_Base : ViewModel_VWMP_Base
    {
        protected List<string> ValidProperties = new List<string>();

        protected ViewModel_VWMP_Parameter_Base(QuataBex Command) : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);
        }

        /// <summary>
        /// The selection data is recomputed with the new parameter, drawn, and the path lines are
        /// refreshed; a feature cut from a slice needs its slice for that, without it the stored
        /// value only changes.
        /// </summary>
        protected virtual void RefreshPathLines()
        {
            if (m_Command.SliceCADInfo() == null || m_Command.IsValidSliceCAD)
            {
                m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
                m_Command.CADSelectionManager.Draw();
                m_Command.RefreshPathLines();
            }
        }

        public override List<string> ValidPropertiesList
        {
            get { return ValidProperties; }
        }
    }
}
