/*
 * Defines a feature that measures two CAD points and the distance between them for a QuataBex
 * command. DefineInternalDatatypes declares every named value under a string Id, and the other
 * methods fetch the point and distance objects back from the command by those same Ids, so the
 * strings must match across methods. Interactive CAD selection takes DP1 and DP2 over two clicks,
 * copies DP1 into the CenterDef point and sets the theoretical distance from the two theoretical
 * centres. Automation repeats the last two steps from the stored points. Execution measures both
 * points, writes text and a dimension for each, then evaluates the distance.
 */
using System.Collections.Generic;
using System.Drawing;

using CytaVik.Toolkit.Command.CommandData;


namespace CytaVik.QuataBex
{
    /// <summary>
    /// Supplies its parts to InitFeature only by overriding its Define methods and keeps no fields
    /// of its own, so all feature state lives in the datatypes held by the command.
    /// </summary>
    class VWOA : InitFeature
    {
        /// <summary>
        /// Each call builds new objects: the plain settings first, then the four point objects and
        /// one distance object, then the shared additions, all in one list.
        /// </summary>
        protected override List<BaseDatatype> DefineInternalDatatypes()
        {
            // MultiClickCounter starts at 1, and 2 is its declared maximum, which matches the
            // two-click toggle in DefineCadSelection; SphereDiameter, SmoothingFactor and the
            // distance limits are only initial values here, since DefineDefaultValues changes none
            // of them.
            var internalDatatypes = new List<BaseDatatype>
            {
                new DataString         { Id = "FEATURE_TEMPLATE", Value = "OA.xml" },
                new DataString         { Id = "FEATURE_IDPREFIX", Value = "OA" },

                new DataString { Id = "CounterName", Value = "VWMP" },
                new DataDouble { Id = "HorizontalOffset", Value = 0.0 },

                // CAD selection

                new DataString { Id = "ACTIVEALIGNMENTNAME", Value = string.Empty },
                new DataInteger { Id = "SINGLECLICK", Value = 0 },
                new DataBool { Id = "SnapToGrid", Value = false },
                new DataDouble { Id = "SafeDistance", Value = 2.0 },
                new DataBool { Id = "SNAPTOCUTPLANE", Value = false },
                new DataDouble { Id = "SliceRotationAngle", Value = 0.0 },
                new DataInteger { Id = "SliceCADInWorkplane", Value = 0 },

                new DataBool { Id = "SingleClickSelection", Value = true },

                new DataInteger { Id = "MultiClickCounter", Value = 1 },
                new DataBool { Id = "ISMULTICLICKCOUNTER", Value = true },
                new DataInteger { Id = "MAXIMUMMULTICLICKCOUNTER", Value = 2 },

                // avoidance

                new DataPoint { Id = "TheoCenter" },

                new DataInteger { Id = "NumberOfIDs", Value = 3 },
                new DataInteger { Id = "AvoidanceMove", Value = 1 },
                new DataInteger { Id = "ThicknessToggle", Value = 1 },
                new DataInteger { Id = "CADCutoffDistance", Value = 0 },

                new DataInteger { Id = "MeasurementTypeOptTact", Value = 2 },
                new DataString { Id = "MeasurementTypeDescr", Value = "LASER" },

                new DataString { Id = "PointCloudName", Value = string.Empty },

                new DataDouble { Id = "SphereDiameter", Value = 2.0 },
                new DataDouble { Id = "SmoothingFactor", Value = 0.007 },
                new DataDouble { Id = "MaxDistBetweenPoints", Value = 1.00 },
                new DataDouble { Id = "MaxAvgDistance", Value = 0.30 },
                new DataBool { Id = "ForceComputation", Value = false },

                new BasicPoint("SliceCAD"),

                new EdgePoint
                {
                    Id = "Runout1",
                    Name = "R1",
                    TheoCoord = "RUNOUTPNT1THEOCENTER",
                    TheoVector = "RUNOUTPNT1THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT1THEOEDGEVECTOR",
                    Valid = "R1Valid",
                    Color = "R1Color",
                    EdgeColor = "R1EdgeColor",
                },
                new EdgePoint
                {
                    Id = "Runout2",
                    Name = "R2",
                    TheoCoord = "RUNOUTPNT2THEOCENTER",
                    TheoVector = "RUNOUTPNT2THEOVECTOR",
                    TheoEdgeVector = "RUNOUTPNT2THEOEDGEVECTOR",
                    Valid = "R2Valid",
                    Color = "R2Color",
                    EdgeColor = "R2EdgeColor",
                }
            };

            // FIRSTID reuses the DP1 strings for Skip, coordinates, vectors, T1 to T3, tolerances
            // and color, so it names the same values as DP1FeatureID. It differs in ERule,
            // DimensionName and CounterOffset, and it is neither shown in the dialog nor drawn.
            internalDatatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint3",
                Id = "FIRSTID",
                Skip = "DP1SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "DP1DISTANCE", Value = 1.0 },
                TheoCoord = "DP1TheoCenter",
                TheoVector = "DP1TheoVector",
                ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter",
                MeasVector = "DP1MeasVector",
                T1 = "DP1T1",
                T2 = "DP1T2",
                T3 = "DP1T3",
                ERule = "PPP1_ERuleString",
                DimensionName = "TEMPDIMENSION1",
                LowerToleranceX = "DP1minusTol_X",
                UpperToleranceX = "DP1plusTol_X",
                LowerToleranceY = "DP1minusTol_Y",
                UpperToleranceY = "DP1plusTol_Y",
                LowerToleranceZ = "DP1minusTol_Z",
                UpperToleranceZ = "DP1plusTol_Z",
                LowerToleranceRT = "DP1minusTol_RT",
                UpperToleranceRT = "DP1plusTol_RT",
                IsDimensionX = "DP1IsDimensionX",
                IsDimensionY = "DP1IsDimensionY",
                IsDimensionZ = "DP1IsDimensionZ",
                IsDimensionRT = "DP1IsDimensionRT",
                Color = "DP1Color",
                IsVisibleInDialog = false,
                IsDrawable = false,
                CounterOffset = new DataInteger { Id = "FIRSTIDCounterOffset", Value = 101 }
            });

