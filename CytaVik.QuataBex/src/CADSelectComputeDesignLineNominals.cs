/*
 * Builds the nominal (theoretical) data of a design line. DoExecute reads its settings from the
 * command and packs them into an InputParameters set. It passes that set, the CAD surfaces and the
 * main line and border points already stored on Command.DesignLine to the Reshaper
 * computeDesignLineVWFeature call. When the exit code is accepted, it copies the sampling
 * positions, start and end points, sections and per-section nominal results into
 * Command.DesignLine and fires the nominal and measured point events. Draw then paints the max
 * point of each stored nominal section, followed by the section overlay tagged "THEO".
 */
namespace CytaVik.QuataBex
{
    using CytaVik.Toolkit.MathTools;
    using CytaVik.Toolkit.MathTools.Reshaper;
    using VWMM = CytaVik.Toolkit.MathTools.Reshaper.VWMM;
    using CytaVik.Toolkit.Managers;
    using CytaVik.Toolkit.Graphics;
    using System;
    using Drawing = System.Drawing.Color;

    internal class CADSelectComputeDesignLineNominals : CADSelectionDrawableCommand, IInteractiveCAD
    {
        /// <summary>
        /// Filled by reference by the SDK call in DoExecute and read back right after it; a fresh
        /// instance is created on every run.
        /// </summary>
        private DesignLineResults designLineResults;

        private MeasurePointInfo _clickPoint1 { get; set; }

        private MeasurePointInfo _clickPoint2 { get; set; }

        public CADSelectComputeDesignLineNominals(MeasurePointInfo Point1, MeasurePointInfo Point2, Drawing color, string errorMessage)
            : base(errorMessage, color)
        {
            this._clickPoint1 = Point1;
            this._clickPoint2 = Point2;
        }

        /// <summary>
        /// Reaches the CAD manager through the command manager cast to IToolkitManager; the cast
        /// throws InvalidCastException if the command manager does not implement that interface.
        /// </summary>
        public CytaVik.Toolkit.Cad.ICADManager ToolkitCADManager
        {
            get { return ((IToolkitManager)this.Command.CommandManager).PartProgramManager.CADManager; }
        }

