/*
 * Chooses and initialises a measurement strategy for a command from its standard-part data. When
 * the command names an artifact or its VWMP marks a standard part, the type string selects one of
 * the VWL StrategyInit calls, records that strategy's name in VWMPStrategy and, for all types but
 * one, overwrites the ARTIFACT_INFO Id with a temporary feature name; otherwise the strategy name
 * is cleared.
 */
using System;
using System.Linq;
using System.Windows;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public static class StandardPartStrategies
    {
        /// <summary>
        /// Reads Type and MeasureBasePlane from the command, so those values must be present
        /// whenever the standard-part branch is taken.
        /// </summary>
        public static void InitWithStrategy(this IQuataBex Command)
        {
 
                // An absent ArtifactName key counts as an empty name, leaving the IsStandardPart
                // test to decide.
                if (!string.IsNullOrEmpty(Command.Contains(Command.ARTIFACT_INFO.ArtifactName.Id) ?
                    Command.Get<string>(Command.ARTIFACT_INFO.ArtifactName.Id) : null) ||
                    FeatureGroups.IsStandardPart(Command.VWMP))
                {
                    
 
                var partType = Command.Get<string>(Command.ARTIFACT_INFO.Type.Id);
                        var measBasePlane = Command.Get<bool>(Command.ARTIFACT_INFO.MeasureBasePlane.Id);
                        // Matching ignores case through ToUpper; a type matching no case leaves
                        // VWMPStrategy and the Id as they were.
                        switch (partType.ToUpper())
                        {
                            case "KEGEL":
                                // For cones and cylinders the MeasureBasePlane flag picks between
                                // two strategies.
                                if (measBasePlane)
                                {
                                    VWLA.StrategyInit(Command);
                                    Command.VWMPStrategy = "VWLA";
                                }
                                else
                                {
                                    VWLF.StrategyInit(Command);
                                    Command.VWMPStrategy = "VWLF";
                                }

                                Command.Set(Command.ARTIFACT_INFO.Id, "TempCone1");
                                break;
                            case "ZYLINDER":
                                if (measBasePlane)
                                {
                                    VWLB.StrategyInit(Command);
                                    Command.VWMPStrategy = "VWLB";
                                }
                                else
                                {
                                    VWLG.StrategyInit(Command);
                                    Command.VWMPStrategy = "VWLG";
                                }

                                Command.Set(Command.ARTIFACT_INFO.Id, "TempCylinder1");
                                break;
                            case "KUGEL": 
                                VWLC.StrategyInit(Command);
                            Command.VWMPStrategy = "VWLC";
                                Command.Set(Command.ARTIFACT_INFO.Id, "TempSphere1");
                                break;
                            case "GEWINDESTIFT":
                                VWLD.StrategyInit(Command);
                                Command.VWMPStrategy = "VWLD";
                                Command.Set(Command.ARTIFACT_INFO.Id, "TempCylinder1");
                                break;
                            // This case sets no ARTIFACT_INFO Id, unlike the others.
                            case "GEWINDE":
                                VWLE.StrategyInit(Command);
                                Command.VWMPStrategy = "VWLE";
                                break;
                        }
                
                
            }
            else
            {
                
                // Commands that are not standard parts get an empty strategy name.
                Command.VWMPStrategy = "";
            }
        }
    }
}
