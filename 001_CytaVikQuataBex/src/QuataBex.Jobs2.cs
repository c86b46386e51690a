using System.IO;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Dialog settings: where the option lists and the parameters last used are kept.
    /// </summary>
    public partial class QuataBex
    {
        #region Dialog settings

        /// <summary>
        /// The dialog settings file beside the plug-in.
        /// </summary>
        public string DialogSettingsFilename
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(QuataBex).Assembly.Location), "DialogSettings.xml"); }
        }

        #endregion
    }
}
