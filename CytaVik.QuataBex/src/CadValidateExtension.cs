/*
 * Checks each probing point listed for a feature through CADSelectionManager.CheckCADPoint. The
 * feature's FeatureProbings entry must be a StringList of datatype IDs, and each ID must resolve
 * to a MeasurePointInfo whose theoretical coordinate and vector are read from the CAD selection
 * manager's dictionary. The first failure returns false, showing an error unless showError is
 * false; an empty list returns true.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class CadValidateExtension
    {
        public static bool VerifyFeatureProbingsInCAD(this QuataBex cmd, bool showError = true)
        {

            // Passed as the threshold argument of every CheckCADPoint call below.
            double FILTER_THRESHOLD = 0;
            BaseDatatype dataType = cmd.GetBaseDatatypeFromID("FeatureProbings");

            if (dataType == null)
            {
                if (showError) cmd.ShowError(null, "FeatureProbings do not exist for the feature");
                return false;
            }

            if (!(dataType is StringList))
            {
                if (showError) cmd.ShowError(null, "FeatureProbings is not StringList");
                return false;
            }


            var items = ((StringList)dataType).Items;

            foreach (string id in items)
            {
                BaseDatatype point = cmd.GetBaseDatatypeFromID(id);
                if (point == null)
                {
                    if (showError) cmd.ShowError(null, "Probing info doesn't exist in the feature:", id);
                    return false;
                }

                if (point is MeasurePointInfo)
                {
                    MeasurePointInfo MPP = point as MeasurePointInfo;
                    // Points whose Skip key holds a nonzero int are left out of the check; a point
                    // with a null Skip is always checked.
                    if (MPP.Skip != null && cmd.Get<int>(MPP.Skip) != 0) continue;

                    Point3 theoCoord = cmd.CADSelectionManager.GetDictionaryValue<Point3>(MPP.TheoCoord);
                    Point3 theoVector = cmd.CADSelectionManager.GetDictionaryValue<Point3>(MPP.TheoVector);
                    if (!cmd.CADSelectionManager.CheckCADPoint(theoCoord, theoVector, FILTER_THRESHOLD))
                    {
                        if (showError) cmd.ShowError(null, "The CAD check failed for " + id);
                        return false;
                    }
                }
                else
                {
                    if (showError) cmd.ShowError(null, "Unsupported type:" + dataType.ToString());
                    return false;
                }
            }
            return true;
        }

    }
}
