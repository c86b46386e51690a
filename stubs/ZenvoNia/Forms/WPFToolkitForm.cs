// Stand-in for the ZenvoNia host SDK: the base window of the plug-in's WPF dialogs.
using System.Windows;

namespace CytaVik.Toolkit.Command.Optional
{
    /// <summary>
    /// A host dialog window; FormAccepted tells whether the user accepted it.
    /// </summary>
    public class WPFToolkitForm : Window
    {
        public bool FormAccepted { get; set; }
    }
}
