/*
 * Keeps expressions elsewhere in the part program pointing at this command when its ID changes.
 * SavePreviousIDs must run before an edit, to record the command ID and the item ID of each
 * visible measure-point row. ReEvaluateAll then rewrites references from old to new, in
 * expressions and in other toolkit commands' relative-measurement keys. If the ID is unchanged it
 * only re-evaluates them. Old and new IDs are paired by position, so both methods depend on
 * GetMeasurePointInfoList returning visible rows in the same order each time.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class ReEvaluate
    {
        /// <summary>
        /// The command whose outgoing references are tracked and rewritten.
        /// </summary>
        private QuataBex Cmd { get; set; }

        public ReEvaluate(QuataBex cmd)
        {
            Cmd = cmd;
            PreviousIDs = new List<string>();
        }

        /// <summary>
        /// Null until SavePreviousIDs runs, so a first ReEvaluateAll call only re-evaluates.
        /// </summary>
        public string PreviousID { get; private set; }
        /// <summary>
        /// One item ID per visible row, in row order; it is cleared after each rename.
        /// </summary>
        public List<string> PreviousIDs { get; private set; }
        
        public void SavePreviousIDs()
        {
            PreviousID = Cmd.ID;
            PreviousIDs.Clear();
            // Only visible rows are recorded, so the list length equals the number of visible rows
            // at save time.
            Cmd.InternalDatatypes.GetMeasurePointInfoList(p => p.IsVisibleInDialog == true).ForEach(mpi => {
                string existingId = Cmd.Get<string>(mpi.Id);
                PreviousIDs.Add(existingId);    // these need to be in the same order as the mpi rows
            });
        }

        public void ReEvaluateAll()
        {
            var ppm = Cmd.CommandManager.PartProgramManager;
            // Both interfaces are required; otherwise the method does nothing and PreviousID is
            // not updated.
            if (ppm is IReEvaluateExpressions && ppm is IPCDMISPartProgramManager) 
            {
                var ppm2 = ppm as IPCDMISPartProgramManager;
                var ppmExpression = ppm as IReEvaluateExpressions;
                
                // replaces the old command ID with the new command ID in all expressions, even expressions that cause errors
                if (!String.IsNullOrEmpty(PreviousID) && PreviousID != Cmd.ID) 
                {
                    ((IDataDictionary)((IPCDMISCommandManager)Cmd.CommandManager).GetBaseCommand(Cmd)).Set("ID", Cmd.ID); // have to set the new command ID first
                    // Enumerates a copy, so the loop does not depend on PreviousIDs, which is
                    // cleared once the loop finishes.
                    List<String> tempPreviousIDs = new List<string>();
                    tempPreviousIDs.AddRange(PreviousIDs);
                    IEnumerator<string> enumerator = tempPreviousIDs.GetEnumerator();
                    // Places the enumerator before the first element; MoveNext must succeed before
                    // Current is read.
                    enumerator.Reset();
                    // ID needs to be in the same order as the mpi rows
                    Cmd.InternalDatatypes.GetMeasurePointInfoList(p => p.IsVisibleInDialog == true).ForEach(mpi =>
                    {
                        // If there are now more visible rows than were saved, the extra rows get
                        // no rewrite; leftover old IDs are ignored.
                        if (enumerator.MoveNext())
                        {
                            // Example: PreviousID "F1", Cmd.ID "F2", saved item "3" and current
                            // item "3" turn "F1.ITEM[3]" into "F2.ITEM[3]". Pairing by row also
                            // covers a row whose item ID changed.
                            string existingId = Cmd.Get<string>(mpi.Id),
                                   newId = Cmd.ID + ".ITEM[" + existingId + "]",
                                   oldId = enumerator.Current,
                                   oldID = PreviousID + ".ITEM[" + oldId + "]";

                            // dimension expressions
                            var dimType = Cmd.NamingRule.Type;
                            // Same pairing for the dimension form of each item ID, derived under
                            // the naming rule's type.
                            string newIdDim = Cmd.ID + ".ITEM[" + IdExtensions.DimensionFromId(existingId, dimType) + "]",
                                   oldIdDim = PreviousID + ".ITEM[" + IdExtensions.DimensionFromId(oldId, dimType) + "]";

                            // Runs the rewrites with ppm2.DontShowMathExceptions set to true
                            // inside a disposable scope, so expressions that fail to evaluate are
                            // still rewritten.
                            using(new Utils.ScopedReset<bool>(() => ppm2.DontShowMathExceptions,
                                                        i => ppm2.DontShowMathExceptions = i, true))
                            {
                                // Item-level forms are replaced before the bare-ID pass below;
                                // reversing that order would rewrite the "F1" prefix first, and
                                // these row-specific patterns would then no longer match.
                                ppmExpression.ReplaceInExpressions(Cmd, oldID, newId);
                                ppmExpression.ReplaceInExpressions(Cmd, oldIdDim, newIdDim);
           
                                // Also patches the relative-measurement keys held by other toolkit
                                // commands.
                                ReplaceInExternalCommands(oldID, newId);
                                ReplaceInExternalCommands(oldIdDim, newIdDim);
                            }
                        }
                    });
                    
                    // A later rename needs a new SavePreviousIDs call to repopulate this list.
                    PreviousIDs.Clear();

                    using (new Utils.ScopedReset<bool>(() => ppm2.DontShowMathExceptions,
                                                       i => ppm2.DontShowMathExceptions = i, true))
                    {
                        // Catches any remaining references to the bare command ID.
                        ppmExpression.ReplaceInExpressions(Cmd, PreviousID, Cmd.ID);
                        ReplaceInExternalCommands(PreviousID, Cmd.ID);
                    }
                }
                else  // just reevaluate the expressions
                    ppmExpression.ReEvaluateExpressions(Cmd.ID+".ITEM");
                
                // Set in both branches, so a later rename is measured against the ID that is
                // current now.
                PreviousID = Cmd.ID;
            }
        }

        /// <summary>
        /// Applies the replacement to each command that IterateToolkitCommands visits for
        /// Cmd.CreationGuids; the callback always returns true.
        /// </summary>
        public void ReplaceInExternalCommands(string oldExpression, string newExpression)
        {
            var itc = new IterateToolkitCommands(Cmd.CreationGuids, Cmd.CommandManager);
            itc.Do(c =>
            {
                ReplaceKeyInExternalCommand(c, oldExpression, newExpression);
                return true;
            });
        }

        /// <summary>
        /// Appends the old command's design-line collections to Cmd's, creating Cmd.DesignLine if
        /// needed. Nothing already in Cmd is cleared, and nothing happens when oldCmd has no design
        /// line.
        /// </summary>
        public void ReplaceDesignLineData(IQuataBex oldCmd)
        {
            if (oldCmd.DesignLine != null)
            {
                if (Cmd.DesignLine == null)
                    Cmd.DesignLine = new DesignLineData(Cmd);

                //Replace surfaces/sections
                for (int i = 0; i < oldCmd.DesignLine.Surfaces.Count; i++)
                    Cmd.DesignLine.Surfaces.Add(oldCmd.DesignLine.Surfaces[i]);

                foreach (Toolkit.MathTools.Point3 pt in oldCmd.DesignLine.UpperBorderPoints)
                    Cmd.DesignLine.UpperBorderPoints.Add(pt);

                foreach (Toolkit.MathTools.Point3 pt in oldCmd.DesignLine.LowerBorderPoints)
                    Cmd.DesignLine.LowerBorderPoints.Add(pt);

                foreach (Toolkit.MathTools.Point3 pt in oldCmd.DesignLine.MainLinePoints)
                    Cmd.DesignLine.MainLinePoints.Add(pt);

                foreach (SectionResult r in oldCmd.DesignLine.SectionResultsTheo)
                    Cmd.DesignLine.SectionResultsTheo.Add(r);

                foreach (SectionResult r in oldCmd.DesignLine.SectionResultsMeas)
                    Cmd.DesignLine.SectionResultsMeas.Add(r);

                // Carries each measured section's showSectionPts flag across by index.
                for (int i = 0; i < oldCmd.DesignLine.SectionResultsMeas.Count; i++)
                    Cmd.DesignLine.SectionResultsMeas[i].showSectionPts = oldCmd.DesignLine.SectionResultsMeas[i].showSectionPts;
            }
        }

        /// <summary>
        /// Rewrites expression text stored under a command's relative-measurement keys and
        /// refreshes their comments when something changed.
        /// </summary>
        private static void ReplaceKeyInExternalCommand(QuataBex cmd, string oldExpression, string newExpression)
        {
            Action<string, string, string> replaceKey = (key, oldE, newE) =>
            {
                var val = cmd.Get<string>(key);
                // The lookbehind and lookahead reject a letter, digit or underscore on either
                // side. So "F1" matches in "F1.X" but not in "F12" or "AF1". The match evaluator
                // inserts newE literally, so a "$" in it is not read as a group reference.
                var newVal = Regex.Replace(val, "(?<![A-Za-z0-9_])" + Regex.Escape(oldE) + "(?![A-Za-z0-9_])", m => newE);
                // The ID update and the comment refresh run only when the text actually changed.
                if(val != newVal) 
                {
                    cmd.ReplaceRMeasID(key, val, newVal);
                    cmd.CADSelectionManager.UpdateCommentsRMeas(cmd.CADSelectionCommands);
                }
            };
            // 0=none, 1=Name, 2=XYZ
            var rmeastype = cmd.Get<int>("RMEASTYPE", 0);
            // 1 uses the single name key, 2 uses the three XYZ keys, and 0 or any other value
            // changes nothing; the value is 0 when the key is missing.
            if (rmeastype == 1)
            {
                string key = "RELATIVEMEASUREFEATURE";
                replaceKey(key, oldExpression, newExpression);
            }
            else if (rmeastype == 2)
            {
                for (int i = 0; i < 3; i++)
                    replaceKey(cmd.RelativeMeasurementKeysXYZ[i], oldExpression, newExpression);
            }
        }
    }
}
