/*
 * WPF user control whose code-behind passes the closing of a combo box drop-down on to its
 * square-slot view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    public partial class SquareSlotControl : UserControl
    {
        public SquareSlotControl() { this.InitializeComponent(); }

        private void TRuleCombo_DropDownClosed(object sender, System.EventArgs e)
        {
            // A DataContext of another type makes the cast throw, and a null one fails on the next
            // call.
            ViewModel_SquareSlot theViewModel = (ViewModel_SquareSlot)this.DataContext;
            theViewModel.VM_ReloadTRuleIfNeeded();
        }
    }
}
