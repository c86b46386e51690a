/*
 * Exposes two bindable commands that ask the command object to pick a CAD feature, either the last
 * one or a newly selected one. The selection is redrawn only when that pick reports success.
 */
using System;
using System.Windows;
using System.Windows.Input;

using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex.ViewModels;
using QuataBex.Properties;


namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_CADSelectFeature : ViewModel_VWMP_Base
    {
        public ViewModel_CADSelectFeature(QuataBex Command)            
            : base(Command)
        {
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
        }

        public ICommand GetLastFeature
        {
            get
            {
                // Each read of the property builds a fresh RelayCommand, and the command parameter
                // p is ignored.
                return new RelayCommand(p => DoGetLastFeature());
            }
        }

        private void DoGetLastFeature()
        {
            // Draw runs only on a true result, so a false result leaves the drawn selection
            // untouched.
            if (m_Command.CadGetLastFeature())
                m_Command.CADSelectionManager.Draw();
        }

        public ICommand SelectFeature
        {
            get
            {
                return new RelayCommand(p => DoSelectFeature());
            }
        }
        private void DoSelectFeature()
        {
            if (m_Command.CadSelectFeature())
                m_Command.CADSelectionManager.Draw();
        }
    }
}
