/*
 * WPF user control that stretches its list view's first column to the available width each time
 * the control is resized.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaVik.QuataBex.UserControls
{
    /// <summary>
    /// Interaction logic for DesignLineControl.xaml
    /// </summary>
    public partial class DesignLineControl : UserControl
    {
        
        public DesignLineControl()
        {
            this.InitializeComponent();
            // Hooked on the whole control, so any resize recomputes the column width.
            this.SizeChanged += this.ListView_SizeChanged;
        }

        #region Hand code event handlers
        private void TRuleCombo_DropDownClosed(object sender, System.EventArgs e)
        {
        }

        private void ListView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Leaves room for a vertical scroll bar. For example, a width of 300 with a 17-wide
            // bar gives 283.
            double width = this.listView.ActualWidth - SystemParameters.VerticalScrollBarWidth;

            GridView gridView = this.listView.View as GridView;
            // If the view is not a GridView, nothing is resized.
            if (gridView != null)
            {
                // Only the first column is widened.
                if (gridView.Columns.Count > 0)
                {
                    gridView.Columns[0].Width = width;
                }
            }
        }
        #endregion
    }
}
