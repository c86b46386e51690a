/*
 * Backs a dialog that lets the user pick one string from a supplied list, starting on the first
 * entry. The OK command is always enabled; it sets the dialog result to true and closes the window
 * passed as its command parameter, and does nothing for any other parameter.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_FeatureList : ViewModelBase
    {
        private List<string> _listOfFeatures;
        public ViewModel_FeatureList(List<string> list)
        {
            _listOfFeatures = list;
            // The list must hold at least one item, or reading the first entry throws.
            SelectedFeature = list[0];
        }
        public string SelectedFeature { get; set; }

        public List<string> LISTOFFEATURES
        {
            get { return _listOfFeatures; }
        }
        public ICommand OkCommand
        {
            get
            {
                // A new command object is built on every read of this property.
                return new RelayCommand(p => DoOk(p), p => CanDoOk(p));
            }
        }

        private void DoOk(object p)
        {
            if (p is Window)
            {
                (p as Window).DialogResult = true;
                (p as Window).Close();
            }
        }
        private bool CanDoOk(object p)
        {
            return true;
        }
        /// <summary>
        /// Wraps SelectedFeature and raises change notification under this name; writing
        /// SelectedFeature directly notifies nothing.
        /// </summary>
        public string SELECTEDFEATURE
        {
            get
            {
                return SelectedFeature;
            }
            set
            {
                SelectedFeature = value;
                OnPropertyChanged("SELECTEDFEATURE");
            }
        }
    }
}
