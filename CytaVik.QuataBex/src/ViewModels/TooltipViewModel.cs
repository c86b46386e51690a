/*
 * Holds a display name and its tooltip text; ToString returns the name, so a list control bound to
 * these objects shows it.
 */
namespace CytaVik.QuataBex.ViewModels
{
    public class TooltipViewModel : ViewModelBase
    {
        public string Name { get; set; }
        public string Tooltip { get; set; }

        public TooltipViewModel( string n, string t )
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