        public override bool DoExecute()
        {
            // K is fixed here rather than read from the command like the other inputs.
            double kvalue = 0.001;
            double distance = this.Command.Get<double>("DmlPointsDistance");
            double theoDLMSamplingDistance = this.Command.Get<double>("SectionDistance");
            int computationMode = this.Command.Get<int>("ComputationMode");
            double minTriangleSize = this.Command.Get<double>("MeshMinTriangleSize");
            var ClickPoint1 = this.Command.GetPerimeterPointInfoFromId("ClickPoint1ID");
            var ClickPoint2 = this.Command.GetPerimeterPointInfoFromId("ClickPoint2ID");
            // The two user distances are not read under fixed keys: each uses the id held in the
            // Distance of the perimeter point found under ClickPoint1ID or ClickPoint2ID.
            double userSelectedDistanceA = this.Command.Get<double>(ClickPoint1.Distance.Id);
            double userSelectedDistanceB = this.Command.Get<double>(ClickPoint2.Distance.Id);
            string CADPath = string.Empty;
            bool ComputeAccurately = this.Command.Get<bool>("AccurateComputation");
            double PatchWidthMultiplier = this.Command.Get<double>("PatchWidthMultiplier");

            // Each SetValue below stores one named input of the DesignLineVWFeature processing
            // under its VWMM id.
            InputParameters input = new InputParameters(VWMM.ProcessingName.DesignLineVWFeature);

            input.SetValue(VWMM.InputParameterId.DistanceAlongRefLine, distance);
            input.SetValue(VWMM.InputParameterId.K, kvalue);
            input.SetValue(VWMM.InputParameterId.UserSelectedDistanceA, userSelectedDistanceA);
            input.SetValue(VWMM.InputParameterId.UserSelectedDistanceB, userSelectedDistanceB);
            input.SetValue(VWMM.InputParameterId.MinTriangleSize, minTriangleSize);
            input.SetValue(VWMM.InputParameterId.ComputeAccurately, ComputeAccurately);
            input.SetValue(VWMM.InputParameterId.PatchWidthMultiplier, PatchWidthMultiplier);

            // Only log information when the directory exists, avoids expensive errors trows by ReshaperSDK when directoy does not exist
            if (Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists(Command.AppDefaults.LoggingOpticalMeasurementPath))
            {
                input.SetValue(VWMM.InputParameterId.EnableLoggingOpticalMeasurement, true);
                input.SetValue(VWMM.InputParameterId.LoggingOpticalMeasurementPath, Command.AppDefaults.LoggingOpticalMeasurementPath);
            }

            // These are null when no DesignLine exists yet, and they are passed to the SDK as they
            // are.
            var lMainLine = this.Command.DesignLine?.MainLinePoints;
            var lUpper = this.Command.DesignLine?.UpperBorderPoints;
            var lLower = this.Command.DesignLine?.LowerBorderPoints;
            this.designLineResults = new DesignLineResults();
            var cadObject = new System.Collections.Generic.List<CytaVik.Toolkit.Cad.ICADObject>();

            // With nothing selected on the CAD, the surfaces found while tracing the design line
            // are used; the border lists read above are null when there is no DesignLine yet.
            if (this.Command.CADSelectionManager.SelectedObjects.Count == 0)
            {
                if (this.Command.DesignLine != null && this.Command.DesignLine.Surfaces != null)
                {
                    foreach (var surface in this.Command.DesignLine.Surfaces)
                    {
                        cadObject.Add(surface);
                    }
                }
            }
            else
            {
                cadObject = this.Command.CADSelectionManager.SelectedObjects;
            }

            // The exit code only says whether the whole computation is accepted; failures of
            // single positions come back in designLineResults.IsPositionComputationInError.
            VWMM.ExitCode errorCode = ((IReshaperSDK)((IToolkitManager)this.Command.CommandManager).PartProgramManager.MathToolsManager).computeDesignLineVWFeature(cadObject, CADPath, input, lMainLine, lUpper, lLower, ref this.designLineResults);

            string message = string.Format("");

            // Only this check decides whether results are stored below; the per-section error
            // count is built either way.
            bool isValidResult = ResharperSDK.IsResultValidForTheoDesignLine(errorCode, ref message);

            // Builds a 1-based list of failed positions, for example flags [false, true, false,
            // true] give indexS 1 to 4 and the text "(#2, #4)" with sectionsInError = 2.
            int sectionsInError = 0;
            string sectionsInErrorIndex = "(";
            int indexS = 0;
            int numberOfResults = this.designLineResults.IsPositionComputationInError.Count;

            foreach (var result in this.designLineResults.IsPositionComputationInError)
            {
                indexS++;
                if (result)
                {
                    sectionsInError++;
                    // A separator goes only before the second and later entries, so one failure
                    // gives "(#3)".
                    if (sectionsInError >= 2)
                        sectionsInErrorIndex += ", ";

                    sectionsInErrorIndex += "#" + indexS;
                }
                // The closing bracket is added when the loop reaches the last flag.
                if (indexS == numberOfResults)
                    sectionsInErrorIndex += ")";
            }

            if (isValidResult)
            {
                // A DesignLine is created when none exists, so the nominal data below has a place
                // to go.
                if (this.Command.DesignLine == null)
                {
                    this.Command.DesignLine = new DesignLineData(Command);
                }

                // True only when nominal sections already exist and their count differs from the
                // measured ones; it is evaluated before ClearTheoPoints runs.
                bool numSectionsDiff = (this.Command.DesignLine.SectionsInCADTheo.Count > 0) && this.Command.DesignLine.SectionsInCADTheo.Count != this.Command.DesignLine.SectionsInCADMeas.Count;
                // Measured points are cleared and re-seeded from the nominals when the command is
                // new or the section counts disagree; in edit mode with matching counts the
                // existing measured data is kept.
                bool createMP = !this.Command.IsEdit;

                this.Command.DesignLine.ClearTheoPoints();
                bool needStoreMeasPoints = false;
                if (createMP || numSectionsDiff)
                {
                    this.Command.DesignLine.ClearMeasPoints();
                    needStoreMeasPoints = true;
                }

                // Convert designLinePoints to required format (NOMINAL values)
                foreach (var sample in designLineResults.SamplingPositions)
                {
                    this.Command.DesignLine.SamplingPointsTheo.Add(new SamplingPosition(sample.refPoint, sample.direction));
                }

                var start = this.Command.GetMeasurePointInfoFromId("StartPointFeatureID");
                var end = this.Command.GetMeasurePointInfoFromId("EndPointFeatureID");
                // Indexing [0] and [Count - 1] needs at least one sampling position in the result.
                int finalPositionIndex = designLineResults.SamplingPositions.Count - 1;

                // The first and last sampling positions become the start and end points in part
                // coordinates, and measured coordinates start equal to the nominal ones.
                Point3 auxPoint = this.Command.CADSelectionManager.TransformMachineToPart(designLineResults.SamplingPositions[0].refPoint);
                this.Command.Set(start.TheoCoord, auxPoint);
                this.Command.Set(start.MeasCoord, auxPoint);

                auxPoint = this.Command.CADSelectionManager.TransformMachineToPart(designLineResults.SamplingPositions[finalPositionIndex].refPoint);
                this.Command.Set(end.TheoCoord, auxPoint);
                this.Command.Set(end.MeasCoord, auxPoint);

                this.Command.Set("NumberOfSections", designLineResults.SectionsInCAD.Count);

                foreach (var section in designLineResults.SectionsInCAD)
                {
                    this.Command.DesignLine.SectionsInCADTheo.Add(section);
                }

                foreach (var sr in designLineResults.SectionResultsNom)
                {
                    // Each nominal result is copied field by field into a new SectionResult.
                    SectionResult newSR = new SectionResult();
                    newSR.Angle = sr.Angle;
                    newSR.ArcLength = sr.ArcLength;
                    newSR.ChordLength = sr.ChordLength;
                    newSR.DLM = sr.DLM;
                    newSR.MaxRadius = sr.MaxRadius;
                    newSR.VirtRadius = sr.VirtRadius;
                    newSR.MaxPoint = sr.MaxPoint;
                    newSR.ProjPoint = sr.ProjPoint;
                    newSR.VirtPoint = sr.VirtPoint;
                    newSR.Height = sr.Height;
                    newSR.REPs = sr.REPs;
                    newSR.REPNormals = sr.REPNormals;
                    newSR.Fitted = sr.Fitted;
                    newSR.Normals = sr.Normals;
                    newSR.DisplayCurvatures = sr.DisplayCurvatures;
                    newSR.HasArcSegment = sr.HasArcSegment;
                    newSR.SamplingDistance = sr.SamplingDistance;
                    newSR.SmoothingParameter = sr.SmoothingParameter;
                    newSR.Deviations = new System.Collections.Generic.List<double>();

                    // A nominal section has zero deviation from itself, so one 0 is added per
                    // fitted point.
                    for (int i = 0; i < sr.Fitted.Count; i++)
                        newSR.Deviations.Add(0);

                    this.Command.DesignLine.SectionResultsTheo.Add(newSR);

                    // Seeds the measured list with the nominal result only when the measured
                    // points were cleared above.
                    if (needStoreMeasPoints)
                    {
                        Command.DesignLine.SectionResultsMeas.Add(newSR);
                    }
                }

                // Events are fired only after all lists are filled, so listeners see the new
                // nominal and measured data.
                this.Command.Listener.FireEvent("DLNOMINALPOINTS");
                this.Command.Listener.FireEvent("DLMEASUREDPOINTS");

                // A valid exit code is not enough: any failed section makes the command invalid,
                // for example with the message "ReshaperSDK failed computing 2 of 4 sections (#2,
                // #4)".
                if (sectionsInError == 0)
                {
                    this.Valid = true;
                }
                else
                {
                    this.ErrorMessage = string.Format("ReshaperSDK failed computing {0} of {1} sections {2}", sectionsInError, numberOfResults, sectionsInErrorIndex);
                    this.Valid = false;
                }
            }
            else
            {
                this.Valid = false;
            }

            // ComputedTheo mirrors the outcome, including the case where the SDK result was
            // rejected and nothing was stored.
            this.Command.Set("ComputedTheo", this.Valid);

            return this.Valid;
        }

        /// <summary>
        /// Draws nothing until a DesignLine exists with at least one nominal section; every max
        /// point uses this command's colour.
        /// </summary>
        public override void Draw()
        {
            if (this.Command.DesignLine != null)
            {
                //paint Points

                var graphicsManager = ((IToolkitManager)this.Command.CommandManager).PartProgramManager.GraphicsManager;

                if (this.Command.DesignLine.SectionResultsTheo.Count > 0)
                {
                    foreach (var section in this.Command.DesignLine.SectionResultsTheo)
                    {
                        DrawParams dp = new DrawParams();
                        dp.Color = this.m_Color;
                        graphicsManager.SetDrawParams(dp);

                        graphicsManager.DrawPoint(this.Command, section.MaxPoint, this.Command.CADSettings.DrawingPointSize);
                    }
                    global::QuataBex.Utils.DrawDesignLineSection.Draw(this.Command, "THEO");
                }
            }
        }

        /// <summary>
        /// Returns null, so this command has no serialized form.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
