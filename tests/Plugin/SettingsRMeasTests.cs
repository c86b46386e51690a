/*
 * Tests features that take data from elsewhere: the slice of the previous feature, a reference
 * feature's deviation, a standard part from StandardParts.xml, application settings from
 * AppSettings.xml, the last dialog parameters, and path lines redrawn after a change. Every test
 * gets a fresh plate with a through hole; ClickedHole returns a VWCD command clicked on the hole's
 * rim. Some tests overwrite files beside the plug-in or static settings and restore them in
 * finally blocks. The collection's DisableParallelization keeps those tests from running alongside
 * others.
 */
using System;
using System.IO;
using System.Linq;
using CytaVik.QuataBex;
using CytaVik.QuataBex.ViewModels;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// The settings files lie beside the plug-in and the application settings are shared by all
    /// commands, so these tests run apart from the others.
    /// </summary>
    [CollectionDefinition("Settings files", DisableParallelization = true)]
    public class SettingsFilesCollection
    {
    }

    /// <summary>
    /// Slices taken from other features, relative measurement, standard parts, application and
    /// dialog settings, path lines. The part: a plate 200 x 100 x 2 with a hole of diameter 10 at
    /// (50, 50, 0); a probe of diameter 2.
    /// </summary>
    [Collection("Settings files")]
    public class SettingsRMeasTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostPartProgram m_Program;
        /// <summary>
        /// Top face and hole rim, kept so tests can click them directly without a drop.
        /// </summary>
        private readonly HostCADPlane m_Top;
        private readonly HostCADCircle m_Hole;

        public SettingsRMeasTests()
        {
            m_Program = m_Manager.PartProgram;
            var cad = (HostCADManager)m_Program.CADManager;
            // AddPlate returns the plate's faces; the first one is kept as the top face at z = 0.
            m_Top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            // Rim of radius 5, so diameter 10, centred at (50, 50) on the top face.
            m_Hole = cad.AddCircle(m_Top, new Point3(50, 50, 0), Up, 5);
            // Cylinder of radius 5 from z = -2 up by 2 along Up: the hole's bore through the 2 mm
            // plate.
            cad.AddCylinder(new Point3(50, 50, -2), Up, 5, 2, true);
        }

        /// <summary>
        /// A command of the feature type; with inProgram it is the part program's current command.
        /// </summary>
        private Command Create(string code, string id, bool inProgram = true)
        {
            // With inProgram false, the command stays out of the program and the current command
            // remains the previous one. The last-feature tests below set that up.
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, id);
            if (inProgram)
            {
                m_Program.Add(cmd);
                m_Program.CurrentCommand = cmd;
            }
            cmd.VWMP = code;
            return cmd;
        }

        private Command ClickedHole()
        {
            Command cmd = Create("VWCD", "F1");
            // (55, 50, 0) lies on the rim, 5 from the hole's centre.
            Assert.True(cmd.CADClick(new Point3(55, 50, 0), Up, m_Hole));
            return cmd;
        }

        /// <summary>
        /// Path of a file in the folder of the plug-in assembly; the standard-part and settings
        /// tests overwrite files there.
        /// </summary>
        private static string Beside(string name) => Path.Combine(Path.GetDirectoryName(typeof(Command).Assembly.Location), name);

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ANewFeatureTakesTheSliceOfTheLastOne(bool sourceLoaded)
        {
            Command last = Create("VWBM", "F1");
            // The source feature is picked 2 inside the plate's edge; the new feature must copy
            // its DP1 nominal.
            Assert.True(last.CADClick(new Point3(198, 30, 0), Up, m_Top));
            var dp1 = (BasicPointInfo)last.GetBaseDatatypeFromID("DP1FeatureID");
            if (sourceLoaded)
            {
                // Loaded from its file, the feature has its slice position but no slice yet.
                string file = Path.GetTempFileName();
                last.Save(file);
                Command loaded = new ValviviaCommand(Guid.NewGuid(), m_Manager, "");
                loaded.Load(file);
                File.Delete(file);
                // The chained assignment puts the loaded command at index 0, where F1 was as the
                // first one added, and also makes it current.
                m_Program.Commands[0] = m_Program.CurrentCommand = loaded;
            }
            // F2 is kept out of the program, so the current command before it is the source
            // feature.
            Command cmd = Create("VWBM", "F2", false);

            Assert.True(cmd.CadGetLastFeature());

            Assert.True(cmd.IsValidSliceCAD);
            Assert.Equal(0, cmd.Get<Point3>(dp1.TheoCoord).DistanceTo(last.Get<Point3>(dp1.TheoCoord)), 6);
            // Taking the last feature also changes the new command's ID away from F2.
            Assert.NotEqual("F2", cmd.ID);
        }

        /// <summary>
        /// An end-if (a command without an ID) between the two features does not end the search.
        /// </summary>
        [Fact]
        public void ANewFeatureTakesTheSliceOfTheLastOneBehindAComment()
        {
            Command last = Create("VWBM", "F1");
            Assert.True(last.CADClick(new Point3(198, 30, 0), Up, m_Top));
            // The END_IF command has no ID and is made current, so the search must step past it to
            // reach F1.
            IToolkitCommand endIf = m_Manager.CreatePCDMISCommand((int)DescendableCommandTypes.END_IF, false);
            m_Program.Add(endIf);
            m_Program.CurrentCommand = endIf;
            Command cmd = Create("VWBM", "F2", false);

            Assert.True(cmd.CadGetLastFeature());

            Assert.True(cmd.IsValidSliceCAD);
        }

        /// <summary>
        /// The reference circle CIR1 was measured 0.5 in X and 0.3 in Y beside its nominal place.
        /// </summary>
        [Theory]
        [InlineData(1, "RELATIVEMEASUREFEATURE", 0.5, 0.3)]
        [InlineData(2, "RELATIVEMEASUREFEATUREX", 0.5, 0.0)]
        public void RelativeMeasurementMovesTheHitsByTheReferenceDeviation(int type, string key, double dx, double dy)
        {
            // Reference circle with nominal (10, 10) and measured (10.5, 10.3), giving a deviation
            // of (0.5, 0.3).
            var reference = (HostFeature)m_Manager.CreatePCDMISCommand((int)DescendableCommandTypes.CIRCLE, false);
            reference.Set("ID", "CIR1");
            reference.Set("TheoCenter", new Point3(10, 10, 0));
            reference.Set("MeasCenter", new Point3(10.5, 10.3, 0));
            m_Program.Add(reference);
            Command cmd = ClickedHole();
            HostMachine machine = m_Program.Machine;
            // The first run, without relative measurement, gives the hit positions to compare
            // against.
            cmd.CreateInternalCommands();
            cmd.Execute(machine);
            // Only moves of kind "hit" are compared; the list is cleared so the second run records
            // its moves alone.
            var before = machine.Moves.Where(m => m.Kind == "hit").Select(m => m.Position).ToList();
            machine.Moves.Clear();

            var page = new ViewModel_VWMP_RelativeMeasurement(cmd);
            Assert.Contains("CIR1", page.FeatureList);
            page.RMeasType = type;
            // Sets the page property named by key through reflection, so one test body covers
            // RELATIVEMEASUREFEATURE for type 1 and RELATIVEMEASUREFEATUREX for type 2; type 2
            // expects a shift in X only, (0.5, 0).
            typeof(ViewModel_VWMP_RelativeMeasurement).GetProperty(key).SetValue(page, "CIR1");
            cmd.CreateInternalCommands();
            cmd.Execute(machine);

            var after = machine.Moves.Where(m => m.Kind == "hit").Select(m => m.Position).ToList();
            Assert.Equal(before.Count, after.Count);
            // Every hit must move by exactly the expected shift within 1e-6. For type 1, a hit at
            // (x, y, z) lands at (x + 0.5, y + 0.3, z).
            Assert.All(before.Zip(after, (b, a) => a - b), d => Assert.Equal(0, d.DistanceTo(new Point3(dx, dy, 0)), 6));
            // The reference must also appear among the command's external commands.
            Assert.Contains(reference, cmd.ResetExternalCommands());
        }

        [Fact]
        public void ChoosingAStandardPartBringsItsSizeAndStrategy()
        {
            // The shipped file is read first and written back in finally, so the one-entry list
            // never outlives the test.
            string shipped = File.ReadAllText(Beside("StandardParts.xml"));
            // A single Kegel entry K12 with D1 6, D2 12, H 20 and IsMeasureBasePlane false.
            File.WriteAllText(Beside("StandardParts.xml"),
                "<ArrayOfNormteil><Normteil><ID>K12</ID><Typ>Kegel</Typ>" +
                "<Kegel><D1>6</D1><D2>12</D2><H>20</H><IsMeasureBasePlane>false</IsMeasureBasePlane></Kegel></Normteil></ArrayOfNormteil>");
            try
            {
                Command cmd = Create("VWLA", "F1");
                var page = new ViewModel_VWMP_StandardPart(cmd);
                Assert.Contains("K12", page.StandardParts);

                // Setting ARTIFACT on the page is the only step. The assertions then read the
                // command's strategy and fixture and the page's diameters, with D2 as DIAMETER and
                // D1 as DIAMETER2.
                page.ARTIFACT = "K12";

                // A cone without its base plane is measured by the VWLF strategy.
                Assert.Equal("VWLF", cmd.VWMPStrategy);
                Assert.Equal("K12", cmd.CurrentFixture.Name);
                Assert.Equal(12, page.DIAMETER, 9);
                Assert.Equal(6, page.DIAMETER2, 9);
                Assert.Equal("TempCone1", cmd.Get<string>(cmd.ARTIFACT_INFO.Id));
            }
            finally
            {
                File.WriteAllText(Beside("StandardParts.xml"), shipped);
            }
        }

        [Fact]
        public void SavedApplicationSettingsAreThoseOfTheNextCommand()
        {
            Command cmd = Create("VWCD", "F1");
            // Wraps AppSettings.xml beside the plug-in; it is disposed in finally before the
            // settings are reloaded.
            var settingsFile = new FileBesideThePlugin("AppSettings.xml");
            try
            {
                cmd.NamingRule.AssemblyID = "ABC";
                // DualArmExecution is static and so shared by all commands; the saved false must
                // reach the next command.
                Command.DualArmExecution = false;

                cmd.SaveAppSettings();

                Assert.True(cmd.IsCurrentSettingsValid);
                // The static loaded flag and this command's defaults are cleared before the next
                // Create, so the values the next command shows come from the saved file.
                Command.IsConfigAlreadyLoaded = false;
                cmd.AppDefaults = null;
                Command next = Create("RALBERO", "F2");
                Assert.Equal("ABC", next.NamingRule.AssemblyID);
                Assert.False(Command.DualArmExecution);
                // DefaultVWMP is VWCD, the first command's code, even though the next command was
                // created as RALBERO.
                Assert.Equal("VWCD", next.AppDefaults.DefaultVWMP);
            }
            finally
            {
                settingsFile.Dispose();
                // Clearing the flag and reloading resets the static settings from the file after
                // the wrapper is disposed.
                Command.IsConfigAlreadyLoaded = false;
                cmd.LoadAppSettings();
            }
        }

        [Fact]
        public void ADrawingSizeAnOlderSettingsFileLacksReadsAsZeroAndBothSizesGetTheirDefaults()
        {
            Command cmd = Create("VWCD", "F1");
            var settings = new AppSettings();
            settings.LoadXmlDefaults();
            // The written file has arrow length 25, yet 10 is expected back: after loading this
            // version-7 file, both drawing sizes take their defaults, while AssemblyID ABC is
            // kept.
            settings.Version = 7;
            settings.NamingRuleAssemblyID = "ABC";
            settings.DrawingArrowLength = 25;
            var settingsFile = new FileBesideThePlugin("AppSettings.xml");
            try
            {
                XmlPersistence<AppSettings>.Write(cmd.AppSettingsFilename, settings);
                string text = File.ReadAllText(cmd.AppSettingsFilename);
                // Cuts the whole DrawingPointSize element, tags included, out of the written XML.
                // end is the index just past the closing tag, so Remove drops end - start
                // characters.
                int start = text.IndexOf("<DrawingPointSize>"), end = text.IndexOf("</DrawingPointSize>") + "</DrawingPointSize>".Length;
                File.WriteAllText(cmd.AppSettingsFilename, text.Remove(start, end - start));
                Command.IsConfigAlreadyLoaded = false;
                cmd.LoadAppSettings();

                Assert.Equal("ABC", cmd.NamingRule.AssemblyID);
                Assert.Equal(1, cmd.AppDefaults.DrawingPointSize);
                Assert.Equal(10, cmd.AppDefaults.DrawingArrowLength);
            }
            finally
            {
                settingsFile.Dispose();
                Command.IsConfigAlreadyLoaded = false;
                cmd.LoadAppSettings();
            }
        }

        [Fact]
        public void TheParametersLastUsedComeBackInTheNextNewFeature()
        {
            string file = Path.GetTempFileName();
            var settings = new XmlDialogSettings();
            settings.SetDefaults();
            // Properties is static; it is set for the save and restore and set back to null before
            // the assertion.
            DefaultParametersViewModels.Properties = settings;
            Command used = Create("VWCB", "F1");
            used.VWDialog = new VWDialog(used, settings);
            // LONGSPACER 42 is set through one page instance, and the save below goes through a
            // second page of the same command.
            new ViewModel_VWMP_ParametersCB(used).LONGSPACER = 42;

            // The dialog closes with OK, the settings are kept, and a new feature's dialog opens.
            DefaultParametersViewModels.SaveLastParameter(used, used.VWMP, new ViewModel_VWMP_ParametersCB(used));
            // Writing and reading the settings back puts the saved parameters through XML before
            // the restore.
            XmlPersistence<XmlDialogSettings>.Write(file, settings);
            DefaultParametersViewModels.Properties = XmlPersistence<XmlDialogSettings>.Read(file, s => s.SetDefaults());
            File.Delete(file);
            // The new command stays out of the program, like a feature whose dialog has just
            // opened.
            Command next = Create("VWCB", "F2", false);
            DefaultParametersViewModels.RestoreLastParameter(next, next.VWMP, new ViewModel_VWMP_ParametersCB(next));
            DefaultParametersViewModels.Properties = null;

            // LONGSPACER set on the page reads back as LongSpacer on the command.
            Assert.Equal(42, next.Get<double>("LongSpacer"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PathLinesFollowAParameterChange(bool shown)
        {
            Command cmd = ClickedHole();
            cmd.CreateInternalCommands();
            var settings = new XmlDialogSettings();
            settings.SetDefaults();
            cmd.VWDialog = new VWDialog(cmd, settings);
            HostMachine machine = m_Program.Machine;
            // Set before the run, so this execution creates path lines.
            machine.CreatingPathLines = true;
            cmd.Execute(machine);
            var page = new ViewModel_VWMP_Others(cmd) { SHOWPATHLINES = shown };

            // Changing the clearance must redo the path lines. When they are shown, one move sits
            // at 30 plus the probe radius; with the probe of diameter 2 that is z = 31.
            page.SAFEDISTANCE = 30;

            Assert.True(machine.IsExecutingCreatePathLines());
            // Shown, the path lines are drawn again at the new clearance; else only cleared.
            if (shown)
                Assert.Contains(machine.Moves, m => m.Position.Z == 30 + machine.ProbeRadius);
            else
                Assert.Empty(machine.Moves);
        }

        /// <summary>
        /// F1's hole, nominal at (49.7, 50, 0), is measured where the part has it, 0.3 in X off. F2 measures relative to the hole as
        /// the page offers it, F1.ITEM[CD]; then F1 is named by its naming rule (the dialog's OK),
        /// which names the hole and the command alike.
        /// </summary>
        [Fact]
        public void AReferenceToAHoleNamedByItsNamingRuleMovesTheHitsByTheHoleDeviation()
        {
            // The probe searches past the nominal for a wall 0.3 off; the wall of the 2 mm plate is
            // probed 1 deep.
            m_Program.CurrentSettings.Values["Prehit"] = 2.0;
            m_Program.CurrentSettings.Values["CheckDistance"] = 5.0;
            Command hole = Create("VWCD", "F1");
            hole.Set("LongDepth", 1.0);
            var circle = (CircleInfo)hole.GetBaseDatatypeFromID("FeatureID");
            // Nominal 0.3 to the left of the modelled hole at (50, 50), so measuring finds the
            // centre 0.3 off in +X.
            hole.Set(circle.TheoCoord, new Point3(49.7, 50, 0));
            hole.Set(circle.TheoVector, Up);
            hole.Set(circle.TheoDiameter, 10.0);
            // AutomationCreate builds the feature from the nominals set above instead of from a
            // click.
            Assert.True(hole.AutomationCreate());
            HostMachine machine = m_Program.Machine;
            hole.CreateInternalCommands();
            // Executing stays on for the rest of the test, including F2's run.
            machine.Executing = true;
            hole.Execute(machine);
            Command cmd = Create("RALBERO", "F2");
            // F2's first measure point, given nominal (150, 30, 0) on the top face.
            MeasurePointInfo point = cmd.InternalDatatypes.GetMeasurePointInfoList(p => true).First();
            cmd.Set(point.TheoCoord, new Point3(150, 30, 0));
            cmd.Set(point.TheoVector, Up);
            Assert.True(cmd.AutomationCreate());
            var page = new ViewModel_VWMP_RelativeMeasurement(cmd) { RMeasType = 1 };
            // The list offers the hole as CD, and that entry is chosen as the reference.
            Assert.Contains("CD", page.FeatureList);
            page.RELATIVEMEASUREFEATURE = "CD";
            // F1's dialog: OK names it and its references follow.
            m_Program.CurrentCommand = hole;
            var reEvaluate = new ReEvaluate(hole);
            // SavePreviousIDs runs before the naming rule and ReEvaluateAll after it, so both old
            // and new IDs are known when references are re-evaluated.
            reEvaluate.SavePreviousIDs();
            hole.ApplyNamingRules();
            reEvaluate.ReEvaluateAll();
            hole.CreateInternalCommands();
            // F1's moves are cleared, so Single below sees F2's hit alone.
            machine.Moves.Clear();

            cmd.CreateInternalCommands();
            cmd.Execute(machine);

            // The stored reference follows the rename and takes the form ID.ITEM[ID].
            Assert.Equal(hole.ID + ".ITEM[" + hole.ID + "]", cmd.Get<string>("RELATIVEMEASUREFEATURE"));
            Point3 hit = machine.Moves.Single(m => m.Kind == "hit").Position;
            // The hit is shifted by the hole's deviation (0.3, 0): nominal (150, 30, 0) becomes
            // (150.3, 30), one probe radius above the face.
            Assert.Equal(0, hit.DistanceTo(new Point3(150.3, 30, machine.ProbeRadius)), 6);
        }
    }
}
