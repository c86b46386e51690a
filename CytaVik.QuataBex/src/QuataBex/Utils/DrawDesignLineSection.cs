/*
 * Draws the fitted polylines of a command's design line sections in the graphics view. It can draw
 * the theoretical set, the measured set or both, and either every section or one section chosen by
 * index. Each section's fitted points are converted from machine to part coordinates through a
 * CADSelectionManager before drawing. A highlighted call uses one shared color in place of the
 * per-set colors. Nothing is drawn when the command, its manager chain, its graphics manager or
 * its design line is null.
 */
using System.Drawing;

using CytaVik.QuataBex;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;

using Transform = CytaVik.Toolkit.MathTools.Transform;

namespace QuataBex.Utils
{
    public static class DrawDesignLineSection
    {
        /// <summary>
        /// Each set has its own color, but colorHighLight replaces both when highLight is true, so
        /// a highlighted section looks the same whichever set it comes from.
        /// </summary>
        private static Color colorMeas = Color.Brown;

        private static Color colorTheo = Color.BlueViolet;

        private static Color colorHighLight = Color.Cyan;

        /// <summary>
        /// The type string is compared case-sensitively against THEO, MEAS and ALL, and any other
        /// string draws nothing. An index of -1 means every section of the chosen sets.
        /// </summary>
        public static void Draw(IQuataBex command, string type, int index = -1, bool highLight = false)
        {
            if (command != null && command.CommandManager != null && command.CommandManager.PartProgramManager != null && command.CommandManager.PartProgramManager.GraphicsManager != null)
            {
                var graph = command.CommandManager.PartProgramManager.GraphicsManager;
                AlignmentUtilities.CurrentAlignment(command);

                // The selection manager is created once per call and reused for every section's
                // machine-to-part conversion.
                var selman = new CADSelectionManager(command, command.CommandManager);
                if (command.DesignLine != null)
                {
                    // A single DrawParams is shared by both sets. Its Color is reassigned before
                    // each set, and SetDrawParams re-applies it before every polyline.
                    DrawParams dparams = new DrawParams
                    {
                        DrawFatLines = true
                    };

                    if (type == "THEO" || type == "ALL")
                    {
                        dparams.Color = highLight ? colorHighLight : colorTheo;
                        if (index == -1)
                        {
                            foreach (SectionResult sec in command.DesignLine.SectionResultsTheo)
                            {
                                graph.SetDrawParams(dparams);

                                //fitted positions on part
                                var fittedM = sec.Fitted;
                                var fittedP = selman.TransformMachineToPart(fittedM, Transform.TransformOptions.None);

                                graph.DrawPolyLine(command, fittedP);
                            }
                        }
                        else
                        {
                            // A single section is drawn only when its index is below the list
                            // count, so with 3 sections index 3 draws nothing.
                            if (command.DesignLine.SectionResultsTheo.Count > 0 && index < command.DesignLine.SectionResultsTheo.Count)
                            {
                                SectionResult sec = command.DesignLine.SectionResultsTheo[index];

                                graph.SetDrawParams(dparams);

                                //fitted positions on part
                                var fittedM = sec.Fitted;
                                var fittedP = selman.TransformMachineToPart(fittedM, Transform.TransformOptions.None);

                                graph.DrawPolyLine(command, fittedP);
                            }
                        }
                    }

                    // When the type is ALL, this block runs after the THEO block, so the measured
                    // lines are drawn after the theoretical ones.
                    if (type == "MEAS" || type == "ALL")
                    {
                        dparams.Color = highLight ? colorHighLight : colorMeas;

                        if (index == -1)
                        {
                            foreach (SectionResult sec in command.DesignLine.SectionResultsMeas)
                            {
                                graph.SetDrawParams(dparams);

                                //fitted positions on part
                                var fittedM = sec.Fitted;
                                var fittedP = selman.TransformMachineToPart(fittedM, Transform.TransformOptions.None);

                                graph.DrawPolyLine(command, fittedP);
                            }
                        }
                        else
                        {
                            if (command.DesignLine.SectionResultsMeas.Count > 0 && index < command.DesignLine.SectionResultsMeas.Count)
                            {
                                SectionResult sec = command.DesignLine.SectionResultsMeas[index];

                                graph.SetDrawParams(dparams);

                                //fitted positions on part
                                var fittedM = sec.Fitted;
                                var fittedP = selman.TransformMachineToPart(fittedM, Transform.TransformOptions.None);

                                graph.DrawPolyLine(command, fittedP);
                            }
                        }
                    }
                }
            }
        }
    }
}
