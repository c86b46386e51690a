/*
 * Tests each feature code in Codes and several feature families on a plate, with a second plate
 * beside it. Create picks the command class by code, sets the code, sets surface or curve
 * selection mode and resets the selection. Click drops twice at the point: once in the current
 * mode for the object and once always for the surface, and hands both to CADClick. Execute runs
 * the command with the machine's Executing flag and clears the flag in a finally block even if the
 * run throws. The tests check either the generated commands or the values read back after a run.
 */
using System;
using System.Collections.Generic;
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
    /// The feature families from their feature type to the run on the simulated machine, on the
    /// plate of the host example (200 x 100, 2 mm thick, top face at z = 0) with the gauge panel
    /// beside it (1 mm gap, 0.5 mm higher).
    /// </summary>
    public class FeatureFamilyTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        /// <summary>
        /// EveryFeatureCodeInitialisesItsFeature checks each of these codes in turn.
        /// </summary>
        private static readonly string[] Codes =
        {
            "RALBERO", "ZENLANOR", "VWBA", "VWBD", "VWBH", "VWBK", "VWBF", "VWBM", "VWBN", "VWBP", "VWCA",
            "VWCB", "VWCD", "VWDG", "VWEG", "VWEI", "VWGA", "VWGD", "VWHA", "VWHD", "VWIG", "VWLE", "VWLA",
            "VWLB", "VWLC", "VWLD", "VWLF", "VWLG", "PerimeterPoint", "ExtendedEdgePoint", "VWMA", "VWMB",
            "VWMC", "VWMD", "VWNA", "VWOA", "VWCK", "VWEK", "VWGK", "VWHK", "VWDL"
        };

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADManager m_Cad;
        private readonly HostCADPlane m_Top;

        public FeatureFamilyTests()
        {
            m_Manager.PartProgram.CurrentSettings.Values["Prehit"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["Retract"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["CheckDistance"] = 5.0;
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // The first plate spans 0 to 200 in x. Its first face is kept as m_Top, the face the
            // square slots are added on.
            m_Top = m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            // The second plate starts at x = 201, 1 past the first plate's edge at 200, and 0.5
            // higher.
            m_Cad.AddPlate(new Point3(201, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
        }

        private Command Create(string code, bool curves = false)
        {
            // Two codes need their own command classes; every other code uses ValviviaCommand.
            Command cmd = code == "PerimeterPoint" ? new ValviviaPPCommand(Guid.NewGuid(), m_Manager, "F1")
                : code == "ExtendedEdgePoint" ? new ValviviaEEPCommand(Guid.NewGuid(), m_Manager, "F1")
                : new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            // Surface mode unless curves is true. It is set before the selection is reset, and
            // Click reads it back through IsSurfaceSelectMode.
            m_Cad.SetSurfaceSelectMode(!curves);
            cmd.ResetCADSelection(false);
            return cmd;
        }

        /// <summary>
        /// The host's click: the object picked at the point and the surface it lies on.
        /// </summary>
        private bool Click(Command cmd, Point3 point)
        {
            Point3 picked = null, pickedVector = null;
            ICADObject cadObject = null, surface = null;
            // The first drop searches in the current mode, with a tolerance of 5.
            m_Cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref pickedVector, ref cadObject,
                          m_Cad.IsSurfaceSelectMode ? CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT : CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            // The second drop overwrites picked and pickedVector, but only surface is used from
            // it.
            m_Cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref pickedVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            return cmd.CADClick(point, Up, cadObject, new List<ICADObject> { surface });
        }

        private void Execute(Command cmd)
        {
            HostMachine machine = m_Manager.PartProgram.Machine;
            machine.Executing = true;
            try
            {
                cmd.Execute(machine);
            }
            finally
            {
                // Clearing the flag in finally leaves the machine idle even when Execute throws.
                machine.Executing = false;
            }
        }

        [Fact]
        public void EveryFeatureCodeInitialisesItsFeature()
        {
            foreach (string code in Codes)
            {
                // No code in the list may initialise to a VWXML.
                Assert.False(IInitExtension.InitVWMP(code) is VWXML, code);
                Command cmd = Create(code);

                Assert.Equal(code, cmd.Get<string>("VWMP"));
                Assert.True(cmd.InternalDatatypes.Count > 0, code);
                Assert.True(cmd.ExecutionCommands.Count > 0, code);
                Assert.True(cmd.CADSelectionCommands.Count > 0, code);
                // Every DataDouble among the internal datatypes must be reachable by its Id.
                Assert.All(cmd.InternalDatatypes.OfType<DataDouble>(), d => Assert.True(cmd.Contains(d.Id), code + " " + d.Id));
                // The strategy is the code itself for a standard part and empty for every other
                // code.
                Assert.Equal(FeatureGroups.IsStandardPart(code) ? code : "", cmd.VWMPStrategy);
            }
        }

        [Fact]
        public void FlushAndGapMeasuresTheGapBetweenThePanels()
        {
            Command cmd = Create("VWMA");
            // The two clicks fall on either side of the 1 mm gap: x = 199.5 on the plate at z = 0,
            // and x = 201.5 on the second plate at z = 0.5.
            Assert.True(Click(cmd, new Point3(199.5, 50, 0)));
            Assert.True(Click(cmd, new Point3(201.5, 50, 0.5)));
            FlushAndGapInfo gap = cmd.GetFlushAndGapInfoFromId("DP5FeatureID");
            EdgePoint gauge = cmd.GetEdgePointInfoFromId("Runout2");
            // MeasGap is cleared to 0 before the run, so the 1.0 checked afterwards must come from
            // the run.
            cmd.Set(gap.MeasGap, 0.0);

            // The dimension command's ID is "DIM_" plus the gap's ID.
            Assert.Contains(cmd.CreateInternalCommands(), c => c.ID == "DIM_" + cmd.Get<string>(gap.Id));
            Execute(cmd);

            // The gap of 1.0 is 201 − 200, the distance between the plates' facing edges.
            Assert.Equal(1.0, cmd.Get<double>(gap.MeasGap), 9);
            // The gauge edge point is measured on the second plate's near edge, at the click's y
            // of 50.
            Assert.True(cmd.Get<Point3>(gauge.MeasCoord).DistanceTo(new Point3(201, 50, 0.5)) < 1e-9);
        }

        [Fact]
        public void IfElseOnTheThicknessGeneratesOnlyTheTakenBranch()
        {
            Command cmd = Create("VWBK");
            // The click lies on the plate's top face, 2 in from its edge at x = 200.
            Assert.True(Click(cmd, new Point3(198, 30, 0)));
            string align4 = cmd.Get<string>("ALIGN4");

            List<IToolkitCommand> commands = cmd.CreateInternalCommands();
            Execute(cmd);

            // Single requires ALIGN4 to appear exactly once among the generated commands.
            Assert.Single(commands, c => c.ID == align4);
            Assert.Contains(m_Manager.PartProgram.Machine.Moves, m => m.Kind == "hit");
        }

        [Fact]
        public void VectorDistancePointOfAPartMeasuredHigherLiesAtItsNominalInTheAlignment()
        {
            Command cmd = Create("VWBK");
            Assert.True(Click(cmd, new Point3(198, 30, 0)));
            // The thickness of 1.0 is set before the measured points are moved, and both come
            // before generation.
            cmd.Set("ActlThickness", 1.0);
            // The part was measured 0.4 mm above its nominal.
            foreach (string id in new[] { "PPP1FeatureID", "ThicknessPPP2FeatureID" })
            {
                MeasurePointInfo point = cmd.GetMeasurePointInfoFromId(id);
                // Each of the two points is measured 0.4 above its nominal.
                cmd.Set(point.MeasCoord, cmd.Get<Point3>(point.TheoCoord) + new Point3(0, 0, 0.4));
            }

            // Only the vector distance point whose ID is PPP2FeatureID is taken.
            var constructed = (HostCommand)cmd.CreateInternalCommands().Single(c => ((HostCommand)c).Type == DescendableCommandTypes.VECTOR_DISTANCE_POINT && c.ID == cmd.Get<string>("PPP2FeatureID"));

            // Even with both inputs measured 0.4 high, the constructed point's measured centre
            // equals its nominal.
            Assert.True(constructed.Get<Point3>("MeasCenter").DistanceTo(constructed.Get<Point3>("TheoCenter")) < 1e-9);
        }

        [Fact]
        public void OpticalSquareSlotIsCastAsASquareSlotOverItsFullLength()
        {
            // A 16 x 8 slot centred at (90, 20, 0), its length along x.
            m_Cad.AddSquareSlot(m_Top, new Point3(90, 20, 0), Up, new Point3(1, 0, 0), 16, 8);
            Command cmd = Create("VWEG", true);
            // In curve mode the click at (90, 24, 0) is 4 from the centre in y, half the width of
            // 8, so it falls on a long side.
            Assert.True(Click(cmd, new Point3(90, 24, 0)));
            cmd.Set("MeasurementTypeOptTact", 2);

            var cast = (HostCommand)cmd.CreateInternalCommands().Single(c => ((HostCommand)c).Type == DescendableCommandTypes.PROJECT_OBRND);

            Assert.Equal("1", cast.GetText(563));
            // The start and end points lie 16 apart, the full length of the slot.
            Assert.Equal(16.0, cast.Get<Point3>("TheoStartPoint").DistanceTo(cast.Get<Point3>("TheoEndPoint")), 6);
        }

        [Fact]
        public void SquareSlotSymmetryPointsKeepTheWallVector()
        {
            m_Cad.AddSquareSlot(m_Top, new Point3(90, 20, 0), Up, new Point3(1, 0, 0), 16, 8);
            Command cmd = Create("VWEG", true);
            Assert.True(Click(cmd, new Point3(90, 24, 0)));

            // The infos read below are checked after generation.
            cmd.CreateInternalCommands();

            var line = (LineInfo)cmd.GetBaseDatatypeFromID("LINE1_ID");
            Point3 surfaceVector = cmd.Get<Point3>(line.TheoSurfaceVector);
            // The line's surface vector must have a number in every component.
            Assert.False(double.IsNaN(surfaceVector.X) || double.IsNaN(surfaceVector.Y) || double.IsNaN(surfaceVector.Z));
            var wallPoint = (BasicPointInfo)cmd.GetBaseDatatypeFromID("AP2_ID");
            var symmetryPoint = (BasicPointInfo)cmd.GetBaseDatatypeFromID("SP1_ID");
            // The symmetry point's nominal vector must match the wall point's within 1e-9.
            Assert.True(cmd.Get<Point3>(wallPoint.TheoVector).DistanceTo(cmd.Get<Point3>(symmetryPoint.TheoVector)) < 1e-9);
        }
    }
}
