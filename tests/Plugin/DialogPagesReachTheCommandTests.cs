/*
 * Checks that what the dialog pages set reaches the command, and runs several feature codes end to
 * end on a richer part. The constructor registers one factory for both creation GUIDs, so that
 * CreateCommand can build either command class. It then builds the plate with its hole, a gauge
 * panel and a bent sheet, and resets the dialog settings to their defaults. Open creates a command
 * as the part program's current command, with a dialog bound to those settings. Click starts the
 * selection over if asked, finds the curve or surface at the point together with the surface
 * beneath it, and passes both to CADClick. The class belongs to the "Settings files" collection,
 * so xUnit does not run it in parallel with other classes of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CytaVik.QuataBex;
using CytaVik.QuataBex.ViewModels;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// What the dialog pages hand the command (parameters, last-used values, IDs, artifacts, the
    /// default feature type), the operator's answer, a generation after relative measurement, the
    /// corner of two planes and VWOA's selection. The part, as the host example has it: a plate
    /// 200 x 100 x 2 with a hole of diameter 10 at (50, 50, 0), a gauge panel 1 mm beside it and
    /// 0.5 mm higher, and a sheet whose edge bends down by 120 degrees at x = 359.
    /// </summary>
    [Collection("Settings files")]
    public class DialogPagesReachTheCommandTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADManager m_Cad;
        private readonly XmlDialogSettings m_Settings = new XmlDialogSettings();

        public DialogPagesReachTheCommandTests()
        {
            // The factory returns ValviviaEEPCommand for its GUID and ValviviaCommand for the
            // other registered GUID.
            foreach (var guid in new[] { ValviviaCommand.MyCreationGUID, ValviviaEEPCommand.MyCreationGUID })
                m_Manager.RegisterCommandType(guid, DescendableCommandTypes.Unknown, (creation, instance, mgr, id) =>
                    creation == ValviviaEEPCommand.MyCreationGUID ? new ValviviaEEPCommand(instance, mgr, id) : (IToolkitCommand)new ValviviaCommand(instance, mgr, id));
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            HostCADPlane top = m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            m_Cad.AddCircle(top, new Point3(50, 50, 0), Up, 5);
            m_Cad.AddCylinder(new Point3(50, 50, -2), Up, 5, 2, true);
            // The panel starts 1 mm past the plate's edge at x = 200 and spans 99 mm in x, ending
            // at x = 300.
            m_Cad.AddPlate(new Point3(201, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
            // The sheet spans 49 mm from x = 310, so its bend is at x = 359.
            m_Cad.AddBentSheet(new Point3(310, 0, 0), new Point3(49, 0, 0), new Point3(0, 100, 0), 1, 120, 5);
            // Resetting to defaults gives each test the same last-used values and default feature
            // type.
            m_Settings.SetDefaults();
        }

        /// <summary>
        /// A command of the feature type in the part program, with its dialog open.
        /// </summary>
        private Command Open(string code, string id = "F1", Guid creation = default(Guid))
        {
            // Guid.Empty selects ValviviaCommand, so a caller passes a GUID only to get the EEP
            // class.
            var cmd = (Command)m_Manager.CreateCommand(creation == Guid.Empty ? ValviviaCommand.MyCreationGUID : creation, id);
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            cmd.VWDialog = new VWDialog(cmd, m_Settings);
            return cmd;
        }

        /// <summary>
        /// The host's click, as the host example makes it: the selection starts over in the select
        /// mode, and the curve or surface at the point comes with the surface it lies on.
        /// </summary>
        private bool Click(Command cmd, Point3 at, bool curves, bool startOver = true)
        {
            // The manager's select mode is set to match the search flags used below.
            m_Cad.SetSurfaceSelectMode(!curves);
            // With startOver false, the earlier selection is kept, so a second click adds to it,
            // as in the VWOA test.
            if (startOver)
                cmd.ResetCADSelection(false);
            Point3 picked = null, pickedVector = null;
            ICADObject cadObject = new CADObject(), surface = new CADObject();
            // The first search, with tolerance 5, finds a curve or a surface depending on the
            // click kind.
            m_Cad.DropAll(new List<ICADObject>(), at, Up, ref picked, ref pickedVector, ref cadObject,
                          curves ? CADFlags.SEARCH_CURVE_IN_CAD_OBJECT : CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            // The second search always looks for a surface, so a curve click also carries the
            // surface it lies on.
            m_Cad.DropAll(new List<ICADObject>(), at, Up, ref picked, ref pickedVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            return cmd.CADClick(at, Up, cadObject, new List<ICADObject> { surface });
        }

        private static void Near(Point3 expected, Point3 actual)
        {
            Assert.True(expected.DistanceTo(actual) < 1e-6, $"expected {expected}, was {actual}");
        }

        [Fact]
        public void AParameterMovesTheHitsOfAHoleOnItsPage()
        {
            Command cmd = Open("VWHD");
            Assert.True(Click(cmd, new Point3(55, 50, 0), true));
            // Before the change, AP2's centre sits at z = -3.5.
            Assert.Equal(-3.5, cmd.Get<Point3>("AP2TheoCenter").Z, 9);

            // Setting LONGDEPTH on a new parameters view model writes to the command at once,
            // without any save step on the dialog.
            new ViewModel_VWMP_ParametersHD(cmd).LONGDEPTH = 1.5;

            // The centering hits lie LongDepth below the surface.
            Assert.Equal(-1.5, cmd.Get<Point3>("AP2TheoCenter").Z, 9);
        }

        [Fact]
        public void APointsLastUsedThicknessComesBackInTheNextPoint()
        {
            // A point's pages hold a measure point, whose view model names WPF types; its other
            // pages are the ones the dialog hands over here.
            MethodInfo forEachPage = typeof(VWDialog).GetMethod("ForEachParameterPage", BindingFlags.NonPublic | BindingFlags.Instance);
            // The static store of default parameters is pointed at this test's settings and set
            // back to null in finally. The private ForEachParameterPage method is reached by
            // reflection.
            DefaultParametersViewModels.Properties = m_Settings;
            try
            {
                Command used = Open("RALBERO");
                used.VWDialog.Pages.Add(new ViewModel_VWMP_Others(used) { THICKNESS = 1.5 });
                // SaveLastParameter runs on each page of the first command and stores THICKNESS
                // 1.5 in the settings as VWAATHICKNESS.
                forEachPage.Invoke(used.VWDialog, new object[] { (Action<IQuataBex, string, ViewModel_VWMP_Base>)DefaultParametersViewModels.SaveLastParameter });

                Command next = Open("RALBERO", "F2");
                next.VWDialog.Pages.Add(new ViewModel_VWMP_Others(next));
                // RestoreLastParameter runs on each page of the next command and writes that value
                // into its ActlThickness.
                forEachPage.Invoke(next.VWDialog, new object[] { (Action<IQuataBex, string, ViewModel_VWMP_Base>)DefaultParametersViewModels.RestoreLastParameter });

                Assert.Equal(1.5, m_Settings.VWAATHICKNESS);
                Assert.Equal(1.5, next.Get<double>("ActlThickness"));
            }
            finally
            {
                DefaultParametersViewModels.Properties = null;
            }
        }

        [Fact]
        public void ANewPointIsNamedWithTheNextFreeCounter()
        {
            Command first = Open("RALBERO");
            // The naming rules give the first point an ID containing 0001.
            first.ApplyNamingRules();
            // The new point is not yet in the part program (insert mode).
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F2");
            cmd.VWMP = "RALBERO";

            // The second command is never added to the part program, yet its new ID must skip F1's
            // counter and take 0002.
            cmd.UpdateFeatureID(cmd.GetMeasurePointInfoFromId("FeatureID"), false);

            Assert.Contains("0001", first.ID);
            Assert.Contains("0002", cmd.Get<string>("FeatureID"));
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, -2)]
        public void TheOperatorsAnswerDecidesWhetherDP1OnTheEdgeIsCreated(bool yes, int resultCode)
        {
            Command cmd = Open("ExtendedEdgePoint", "F1", ValviviaEEPCommand.MyCreationGUID);
            // AnswerYes sets the simulated machine's reply to the question asked during the click.
            m_Manager.PartProgram.Machine.AnswerYes = yes;

            Assert.True(Click(cmd, new Point3(312, 30, 0), false));

            // "Yes" gives ResultCodeDP1 = 1 and "no" gives -2; the click succeeds in both cases.
            Assert.Equal(resultCode, cmd.Get<int>("ResultCodeDP1"));
        }

        [Fact]
        public void AThreadOnAConePartIsClickedAndGenerated()
        {
            using (var parts = new FileBesideThePlugin("StandardParts.xml"))
            {
                // Writes one standard part, with ID M8, into the file placed beside the plugin for
                // the length of the using block.
                File.WriteAllText(parts.FullName,
                    "<ArrayOfNormteil><Normteil><ID>M8</ID><Typ>Gewinde</Typ>" +
                    "<Gewinde><D>8</D><DA>13</DA><S>3</S><T>3</T><Pitch>1.25</Pitch></Gewinde></Normteil></ArrayOfNormteil>");
                Command cmd = Open("VWLA");
                // Choosing the artifact M8 switches the command's strategy to VWLE.
                new ViewModel_VWMP_StandardPart(cmd).ARTIFACT = "M8";

                Assert.Equal("VWLE", cmd.VWMPStrategy);
                Assert.True(Click(cmd, new Point3(55, 50, 0), true));
                // A click on the rim gives the hole centre at (50, 50, 0).
                Near(new Point3(50, 50, 0), cmd.Get<Point3>("TheoCenter"));
                Assert.NotEmpty(cmd.CreateInternalCommands());
            }
        }

        [Fact]
        public void ACommandCreatedWithoutAFeatureTypeOpensAsTheSavedDefault()
        {
            var cmd = (Command)m_Manager.CreateCommand(ValviviaCommand.MyCreationGUID, "F1");
            string saved = cmd.AppDefaults.DefaultVWMP;
            // The saved default is put back in finally, so other tests see it unchanged.
            cmd.AppDefaults.DefaultVWMP = "VWCB";
            try
            {
                var dialog = new VWDialog(cmd, m_Settings);
                cmd.VWDialog = dialog;

                // The command has no feature code yet, so CreatePages applies the default, VWCB,
                // and builds its parameter page.
                dialog.CreatePages();

                Assert.Equal("VWCB", cmd.VWMP);
                Assert.Contains(dialog.Pages, p => p is ViewModel_VWMP_ParametersCB);
            }
            finally
            {
                cmd.AppDefaults.DefaultVWMP = saved;
            }
        }

        [Fact]
        public void GeneratingAgainAfterRelativeMeasurementIsOffShowsTheHoleOnce()
        {
            // A plain circle feature named CIR1 gives the relative-measurement page a feature to
            // offer.
            var reference = (HostFeature)m_Manager.CreatePCDMISCommand((int)DescendableCommandTypes.CIRCLE, false);
            reference.Set("ID", "CIR1");
            m_Manager.PartProgram.Add(reference);
            Command cmd = Open("VWCD");
            Assert.True(Click(cmd, new Point3(55, 50, 0), true));
            cmd.CreateInternalCommands();
            var page = new ViewModel_VWMP_RelativeMeasurement(cmd);
            Assert.Contains("CIR1", page.FeatureList);
            // RMeasType 1 with CIR1 as the reference adds commands to the generation; the count
            // with the reference is kept for comparison.
            page.RMeasType = 1;
            page.RELATIVEMEASUREFEATURE = "CIR1";
            int withReference = cmd.CreateInternalCommands().Count;
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured during regeneration and restored in finally, even if the
            // assert fails.
            Console.SetOut(output);
            try
            {
                page.RMeasType = 0;
                // Turning relative measurement off must give fewer internal commands than with the
                // reference.
                Assert.True(cmd.CreateInternalCommands().Count < withReference);
            }
            finally
            {
                Console.SetOut(console);
            }

            // The hole is the one command the host shows, once.
            Assert.DoesNotContain("multiple internal commands", output.ToString());
            // Exactly one current internal command remains, and it carries the hole's feature ID.
            Assert.Equal(new[] { cmd.Get<string>("FeatureID") }, cmd.CurrentInternalCommands.Select(c => c.ID));
        }

        [Fact]
        public void TheCornerOfPlanesWithNoiseInTheirVectorsIsExact()
        {
            // The sheet's top (z = 0) and its bent edge meet at x = 359; their measured vectors
            // carry the noise of a loaded laser measurement.
            Command cmd = Open("VWBD");
            Assert.True(Click(cmd, new Point3(357, 30, 0), false));
            var first = cmd.GetMeasurePointInfoFromId("FIRSTID");
            var second = cmd.GetMeasurePointInfoFromId("SECONDID");
            // Each measured vector carries a y component of 1e-14 as noise.
            cmd.Set(first.MeasCoord, new Point3(358, 30, 0));
            cmd.Set(first.MeasVector, new Point3(0, 1e-14, 1));
            cmd.Set(second.MeasCoord, new Point3(359 + Math.Sin(Math.PI / 3), 30, -1 - Math.Cos(Math.PI / 3)));
            cmd.Set(second.MeasVector, new Point3(Math.Cos(Math.PI / 6), 1e-14, -0.5));

            cmd.CreateInternalCommands();

            // The corner point must still lie at y = 30 to 6 decimals.
            Assert.Equal(30, cmd.Get<Point3>(cmd.GetMeasurePointInfoFromId("THIRDID").MeasCoord).Y, 6);
        }

        [Fact]
        public void VWOAsTwoClicksSetItsPointsOnThePartAndAPasteKeepsThem()
        {
            Command cmd = Open("VWOA");
            var dp1 = cmd.GetMeasurePointInfoFromId("DP1FeatureID");
            var dp2 = cmd.GetMeasurePointInfoFromId("DP2FeatureID");

            // The first click is on the plate's top, 0.5 mm inside its edge.
            Assert.True(Click(cmd, new Point3(199.5, 50, 0), false));
            // The second click is on the gauge panel at z = 0.5 and adds to the selection without
            // starting over.
            Assert.True(Click(cmd, new Point3(201.5, 50, 0.5), false, false));
            var pasted = (Command)m_Manager.CreateCommand(ValviviaCommand.MyCreationGUID, "F2");
            m_Manager.PartProgram.Add(pasted);
            // The pasted command must hold the same point values, which the loop checks on both
            // commands.
            Assert.True(pasted.Paste(cmd));

            foreach (Command feature in new[] { cmd, pasted })
            {
                Near(new Point3(199.5, 50, 0), feature.Get<Point3>(dp1.TheoCoord));
                Near(new Point3(201.5, 50, 0.5), feature.Get<Point3>(dp2.TheoCoord));
                // DP3's distance spans the two points: dx = 2, dz = 0.5, so the distance is sqrt(4
                // + 0.25) = sqrt(4.25).
                Assert.Equal(System.Math.Sqrt(4.25), feature.Get<double>("DP3TheoDistance"), 9);
            }
        }
    }
}
