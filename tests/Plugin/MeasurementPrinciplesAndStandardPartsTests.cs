using System;
using System.Collections.Generic;
using CytaVik.QuataBex;
using CytaVik.QuataBex.ViewModels;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// The data shipped beside the plug-in: the measurement principles of the hole codes without an
    /// init class (MeasurementPrinciples/*.xml) and the standard parts catalogue (StandardParts.xml).
    /// The part: the plate of the host example with its round slot of length 20 and width 8 at
    /// (120, 50, 0). The catalogue lies beside the plug-in as the settings files do.
    /// </summary>
    [Collection("Settings files")]
    public class MeasurementPrinciplesAndStandardPartsTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADManager m_Cad;
        private readonly HostCADPlane m_Top;

        public MeasurementPrinciplesAndStandardPartsTests()
        {
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            m_Top = m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            m_Cad.AddRoundSlot(m_Top, new Point3(120, 50, 0), Up, new Point3(1, 0, 0), 20, 8);
        }

        private Command Create(string code)
        {
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            m_Cad.SetSurfaceSelectMode(false);
            cmd.ResetCADSelection(false);
            return cmd;
        }

        /// <summary>
        /// The host's click on a curve: the curve picked at the point and the surface it lies on.
        /// </summary>
        private bool Click(Command cmd, Point3 point)
        {
            Point3 picked = null, pickedVector = null;
            ICADObject curve = null, surface = null;
            m_Cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref pickedVector, ref curve, CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            m_Cad.DropAll(new List<ICADObject>(), point, Up, ref picked, ref pickedVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            return cmd.CADClick(point, Up, curve, new List<ICADObject> { surface });
        }

        private static void Near(Point3 expected, Point3 actual) => Assert.True(expected.DistanceTo(actual) < 1e-6, expected + " != " + actual);

        [Fact]
        public void BlueRoundSlotFromItsPrincipleTakesThePinVectorOfThePlate()
        {
            Command cmd = Create("VWDH");

            Assert.True(Click(cmd, new Point3(120, 54, 0)));

            // The DH pages read the feature as a round slot and the plane vector beside it.
            Assert.IsType<RoundSlotInfo>(cmd.GetMeasurePointInfoFromId("FeatureID"));
            Near(new Point3(120, 50, 0), cmd.Get<Point3>("TheoCenter"));
            Near(m_Top.Normal, cmd.Get<Point3>(cmd.GetBasicPointInfoFromId("PlaneVectorID").TheoVector));
            Assert.Contains(cmd.ExecutionCommands, step => step is ExecScanDH);
            Assert.Contains(cmd.CreateInternalCommands(), c => c.ID == cmd.Get<string>("FeatureID"));
        }

        [Fact]
        public void PinkRoundSlotFromItsPrincipleGetsItsPointsAndCommands()
        {
            Command cmd = Create("VWDI");

            Assert.True(Click(cmd, new Point3(120, 54, 0)));

            Assert.Equal("DI", cmd.Get<string>("FEATURE_IDPREFIX"));
            Near(new Point3(120, 50, 0), cmd.Get<Point3>("TheoCenter"));
            Assert.Contains(cmd.ExecutionCommands, step => step is ExecScanDI);
            Assert.Contains(cmd.CreateInternalCommands(), c => c.ID == cmd.Get<string>("FeatureID"));
        }

        [Fact]
        public void ThePinOfTheCatalogueGivesVWLAItsCylinderStrategyAndSize()
        {
            Command cmd = Create("VWLA");
            var page = new ViewModel_VWMP_StandardPart(cmd);
            Assert.Equal(new[] { "NONE", "Cone10x5x20", "Pin10x20", "Sphere10", "StudM10x20", "ThreadM10" }, page.StandardParts);

            page.ARTIFACT = "Pin10x20";

            // A cylinder with its base plane is measured by the VWLB strategy.
            Assert.Equal("VWLB", cmd.VWMPStrategy);
            Assert.Equal(10, page.DIAMETER, 9);
            Assert.Equal(20, cmd.Get<double>(cmd.ARTIFACT_INFO.TheoLength.Id), 9);
        }
    }
}
