using System.Collections.Generic;
using System.Configuration;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Serialized as XML in settings; every tolerance starts at 0.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class TRule
    {
        /// <summary>
        /// All bounds start at zero, so an unconfigured rule allows no deviation in any direction.
        /// </summary>
        public TRule()
        {
            Name = "";
            PlusTolX = 0;
            PlusTolY = 0;
            PlusTolZ = 0;
            PlusTolRT = 0;
            MinusTolX = 0;
            MinusTolY = 0;
            MinusTolZ = 0;
            MinusTolRT = 0;
            PlusTolD = 0;
            MinusTolD = 0;
            PlusTolW = 0;
            MinusTolW = 0;
            PlusTolL = 0;
            MinusTolL = 0;
        }

        public string Name { get; set; }
        // X-axis of local coordinate system
        public double PlusTolX { get; set; }

        // Y-axis of local coordinate system
        public double PlusTolY { get; set; }

        // Z-axis of local coordinate system
        public double PlusTolZ { get; set; }

        // Radial true position
        public double PlusTolRT { get; set; }

        // X-axis of local coordinate system
        public double MinusTolX { get; set; }

        // Y-axis of local coordinate system
        public double MinusTolY { get; set; }

        // Z-axis of local coordinate system
        public double MinusTolZ { get; set; }

        // Radial true position
        public double MinusTolRT { get; set; }

        //for distance
        public double PlusTolD { get; set; }
        public double MinusTolD { get; set; }
        public double PlusTolW { get; set; }
        public double MinusTolW { get; set; }
        public double PlusTolL { get; set; }
        public double MinusTolL { get; set; }

    }

    /// <summary>
    /// Serialized as an XML list of TRule entries.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class ListOfTRules : List<TRule>
    {
        public ListOfTRules():base()
        {

        }
        public ListOfTRules(ListOfTRules list) : base(list)
        {

        }
    }
}
