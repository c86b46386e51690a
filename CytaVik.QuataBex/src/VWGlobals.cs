namespace CytaVik.QuataBex
{
    /// <summary>
    /// Global class for package-wide parameters + functions
    /// </summary>
    public class VWGlobals
    {
        /// <summary>
        /// Macro replacement type that appears in custom text; % VW_ALL% will be replaced with
        /// all MOVE-capable commands
        /// </summary>
        public const string VW_ALL = "VW";

        /// <summary>
        /// Gets or sets a global point cloud name during APP
        /// </summary>
        static public string GlobalPointCloudName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a global mesh name for use in features that use automation
        /// </summary>
        static public string GlobalMeshName { get; set; } = string.Empty;
    }
}
