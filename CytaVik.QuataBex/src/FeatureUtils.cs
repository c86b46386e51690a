/*
 * Decides whether a command is a geometric feature and reports its feature type. IsFeature accepts
 * only commands that implement IFeature and reads their stored PCDMISType. If that type is
 * missing, unreadable, Undefined or Unknown, it falls back to the creation info registered for the
 * given GUID. The chosen type is then checked with IsFeatureType, and only a type that passes is
 * returned through o_FeatType.
 */
using System;
using System.Linq;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Features;

namespace CytaVik.QuataBex
{
    public class FeatureUtils
    {
        /// <summary>
        /// Tests membership by enum ranges, so it depends on the declaration order of
        /// DescendableCommandTypes: every value declared between each pair of bounds counts, and
        /// the surface range stops just before SURFACE_FEATURE_END.
        /// </summary>
        public static bool IsFeatureType(DescendableCommandTypes theType)
        {
            if (
                (theType >= DescendableCommandTypes.LINE_FEATURE && theType <= DescendableCommandTypes.LINE_CONSTRUCT_WIZARD) ||
                (theType >= DescendableCommandTypes.CIRCLE_FEATURE && theType <= DescendableCommandTypes.CIRCLE_CONSTRUCT_WIZARD) ||
                (theType >= DescendableCommandTypes.CONSTRUCTED_PARABOLA && theType <= DescendableCommandTypes.VIRTUAL_BEST_FIT_PARABOLA) ||
                theType == DescendableCommandTypes.CONSTRUCTED_ELLIPSE || theType == DescendableCommandTypes.BEST_FIT_ELLIPSE || theType == DescendableCommandTypes.VIRTUAL_BEST_FIT_ELLIPSE ||
                (theType >= DescendableCommandTypes.CONSTRUCTED_HELIX && theType <= DescendableCommandTypes.VIRTUAL_BEST_FIT_HELIX) ||
                (theType >= DescendableCommandTypes.SURFACE_FEATURE && theType < DescendableCommandTypes.SURFACE_FEATURE_END) ||
                theType == DescendableCommandTypes.SET_FEATURE || theType == DescendableCommandTypes.GENERIC_FEATURE ||
                (theType >= DescendableCommandTypes.POINT && theType <= DescendableCommandTypes.MEASURED_POINT))
                return true;

            return false;
        }

        public static bool IsFeature(IToolkitCommand i_foundCmd, ICommandManager cmdManager, System.Guid theGUID, out DescendableCommandTypes o_FeatType)
        {
            o_FeatType = DescendableCommandTypes.Undefined;
            if (i_foundCmd is IFeature)
            {
                var actType = DescendableCommandTypes.Undefined;

                // Any exception while reading or casting the stored type is treated as an
                // undefined type instead of reaching the caller.
                try
                {
                    if (i_foundCmd.Contains("PCDMISType"))
                        actType = (DescendableCommandTypes)i_foundCmd.Get("PCDMISType");
                    else
                        actType = DescendableCommandTypes.Undefined;
                }
                catch (Exception)
                {
                    actType = DescendableCommandTypes.Undefined;
                }
                if (actType == DescendableCommandTypes.Undefined || actType == DescendableCommandTypes.Unknown)
                {
                    INewCommandCreationInfo ncInfo = null;
                    IExtendedCommandCreationInfo eInfo = null;

                    // With no command manager the type stays undefined, so the command is not
                    // reported as a feature.
                    if (cmdManager != null)
                    {
                        var ccInfo = cmdManager.GetCommandCreationInfo(theGUID);
                        ncInfo = ccInfo as INewCommandCreationInfo;
                        eInfo = ccInfo as IExtendedCommandCreationInfo;

                        // New-command creation info takes precedence; extended creation info is
                        // used only when the info is not the new-command kind.
                        if (ncInfo != null)
                            actType = ncInfo.DescendsFrom;
                        else if (eInfo != null)
                            actType = eInfo.ExtendedCommandType;
                    }
                }

                if (IsFeatureType(actType))
                {
                    o_FeatType = actType;
                    return true;
                }
            }
            return false;
        }
    }
}
