/*
 * Pairs a rule's display name with its tooltip text; ToString returns the name, so controls that
 * render items as strings show just the name.
 */
using System.Windows.Controls;

namespace CytaVik.QuataBex.ViewModels
{
    public class ERuleViewModel : ViewModelBase
    {
        public string Name { get; set; }
        public string Tooltip { get; set; }

        public ERuleViewModel(string n, string t)
        {
            Name = n;
            Tooltip = t;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
