using System;

namespace CytaVik.QuataBex.Attributes
{
    /// <summary>
    /// Display name of a step parameter, given as a translation key such as
    /// "Scanning|SmoothingFactor".
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class TranslatableParameterDescriptionAttribute : Attribute
    {
        public string Key { get; }

        public TranslatableParameterDescriptionAttribute(string key)
        {
            Key = key;
        }
    }
}
