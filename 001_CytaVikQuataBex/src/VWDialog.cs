using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The open edit dialog of a command. Its option lists are the dialog settings' lists, so what
    /// the pages add to them stays in the settings. The command exposes this class, so it names
    /// no WPF type: the window is built in ShowDialog and known here only by its Close.
    /// </summary>
    public class VWDialog
    {
        /// <summary>
        /// The pages of a feature are the view models named after its code, e.g. for VWDH
        /// ViewModel_DALSARIX_FormDH, ViewModel_CAD_DH and ViewModel_DALSARIX_ParametersDH.
        /// </summary>
        private static readonly string[] PagePrefixes =
        {
            "ViewModel_Form", "ViewModel_VWMP_Form", "ViewModel_DALSARIX_Form", "ViewModel_CAD_",
            "ViewModel_VWMP_Parameters", "ViewModel_DALSARIX_Parameters"
        };

        private readonly QuataBex m_Command;
        private readonly XmlDialogSettings m_Settings;
        private Action m_CloseWindow;

        public VWDialog(QuataBex command, XmlDialogSettings settings)
        {
            m_Command = command;
            m_Settings = settings;
            Pages = new List<ViewModelBase>();
        }

        public List<TRule> TRules { get { return m_Settings.TRules; } }
        public List<double> TolerancesPlus { get { return m_Settings.TolerancesPlus; } }
        public List<double> TolerancesMinus { get { return m_Settings.TolerancesMinus; } }
        public List<double> SafeDistances { get { return m_Settings.SafeDistances; } }
        public List<double> PerimeterDistances { get { return m_Settings.PerimeterDistances; } }
        public List<int> CADCutoffDistances { get { return m_Settings.CADCutoffDistances; } }

        public string Title { get { return m_Command.VWMP + " " + m_Command.ID; } }

        /// <summary>
        /// The view models the window shows, one view each.
        /// </summary>
        public List<ViewModelBase> Pages { get; private set; }

        /// <summary>
        /// Builds the pages of the command's feature, then the relative measurement, other and
        /// naming pages every feature has.
        /// </summary>
        private void CreatePages()
        {
            Pages.Clear();
            string code = m_Command.VWMP.StartsWith("VW") ? m_Command.VWMP.Substring(2) : m_Command.VWMP;
            foreach (var prefix in PagePrefixes)
            {
                Type page = typeof(ViewModelBase).Assembly.GetType(typeof(ViewModelBase).Namespace + "." + prefix + code);
                if (page != null)
                    Pages.Add((ViewModelBase)Activator.CreateInstance(page, m_Command));
            }
            Pages.Add(new ViewModel_VWMP_RelativeMeasurement(m_Command));
            Pages.Add(new ViewModel_VWMP_Others(m_Command));
            Pages.Add(new ViewModel_VWMP_NamingRules(m_Command));
        }

        /// <summary>
        /// Shows the dialog over the command's pages until OK, Cancel or CloseDialog; true on OK.
        /// The command must expose this dialog before the pages are built, as they read its lists.
        /// </summary>
        public bool? ShowDialog()
        {
            CreatePages();
            // A new feature starts with the parameters last used for its type; OK keeps its own.
            if (m_Command.IsInsertMode)
                ForEachParameterPage(DefaultParametersViewModels.RestoreLastParameter);
            var window = new UserControls.VWDialogWindow { DataContext = this, Topmost = true };
            m_CloseWindow = window.Close;
            try
            {
                bool? ok = window.ShowDialog();
                if (ok == true)
                    ForEachParameterPage(DefaultParametersViewModels.SaveLastParameter);
                return ok;
            }
            finally
            {
                m_CloseWindow = null;
            }
        }

        private void ForEachParameterPage(Action<IQuataBex, string, ViewModel_VWMP_Base> copy)
        {
            foreach (var page in Pages.OfType<ViewModel_VWMP_Base>())
                copy(m_Command, m_Command.VWMP, page);
        }

        public void CloseDialog()
        {
            m_CloseWindow?.Invoke();
        }
    }
}
