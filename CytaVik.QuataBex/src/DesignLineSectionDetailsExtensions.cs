/*
 * Shows one shared, non-modal, topmost window of design-line section details, kept in static
 * fields so that repeated calls reuse it. The first call creates the view model and window; later
 * calls pass only the new index to UpdateValues and show the window again if it is hidden.
 * CloseDialog clears the shared state, so the next call builds a new window.
 */
using System.Windows;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex
{
    public static class DesignLineSectionDetailsExtensions
    {
        public static Window mw { get; private set; }
        public static ViewModel_DesignLineSectionDetails dlg;
        public static void ShowDesignLineSectionDetailsDlg(this QuataBex cmd, int index)
        {
            #region AppDefaults
            if (dlg == null)
            {
                // cmd is used only here; later calls keep the view model built for the first
                // command until CloseDialog resets it.
                dlg = new ViewModel_DesignLineSectionDetails(cmd, index);
                mw = new UserControls.DesignLineSectionDetails();
                mw.DataContext = dlg;
                mw.Topmost = true;
                mw.Show();
            }
            else
            {
                dlg.UpdateValues(index);

                if (mw != null && mw.IsVisible == false)
                {
                    mw.Show();
                }
            }
            #endregion
        }

        /// <summary>
        /// With cleanup_only true the window is not closed and only the references are dropped;
        /// when mw is null, neither field is touched.
        /// </summary>
        public static void CloseDialog(bool cleanup_only = false)
        {
            if (mw != null)
            {
                if (cleanup_only == false)
                {
                    mw.Close();
                }
                mw = null;
                dlg = null;
            }
        }
    }
}
