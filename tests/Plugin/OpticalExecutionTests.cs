/*
 * Runs features end to end in laser mode on a part that is scanned perfectly. Create and Click
 * select the feature as in the selection tests; Create also makes the command the part program's
 * current one. ScanAndExecute then inserts a host scan just before the command, names it in the
 * command, builds the internal commands and runs the scan and then the command on the host
 * machine. Because the scan samples the CAD itself, the measured values are expected to equal the
 * nominal ones. The tolerances allow only for sampling on curved faces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CytaVik.QuataBex;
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
    /// Features measured in laser mode: the part program holds a scan of the perfect part before
    /// the feature, the feature reads its cloud, and what it measures is its nominal.
    /// </summary>
    public class OpticalExecutionTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADManager m_Cad;
        private readonly HostCADPlane m_Top;

        public OpticalExecutionTests()
        {
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // Every test's part starts with this 200 by 100 plate; each test then adds its own
            // feature.
            m_Top = m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
        }

        private Command Create(string code, bool curves)
        {
            Command cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            m_Cad.SetSurfaceSelectMode(!curves);
            cmd.ResetCADSelection(false);
            return cmd;
        }

        /// <summary>
        /// Unlike the selection tests, the surface under the click is always passed, and both found
        /// objects start as new CADObject instances rather than null.
        /// </summary>
        private bool Click(Command cmd, Point3 point, Point3 vector = null)
        {
            vector = vector ?? Up;
            Point3 picked = null, pickedVector = null;
            ICADObject cadObject = new CADObject(), surface = new CADObject();
            m_Cad.DropAll(new List<ICADObject>(), point, vector, ref picked, ref pickedVector, ref cadObject,
                          m_Cad.IsSurfaceSelectMode ? CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT : CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            m_Cad.DropAll(new List<ICADObject>(), point, vector, ref picked, ref pickedVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            return cmd.CADClick(point, vector, cadObject, new List<ICADObject> { surface });
        }

        /// <summary>
        /// The host's part: a scan (a mesh for a design line) before the command, picked by the
        /// operator with the laser mode; the host runs the scan, then the command.
        /// </summary>
        private HostMachine ScanAndExecute(Command cmd, Point3 centre, Point3 aim, double size)
        {
            // A command with a MeshName parameter (a design line) reads a mesh; every other
            // command reads a point cloud.
            bool mesh = cmd.Contains("MeshName");
            // The scan's command type is chosen from the enum and passed to the host manager as an
            // int.
            var scan = (HostCommand)m_Manager.CreatePCDMISCommand((int)(mesh ? DescendableCommandTypes.CLOUD_MESH : DescendableCommandTypes.SHAPE_SCAN), false);
            scan.Set("ID", "SCAN_" + cmd.VWMP);
            scan.Set("Center", centre);
            scan.Set("Vector", aim);
            scan.Set("Size", size);
            // The scan samples every 0.2 mm, which sets how closely curved faces can be matched.
            scan.Set("Spacing", 0.2);
            // Inserted at the command's own index, so the scan comes just before the command in
            // the part program.
            m_Manager.PartProgram.Commands.Insert(m_Manager.PartProgram.Commands.IndexOf(cmd), scan);
            // The command finds its data through the scan's ID, stored under the matching
            // parameter name.
            cmd.Set(mesh ? "MeshName" : "PointCloudName", scan.ID);
            // Only commands that carry this parameter get it set.
            if (cmd.Contains("MeasurementTypeOptTact"))
                cmd.Set("MeasurementTypeOptTact", 2);
            // Internal commands are built after the scan name is set and before execution.
            cmd.CreateInternalCommands();

            HostMachine machine = m_Manager.PartProgram.Machine;
            // The machine is marked as executing for both runs; finally clears the flag even when
            // Scan or Execute throws.
            machine.Executing = true;
            try
            {
                machine.Scan(scan);
                cmd.Execute(machine);
            }
            finally
            {
                machine.Executing = false;
            }
            // Returned so a test can inspect the moves the run recorded.
            return machine;
        }

        private static void Near(Point3 expected, Point3 actual, double tolerance)
        {
            // The check is inclusive, so a tolerance of 1e-6 accepts a distance of exactly 1e-6.
            Assert.True(expected.DistanceTo(actual) <= tolerance, $"expected {expected}, was {actual}");
        }

        [Fact]
        public void HoleInLaserModeMeasuresItsNominalFromTheScan()
        {
            // The hole's wall under its rim is scanned too (from the tilted and side views).
            m_Cad.AddCircle(m_Top, new Point3(50, 50, 0), Up, 5);
            m_Cad.AddCylinder(new Point3(50, 50, -2), Up, 5, 2, true);
            Command cmd = Create("VWCD", true);
            Assert.True(Click(cmd, new Point3(55, 50, 0)));

            // The scan is centred on the hole and 24 wide, so it covers the rim, which has
            // diameter 10.
            HostMachine machine = ScanAndExecute(cmd, new Point3(50, 50, 0), Up, 24);

            // No recorded move has a kind containing "hit", so the result came from the cloud, not
            // from touches.
            Assert.DoesNotContain(machine.Moves, m => m.Kind.Contains("hit"));
            Near(new Point3(50, 50, 0), cmd.Get<Point3>("MeasCenter"), 1e-6);
            Assert.Equal(10.0, cmd.Get<double>("MeasDiameter"), 6);
        }

        [Fact]
        public void PolygonIsFittedToTheRimOfTheScannedFace()
        {
            // Its walls are scanned too (from the tilted and side views) and stay out of the rim.
            m_Cad.AddWalls(m_Cad.AddPolygon(m_Top, new Point3(90, 80, 0), Up, new Point3(1, 0, 0), 12, 6), 2);
            Command cmd = Create("VWGD", true);
            Assert.True(Click(cmd, new Point3(96, 80, 0)));

            // The scan is centred on the polygon; the measured diameter must equal its size of 12.
            ScanAndExecute(cmd, new Point3(90, 80, 0), Up, 24);

            Near(new Point3(90, 80, 0), cmd.Get<Point3>("MeasCenter"), 1e-6);
            Assert.Equal(12.0, cmd.Get<double>("MeasDiameter"), 6);
        }

        [Fact]
        public void RoundSlotKeepsItsLengthAndWidth()
        {
            m_Cad.AddWalls(m_Cad.AddRoundSlot(m_Top, new Point3(120, 50, 0), Up, new Point3(1, 0, 0), 20, 8), 2);
            Command cmd = Create("VWDG", true);
            Assert.True(Click(cmd, new Point3(120, 54, 0)));

            // A 30-wide scan covers the slot's length of 20.
            ScanAndExecute(cmd, new Point3(120, 50, 0), Up, 30);

            Near(new Point3(120, 50, 0), cmd.Get<Point3>("MeasCenter"), 1e-6);
            Assert.Equal(20.0, cmd.Get<double>("MeasLength"), 6);
            Assert.Equal(8.0, cmd.Get<double>("MeasDiameter"), 6);
        }

        [Fact]
        public void ConeLeavesThePlateBelowItsFocusOut()
        {
            m_Cad.AddCircle(m_Top, new Point3(160, 25, 0), Up, 5);
            // A cone standing on the plate at the circle, with radii 5 and 2.5, so its expected
            // diameters are 10 and 5.
            m_Cad.AddCone(new Point3(160, 25, 0), Up, 5, 2.5, 20, false);
            Command cmd = Create("VWLA", true);
            Assert.True(Click(cmd, new Point3(165, 25, 0)));

            // The scan is centred 10 above the plate, on the cone's axis.
            ScanAndExecute(cmd, new Point3(160, 25, 10), Up, 30);

            ArtifactInfo cone = cmd.ARTIFACT_INFO;
            Assert.Equal(10.0, cmd.Get<double>(cone.MeasDiameter.Id), 6);
            Assert.Equal(5.0, cmd.Get<double>(cone.MeasTopDiameter.Id), 6);
        }

        [Fact]
        public void ContourCornerIsWhereTheScannedFacesMeet()
        {
            m_Cad.AddBentSheet(new Point3(310, 0, 0), new Point3(49, 0, 0), new Point3(0, 100, 0), 1, 120, 5);
            Command cmd = Create("VWBP", false);
            Assert.True(Click(cmd, new Point3(357, 30, 0)));

            // The scan is centred at (359, 30, -1), the bend's centre, and 20 wide, so it takes in
            // the flat, the bend and the flange.
            ScanAndExecute(cmd, new Point3(359, 30, -1), Up, 20);

            // DP1 lies on the flat; DP5 is the corner of the flat and the plane at DP2 on the
            // 1 mm bend (sampled every 0.2 mm).
            foreach (string id in new[] { "DP1FeatureID", "DP2FeatureID", "DP5FeatureID" })
            {
                MeasurePointInfo point = cmd.GetMeasurePointInfoFromId(id);
                // DP1 on the flat is matched exactly; the others depend on the curved bend, so
                // they are allowed 5e-3.
                Near(cmd.Get<Point3>(point.TheoCoord), cmd.Get<Point3>(point.MeasCoord), id == "DP1FeatureID" ? 1e-9 : 5e-3);
            }
        }

        [Fact]
        public void DesignLineSectionsAreMeasuredOnTheScannedMesh()
        {
            m_Cad.AddBentSheet(new Point3(310, 0, 0), new Point3(49, 0, 0), new Point3(0, 100, 0), 1, 120, 5);
            Command cmd = Create("VWDL", false);
            cmd.Set("SurfacesSelection", false);
            Point3 outside = new Point3(1, 0, 0);
            Assert.True(Click(cmd, new Point3(360, 20, -1), outside));
            Assert.True(Click(cmd, new Point3(360, 80, -1), outside));

            // The scan looks along +x at the middle of the line, y = 50, and is 70 wide to cover
            // the clicks at y = 20 and y = 80.
            ScanAndExecute(cmd, new Point3(360, 50, -1), outside, 70);

            IDesignLineData line = cmd.DesignLine;
            Assert.Equal(line.SectionResultsTheo.Count, line.SectionResultsMeas.Count);
            Assert.All(line.SectionsInCADMeas, section => Assert.NotEmpty(section));
            // Each measured section matches its nominal one in angle to one decimal place and in
            // largest radius to two.
            for (int i = 0; i < line.SectionResultsMeas.Count; i++)
            {
                Assert.Equal(line.SectionResultsTheo[i].Angle, line.SectionResultsMeas[i].Angle, 1);
                Assert.Equal(line.SectionResultsTheo[i].MaxRadius, line.SectionResultsMeas[i].MaxRadius, 2);
            }
        }

        /// <summary>
        /// The gap to a gauge panel 1 mm beside the plate and 0.5 mm higher, saved after the run
        /// and loaded into a fresh command, which cuts its CAD slices again.
        /// </summary>
        [Fact]
        public void FlushAndGapLoadsTheRunOutPointsItMeasured()
        {
            // The gauge panel starts at x = 201, 1 mm past the plate's edge at 200, and 0.5 mm
            // higher.
            m_Cad.AddPlate(new Point3(201, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
            Command cmd = Create("VWMA", false);
            // The first click is on the plate's top just inside its edge; the second is on the
            // panel's top just past its edge.
            Assert.True(Click(cmd, new Point3(199.5, 50, 0)));
            Assert.True(Click(cmd, new Point3(201.5, 50, 0.5)));
            // The scan is centred in the gap, at x = 200.5.
            ScanAndExecute(cmd, new Point3(200.5, 50, 0), Up, 20);
            string file = Path.GetTempFileName();
            cmd.Save(file);
            Command loaded = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F2");

            loaded.Load(file);

            // The temporary file is deleted once the load has read it.
            File.Delete(file);
            foreach (EdgePoint runOut in new[] { cmd.GetEdgePointInfoFromId("Runout1"), cmd.GetEdgePointInfoFromId("Runout2") })
            {
                // The run-out keys come from the saved command and are read on both commands, so
                // the loaded one must hold the same measured points and vectors.
                Near(cmd.Get<Point3>(runOut.MeasCoord), loaded.Get<Point3>(runOut.MeasCoord), 1e-9);
                Near(cmd.Get<Point3>(runOut.MeasVector), loaded.Get<Point3>(runOut.MeasVector), 1e-9);
            }
        }
    }
}
