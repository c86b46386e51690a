using System;

namespace CytaVik.QuataBex.Attributes
{
    /// <summary>
    /// Toolkit version a step class was written for, e.g. "21.1.3.0".
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RentedorToolkitVersionAttribute : Attribute
    {
        public string Version { get; }

        public RentedorToolkitVersionAttribute(string version)
        {
            Version = version;
        }
    }
}
