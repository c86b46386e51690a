/*
 * Measures a design line from a scanned point cloud and stores the nominal and measured section
 * results on the command's design line data. DoExecute reads its settings from the command and
 * picks the CAD surfaces: the current selection, or else the surfaces already kept on the design
 * line. It passes them, with the previous theoretical line points, to computeDesignLineVWFeature,
 * which fills designLineResults. On a valid result the design line lists are cleared and refilled,
 * per-section point visibility is carried over, graphics are updated and three listener events are
 * fired; otherwise graphics are updated and an ExecutionException is thrown. Draw later reads the
 * stored measured sections to paint max points and section details.
 */
using CytaVik.Scripting;
using System;
using System.Collections.Generic;

using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Graphics;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// DoExecute does the measurement and Draw the display; the after-execute hook is empty and
    /// ToSerializable returns null.
    /// </summary>
    public class ExecScanDesignLine : IExecutionToolkitCommand, IScriptingCommand, IAfterExecutableToolkitCommand, IDrawableToolkitCommand
    {

        /// <summary>
        /// Output buffer of the math call, passed by ref. A fresh instance is created on every
        /// DoExecute, and Draw reads the results kept in Command.DesignLine rather than this field.
        /// </summary>
        private DesignLineResults designLineResults;

        /// <summary>
        /// Command context that supplies parameter values by key, the CAD selection, the design
        /// line data and the listener; it is set from outside and readable only inside this class.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public Toolkit.Execution.IExecutionManager ExecutionManager
        {
            private get;
            set;
        }
        public IInternalCommandListCreator InternalCommandCreator
        {
            private get;
            set;
        }
      
        public Toolkit.Graphics.IGraphicsManager GraphicsMgr
        {
            private get;
            set;
        }

        /// <summary>
        /// Parameter key, not the cloud name itself; DoExecute resolves it through Command.Get.
        /// </summary>
        private string m_PointCloudName { get; set; }
        private string m_SmoothingFactor { get; set; }

        private MeasurePointInfo startPoint { get; set; }
        private MeasurePointInfo endPoint { get; set; }

        public IToolkitCommand InternalCommand { get; private set; }

        public ExecScanDesignLine(MeasurePointInfo point1, MeasurePointInfo point2, string pointCloudName, string smoothingFactor)
        {
            startPoint = point1;
            endPoint = point2;
            m_PointCloudName = pointCloudName;
            m_SmoothingFactor = smoothingFactor;
        }

        public bool DoExecute()
        {
            // Settings are read by fixed parameter keys each time the command runs.
            double SmoothingFactor = Command.Get<double>("SmoothingFactor");
            double dmlPointsDistance = Command.Get<double>("DmlPointsDistance");
            double sectionDistance = Command.Get<double>("SectionDistance");
            int computationMode = Command.Get<int>("ComputationMode");

            // The click point infos are looked up by id. Each one's Distance.Id is itself a key,
            // and the value stored under it is sent as DLCLICKPOINT1ID or DLCLICKPOINT2ID.
            PerimeterPointInfo point1 = Command.GetPerimeterPointInfoFromId("ClickPoint1ID");
            PerimeterPointInfo point2 = Command.GetPerimeterPointInfoFromId("ClickPoint2ID");
            double distance1 = Command.Get<double>(point1.Distance.Id);
            double distance2 = Command.Get<double>(point2.Distance.Id);

            String pointCloudName = Command.Get<String>(m_PointCloudName);

            double meshMinTriangleSize = Command.Get<double>("MeshMinTriangleSize");
            bool accurate = Command.Get<bool>("AccurateComputation");
            double patchWidthMultiplier = Command.Get<double>("PatchWidthMultiplier");

            InputParameters p = new InputParameters(ProcessingName.VWDESIGNLINEFTHREEDPOINT);

            p.SetValue(InputParameterId.DMLPOINTSDISTANCE, (object)dmlPointsDistance);
            p.SetValue(InputParameterId.SMOOTHINGFACTORMULTIPLIER, (object)SmoothingFactor);
            p.SetValue(InputParameterId.DLCLICKPOINT1ID, (object)distance1);
            p.SetValue(InputParameterId.DLCLICKPOINT2ID, (object)distance2);
            p.SetValue(InputParameterId.MESHMINTRIANGLESIZE, (object)meshMinTriangleSize);
            p.SetValue(InputParameterId.ACCURATECOMPUTATION, (object)accurate);
            p.SetValue(InputParameterId.PATCHWIDTHMULTIPLIER, (object)patchWidthMultiplier);

            // Logging is switched on only when it is enabled in the defaults and the target
            // directory already exists; a missing directory leaves logging off without failing the
            // run.
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                p.SetValue(InputParameterId.ENABLELOGGING, (object)true);
                p.SetValue(InputParameterId.LOGGINGDIRECTORY, (object)Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // These reads yield null when there is no design line yet; it is created further down
            // on a valid result.
            List<Point3> mainLinePointsTheo = Command.DesignLine?.MainLinePoints;
            List<Point3> upperBorderPointsTheo = Command.DesignLine?.UpperBorderPoints;
            List<Point3> lowerBorderPointsTheo = Command.DesignLine?.LowerBorderPoints;

            // Reset before each run; passed by ref below so the math call fills it.
            designLineResults = new DesignLineResults();

            List<ICADObject> surfaces = new List<ICADObject>();

            // With nothing selected, the surfaces already stored on the design line are reused by
            // adding them to a new list, so the stored list itself is not passed on. With a
            // selection, the selected objects are used as they are and also appended to the design
            // line's surface list, which is created first if it is null.
            if (Command.CADSelectionManager.SelectedObjects.Count == 0)
            {
                if (Command.DesignLine != null && Command.DesignLine.Surfaces != null)
                {
                    foreach (var surface in Command.DesignLine.Surfaces)
                    {
                        surfaces.Add(surface);
                    }
                }
            }
            else
            {
                // surfaces now refers to the selection manager's own list, not a separate list.
                surfaces = Command.CADSelectionManager.SelectedObjects;
                if (Command.DesignLine != null)
                {
                    if (Command.DesignLine.Surfaces == null)
                    {
                        Command.DesignLine.Surfaces = new List<ICADObject>();
                    }

                    foreach (var surface in surfaces)
                    {
                        Command.DesignLine.Surfaces.Add(surface);
                    }
                }
            }

            // Theoretical points from a previous run, or null when there is no design line yet,
            // are passed as inputs. The exit code is then judged by
            // IsResultValidForMeasDesignLine, which also supplies the error message text.
            ExitCode r4 = Command.CommandManager.PartProgramManager.MathToolsManager.computeDesignLineVWFeature(
                                                                surfaces,
                                                                pointCloudName,
                                                                p,
                                                                mainLinePointsTheo,
                                                                upperBorderPointsTheo,
                                                                lowerBorderPointsTheo,
                                                                ref designLineResults);

            string errorMessage = string.Format("");
            bool validity = ResharperSDK.IsResultValidForMeasDesignLine(r4, out errorMessage);

            // Builds a text listing the 1-based positions whose computation failed. Example: flags
            // [false, true, false, true] give nbPositionError 2 and "(#2, #4)". The ", " separator
            // is added only from the second error on, and ")" is appended when iCounter reaches
            // count. With an empty list the text stays "(", but it is only used when at least one
            // error was counted.
            int nbPositionError = 0;
            string positionErrorListOfRange = "(";
            int iCounter = 0;
            int count = designLineResults.IsPositionComputationInError.Count;
            foreach (bool positionError in designLineResults.IsPositionComputationInError)
            {
                iCounter++;
                if (positionError)
                {
                    nbPositionError++;
                    if (nbPositionError >= 2)
                    {
                        positionErrorListOfRange += ", ";
                    }
                    positionErrorListOfRange += '#' + iCounter.ToString();
                }
                if (iCounter == count)
                {
                    positionErrorListOfRange += ")";
                }
            }

            if (validity)
            {
                // Visibility flags of the previous measured sections, collected in index order so
                // each section's show-points choice survives the refresh.
                List<bool> _showPtsList = new List<bool>();

                // The first valid run creates the design line. Otherwise the flags are captured
                // before the lists are cleared, since clearing would lose them. If no measured
                // sections exist yet, one false flag is added per theoretical section.
                if (Command.DesignLine == null)
                {
                    Command.DesignLine = new DesignLineData(Command);
                }
                else
                {
                    int _sectionCount = Command.DesignLine.SectionResultsMeas.Count;
                    if (_sectionCount > 0)
                    {
                        for (int i = 0; i < _sectionCount; i++)
                        {
                            bool _showPts = Command.DesignLine.SectionResultsMeas[i].showSectionPts;
                            _showPtsList.Add(_showPts);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Command.DesignLine.SectionResultsTheo.Count; i++)
                        {
                            _showPtsList.Add(false);
                        }
                    }
                    Command.DesignLine.ClearTheoPoints();
                    Command.DesignLine.ClearMeasPoints();
                }

                // Each sampling position is added as two separate objects, one to the theoretical
                // list and one to the measured list, both built from the same reference point and
                // direction.
                foreach (var point in designLineResults.SamplingPositions)
                {
                    Command.DesignLine.SamplingPointsTheo.Add(new SamplingPosition(point.refPoint, point.direction));
                    Command.DesignLine.SamplingPointsMeas.Add(new SamplingPosition(point.refPoint, point.direction));
                }

                foreach (var section in designLineResults.SectionsInMeas)
                {
                    Command.DesignLine.SectionsInCADMeas.Add(section);
                }

                foreach (var section in designLineResults.SectionsInCAD)
                {
                    Command.DesignLine.SectionsInCADTheo.Add(section);
                }

                // Nominal sections are rebuilt as new SectionResult objects. The three points are
                // wrapped in new Point3 instances, while the other members are assigned as they
                // are.
                foreach (var section in designLineResults.SectionResultsNom)
                {
                    SectionResult _section = new SectionResult();
                    _section.Angle = section.Angle;
                    _section.ArcLength = section.ArcLength;
                    _section.ChordLength = section.ChordLength;
                    _section.DLM = section.DLM;
                    _section.MaxRadius = section.MaxRadius;
                    _section.VirtRadius = section.VirtRadius;
                    _section.Height = section.Height;
                    Point3 maxPoint = new Point3(section.MaxPoint);
                    _section.MaxPoint = maxPoint;
                    Point3 projPoint = new Point3(section.ProjPoint);
                    _section.ProjPoint = projPoint;
                    Point3 virtPoint = new Point3(section.VirtPoint);
                    _section.VirtPoint = virtPoint;
                    _section.REPs = section.REPs;
                    _section.REPNormals = section.REPNormals;
                    _section.Fitted = section.Fitted;
                    _section.Normals = section.Normals;
                    _section.DisplayCurvatures = section.DisplayCurvatures;

                    _section.Deviations = new List<double>();
                    _section.Deviations = section.Deviations;

                    Command.DesignLine.SectionResultsTheo.Add(_section);
                }

                // measured
                int index = 0;
                // Measured sections are rebuilt the same way and get the saved show-points flag by
                // position. Example: saved flags [true, false, true] and five new sections give
                // flags to sections 0 to 2, while sections 3 and 4 keep the SectionResult default.
                foreach (var section in designLineResults.SectionResultsMeas)
                {
                    SectionResult _section = new SectionResult();

                    _section.Angle = section.Angle;
                    _section.ArcLength = section.ArcLength;
                    _section.ChordLength = section.ChordLength;
                    _section.DLM = section.DLM;
                    _section.MaxRadius = section.MaxRadius;
                    _section.VirtRadius = section.VirtRadius;
                    _section.Height = section.Height;
                    Point3 maxPoint = new Point3(section.MaxPoint);
                    _section.MaxPoint = maxPoint;
                    Point3 projPoint = new Point3(section.ProjPoint);
                    _section.ProjPoint = projPoint;
                    Point3 virtPoint = new Point3(section.VirtPoint);
                    _section.VirtPoint = virtPoint;

                    _section.REPs = section.REPs;
                    _section.REPNormals = section.REPNormals;
                    _section.Fitted = section.Fitted;
                    _section.Normals = section.Normals;
                    _section.DisplayCurvatures = section.DisplayCurvatures;

                    if (index < _showPtsList.Count)
                    {
                        _section.showSectionPts = _showPtsList[index];
                        index++;
                    }

                    _section.Deviations = section.Deviations;

                    Command.DesignLine.SectionResultsMeas.Add(_section);
                }

                // Graphics receive the raw result lists plus the saved flags. The events then tell
                // listeners that nominal points, measured points and section details are
                // available.
                GraphicsMgr.SetDesignLineResults(Command, designLineResults.SectionResultsNom, designLineResults.SectionResultsMeas, _showPtsList);

                Command.Listener.FireEvent("DLNOMINALPOINTS");
                Command.Listener.FireEvent("DLMEASUREDPOINTS");
                Command.Listener.FireEvent("ENABLESHOWSECTIONDETAILS");
            }
            else
            {
                // On failure the design line data is left unchanged. The flags are all false, one
                // per existing theoretical section, or there are none when no design line exists.
                List<bool> _showPtsList = new List<bool>();

                if (Command.DesignLine != null)
                {
                    for (int i = 0; i < Command.DesignLine.SectionResultsTheo.Count; i++)
                    {
                        _showPtsList.Add(false);
                    }
                }

                // Graphics are updated before throwing, with the nominal list given for both
                // result arguments.
                GraphicsMgr.SetDesignLineResults(Command, designLineResults.SectionResultsNom, designLineResults.SectionResultsNom, _showPtsList);
                // The format arguments fill any {0}, {1} and {2} placeholders in the validity
                // message with the error count, the number of positions and the range text.
                if (nbPositionError > 0)
                {
                    errorMessage = string.Format(errorMessage, nbPositionError, count, positionErrorListOfRange); 
                }

                // DoExecute never returns false; callers see failure only as an ExecutionException
                // prefixed with the command id.
                throw new ExecutionException(Command.ID+ ": " + errorMessage);
            }

            return true;
        }

        void IAfterExecutableToolkitCommand.DoAfterExecute(object i_ExecutionData)
        {
        }

        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            var slot = Command;
        }

        void IDrawableToolkitCommand.Draw()
        {
            // Nothing is drawn until a successful run has created the design line and its measured
            // sections list.
            if (Command != null && Command.DesignLine != null && Command.DesignLine.SectionResultsMeas != null)
            {
                if (Command.DesignLine.SectionResultsMeas.Count > 0)
                {
                    foreach (SectionResult section in Command.DesignLine.SectionResultsMeas)
                    {
                        DrawParams drawParams = new DrawParams();
                        drawParams.Color = System.Drawing.Color.Coral;
                        GraphicsMgr.SetDrawParams(drawParams);

                        // Each max point is converted from machine to part coordinates with the
                        // VWCAD option before drawing. The draw params are set to coral again for
                        // every point.
                        Point3 maxPoint = Command.CADSelectionManager.TransformMachineToPart(section.MaxPoint, TransformOptions.VWCAD);
                        GraphicsMgr.DrawPoint(Command, maxPoint, Command.CADSettings.DrawingPointSize);
                    }
                }
                // Section details are drawn for the measured set even when the list holds no
                // sections.
                DrawDesignLineSection.Draw(Command, "MEAS", -1, false);
            }
        }

        private void ClearGraphicAnalysis()
        {
            // Clears all graphics registered for this command.
            GraphicsMgr.ClearCommandGraphics(Command);
        }

        public XmlAddToList ToSerializable()
        {
            // No serialised form is produced for this command.
            return null;
        }
    }
}
