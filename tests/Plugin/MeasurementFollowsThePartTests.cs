/*
 * Runs features on the machine after the part geometry has been moved away from the nominal, and
 * checks that the measured values follow the part. Each test gets a new manager with settings and
 * a plate 6 thick. Create makes the command directly. Click selects a surface, ClickRim selects a
 * rim in curve mode with the top face as its surface, and Laser puts a shape scan before the
 * command and optionally runs it. Execute generates the internal commands and then runs the
 * command, clearing Executing in finally. A test sets nominals or clicks the CAD, often moves the
 * CAD geometry, runs, and compares the measured values or expects an ExecutionException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// What a feature measures on the simulated machine comes from the part, not from its
    /// nominal: a plate 6 mm thick (top face at z = 0) with a hole of diameter 10 and, beside it,
    /// a gauge panel; a probe of diameter 2, prehit and retract 2, check distance 5.
    /// </summary>
    public class MeasurementFollowsThePartTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADManager m_Cad;
        private readonly HostCADPlane m_Top;

        public MeasurementFollowsThePartTests()
        {
            m_Manager.PartProgram.CurrentSettings.Values["Prehit"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["Retract"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["CheckDistance"] = 5.0;
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // The top face of the 6 mm plate is kept so that holes, slots and polygons can be cut
            // into it.
            m_Top = m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 6)[0];
        }

        private Command Create(string code)
        {
            // The command is built directly with a new Guid, so no command type needs to be
            // registered.
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            return cmd;
        }

        /// <summary>The host's click on a surface: the surface picked at the point.</summary>
        private bool Click(Command cmd, Point3 point)
        {
            Point3 picked = null, pickedVector = null;
            // surface starts as a new CADObject rather than null and is passed by ref into
            // DropAll.
            ICADObject surface = new CADObject();
            m_Cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref pickedVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            // Unlike ClickRim, this passes DropAll's picked point, and the same object both as the
            // pick and in the surface list.
            return cmd.CADClick(picked, Up, surface, new List<ICADObject> { surface });
        }

        /// <summary>The host's click on a hole's rim in curve mode, handed over with the plate face.</summary>
        private bool ClickRim(Command cmd, Point3 point)
        {
            // Every call switches to curve mode and resets the selection before the drop.
            m_Cad.SetSurfaceSelectMode(false);
            cmd.ResetCADSelection(false);
            Point3 picked = null, pickedVector = null;
            ICADObject rim = new CADObject();
            m_Cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref pickedVector, ref rim, CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            // The rim found by the drop is passed as the pick, with the top face as its surface.
            return cmd.CADClick(picked, Up, rim, new List<ICADObject> { m_Top });
        }

        /// <summary>The feature in laser mode, its cloud a scan SCAN1 (run when scanned) of the part round centre.</summary>
        private void Laser(Command cmd, Point3 centre, bool scanned)
        {
            // The scan is centred on the given point, normal along Up, size 20, spacing 0.2.
            var scan = (HostCommand)m_Manager.CreatePCDMISCommand((int)DescendableCommandTypes.SHAPE_SCAN, false);
            scan.Set("ID", "SCAN1");
            scan.Set("Center", centre);
            scan.Set("Vector", Up);
            scan.Set("Size", 20.0);
            scan.Set("Spacing", 0.2);
            // The scan is inserted directly before the command, so it comes first in the program.
            m_Manager.PartProgram.Commands.Insert(m_Manager.PartProgram.Commands.IndexOf(cmd), scan);
            cmd.Set("PointCloudName", scan.ID);
            // Only features that have this key are switched to optical type 2.
            if (cmd.Contains("MeasurementTypeOptTact"))
                cmd.Set("MeasurementTypeOptTact", 2);
            // Clouds is reached through the type and so is shared by every test. This removes any
            // cloud left under the scan's ID before the optional scan.
            HostPointClouds.Clouds.Remove(scan.ID);
            if (scanned)
                m_Manager.PartProgram.Machine.Scan(scan);
        }

        private void Execute(Command cmd)
        {
            // Internal commands are generated before every run; the tests never call
            // CreateInternalCommands themselves.
            cmd.CreateInternalCommands();
            HostMachine machine = m_Manager.PartProgram.Machine;
            machine.Executing = true;
            try
            {
                cmd.Execute(machine);
            }
            finally
            {
                machine.Executing = false;
            }
        }

        private static void Near(Point3 expected, Point3 actual)
        {
            // The failure message shows both points when they are 1e-6 or more apart.
            Assert.True(expected.DistanceTo(actual) < 1e-6, $"expected {expected}, was {actual}");
        }

        [Fact]
        public void HoleIsMeasuredWhereThePartHasIt()
        {
            // The part's hole lies 0.3 mm beside the nominal the feature is created with.
            m_Cad.AddCircle(m_Top, new Point3(50.3, 50, 0), Up, 5);
            // The cylinder runs from z = -6 up 6 to the top face, through the whole plate.
            m_Cad.AddCylinder(new Point3(50.3, 50, -6), Up, 5, 6, true);
            Command cmd = Create("VWCA");
            var hole = (CircleInfo)cmd.GetBaseDatatypeFromID("FeatureID");
            // The nominal is the CAD's hole centre without its 0.3 shift in x.
            cmd.Set(hole.TheoCoord, new Point3(50, 50, 0));
            cmd.Set(hole.TheoVector, Up);
            cmd.Set(hole.TheoDiameter, 10.0);
            // AutomationCreate must succeed from the nominals alone, without a click.
            Assert.True(cmd.AutomationCreate());

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
            Near(new Point3(50.3, 50, 0), cmd.Get<Point3>(hole.MeasCoord));
            // The measured diameter of 10 is twice the part hole's radius of 5.
            Assert.Equal(10.0, cmd.Get<double>(hole.MeasDiameter), 6);
        }

        /// <summary>
        /// The gap is selected on the CAD, where the gauge panel stands 1 mm beside the plate and
        /// 0.5 mm higher; on the part it stands 0.3 mm farther off.
        /// </summary>
        private Command GapToAMovedPanel()
        {
            // The gauge panel spans x = 201 to 300 at z = 0.5.
            List<HostCADPlane> gauge = m_Cad.AddPlate(new Point3(201, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
            Command cmd = Create("VWMA");
            m_Cad.SetSurfaceSelectMode(true);
            cmd.ResetCADSelection(false);
            Assert.True(Click(cmd, new Point3(199.5, 50, 0)));
            Assert.True(Click(cmd, new Point3(201.5, 50, 0.5)));
            // After the clicks, the gauge faces are removed and the panel is added again at x =
            // 201.3. The nominal gap stays 1.0, while the part's gap becomes 1.3.
            gauge.ForEach(face => m_Cad.Objects.Remove(face));
            m_Cad.AddPlate(new Point3(201.3, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
            return cmd;
        }

        [Fact]
        public void GapIsMeasuredOnTheScannedPanels()
        {
            Command cmd = GapToAMovedPanel();
            FlushAndGapInfo gap = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");
            // The scan is centred at x = 200.5, mid-gap, and its size of 20 reaches both panels.
            Laser(cmd, new Point3(200.5, 50, 0), true);

            Execute(cmd);

            Assert.Equal(1.0, cmd.Get<double>(gap.TheoGap), 6);
            // The measured gap of 1.3 is 201.3 − 200, from the moved panel.
            Assert.Equal(1.3, cmd.Get<double>(gap.MeasGap), 6);
            Near(new Point3(201.3, 50, 0.5), cmd.Get<Point3>(cmd.GetEdgePointInfoFromId("Runout2").MeasCoord));
        }

        [Fact]
        public void GapWithoutItsCloudFailsTheRun()
        {
            Command cmd = GapToAMovedPanel();
            // With scanned false, the scan is set up but never run.
            Laser(cmd, new Point3(200.5, 50, 0), false);

            Assert.Throws<ExecutionException>(() => Execute(cmd));
        }

        [Fact]
        public void PointAboveThePlateIsMeasuredOnIt()
        {
            Command cmd = Create("RALBERO");
            MeasurePointInfo point = cmd.InternalDatatypes.GetMeasurePointInfoList(p => true).First();
            // The nominal lies 0.5 above the top face, so the measured point should land 0.5
            // lower, at z = 0.
            cmd.Set(point.TheoCoord, new Point3(150, 30, 0.5));
            cmd.Set(point.TheoVector, Up);
            Assert.True(cmd.AutomationCreate());

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
            Near(new Point3(150, 30, 0), cmd.Get<Point3>(point.MeasCoord));
        }

        [Fact]
        public void HitBesideThePartFailsTheRun()
        {
            Command cmd = Create("RALBERO");
            MeasurePointInfo point = cmd.InternalDatatypes.GetMeasurePointInfoList(p => true).First();
            // x = 250 lies past the plate's edge at 200, and no other part exists in this class.
            cmd.Set(point.TheoCoord, new Point3(250, 30, 0));
            cmd.Set(point.TheoVector, Up);
            Assert.True(cmd.AutomationCreate());

            var error = Assert.Throws<ExecutionException>(() => Execute(cmd));

            // The run fails, and the exception message starts with "Missed hit".
            Assert.StartsWith("Missed hit", error.Message);
        }

        [Fact]
        public void RoundSlotIsMeasuredWhereThePartHasIt()
        {
            // The part's slot lies 0.3 mm beside the nominal; the hits at its end arcs come at 45 degrees.
            m_Cad.AddWalls(m_Cad.AddRoundSlot(m_Top, new Point3(120.3, 50, 0), Up, new Point3(1, 0, 0), 20, 8), 6);
            Command cmd = Create("VWDG");
            // The first visible measure point is taken as the slot.
            var slot = (RoundSlotInfo)cmd.InternalDatatypes.GetMeasurePointInfoList(p => p.IsVisibleInDialog).First();
            cmd.Set(slot.TheoCoord, new Point3(120, 50, 0));
            cmd.Set(slot.TheoVector, Up);
            cmd.Set(slot.TheoAxisVector, new Point3(1, 0, 0));
            cmd.Set(slot.TheoLength, 20.0);
            cmd.Set(slot.TheoWidth, 8.0);
            Assert.True(cmd.AutomationCreate());

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
            Near(new Point3(120.3, 50, 0), cmd.Get<Point3>(slot.MeasCoord));
            // The measured width of 8 matches the part slot's width.
            Assert.Equal(8.0, cmd.Get<double>(slot.MeasWidth), 6);
        }

        [Fact]
        public void SquareSlotIsMeasuredWhereThePartHasIt()
        {
            // The part's slot lies 0.3 mm beside the nominal; the fit gets the hits projected into
            // the slot's plane.
            m_Cad.AddWalls(m_Cad.AddSquareSlot(m_Top, new Point3(90.3, 20, 0), Up, new Point3(1, 0, 0), 16, 8), 6);
            Command cmd = Create("VWEI");
            // The first visible measure point is taken as the slot.
            var slot = (SquareSlotInfo)cmd.InternalDatatypes.GetMeasurePointInfoList(p => p.IsVisibleInDialog).First();
            cmd.Set(slot.TheoCoord, new Point3(90, 20, 0));
            cmd.Set(slot.TheoVector, Up);
            cmd.Set(slot.TheoAxisVector, new Point3(1, 0, 0));
            cmd.Set(slot.TheoLength, 16.0);
            cmd.Set(slot.TheoWidth, 8.0);
            Assert.True(cmd.AutomationCreate());

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
            Near(new Point3(90.3, 20, 0), cmd.Get<Point3>(slot.MeasCoord));
            // The measured width of 8 matches the part slot's width.
            Assert.Equal(8.0, cmd.Get<double>(slot.MeasWidth), 6);
        }

        [Fact]
        public void HexagonByLaserIsMeasuredWhereThePartHasIt()
        {
            // The hexagon's rim is clicked on the CAD; on the part the hexagon lies 0.3 mm farther in x.
            HostCADPolygon hexagon = m_Cad.AddPolygon(m_Top, new Point3(90, 80, 0), Up, new Point3(1, 0, 0), 12, 6);
            // The hexagon is 12 across, with walls 6 deep.
            List<HostCADShape> walls = m_Cad.AddWalls(hexagon, 6);
            Command cmd = Create("VWGA");
            // The click at (96, 80, 0) is 6 along x from the centre, half of 12.
            Assert.True(ClickRim(cmd, new Point3(96, 80, 0)));
            // The clicked hexagon is removed from the top face's holes and from the objects,
            // together with its walls. It is then added again 0.3 farther along x.
            m_Top.Holes.Remove(hexagon);
            m_Cad.Objects.Remove(hexagon);
            walls.ForEach(wall => m_Cad.Objects.Remove(wall));
            m_Cad.AddWalls(m_Cad.AddPolygon(m_Top, new Point3(90.3, 80, 0), Up, new Point3(1, 0, 0), 12, 6), 6);
            // The scan is centred on the nominal centre, not on the moved one.
            Laser(cmd, new Point3(90, 80, 0), true);

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
            // The measured centre and diameter are read by key, not through an info.
            Near(new Point3(90.3, 80, 0), cmd.Get<Point3>("MeasCenter"));
            Assert.Equal(12.0, cmd.Get<double>("MeasDiameter"), 6);
        }

        [Fact]
        public void HexagonByLaserWithAThicknessIsMeasured()
        {
            // The optical branch moves the system to the centre again to project the circle by the thickness.
            m_Cad.AddWalls(m_Cad.AddPolygon(m_Top, new Point3(90, 80, 0), Up, new Point3(1, 0, 0), 12, 6), 6);
            Command cmd = Create("VWGA");
            Assert.True(ClickRim(cmd, new Point3(96, 80, 0)));
            Laser(cmd, new Point3(90, 80, 0), true);
            // The thickness is set after Laser has switched to optical type 2.
            cmd.Set("ActlThickness", 1.0);

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
        }

        [Fact]
        public void SquareHoleIsCentredFromACircleOfFourPoints()
        {
            // Diameter 12 takes the centring circle AC1; a square gives it one point per edge.
            m_Cad.AddWalls(m_Cad.AddPolygon(m_Top, new Point3(90, 80, 0), Up, new Point3(1, 0, 0), 12, 4), 6);
            Command cmd = Create("VWGA");
            Assert.True(ClickRim(cmd, new Point3(96, 80, 0)));
            // HOLE_SEARCH is set to 1 before the run.
            cmd.Set("HOLE_SEARCH", 1);

            Execute(cmd);

            Assert.False(cmd.executedWithError, cmd.errorMessage);
            // The square is left where it was clicked, so the centre should come out at its
            // nominal of (90, 80, 0).
            Near(new Point3(90, 80, 0), cmd.Get<Point3>("MeasCenter"));
        }
    }
}
