/*
 * Exercises the edit dialog's view models against a real command on a plate with a hole of
 * diameter 10. Each test opens a ValviviaCommand through Open, changes a page property or calls a
 * static tolerance helper, and checks what the command or the settings now hold. Open gives every
 * dialog the class's XmlDialogSettings, so tolerances added through a dialog can be read back from
 * m_Settings. The page-layout tests call CreatePages and compare the page types in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// The edit dialog's view-model logic that names no WPF type, through the real command with
    /// the dialog open (its option lists are those of a fresh XmlDialogSettings). The part: a
    /// plate with a hole of diameter 10 at (50, 50, 0).
    /// </summary>
    public class DialogViewModelTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        /// <summary>
        /// The host manager whose part program holds the commands and whose CAD manager holds the
        /// part; xUnit builds a new instance per test, so each test starts from an empty program.
        /// </summary>
        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADCircle m_Hole;
        /// <summary>
        /// Shared by every dialog that Open creates, so a test can check what the dialog helpers
        /// wrote into it.
        /// </summary>
        private readonly XmlDialogSettings m_Settings = new XmlDialogSettings();

        public DialogViewModelTests()
        {
            // The cast reaches the host's part-building methods (AddPlate, AddCircle,
            // AddCylinder).
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // The first plane AddPlate returns is kept as the face the hole's rim circle lies on.
            HostCADPlane top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            // Radius 5, so the hole's diameter is 10.
            m_Hole = cad.AddCircle(top, new Point3(50, 50, 0), Up, 5);
            // The hole's wall, with the same axis and radius as the rim circle and starting below
            // the top face at z = -2.
            cad.AddCylinder(new Point3(50, 50, -2), Up, 5, 2, true);
            m_Settings.SetDefaults();
        }

        /// <summary>
        /// Adds the command to the part program, sets its hole code, then attaches a dialog built
        /// on m_Settings; the command is returned as the plug-in's base type.
        /// </summary>
        private Command Open(string code)
        {
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            cmd.VWMP = code;
            cmd.VWDialog = new VWDialog(cmd, m_Settings);
            return cmd;
        }

        [Fact]
        public void DistanceFromCornerIsCappedInsideTheHole()
        {
            Command cmd = Open("VWEG");
            cmd.Set("TheoDiameter", 20.0);
            var page = new ViewModel_VWMP_ParametersEG(cmd);

            page.DISTANCEFROMCORNER = 100;

            // The value 100 is cut down to the diameter's half, minus the probe radius, minus
            // 1.25; for example, with a probe radius of 1 it becomes 10 - 1 - 1.25 = 7.75.
            Assert.Equal(20.0 / 2 - cmd.ProbeRadius - 1.25, cmd.Get<double>("DistanceFromCorner"), 9);
        }

        [Fact]
        public void CounterClockwiseEvaluatesThePlanePointsAgainInTheOtherDirection()
        {
            Command cmd = Open("VWHA");
            cmd.Set("SingleClickSelection", true);
            // A single click on the rim point (55, 50, 0) selects the hole and must report success
            // before the plane points exist.
            Assert.True(cmd.CADClick(new Point3(55, 50, 0), Up, m_Hole));
            // Each coordinate is copied into a new Point3, so the list keeps the points as they
            // were before CCW changes.
            List<Point3> before = new BaseHoleHits(cmd, "APL1_ID").Hits.Select(h => new Point3(h.Coord)).ToList();
            var page = new ViewModel_VWMP_ParametersHA(cmd);

            page.CCW = !page.CCW;

            List<Point3> after = new BaseHoleHits(cmd, "APL1_ID").Hits.Select(h => h.Coord).ToList();
            Assert.Equal(3, after.Count);
            // Reversing the direction swaps the first two plane points: the new first is the old
            // second and the new second is the old first.
            Assert.True(before[1].DistanceTo(after[0]) < 1e-6 && before[0].DistanceTo(after[1]) < 1e-6);
        }

        [Fact]
        public void ResetValuesPutsTheCommandDefaultsBack()
        {
            Command cmd = Open("VWCB");
            var page = new ViewModel_VWMP_ParametersCB(cmd);
            page.LONGSPACER = 42;
            page.SHORTDEPTH = 4.2;

            // ResetValues must restore both edited parameters to the values GetDefault reports.
            page.ResetValues.Execute(null);

            Assert.Equal(cmd.GetDefault<double>("LongSpacer"), cmd.Get<double>("LongSpacer"));
            Assert.Equal(cmd.GetDefault<double>("ShortDepth"), cmd.Get<double>("ShortDepth"));
        }

        [Fact]
        public void MinusTolerancesAreListedSmallestMagnitudeFirst()
        {
            var listed = ToleranceViewModel.GetTolerancesOC(new List<double> { -0.2, -0.5, -0.1 });

            // Sorted by magnitude, not by value, and printed with three decimals.
            Assert.Equal(new[] { "-0.100", "-0.200", "-0.500" }, listed.Select(t => t.ToString()));
        }

        [Fact]
        public void ANewToleranceGoesIntoTheDialogSettingsOnce()
        {
            Command cmd = Open("VWCB");
            var shown = ToleranceViewModel.GetTolerancesOC(cmd.VWDialog.TolerancesPlus);

            // The first add succeeds; the second, with the same value, returns false and changes
            // nothing.
            Assert.True(ToleranceViewModel.AddTolerancePlus(cmd, ref shown, 0.25));
            Assert.False(ToleranceViewModel.AddTolerancePlus(cmd, ref shown, 0.25));

            // Exactly one 0.25 is in the shared settings, so the duplicate add did not write it
            // again.
            Assert.Single(m_Settings.TolerancesPlus, 0.25);
            Assert.Contains(shown, t => t.d == 0.25);
        }

        [Fact]
        public void TheToleranceListKeepsTwelveByDroppingTheMiddleOne()
        {
            // Twelve tolerances: 0.1, 0.2 … 1.2.
            var tolerances = Enumerable.Range(1, 12).Select(i => i / 10.0).ToList();
            var shown = ToleranceViewModel.GetTolerancesOC(tolerances);

            ToleranceViewModel.AddTolerance(tolerances, ref shown, 2.5);

            // With 2.5 added there are 13 values; the middle one, index 6, is 0.7, and it is
            // dropped to keep the count at 12.
            Assert.Equal(12, tolerances.Count);
            Assert.DoesNotContain(0.7, tolerances);
            Assert.Equal(2.5, shown.Last().d);
        }

        [Fact]
        public void PictureFollowsTheMultiClickCounter()
        {
            Command cmd = Open("VWBA");
            // Multi-click mode, so the picture is chosen by the click counter.
            cmd.Set("SingleClickSelection", false);
            var picture = new ViewModel_PictureView(cmd);
            picture.SetPicturesWireframe("wire1", "wire2");
            picture.SetPicturesSurface("surface1", "surface2");

            cmd.Set("MULTICLICKCOUNTER", 2);

            // Counter 2 selects the second picture of whichever set matches the current CAD pick
            // mode.
            Assert.Equal(cmd.IsCADSurfaceSelectMode ? "surface2" : "wire2", picture.PictureName);
        }

        [Fact]
        public void AStandardPartGetsTheStandardPartPage()
        {
            Command cmd = Open("VWLA");

            cmd.VWDialog.CreatePages();

            // A standard-part code gets no parameter page of its own, only these four, in this
            // order.
            Assert.Equal(new[] { typeof(ViewModel_VWMP_StandardPart), typeof(ViewModel_VWMP_RelativeMeasurement), typeof(ViewModel_VWMP_Others), typeof(ViewModel_VWMP_NamingRules) },
                cmd.VWDialog.Pages.Select(p => p.GetType()));
        }

        [Fact]
        public void AKHoleHasTheParameterAndFindHolePagesOfItsBaseHole()
        {
            Command cmd = Open("VWCK");

            cmd.VWDialog.CreatePages();

            Assert.IsType<ViewModel_VWMP_ParametersCD>(cmd.VWDialog.Pages[0]);
            Assert.IsType<ViewModel_FindHole>(cmd.VWDialog.Pages[1]);
        }

        [Fact]
        public void ALaserProbeGetsTheOpticalParameterPages()
        {
            // The probe type is set before the command is opened and its pages are created.
            m_Manager.PartProgram.CurrentSettings.ProbeType = CytaVik.PCDMIS.PCDMISProbeTypes.PT_NONCONTACT_LASER_STRIPE;
            Command cmd = Open("VWCB");

            cmd.VWDialog.CreatePages();

            Assert.IsType<ViewModel_DALSARIX_OpticalParameterDistance>(cmd.VWDialog.Pages[0]);
            Assert.IsType<ViewModel_DALSARIX_OpticalParameterCOP>(cmd.VWDialog.Pages[1]);
            // With the optical pages in place, the tactile CB parameter page is absent.
            Assert.DoesNotContain(cmd.VWDialog.Pages, p => p is ViewModel_VWMP_ParametersCB);
        }
    }
}
