/*
 * Tests that a feature type's measurement principle written to XML under a new code reads back
 * with the same datatypes, steps and placed points, and that naming rules, renames, paste, circle
 * copy and copiable parameters carry IDs and values correctly. Each test builds commands against
 * one host manager whose CAD already holds the plate. Create only adds a command and sets its
 * code, while Clicked also drops onto the top face near the edge and clicks there. WriteAs must
 * run before the command that reads the new code is created, and the read must happen inside its
 * using block, since the file is restored on dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CytaVik.QuataBex;
using CytaVik.QuataBex.ViewModels;
using CytaVik.Scripting;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using QuataBex.CopyParams;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// Measurement principles as XML, naming rules, renames, copy and paste, copiable parameters.
    /// The part: a plate 200 x 100, 2 mm thick, its top face at z = 0; a contour (VWBF) is clicked
    /// near the edge at x = 200.
    /// </summary>
    public class XmlNamingCopyTests
    {
        /// <summary>
        /// Pick direction for every drop and click, and the plane vector given to the copied
        /// circle.
        /// </summary>
        private static readonly Point3 Up = new Point3(0, 0, 1);

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from a fresh part program and
        /// CAD.
        /// </summary>
        private readonly HostCommandManager m_Manager = new HostCommandManager();

        public XmlNamingCopyTests()
        {
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // Corners at the origin and along x (200) and y (100), thickness 2; the returned faces
            // are not needed here.
            cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2);
        }

        /// <summary>
        /// Commands join the part program, so renames, relative measurements and paste can find one
        /// another by ID; the ID defaults to F1.
        /// </summary>
        private Command Create(string code, string id = "F1")
        {
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, id);
            m_Manager.PartProgram.Add(cmd);
            cmd.VWMP = code;
            return cmd;
        }

        private Command Clicked(string code, string id = "F1")
        {
            Command cmd = Create(code, id);
            // (198, 30, 0) lies 2 mm inside the edge at x = 200 on the top face.
            Point3 click = new Point3(198, 30, 0), picked = null, vector = null;
            ICADObject cadObject = null;
            // Searches surfaces with tolerance 0; the face found is the object handed to CADClick.
            m_Manager.PartProgram.CADManager.DropAll(new List<ICADObject>(), click, Up, ref picked, ref vector, ref cadObject,
                CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 0);
            Assert.True(cmd.CADClick(click, Up, cadObject));
            return cmd;
        }

        /// <summary>
        /// Theoretical coordinates of every measure point in list order, so two features compare
        /// point by point only if their lists are ordered alike.
        /// </summary>
        private static List<Point3> Nominals(Command cmd) =>
            cmd.InternalDatatypes.GetMeasurePointInfoList(p => true).Select(p => cmd.Get<Point3>(p.TheoCoord)).ToList();

        private static void Near(IList<Point3> expected, IList<Point3> actual)
        {
            // Counts are checked first so the index loop cannot run past the shorter list.
            Assert.Equal(expected.Count, actual.Count);
            for (int i = 0; i < expected.Count; i++)
                Assert.True(expected[i].DistanceTo(actual[i]) < 1e-6, expected[i] + " != " + actual[i]);
        }

        /// <summary>
        /// Writes the feature type's definition beside the plug-in under another code; disposed,
        /// the file is as it was before.
        /// </summary>
        private static FileBesideThePlugin WriteAs(Command cmd, string code)
        {
            // Relative path under the plug-in folder; the code becomes the file name, and reading
            // a command with that code uses this file.
            var file = new FileBesideThePlugin(Path.Combine("MeasurementPrinciples", code + ".xml"));
            cmd.WriteMeasurementPrinciple(file.FullName);
            return file;
        }

        /// <summary>The host's click on the rim nearest the point, in curve mode.</summary>
        private bool ClickRim(Command cmd, Point3 point)
        {
            // Switches the CAD to curve mode first, since the drop here searches curves.
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            cad.SetSurfaceSelectMode(false);
            Point3 picked = null, vector = null;
            ICADObject rim = null;
            cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref vector, ref rim, CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            // Unlike Clicked, passes the point found on the rim rather than the raw click point.
            return cmd.CADClick(picked, Up, rim);
        }

        /// <summary>
        /// Step lists are compared by type name only, not by their settings.
        /// </summary>
        private static IEnumerable<string> Steps(IEnumerable<object> steps) => steps.Select(s => s.GetType().Name);

        [Fact]
        public void WrittenDefinitionReadsBackAsAWorkingFeature()
        {
            using (WriteAs(Create("VWBF"), "J1BF"))
            {
                // F2 is built from the written J1BF file and clicked at the same spot as F3, a
                // plain VWBF.
                Command read = Clicked("J1BF", "F2");

                // The prefix comes from the written definition, not from the new code J1BF.
                Assert.Equal("BF", read.Get<string>("FEATURE_IDPREFIX"));
                Near(Nominals(Clicked("VWBF", "F3")), Nominals(read));
            }
        }

        /// <summary>
        /// Cone, cylinder, square slot, offset plane, design line, flush-and-gap and run-out steps have XML
        /// forms of their own; a step without one (ToSerializable null) is left out.
        /// </summary>
        [Theory]
        [InlineData("VWLA")]
        [InlineData("VWLB")]
        [InlineData("VWEG")]
        [InlineData("VWCD")]
        [InlineData("VWDL")]
        [InlineData("VWMA")]
        [InlineData("VWBA")]
        public void DefinitionKeepsItsDatatypesAndSteps(string code)
        {
            Command cmd = Create(code);
            using (WriteAs(cmd, "J1" + code))
            {
                Command read = Create("J1" + code, "F2");

                Assert.Equal(cmd.InternalDatatypes.Select(d => d.Id), read.InternalDatatypes.Select(d => d.Id));
                // Steps without a serializable form are dropped from the expected side, since the
                // file cannot hold them.
                Assert.Equal(Steps(cmd.ExecutionCommands.Where(c => c.ToSerializable() != null)), Steps(read.ExecutionCommands));
                Assert.Equal(Steps(cmd.CADSelectionCommands.Where(c => c.ToSerializable() != null)), Steps(read.CADSelectionCommands));
            }
        }

        /// <summary>
        /// Read back and clicked on the rim of a square slot (16 x 8 at (90, 220), walls 6 mm
        /// deep), the definition places the slot's points as the feature type does.
        /// </summary>
        [Theory]
        [InlineData("VWEG")]
        [InlineData("VWEI")]
        public void DefinitionPlacesTheSlotPointsAsTheFeatureType(string code)
        {
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // A second plate at y = 200, 6 thick, so its slot walls can go 6 mm deep; index 0 is
            // taken as the top plane.
            HostCADPlane top = cad.AddPlate(new Point3(0, 200, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 6)[0];
            // Slot 16 x 8 centred at (90, 220), walled to the plate's depth.
            cad.AddWalls(cad.AddSquareSlot(top, new Point3(90, 220, 0), Up, new Point3(1, 0, 0), 16, 8), 6);
            Command cmd = Create(code);
            using (WriteAs(cmd, "J3" + code))
            {
                Command read = Create("J3" + code, "F2");

                // (90, 224, 0) is 4 mm from the slot centre in y, half the width of 8, so both
                // commands pick the same long rim edge.
                Assert.True(ClickRim(cmd, new Point3(90, 224, 0)) && ClickRim(read, new Point3(90, 224, 0)));
                // Keys containing "Meas" are skipped, so only nominal points must agree.
                Assert.All(read.Keys.Where(k => !k.Contains("Meas") && read.Get(k) is Point3),
                           k => Near(new[] { cmd.Get<Point3>(k) }, new[] { read.Get<Point3>(k) }));
            }
        }

        /// <summary>
        /// A definition under another code has no standard part of its own: given the values of
        /// the feature clicked on the rim of a cone or a pin (at (160, 225), 20 high), it places the
        /// points over their span as the feature type does.
        /// </summary>
        [Theory]
        [InlineData("VWLF")]
        [InlineData("VWLG")]
        public void ConeAndPinDefinitionsPlaceTheirPointsAsTheFeatureType(string code)
        {
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // Both shapes stand on (160, 225, 0) and use 5 as their first size, so the rim click
            // at (165, 225) lands 5 from the axis.
            if (code == "VWLF")
                cad.AddCone(new Point3(160, 225, 0), Up, 5, 2.5, 20, false);
            else
                cad.AddCylinder(new Point3(160, 225, 0), Up, 5, 20, false);
            Command cmd = Create(code);
            using (WriteAs(cmd, "J3" + code))
            {
                Command read = Create("J3" + code, "F2");
                Assert.True(ClickRim(cmd, new Point3(165, 225, 0)));
                // Copies every value but ID and VWMP, so the read command keeps its own identity
                // and code while taking the clicked feature's values.
                cmd.Keys.Where(k => k != "ID" && k != "VWMP").ToList().ForEach(k => read.Set(k, cmd.Get(k)));

                // The read command is never clicked; it places its points from the copied values
                // alone.
                read.DoEvaluate(false, CADSelectionManagerExecuteFlag.DataOnly);

                Assert.All(read.Keys.Where(k => read.Get(k) is Point3), k => Near(new[] { cmd.Get<Point3>(k) }, new[] { read.Get<Point3>(k) }));
            }
        }

        [Fact]
        public void ConeDefinitionKeepsItsDiameters()
        {
            Command cmd = Create("VWLA");
            // The cone's datatype is ARTIFACT_MIDDLE; its diameter IDs are what must survive the
            // round trip.
            var cone = (ConeInfo)cmd.GetBaseDatatypeFromID("ARTIFACT_MIDDLE");
            using (WriteAs(cmd, "J2LA"))
            {
                var read = (ConeInfo)Create("J2LA", "F2").GetBaseDatatypeFromID("ARTIFACT_MIDDLE");

                // The null-conditional turns a diameter missing after the read into a failed
                // equality rather than an exception.
                Assert.Equal(cone.TheoDiameter.Id, read.TheoDiameter?.Id);
                Assert.Equal(cone.MeasDiameter.Id, read.MeasDiameter?.Id);
            }
        }

        /// <summary>
        /// IfEvaluationMode names one value several times; the serializer writes one of them. A
        /// value other than the default (None) shows it is read back.
        /// </summary>
        [Fact]
        public void EndIfEvaluationModeSurvivesTheSerializer()
        {
            // Round-trips through the list serializer under the base type XmlAddToList, then is
            // cast back to the concrete step.
            var copy = XmlSerializationList.Clone<XmlAddToList>(new XmlExecInternalEndIfEvaluation(IfEvaluationMode.ElseIf));

            Assert.Equal(IfEvaluationMode.ElseIf, ((XmlExecInternalEndIfEvaluation)copy).Mode);
        }

        [Fact]
        public void NamingRulesPageNamesTheFeatureFromItsCounter()
        {
            Command cmd = Clicked("VWBF");
            // The naming rules page works on the command's dialog, so one is attached first.
            cmd.VWDialog = new VWDialog(cmd, new XmlDialogSettings());
            cmd.NamingRule.Type = NamingRule.NamingRuleType_None;

            new ViewModel_VWMP_NamingRules(cmd).COUNTER = 5;

            // DP2 has counter offset 0, DP1 1, the hidden FIRSTID 101; the command takes DP2's.
            Assert.Equal("BF5", cmd.ID);
            Assert.Equal("BF5", cmd.Get<string>("DP2FeatureID"));
            Assert.Equal("BF6", cmd.Get<string>("DP1FeatureID"));
            Assert.Equal("BF6_", cmd.Get<string>("DP1DimensionID"));
            // FIRSTID adds its offset of 101 to counter 5, giving 106.
            Assert.Equal("BF106", cmd.Get<string>("FIRSTID"));
            // PPP1 has no naming from the counter and keeps its temporary name.
            Assert.Equal("TempPoint1", cmd.Get<string>("PPP1FeatureID"));
            Command next = Create("VWBF", "F2");
            next.ApplyNamingRules();
            // Counters 5 and 6 are used by DP2 and DP1, so the next feature gets 7.
            Assert.Equal(7, next.Counter);
        }

        /// <summary>
        /// Type 1 names from the measurement type, a side letter set by the sign of y (R for +5, L
        /// for -5), the assembly ID, the counter padded to four digits, letters set by vector and
        /// reference, "X" and MP; isComputed swaps the vector letter for "_". Type 0 gives MP plus
        /// counter (BF12), type 2 Prefix_counter_Postfix.
        /// </summary>
        [Theory]
        [InlineData(1, "M", 5, 0, 0, 1, 0, 0, 1, false, "MRABC0012_OXBF")]
        [InlineData(1, "M", -5, 0, 0, 1, 0, 0, -1, false, "MLABC0012_UXBF")]
        [InlineData(1, "M", 5, -1, 0, 0, -1, 0, 0, false, "MRABC0012_VXBF")]
        [InlineData(1, "M", 5, 0, 0, 1, 0, 0, 1, true, "MRABC0012__XBF")]
        [InlineData(1, "N", 5, 0, 0, 1, 0, 1, 0, false, "NRABC0012_R_BF")]
        [InlineData(0, "M", 5, 0, 0, 1, 0, 0, 1, false, "BF12")]
        [InlineData(2, "M", 5, 0, 0, 1, 0, 0, 1, false, "PRE_12_POST")]
        public void NamingRuleComputesTheID(int type, string measurementType, double y, double i, double j, double k,
                                            double ri, double rj, double rk, bool isComputed, string expected)
        {
            var rule = new NamingRule
            {
                Type = type, MeasurementType = measurementType, AssemblyID = "ABC", MP = "BF", Prefix = "PRE", Postfix = "POST"
            };

            // Arguments: point (10, y, 0), vector, reference vector, "X", counter 12 and the
            // computed flag.
            string id = rule.Compute(new Point3(10, y, 0), new Point3(i, j, k), new Point3(ri, rj, rk), "X", 12, isComputed);

            Assert.Equal(expected, id);
            // Each computed ID must parse back to its type and counter 12, whatever the rule type.
            var parsed = new NamingRule();
            parsed.Parse(id);
            Assert.Equal(type, parsed.Type);
            Assert.Equal(12, parsed.Counter);
        }

        [Fact]
        public void RenameReachesExpressionsAndRelativeMeasurements()
        {
            Command cmd = Create("VWBF");
            // RMEASTYPE 1 points the relative measurement at one whole feature, F1.
            Command relative = Create("RALBERO", "F2");
            relative.Set("RMEASTYPE", 1);
            relative.Set("RELATIVEMEASUREFEATURE", "F1");
            m_Manager.PartProgram.CurrentCommand = cmd;
            var reEvaluate = new ReEvaluate(cmd);
            // Old IDs have to be saved before renaming, or ReEvaluateAll cannot map F1 to its new
            // name.
            reEvaluate.SavePreviousIDs();
            cmd.NamingRule.Type = NamingRule.NamingRuleType_None;
            cmd.Counter = 3;
            // Counter 3 names the feature BF3; its dimension ID takes the next counter, which is
            // why TempPoint5_ becomes BF4_ in the log.
            cmd.ApplyNamingRules();

            reEvaluate.ReEvaluateAll();

            Assert.Equal("BF3", relative.Get<string>("RELATIVEMEASUREFEATURE"));
            Assert.Contains("BF3: replace \"F1\" with \"BF3\"", m_Manager.PartProgram.ExpressionLog);
            Assert.Contains("BF3: replace \"F1.ITEM[TempPoint5_]\" with \"BF3.ITEM[BF4_]\"", m_Manager.PartProgram.ExpressionLog);
        }

        /// <summary>
        /// One feature per axis (RMEASTYPE 2): only the axes that name the renamed feature follow,
        /// not one that names a feature whose ID begins with it (F10 for F1).
        /// </summary>
        [Fact]
        public void RenameReachesTheAxesThatNameTheFeature()
        {
            Command cmd = Create("VWBF");
            Command relative = Create("RALBERO", "F2");
            relative.Set("RMEASTYPE", 2);
            relative.Set("RELATIVEMEASUREFEATUREX", "F1");
            relative.Set("RELATIVEMEASUREFEATUREY", "F9");
            relative.Set("RELATIVEMEASUREFEATUREZ", "F1.ITEM[TempPoint5]");
            Command other = Create("RALBERO", "F3");
            other.Set("RMEASTYPE", 2);
            other.Set("RELATIVEMEASUREFEATUREX", "F10.ITEM[TempPoint5]");
            m_Manager.PartProgram.CurrentCommand = cmd;
            var reEvaluate = new ReEvaluate(cmd);
            reEvaluate.SavePreviousIDs();
            // Renamed directly rather than through the naming rules.
            cmd.Set("ID", "F5");

            reEvaluate.ReEvaluateAll();

            Assert.Equal("F5", relative.Get<string>("RELATIVEMEASUREFEATUREX"));
            Assert.Equal("F9", relative.Get<string>("RELATIVEMEASUREFEATUREY"));
            Assert.Equal("F5.ITEM[TempPoint5]", relative.Get<string>("RELATIVEMEASUREFEATUREZ"));
            // Matching is on the whole ID, so F10 is untouched when F1 is renamed.
            Assert.Equal("F10.ITEM[TempPoint5]", other.Get<string>("RELATIVEMEASUREFEATUREX"));
        }

        [Fact]
        public void PasteCopiesTheFeatureWithIDsOfItsOwn()
        {
            Command copied = Clicked("VWBF");
            // Gives the copied feature its naming-rule ID before the paste.
            copied.ApplyNamingRules();
            Command pasted = Create("VWBF", "F2");
            m_Manager.PartProgram.CurrentCommand = pasted;

            Assert.True(pasted.Paste(copied));

            // The pasted feature remembers the ID it was copied from while taking one of its own.
            Assert.Equal(copied.ID, pasted.PastePreviousID);
            Assert.Equal(3, pasted.Counter);
            Assert.NotEqual(copied.ID, pasted.ID);
            // The paste flag must be cleared once Paste returns.
            Assert.False(pasted.IsPasting);
            Near(Nominals(copied), Nominals(pasted));
            EdgePoint runOut = pasted.GetEdgePointInfoFromId("Runout1");
            // The click at y = 30 projects onto the edge at x = 200, with the edge vector pointing
            // outward along +x.
            Near(new[] { new Point3(200, 30, 0), new Point3(1, 0, 0) },
                 new[] { pasted.Get<Point3>(runOut.TheoCoord), pasted.Get<Point3>(runOut.TheoEdgeVector) });
        }

        [Fact]
        public void CopyOfACircleTakesItsPointsAndDiameter()
        {
            Command from = Create("VWCD"), to = Create("VWCD", "F2");
            var circle = (CircleInfo)from.GetBaseDatatypeFromID("FeatureID");
            // Sets nominal centre, vector, a measured centre 0.1 off in x, and the diameter, so
            // each copied field can be checked apart.
            from.Set(circle.TheoCoord, new Point3(50, 50, 0));
            from.Set(circle.TheoVector, Up);
            from.Set(circle.MeasCoord, new Point3(50.1, 50, 0));
            from.Set(circle.TheoDiameter, 10.0);

            // Destination first, source second.
            circle.Copy(to, from);

            Near(new[] { new Point3(50, 50, 0), Up, new Point3(50.1, 50, 0) },
                 new[] { to.Get<Point3>(circle.TheoCoord), to.Get<Point3>(circle.TheoVector), to.Get<Point3>(circle.MeasCoord) });
            Assert.Equal(10.0, to.Get<double>(circle.TheoDiameter));
        }

        [Fact]
        public void CopiableParametersAreThoseOfTheFeatureTypesParameterPage()
        {
            Command cmd = Create("VWCD"), hole = Create("VWCD", "F2"), contour = Create("VWBF", "F3");
            ICopiableParameters copiable = new CopiableParameters();

            List<string> parameters = copiable.GetCopiableParams(cmd);

            // The host copies those a picked feature holds: a hole holds them all; a contour's
            // page offers its own.
            Assert.Equal(new[] { "LONGSPACER", "SHORTSPACER", "LONGDEPTH", "SHORTDEPTH", "STARTANGLE" }, parameters);
            Assert.All(parameters, p => Assert.True(hole.Contains(p), p));
            // The contour's own page does not offer the hole's spacer parameter.
            Assert.DoesNotContain("LONGSPACER", copiable.GetCopiableParams(contour));
        }
    }
}
