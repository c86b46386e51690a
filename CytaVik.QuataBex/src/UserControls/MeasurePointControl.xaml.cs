using System;
using System.Windows.Controls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex.UserControls
{
    public partial class MeasurePointControl : UserControl
    {
        public MeasurePointControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext must be a ViewModel_MeasurePoint here, otherwise the cast throws
        /// InvalidCastException, and a null DataContext throws on the call.
        /// </summary>
        private void TRuleCombo_DropDownClosed(object sender, EventArgs e)
        {
            // It covers the case when the name of the point is focused and then
            // a change in TRule is made because the viewmodel will never know about
            // the change since the textbox doesnt notify its content (ID) has changed
            // by reloading the feature id behind the user's back after any change is made
            // to the TRule we 'll be assured that the id will be applied with the right
            // name.
            ViewModel_MeasurePoint viewModel = (ViewModel_MeasurePoint)this.DataContext;
            // The reload runs on every close of the drop-down, so the point name is brought in
            // line with the TRule even when the TRule did not change.
            viewModel.VM_ReloadTRuleIfNeeded();
        }             
    }
}
