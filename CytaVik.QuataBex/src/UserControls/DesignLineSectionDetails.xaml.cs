/*
 * Window that stretches its list's first column to the available width and, when closed, clears a
 * drawing and closes the dialog through DesignLineSectionDetailsExtensions.
 */
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;
using CytaVik.Toolkit;

namespace CytaVik.QuataBex.UserControls
{
    public partial class DesignLineSectionDetails : Window
    {
        public DesignLineSectionDetails()
        {
            InitializeComponent();
            SizeChanged += ListView_SizeChanged;
            Closed += new System.EventHandler(DesignLineSectionDetails_Closed);
        }
        /// <summary>
        /// Clears the drawing held by dlg before calling CloseDialog with true.
        /// </summary>
        private void DesignLineSectionDetails_Closed(object sender, System.EventArgs e)
        {
            var okToClose = true;
            DesignLineSectionDetailsExtensions.dlg.ClearDrawing();
            DesignLineSectionDetailsExtensions.CloseDialog(okToClose);
        }
        void ListView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs on the window's SizeChanged rather than the list's. A 400-wide list with a
            // 17-wide scrollbar gives column 0 a width of 383, and a view with no columns is left
            // unchanged.
            var width = (double)(listView.ActualWidth - SystemParameters.VerticalScrollBarWidth);
            var gridView  = listView.View as GridView;
            if (gridView != null && gridView.Columns.Count > 0)
                gridView.Columns[0].Width = width;
        }
    }
}
