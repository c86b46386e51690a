/*
 * Drives a feature command from its feature code through a CAD click to the internal commands it
 * generates, and in one case through a run on the machine. Each test gets a new manager with the
 * command type registered, prehit, retract and check distance set, and a 200 x 100 plate 6 thick.
 * Create adds the command to the part program, makes it current and sets its code. Click turns a
 * drop at a point into a CADClick. The tests then read values back by key. In every test the code
 * is set before the click, and the click comes before CreateInternalCommands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.QuataBex;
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
    /// The execution steps of the features, through the command as the host example joins it: a
    /// command on the stand-in part program, a click on the stand-in part, the internal commands
    /// and a run on the simulated machine.
    /// </summary>
    public class ExecutionStepTests
    {
        /// <summary>
        /// Used both as the direction of each click and as the normal expected for features on the
        /// top face.
        /// </summary>
        private static readonly Point3 Up = new Point3(0, 0, 1);

        /// <summary>
        /// xUnit builds a new instance for each test method, so each test starts with an empty part
        /// program and CAD model.
        /// </summary>
        private readonly HostCommandManager manager = new HostCommandManager();
        private readonly HostCADManager cad;
        private readonly HostCADPlane top;

        public ExecutionStepTests()
        {
            // Without this registration, CreateCommand with MyCreationGUID would have no factory;
            // Create casts its result to the command type.
            manager.RegisterCommandType(ValviviaCommand.MyCreationGUID, DescendableCommandTypes.Unknown,
                (creation, instance, mgr, id) => new ValviviaCommand(instance, mgr, id));
            // The settings go into the part program before any command is created, so every
            // generated command can read them.
            manager.PartProgram.CurrentSettings.Values["Prehit"] = 2.0;
            manager.PartProgram.CurrentSettings.Values["Retract"] = 2.0;
            manager.PartProgram.CurrentSettings.Values["CheckDistance"] = 5.0;
            cad = (HostCADManager)manager.PartProgram.CADManager;
            // The first face that AddPlate returns is kept as top, and every circle and polygon
            // below is added on it.
            top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 6)[0];
        }

        private Command Create(string code)
        {
            var cmd = (Command)manager.CreateCommand(ValviviaCommand.MyCreationGUID, "F1");
            manager.PartProgram.Add(cmd);
            manager.PartProgram.CurrentCommand = cmd;
            // The code is set last, after the command is in the part program and is the current
            // command.
            cmd.VWMP = code;
            return cmd;
        }

        /// <summary>
        /// The host's click: the nearest CAD edge at the point, handed to the command.
        /// </summary>
        private bool Click(Command cmd, Point3 at)
        {
            // The ref outputs start null; DropAll fills the picked point, its vector and the CAD
            // object found.
            Point3 picked = null, pickedVector = null;
            ICADObject cadObject = null;
            // The search is for curves, so for a circle it is the circle's edge that goes into
            // cadObject.
            cad.DropAll(new List<ICADObject>(), at, Up, ref picked, ref pickedVector, ref cadObject, CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 0);
            // The original click point goes on with Up, not the point DropAll picked.
            return cmd.CADClick(at, Up, cadObject);
        }

        /// <summary>
        /// Reads the ID string a key holds, so for example "AC2_ID" gives the ID that the generated
        /// circle command carries.
        /// </summary>
        private static string Name(Command cmd, string id) => cmd.Get<string>(id);

        private Command SelectedRoundHole()
        {
            // The circle has radius 5 about (50, 50, 0), so the click at (55, 50, 0) lies on its
            // rim, 5 along x from the centre.
            cad.AddCircle(top, new Point3(50, 50, 0), Up, 5);
            Command cmd = Create("VWCA");
            Assert.True(Click(cmd, new Point3(55, 50, 0)));
            return cmd;
        }

        [Fact]
        public void RoundHoleIsSelectedOnThePartAndGeneratesItsCommands()
        {
            Command cmd = SelectedRoundHole();

            Assert.True(cmd.Get<Point3>("TheoCenter").DistanceTo(new Point3(50, 50, 0)) < 1e-6);
            Assert.True(cmd.Get<Point3>("TheoVector").DistanceTo(Up) < 1e-6);
            // The diameter of 10 is twice the radius of 5 given to AddCircle.
            Assert.Equal(10.0, cmd.Get<double>("TheoDiameter"), 6);
            List<IToolkitCommand> commands = cmd.CreateInternalCommands();
            Assert.Contains(commands, c => c.ID == Name(cmd, "AC2_ID") && ((HostCommand)c).Type == DescendableCommandTypes.CIRCLE_FEATURE);
            Assert.Contains(commands, c => c.ID == Name(cmd, "FeatureID") && ((HostCommand)c).Type == DescendableCommandTypes.PROJECT_CIRCLE_PLANE);
        }

        [Fact]
        public void ShortListLeavesOutTheCommandsOfShortListSteps()
        {
            Command cmd = SelectedRoundHole();
            // Made by ExecCopyCS, ExecMoveCSToTheoPoint, ExecAlignXY and ExecAlignPlaneVector.
            string[] left = { "ORIGINALCS", "ALIGN1", "ALIGN8", "ALIGN9" };

            // The same command generates twice: first the full list, then the short list with
            // true.
            List<string> full = cmd.CreateInternalCommands().Select(c => c.ID).ToList();
            List<string> shortList = cmd.CreateInternalCommands(true).Select(c => c.ID).ToList();

            // Every key in left must appear in the full list and be missing from the short list.
            Assert.All(left, key => Assert.Contains(Name(cmd, key), full));
            Assert.All(left, key => Assert.DoesNotContain(Name(cmd, key), shortList));
            // ExecMoveCSToMeasurePointRelatedToVector and the measurements stay.
            Assert.Contains(Name(cmd, "ALIGN5"), shortList);
            Assert.Contains(Name(cmd, "AC2_ID"), shortList);
        }

        [Fact]
        public void PlaneHitsAreGeneratedWithTheirNominalAsMeasured()
        {
            Command cmd = SelectedRoundHole();

            List<IToolkitCommand> commands = cmd.CreateInternalCommands();

            // If no command has the plane's ID, FindIndex gives -1 and the indexer throws, which
            // fails the test.
            int plane = commands.FindIndex(c => c.ID == Name(cmd, "APL1_ID"));
            Assert.Equal(DescendableCommandTypes.PLANE_FEATURE, ((HostCommand)commands[plane]).Type);
            // The hits are the BASIC_HIT commands after the plane feature, up to the first
            // END_MEASURE_FEATURE.
            List<HostCommand> hits = commands.Skip(plane + 1).Cast<HostCommand>().TakeWhile(c => c.Type != DescendableCommandTypes.END_MEASURE_FEATURE).Where(c => c.Type == DescendableCommandTypes.BASIC_HIT).ToList();
            Assert.NotEmpty(hits);
            // The 1e-9 bound means each generated hit carries its nominal centre as its measured
            // centre.
            Assert.All(hits, hit => Assert.True(hit.Get<Point3>("MeasCenter").DistanceTo(hit.Get<Point3>("TheoCenter")) < 1e-9));
        }

        [Fact]
        public void StandardPartTakesTheThicknessOffTheScannedArtifact()
        {
            cad.AddCircle(top, new Point3(160, 25, 0), Up, 5);
            // The cylinder shares the circle's centre and radius 5 and has height 10.
            cad.AddCylinder(new Point3(160, 25, 0), Up, 5, 10, false);
            Command cmd = Create("VWLD");
            Assert.True(Click(cmd, new Point3(165, 25, 0)));
            // The optical type and the thickness of 1.5 are set after the click and before
            // generation, so the generated commands use them.
            cmd.Set("MeasurementTypeOptTact", 2);
            cmd.Set("ActlThickness", 1.5);

            List<IToolkitCommand> commands = cmd.CreateInternalCommands();

            ArtifactInfo artifact = cmd.ARTIFACT_INFO;
            var feature = (MeasurePointInfo)cmd.GetBaseDatatypeFromID("FeatureID");
            IToolkitCommand construction = commands.Single(c => c.ID == Name(cmd, "FeatureID"));
            Assert.Equal(DescendableCommandTypes.SHIFT_POINT, ((HostCommand)construction).Type);
            // The shift point's Feature1 text must name the artifact's ID in square brackets.
            Assert.Contains("[" + Name(cmd, artifact.Id) + "]", ((HostCommand)construction).Get<string>("Feature1"));
            // The feature point is the artifact's measured point moved back 1.5 along its measured
            // vector. For example, a point (160, 25, 0) with vector (0, 0, 1) would give (160, 25,
            // -1.5).
            Point3 expected = cmd.Get<Point3>(artifact.MeasCoord) - 1.5 * cmd.Get<Point3>(artifact.MeasVector);
            Assert.True(cmd.Get<Point3>(feature.MeasCoord).DistanceTo(expected) < 1e-9);
        }

        [Fact]
        public void OffsetPlaneIsFittedThroughTheMeasuredPointsShiftedByTheirOffsets()
        {
            cad.AddPolygon(top, new Point3(50, 50, 0), Up, new Point3(1, 0, 0), 20, 6);
            // Its walls, down to the bottom of the plate.
            Point3[] corners = Enumerable.Range(0, 6).Select(k => new Point3(50, 50, 0) + 10 / Math.Cos(Math.PI / 6) * new Point3(Math.Cos(Math.PI * (2 * k + 1) / 6), Math.Sin(Math.PI * (2 * k + 1) / 6), 0)).ToArray();
            // Each wall runs from the top edge down 6 to the bottom of the plate. Its normal, Up ×
            // edge, points towards the hexagon's centre; for the wall at x = 60 it is (-1, 0, 0).
            for (int k = 0; k < 6; k++)
                cad.AddPlane(new[] { corners[k], corners[k] - 6 * Up, corners[(k + 1) % 6] - 6 * Up, corners[(k + 1) % 6] }, Up.Cross(corners[(k + 1) % 6] - corners[k]));
            Command cmd = Create("VWGD");
            Assert.True(Click(cmd, new Point3(59, 50, 0)));
            var plane = (PlaneInfo)cmd.GetBaseDatatypeFromID("PLANE1_ID");
            double depth = cmd.Get<Point3>(plane.TheoCoord).Z;
            // All six offsets are 0.5, so the fitted plane should move 0.5 along Up.
            for (int n = 1; n <= 6; n++)
                cmd.Set("Offset" + n, 0.5);

            var machine = manager.PartProgram.Machine;
            // Executing is true only around Execute, the same as in the other test classes.
            machine.Executing = true;
            cmd.Execute(machine);
            machine.Executing = false;

            Assert.NotEmpty(machine.Moves);
            Assert.False(cmd.executedWithError, cmd.errorMessage);
            // The measured plane lies at the nominal depth plus the common offset of 0.5.
            Assert.Equal(depth + 0.5, cmd.Get<Point3>(plane.MeasCoord).Z, 6);
            Assert.True(cmd.Get<Point3>(plane.MeasVector).DistanceTo(Up) < 1e-9);
        }
    }
}
