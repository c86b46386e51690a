using System;

namespace CytaVik.QuataBex.Attributes
{
    /// <summary>
    /// Description of a step parameter, given as a translation key such as
    /// "Scanning|SmoothingFactorDescription".
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class TranslatableDescriptionAttribute : Attribute
    {
        public string Key { get; }

        public TranslatableDescriptionAttribute(string key)
        {
            Key = key;
        }
    }
}
