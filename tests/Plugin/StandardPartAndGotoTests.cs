/*
 * Checks three behaviours on a plate with a hole. A cone standard part chosen for a VWLB feature
 * sets strategy VWLA, and the strategy survives save and load. A pin's projected point equals its
 * foot before any run. Every GOTO among a hole's internal commands targets a LABEL among them. The
 * class shares the Settings files collection because it overwrites StandardParts.xml beside the
 * plug-in, restoring it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    /// Faults found late: a standard part of another family, a pin's projected point, the jump to a
    /// feature's end label.
    /// The part: a plate 200 x 100 x 2 with a hole of diameter 10 at (50, 50, 0).
    /// </summary>
    [Collection("Settings files")]
    public class StandardPartAndGotoTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADCircle m_Hole;

        public StandardPartAndGotoTests()
        {
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            HostCADPlane top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            m_Hole = cad.AddCircle(top, new Point3(50, 50, 0), Up, 5);
            cad.AddCylinder(new Point3(50, 50, -2), Up, 5, 2, true);
        }

        private Command Create(string code, string id)
        {
            // Each command is added to the program and made current before VWMP is set.
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, id);
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            return cmd;
        }

        [Fact]
        public void AConeChosenForACylinderFeatureGetsTheConeStrategyAndKeepsItWhenLoaded()
        {
            // StandardParts.xml beside the plug-in assembly is replaced by a one-entry list and
            // written back in finally.
            string parts = Path.Combine(Path.GetDirectoryName(typeof(Command).Assembly.Location), "StandardParts.xml");
            string shipped = File.ReadAllText(parts);
            // K20 is a cone with D1 6, D2 12, H 20; unlike K12 in the settings tests,
            // IsMeasureBasePlane is true here, and the expected strategy is VWLA.
            File.WriteAllText(parts, "<ArrayOfNormteil><Normteil><ID>K20</ID><Typ>Kegel</Typ>" +
                "<Kegel><D1>6</D1><D2>12</D2><H>20</H><IsMeasureBasePlane>true</IsMeasureBasePlane></Kegel></Normteil></ArrayOfNormteil>");
            // A fixed temporary path, deleted in finally even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "StandardPartAndGotoTests_VWLB.xml");
            try
            {
                Command cmd = Create("VWLB", "F1");
                new ViewModel_VWMP_StandardPart(cmd).ARTIFACT = "K20";
                cmd.Save(file);
                var loaded = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F2");
                loaded.Load(file);

                Assert.Equal("VWLA", cmd.VWMPStrategy);
                Assert.Equal("VWLA", loaded.VWMPStrategy);
                // Equal internal-command counts show that the loaded command generates as many
                // steps as the original.
                Assert.Equal(cmd.CreateInternalCommands().Count, loaded.CreateInternalCommands().Count);
            }
            finally
            {
                File.WriteAllText(parts, shipped);
                File.Delete(file);
            }
        }

        [Fact]
        public void APinsProjectedPointIsItsFootBeforeAnyRun()
        {
            // Generating intersects the pin's measured axis with its base plane: before a run the
            // pin's measured values are its nominal ones.
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // Pin of radius 5 and height 20 standing on the plate at (160, 75).
            cad.AddCylinder(new Point3(160, 75, 0), Up, 5, 20, false);
            Command cmd = Create("VWLB", "F1");
            cad.SetSurfaceSelectMode(false);
            cmd.ResetCADSelection(false);
            Point3 picked = null, vector = null;
            ICADObject rim = new CADObject(), surface = new CADObject();
            // Two drops at the same point: the first finds the rim curve, the second the surface.
            // The click takes the rim as the clicked object and the surface as the selection.
            cad.DropAll(new List<ICADObject>(), new Point3(165, 75, 0), Up, ref picked, ref vector, ref rim, CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            cad.DropAll(new List<ICADObject>(), new Point3(165, 75, 0), Up, ref picked, ref vector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            Assert.True(cmd.CADClick(new Point3(165, 75, 0), Up, rim, new List<ICADObject> { surface }));

            cmd.CreateInternalCommands();

            Point3 foot = cmd.Get<Point3>("ProjectedPointMeasCenter");
            // The foot must equal the pin's base centre (160, 75, 0) within 1e-6; the message
            // shows the actual point on failure.
            Assert.True(foot.DistanceTo(new Point3(160, 75, 0)) < 1e-6, foot.ToString());
        }

        [Fact]
        public void TheJumpToTheEndOfAHoleGoesToItsEndLabel()
        {
            Command cmd = Create("VWCD", "F1");
            Assert.True(cmd.CADClick(new Point3(55, 50, 0), Up, m_Hole));

            // Only HostCommand items carry Type and ID; other internal commands are filtered out.
            var commands = cmd.CreateInternalCommands().OfType<HostCommand>().ToList();

            var labels = commands.Where(c => c.Type == DescendableCommandTypes.LABEL).Select(c => c.ID).ToList();
            var gotos = commands.Where(c => c.Type == DescendableCommandTypes.GOTO).ToList();
            Assert.NotEmpty(gotos);
            // A GOTO's ID names its target, so each must equal the ID of some LABEL in the same
            // list.
            Assert.All(gotos, g => Assert.Contains(g.ID, labels));
        }
    }
}
