using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public static class SetAllBhFeatures
    {
        /// <summary>
        /// Writes value to MeasurementTypeOptTact of every listed feature. IDs that do not resolve
        /// to a QuataBex are skipped.
        /// </summary>
        public static void SetAllBhFeaturesTo(this QuataBex cmd, int value)
        {
            FeatureListAllBH contourfeatures = new FeatureListAllBH(cmd.CommandManager, cmd.CreationGuids);
            var allCommands = contourfeatures.Get(cmd.IsInsertMode, false);

            foreach (string id in allCommands)
            {
                QuataBex vwmpCmd = cmd.GetQuataBexFromID(id);
                if (vwmpCmd != null)
                {
                    vwmpCmd.Set("MeasurementTypeOptTact", value);
                }
            }
        }
    }
}