            // SECONDID mirrors FIRSTID for DP2, with ERule written without the underscore used in
            // PPP1_ERuleString; its CounterOffset 102 follows FIRSTID's 101.
            internalDatatypes.Add(new PerimeterPointInfo
            {
                Name = "TempPoint4",
                Id = "SECONDID",
                Skip = "DP2SKIP",
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                Distance = new DataDouble { Id = "DP2DISTANCE", Value = 1.0 },
                TheoCoord = "DP2TheoCenter",
                TheoVector = "DP2TheoVector",
                ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter",
                MeasVector = "DP2MeasVector",
                T1 = "DP2T1",
                T2 = "DP2T2",
                T3 = "DP2T3",
                ERule = "PPP2ERuleString",
                DimensionName = "TEMPDIMENSION2",
                LowerToleranceX = "DP2minusTol_X",
                UpperToleranceX = "DP2plusTol_X",
                LowerToleranceY = "DP2minusTol_Y",
                UpperToleranceY = "DP2plusTol_Y",
                LowerToleranceZ = "DP2minusTol_Z",
                UpperToleranceZ = "DP2plusTol_Z",
                LowerToleranceRT = "DP2minusTol_RT",
                UpperToleranceRT = "DP2plusTol_RT",
                IsDimensionX = "DP2IsDimensionX",
                IsDimensionY = "DP2IsDimensionY",
                IsDimensionZ = "DP2IsDimensionZ",
                IsDimensionRT = "DP2IsDimensionRT",
                Color = "DP2Color",
                IsVisibleInDialog = false,
                IsDrawable = false,
                CounterOffset = new DataInteger { Id = "SECONDIDCounterOffset", Value = 102 }
            });

