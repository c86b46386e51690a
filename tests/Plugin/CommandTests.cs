/*
 * Tests command behaviour apart from clicks on a searched surface: the reset of the single-click
 * mode, automation from stored hole values, execution on the simulated machine, loading a value
 * saved under an older name, formula translation and the plane-plane intersection helper. The
 * constructor writes the prehit and retract settings as doubles. It then builds the plate and
 * keeps the hole's circle, so the clicks can pass it directly to CADClick.
 */
using System;
using System.IO;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// The command class as the host example joins it: a part program with a plate 6 mm thick and
    /// a hole of diameter 10 at (50, 50, 0), a probe of diameter 2, prehit 2 and retract 3.
    /// </summary>
    public class CommandTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADCircle m_Hole;

        public CommandTests()
        {
            m_Manager.PartProgram.CurrentSettings.Values["Prehit"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["Retract"] = 3.0;
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            HostCADPlane top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 6)[0];
            m_Hole = cad.AddCircle(top, new Point3(50, 50, 0), Up, 5);
            // The hole's wall runs from the underside at z = -6 up to the top face.
            cad.AddCylinder(new Point3(50, 50, -6), Up, 5, 6, true);
        }

        private Command Create(string code)
        {
            // Every command gets the ID F1, which the load test expects to get back from the saved
            // file.
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            cmd.VWMP = code;
            return cmd;
        }

        private Command ClickedHole()
        {
            Command cmd = Create("VWCD");
            // (55, 50, 0) is on the rim, 5 mm from the centre, and the hole's circle itself is the
            // clicked object.
            Assert.True(cmd.CADClick(new Point3(55, 50, 0), Up, m_Hole));
            return cmd;
        }

        [Fact]
        public void ResetFollowsTheCADSelectMode()
        {
            Command cmd = Create("VWHD");
            // SINGLECLICK starts at 0, so each reset has to set it.
            cmd.Set("SINGLECLICK", 0);

            cmd.ResetCADSelection(false);
            // In the default surface select mode, the reset picks Cylinder.
            Assert.Equal((int)SingleClickSelectionType.Cylinder, cmd.Get<int>("SINGLECLICK"));

            cmd.CADSelectionManager.SetSurfaceSelectMode(false);
            cmd.ResetCADSelection(false);
            // With surface select mode turned off, the same reset picks Circle.
            Assert.Equal((int)SingleClickSelectionType.Circle, cmd.Get<int>("SINGLECLICK"));
        }

        [Fact]
        public void AutomationCreatesTheHoleFromItsStoredValues()
        {
            Command cmd = Create("VWCD");
            var hole = (CircleInfo)cmd.GetBaseDatatypeFromID("FeatureID");
            // Only the centre, the vector and the diameter are stored before automation.
            cmd.Set(hole.TheoCoord, new Point3(50, 50, 0));
            cmd.Set(hole.TheoVector, Up);
            cmd.Set(hole.TheoDiameter, 10.0);

            Assert.True(cmd.AutomationCreate());

            var planePoint = (MeasurePointInfo)cmd.GetBaseDatatypeFromID("AP1_ID");
            // The test expects AP1 at (60, 50, 0), 10 mm in +x from the centre, to 6 decimals.
            Assert.Equal(0, cmd.Get<Point3>(planePoint.TheoCoord).DistanceTo(new Point3(60, 50, 0)), 6);
        }

        [Fact]
        public void ExecutionMeasuresTheHoleOnTheSimulatedMachine()
        {
            Command cmd = ClickedHole();
            // The internal commands are created first, and then the command is executed.
            cmd.CreateInternalCommands();
            HostMachine machine = m_Manager.PartProgram.Machine;

            // Executing is true only while Execute runs; the command itself must no longer be
            // executing afterwards.
            machine.Executing = true;
            cmd.Execute(machine);
            machine.Executing = false;

            Assert.False(cmd.IsExecuting);
            // errorMessage becomes the assertion text if execution failed.
            Assert.False(cmd.executedWithError, cmd.errorMessage);
            // At least one move of kind "hit" shows that the simulated machine probed.
            Assert.Contains(machine.Moves, m => m.Kind == "hit");
            var hole = (CircleInfo)cmd.GetBaseDatatypeFromID("FeatureID");
            // The simulated measurement gives back the nominal centre and the diameter of 10.
            Assert.Equal(0, cmd.Get<Point3>(hole.MeasCoord).DistanceTo(new Point3(50, 50, 0)), 6);
            Assert.Equal(10, cmd.Get<double>(hole.MeasDiameter), 6);
        }

        [Fact]
        public void LoadTakesAValueSavedUnderItsOldName()
        {
            Command cmd = Create("VWBN");
            cmd.Set("PPP1FeatureID", "P7");
            string file = Path.GetTempFileName();
            cmd.Save(file);
            // The value saved under PPP1FeatureID appears as the text ">PPP1FeatureID<" in the
            // file; replacing that text makes it look like a file saved under PPP1_ID.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">PPP1FeatureID<", ">PPP1_ID<"));

            // The file is loaded into a new command with ID F2, and the ID read back must be the
            // saved F1.
            var loaded = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F2");
            loaded.Load(file);
            File.Delete(file);

            Assert.Equal("VWBN", loaded.VWMP);
            Assert.Equal("F1", loaded.ID);
            Assert.Equal("P7", loaded.Get<string>("PPP1FeatureID"));
        }

        [Fact]
        public void TranslateFormulaReplacesEachStructReference()
        {
            Command cmd = Create("VWCD");
            var hole = (CircleInfo)cmd.GetBaseDatatypeFromID("FeatureID");

            // Each FeatureID.member reference is replaced by the name held in that member of the
            // hole's info, while the literal text "*2" stays as written.
            string formula = cmd.TranslateFormula("X = FeatureID.TheoCoord + FeatureID.Name*2");

            Assert.Equal("X = " + hole.TheoCoord + " + " + hole.Name + "*2", formula);
        }

        [Fact]
        public void PlanePlaneIntersectionPointIsTheFootOfTheFirstPoint()
        {
            Command cmd = Create("VWCD");

            // The first plane is z = 0 and the second is x = 10. Their line of intersection is x =
            // 10, z = 0, and the foot of (5, 3, 0) on it is (10, 3, 0).
            Point3 p = cmd.CADManager.CalculatePlanePlaneIntersectionPoint(new Point3(5, 3, 0), Up, new Point3(10, 0, 7), new Point3(1, 0, 0));

            Assert.Equal(0, p.DistanceTo(new Point3(10, 3, 0)), 9);
        }
    }
}
