/*
 * Checks how each hole code turns one or two CAD clicks into nominal values on a part made of a
 * plate and a bent sheet edge. Create makes a command for a code, puts the shared CAD manager into
 * curve or surface picking and clears the command's selection. Click then acts like the host: it
 * drops the click point onto the CAD twice, once for the object in the current pick mode and once
 * for the surface beneath, and hands both to CADClick. Tests read nominal points by key through
 * Theo and compare them within 1e-6 through Near.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// CAD selection of the feature families on the part of the host example, with clicks as the
    /// example makes them: the picked object and the surface it lies on.
    /// </summary>
    public class FeatureSelectionTests
    {
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();
        /// <summary>
        /// Cast from the part program's CAD manager so tests can add features to the part.
        /// </summary>
        private readonly HostCADManager m_Cad;
        /// <summary>
        /// The first plane of the plate; features on it lie at z = 0.
        /// </summary>
        private readonly HostCADPlane m_Top;

        public FeatureSelectionTests()
        {
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            m_Top = m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            // The sheet's edge bends down by 120 degrees over a 1 mm radius (its apex at x = 360)
            // into a 5 mm flange.
            m_Cad.AddBentSheet(new Point3(310, 0, 0), new Point3(49, 0, 0), new Point3(0, 100, 0), 1, 120, 5);
        }

        /// <summary>
        /// curves true picks curves such as rims and edges, false picks surfaces. The mode is set
        /// on the shared CAD manager, so it also decides which search flag Click uses.
        /// </summary>
        private Command Create(string code, bool curves)
        {
            var cmd = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F1");
            m_Manager.PartProgram.Add(cmd);
            cmd.VWMP = code;
            m_Cad.SetSurfaceSelectMode(!curves);
            cmd.ResetCADSelection(false);
            return cmd;
        }

        /// <summary>
        /// The click vector defaults to Up. withSurface false passes no surface list at all, for a
        /// click made without the surface beneath.
        /// </summary>
        private bool Click(Command cmd, Point3 point, Point3 vector = null, bool withSurface = true)
        {
            vector = vector ?? Up;
            Point3 picked = null, pickedVector = null;
            ICADObject cadObject = null, surface = null;
            // Both drops write into the same picked and pickedVector, so the second drop
            // overwrites the first; only the two found objects are passed on, with the original
            // point and vector.
            m_Cad.DropAll(new List<ICADObject>(), point, vector, ref picked, ref pickedVector, ref cadObject,
                          m_Cad.IsSurfaceSelectMode ? CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT : CADFlags.SEARCH_CURVE_IN_CAD_OBJECT, 5);
            m_Cad.DropAll(new List<ICADObject>(), point, vector, ref picked, ref pickedVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            return cmd.CADClick(point, vector, cadObject, withSurface ? new List<ICADObject> { surface } : null);
        }

        private static Point3 Theo(Command cmd, string key) => cmd.Get<Point3>(key);

        /// <summary>
        /// Reports both points on failure; 1e-6 absorbs rounding in the derived coordinates.
        /// </summary>
        private static void Near(Point3 expected, Point3 actual) => Assert.True(expected.DistanceTo(actual) < 1e-6, expected + " != " + actual);

        [Fact]
        public void BlueHoleTakesThePinVectorFromThePlaneSelectedWithTheCircle()
        {
            m_Cad.AddCircle(m_Top, new Point3(50, 50, 0), Up, 5);
            Command cmd = Create("VWCB", true);

            // Without the plane the blue hole can't take its pin vector, so the click is refused;
            // repeating it with the surface succeeds.
            Assert.False(Click(cmd, new Point3(55, 50, 0), withSurface: false));
            Assert.True(Click(cmd, new Point3(55, 50, 0)));

            Near(m_Top.Normal, Theo(cmd, "TheoPinVector"));
            Near(new Point3(50, 50, 0), Theo(cmd, "TheoCenter"));
        }

        [Fact]
        public void SquareSlotClickGivesItsCentreAxisAndSize()
        {
            m_Cad.AddSquareSlot(m_Top, new Point3(90, 20, 0), Up, new Point3(1, 0, 0), 16, 8);
            Command cmd = Create("VWEG", true);

            // (90, 24, 0) is 4 above the centre, half the width of 8, so the click lands on a long
            // side.
            Assert.True(Click(cmd, new Point3(90, 24, 0)));

            Near(new Point3(90, 20, 0), Theo(cmd, "TheoCenter"));
            Near(new Point3(1, 0, 0), Theo(cmd, "TheoAxisVector"));
            Assert.Equal(16, cmd.Get<double>("TheoLength"), 9);
            // The slot's width is stored as its diameter.
            Assert.Equal(8, cmd.Get<double>("TheoDiameter"), 9);
        }

        [Fact]
        public void PolygonHitsLieOnItsEdges()
        {
            HostCADPolygon hexagon = m_Cad.AddPolygon(m_Top, new Point3(90, 80, 0), Up, new Point3(1, 0, 0), 12, 6);
            Command cmd = Create("VWGA", true);

            // (96, 80, 0) is 6 right of the centre, half of the polygon's size of 12.
            Assert.True(Click(cmd, new Point3(96, 80, 0)));

            for (int k = 0; k < 6; k++)
            {
                Point3 hit = Theo(cmd, "VWGA_ID_Hits_" + k + "_Coord");
                // Each hit is dropped to z = 0 before the nearest-edge check, so only its position
                // in the plane counts, not its height.
                Assert.True(hexagon.Closest(new Point3(hit.X, hit.Y, 0)).Distance < 1e-6, "hit " + k + " " + hit);
            }
        }

        [Fact]
        public void ContourOnTheBentEdgeFindsTheApexTheTangentAndTheSharpCorner()
        {
            // Surface mode: the click at x = 357 lies on the flat, 2 mm before the bend starts at
            // x = 359.
            Command cmd = Create("VWBP", false);

            Assert.True(Click(cmd, new Point3(357, 30, 0)));

            double bend = 120 * Math.PI / 180;
            Near(new Point3(360, 30, -1), Theo(cmd, "DP2TheoCenter"));
            Near(new Point3(1, 0, 0), Theo(cmd, "DP2TheoVector"));
            // The bend's centre is at (359, -1). At 120° from the top it ends at x = 359 + sin
            // 120° ≈ 359.866 and z = -1 + cos 120° = -1.5, the start of the flange.
            Near(new Point3(359 + Math.Sin(bend), 30, -1 + Math.Cos(bend)), Theo(cmd, "DP4TheoCenter"));
            // The sharp corner is where the top face z = 0 meets the plane through the apex with
            // normal +x, x = 360.
            Near(new Point3(360, 30, 0), Theo(cmd, "DP5TheoCenter"));
        }

        [Fact]
        public void ContourAcrossTheRadiusTakesTheFlangeAndCornersItWithTheTangentPlane()
        {
            Command cmd = Create("VWBN", false);

            Assert.True(Click(cmd, new Point3(357, 30, 0)));

            double bend = 120 * Math.PI / 180;
            // The same bend end as in the test before: about (359.866, 30, -1.5).
            Point3 flangeStart = new Point3(359 + Math.Sin(bend), 30, -1 + Math.Cos(bend));
            // The outward normal of the flange, about (0.866, 0, -0.5).
            Point3 flangeNormal = new Point3(Math.Sin(bend), 0, Math.Cos(bend));
            Near(flangeStart, Theo(cmd, "RUNOUTPNT2THEOCENTER"));
            Near(new Point3(360, 30, -1), Theo(cmd, "DP3TheoCenter"));
            Point3 corner = Theo(cmd, "DP4TheoCenter");
            Assert.Equal(360, corner.X, 6);
            // The corner lies on the plane x = 360 through the apex, and a zero dot product with
            // the flange normal puts it on the flange's plane too.
            Assert.Equal(0, (corner - flangeStart).Dot(flangeNormal), 6);
        }

        /// <summary>
        /// Hit 0 is the pole, hits 1 and 2 the first two points of the first ring; the feature runs
        /// clockwise (FeatureCounterClockwise false), seen from the sphere's axis.
        /// </summary>
        [Fact]
        public void SphereRingRunsInTheFeaturesRotationSense()
        {
            m_Cad.AddSphere(new Point3(30, 80, 10), 5);
            Command cmd = Create("VWLC", true);

            // The click (35, 80, 10) lies on the sphere's equator, 5 from the centre.
            Assert.True(Click(cmd, new Point3(35, 80, 10)));

            Point3 centre = new Point3(30, 80, 10);
            string hits = cmd.ARTIFACT_INFO.GetSphereInfo().Id + "_Hits_";
            Point3 first = Theo(cmd, hits + "1_Coord") - centre;
            Point3 second = Theo(cmd, hits + "2_Coord") - centre;
            Assert.False(cmd.Get<bool>("FeatureCounterClockwise"));
            // A negative z in first × second means the ring turns clockwise seen from +z. For
            // example, first along +x and second along -y give a cross product of (0, 0, -1).
            Assert.True(first.Cross(second).Dot(Up) < 0, first + " then " + second);
        }

        [Fact]
        public void DesignLineRunsAlongTheBendBetweenTheTwoClicks()
        {
            Command cmd = Create("VWDL", false);
            // Surface selection off: the two clicks alone, on the apex line of the bend, define
            // the design line.
            cmd.Set("SurfacesSelection", false);
            Point3 outward = new Point3(1, 0, 0);

            // Both clicks look along +x at the apex x = 360, z = -1, 60 mm apart in y.
            Assert.True(Click(cmd, new Point3(360, 20, -1), outward));
            Assert.True(Click(cmd, new Point3(360, 80, -1), outward));

            List<Point3> line = cmd.DesignLine.MainLinePoints;
            Near(new Point3(360, 20, -1), line.First());
            Near(new Point3(360, 80, -1), line.Last());
            // Every point of the main line stays on the apex, x = 360.
            Assert.All(line, p => Assert.Equal(360, p.X, 6));
        }
    }
}