            // DP1 is the first point the user sees and picks: it shows in the dialog, is drawn,
            // cannot be skipped and takes CounterOffset 0. Its TheoCoord, DP1TheoCenter, is the
            // value the distance formula subtracts.
            internalDatatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint1",
                Id = "DP1FeatureID",
                Skip = "DP1SKIP",
                CanBeSkipped = new DataBool { Id = "DP1CanBeSkipped", Value = false },
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                TheoCoord = "DP1TheoCenter",
                TheoVector = "DP1TheoVector",
                ReportVector = "DP1TheoReportVector",
                MeasCoord = "DP1MeasCenter",
                MeasVector = "DP1MeasVector",
                T1 = "DP1T1",
                T2 = "DP1T2",
                T3 = "DP1T3",
                ERule = "DP1ERuleString",
                DimensionName = "DP1DimensionID",
                LowerToleranceX = "DP1minusTol_X",
                UpperToleranceX = "DP1plusTol_X",
                LowerToleranceY = "DP1minusTol_Y",
                UpperToleranceY = "DP1plusTol_Y",
                LowerToleranceZ = "DP1minusTol_Z",
                UpperToleranceZ = "DP1plusTol_Z",
                LowerToleranceRT = "DP1minusTol_RT",
                UpperToleranceRT = "DP1plusTol_RT",
                IsDimensionX = "DP1IsDimensionX",
                IsDimensionY = "DP1IsDimensionY",
                IsDimensionZ = "DP1IsDimensionZ",
                IsDimensionRT = "DP1IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "DP1Color",
                CounterOffset = new DataInteger { Id = "DP1CounterOffset", Value = 0 }
            });

            // DP2 matches DP1 apart from its DP2 value names and CounterOffset 1.
            internalDatatypes.Add(new MeasurePointInfo
            {
                Name = "TempPoint2",
                Id = "DP2FeatureID",
                Skip = "DP2SKIP",
                CanBeSkipped = new DataBool { Id = "DP2CanBeSkipped", Value = false },
                ActualThickness = new DataDouble { Id = "ActlThickness", Value = 0.0 },
                TheoCoord = "DP2TheoCenter",
                TheoVector = "DP2TheoVector",
                ReportVector = "DP2TheoReportVector",
                MeasCoord = "DP2MeasCenter",
                MeasVector = "DP2MeasVector",
                T1 = "DP2T1",
                T2 = "DP2T2",
                T3 = "DP2T3",
                ERule = "DP2ERuleString",
                DimensionName = "DP2DimensionID",
                LowerToleranceX = "DP2minusTol_X",
                UpperToleranceX = "DP2plusTol_X",
                LowerToleranceY = "DP2minusTol_Y",
                UpperToleranceY = "DP2plusTol_Y",
                LowerToleranceZ = "DP2minusTol_Z",
                UpperToleranceZ = "DP2plusTol_Z",
                LowerToleranceRT = "DP2minusTol_RT",
                UpperToleranceRT = "DP2plusTol_RT",
                IsDimensionX = "DP2IsDimensionX",
                IsDimensionY = "DP2IsDimensionY",
                IsDimensionZ = "DP2IsDimensionZ",
                IsDimensionRT = "DP2IsDimensionRT",
                IsVisibleInDialog = true,
                IsDrawable = true,
                Color = "DP2Color",
                CounterOffset = new DataInteger { Id = "DP2CounterOffset", Value = 1 }
            });

            // The distance object is hidden from the dialog. Its TheoDistance, DP3TheoDistance, is
            // written by the norm formula in CAD selection and automation, and ExecDistance pairs
            // it with the DP1 and DP2 Ids; its CounterOffset 2 follows the points' 0 and 1.
            internalDatatypes.Add(new DistanceInfo
            {
                Name = "TempPoint3",
                Id = "DP3FeatureID",
                TheoDistance = "DP3TheoDistance",
                MeasDistance = "DP3MeasDistance",
                DimensionName = "DP3DimensionID",
                LowerToleranceDistance = "DP3minusTol_Distance",
                UpperToleranceDistance = "DP3plusTol_Distance",
                IsVisibleInDialog = false,
                CounterOffset = new DataInteger { Id = "DP3CounterOffset", Value = 2 }
            });

            // The shared extensions append to this same list after the feature's own entries, so
            // the returned list includes whatever they add.
            SharedDatatypesExtension.AddDatatypesRMeas(internalDatatypes);

            SharedDatatypesExtension.AddDatatypesCenterDef(internalDatatypes);

            return internalDatatypes;
        }

        /// <summary>
        /// The probing list holds the two perimeter point Ids in order, FIRSTID then SECONDID.
        /// </summary>
        protected override StringList DefineFeatureProbings(QuataBex cmd)
        {
            // Both Ids must resolve to PerimeterPointInfo objects, as declared above; otherwise
            // the as cast yields null and reading Id below throws a NullReferenceException.
            var perimeterPointInfo1 = cmd.GetMeasurePointInfoFromId("FIRSTID") as PerimeterPointInfo;
            var perimeterPointInfo2 = cmd.GetMeasurePointInfoFromId("SECONDID") as PerimeterPointInfo;

            return new StringList
            {
                Id = "FeatureProbings",
                Items = new SerializableList<string>
                {
                    perimeterPointInfo1.Id,
                    perimeterPointInfo2.Id
                }
            };
        }

        /// <summary>
        /// Nothing is overridden, so the feature keeps the initial Values set in
        /// DefineInternalDatatypes.
        /// </summary>
        protected override void DefineDefaultValues(QuataBex cmd) { }

        protected override ExecutionCommands DefineExecutionCommands(QuataBex cmd)
        {
            // These lookups use the Ids declared in DefineInternalDatatypes and must resolve,
            // because their members are read while the commands are built.
            var measurePointInfo1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var measurePointInfo2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var distanceInfo1 = cmd.GetDistanceInfoFromId("DP3FeatureID");

            // Both points are measured before any output, and ExecDistance comes last with the two
            // point Ids, so both measurements exist when the distance is evaluated.
            return new ExecutionCommands(cmd, null, cmd.InternalCmdCreator, null)
            {
                new ExecMeasurePoint(measurePointInfo1),
                new ExecMeasurePoint(measurePointInfo2),

                new ExecTextToOutput(measurePointInfo1),
                new ExecDimension(measurePointInfo1),

                new ExecTextToOutput(measurePointInfo2),
                new ExecDimension(measurePointInfo2),

                new ExecDistance(distanceInfo1, measurePointInfo1.Id, measurePointInfo2.Id)
            };
        }

        /// <summary>
        /// Returns a new command list named UpdateCommentsList; selection and automation each
        /// append one as the last step.
        /// </summary>
        CADSelectionCommands DefineUpdateCommentsList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "UpdateCommentsList");
        }

        /// <summary>
        /// Returns a new command list named SafePointCalculation; it is appended just before the
        /// comments list.
        /// </summary>
        CADSelectionCommands DefineSafePointCalculationList(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, "SafePointCalculation");
        }

        protected override CADSelectionCommands DefineCadSelection(QuataBex cmd)
        {
            // With MultiClickCounter at 1, a click fills DP1 and the trailing toggle sets the
            // counter to 2; the next click fills DP2 and sets it back to 1. When drawing, both
            // blocks run and the counter stays unchanged, and it also stays unchanged while
            // FlippingVector is set. The CenterDef copy and the distance formula run on every
            // pass, so after the first click the distance uses the DP2 value from before that
            // click.
            var measurePointInfo1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            // The distance formula is assembled from the TheoCoord strings, giving
            // "DP3TheoDistance = (DP2TheoCenter - DP1TheoCenter).Norm()". For example, DP1 at
            // (0,0,0) and DP2 at (3,4,0) give 5.
            var measurePointInfo2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var distanceInfo1 = cmd.GetDistanceInfoFromId("DP3FeatureID");

            var sliceCAD = cmd.GetBaseDatatypeFromID("SliceCAD_ID");

            // The SingleClickSelection If/Endif pair encloses no commands. The first click sets DP1
            // and cuts the slice through it, the second sets DP2 (on the slice when snapping to
            // it); a drawing shows both, and the nominal distance is the one between them.
            var cadSelectionCommand = new CADSelectionCommands(cmd, string.Empty)
            {
                new CADSelectIf("SingleClickSelection"),
                new CADSelectEndif(),
                new CADSelectIf("MultiClickCounter == 1 || Cmd.CADManager.IsDraw"),
                new CADSelectGetSelectionPoint(measurePointInfo1, "Please select a point on CAD."),
                new CADSelectSliceCAD("error during slicing CAD", Color.Red),
                new CADSelectDrawBasicPoint(measurePointInfo1, Color.Blue, false),
                new CADSelectEndif(),
                new CADSelectIf("MultiClickCounter == 2 || Cmd.CADManager.IsDraw"),
                new CADSelectGetSelectionPoint(measurePointInfo2, "Please select a point on CAD."),
                new CADSelectDrawBasicPoint(measurePointInfo2, Color.Blue, false),
                new CADSelectEndif(),
                new CADSelectIf("!Cmd.CADManager.IsDraw && !Cmd.CADManager.FlippingVector"),
                new CADSelectIf("MultiClickCounter == 1"),
                new CADSelectFormula("MultiClickCounter = 2"),
                new CADSelectElse(),
                new CADSelectFormula("MultiClickCounter = 1"),
                new CADSelectEndif(),
                new CADSelectEndif(),
                new CADSelectCopyPoint(measurePointInfo1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
                new CADSelectFormula(distanceInfo1.TheoDistance + " = (" + measurePointInfo2.TheoCoord + " - " + measurePointInfo1.TheoCoord + ").Norm()")
            };

            // Appended after the formula, the safe-point and comment lists come after the points,
            // CenterDef and the theoretical distance have been set.
            cadSelectionCommand.AddRange(DefineSafePointCalculationList(cmd));
            cadSelectionCommand.AddRange(DefineUpdateCommentsList(cmd));
            return cadSelectionCommand;
        }

        /// <summary>
        /// The counter goes back to 1, so the next selection pass fills DP1 again.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionReset(QuataBex cmd)
        {
            // Reset clears the CAD drawing and starts again at the first click. The stored point
            // values are not touched here.
            return new CADSelectionCommands(cmd, string.Empty)
            {
                new CADSelectFormula("Cmd.CADManager.ClearDrawing()"),
                new CADSelectFormula("MultiClickCounter = 1")
            };

        }

        /// <summary>
        /// Returns an empty list, so this feature adds no commands of its own for an automation
        /// update.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomationUpdate(QuataBex cmd)
        {
            return new CADSelectionCommands(cmd, string.Empty);
        }

        /// <summary>
        /// Automation keeps the stored DP1 and DP2 (a paste drops them onto the CAD) and runs the
        /// same two appended lists as interactive selection.
        /// </summary>
        protected override CADSelectionCommands DefineCadSelectionAutomation(QuataBex cmd)
        {
            // The same three lookups as in DefineCadSelection; all three must resolve for the
            // formula string to be built.
            var measurePointInfo1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var measurePointInfo2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");
            var distanceInfo1 = cmd.GetDistanceInfoFromId("DP3FeatureID");
            // The drop onto CAD happens only when pasting. The CenterDef copy and the distance
            // formula run in every case, so the distance is always recomputed from the current DP1
            // and DP2 centres.
            var autoCad = new CADSelectionCommands(cmd, string.Empty)
            {
                new CADSelectIf("Cmd.IsPasting"),
                new CADDropPointOnCAD(measurePointInfo1),
                new CADDropPointOnCAD(measurePointInfo2),
                new CADSelectEndif(),
                new CADSelectCopyPoint(measurePointInfo1, cmd.GetBasicPointInfoFromId("CenterDef"), false),
                new CADSelectFormula(distanceInfo1.TheoDistance + " = (" + measurePointInfo2.TheoCoord + " - " + measurePointInfo1.TheoCoord + ").Norm()")
            };
            // Appended in the same order as in interactive selection, with the safe-point list
            // first and the comments list last.
            autoCad.AddRange(DefineSafePointCalculationList(cmd));
            autoCad.AddRange(DefineUpdateCommentsList(cmd));
            return autoCad;
        }
    }
}
