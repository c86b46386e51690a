/*
 * Tests the command's CAD selection on a fixed plate. Each test makes a command for a feature code
 * and clicks a point on the CAD the way the host does. It then reads back the run-outs and
 * perimeter points that the click stored. xUnit creates a new instance of the class for each test,
 * so every test starts with its own HostCommandManager, an empty part program and a freshly built
 * plate. The helpers read values through the IDs held by the command's point infos, so the asserts
 * compare stored values, not info objects.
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
    /// CAD selection on the CAD slice, with the part of the host example: a plate 200 x 100, 2 mm
    /// thick, its top face at z = 0, with a hole of diameter 10 at (50, 50) that has a wall.
    /// </summary>
    public class CadSelectionTests
    {
        /// <summary>
        /// Serves as the normal of the plate's top face and as the viewing direction of every
        /// click.
        /// </summary>
        private static readonly Point3 Up = new Point3(0, 0, 1);

        private readonly HostCommandManager m_Manager = new HostCommandManager();

        public CadSelectionTests()
        {
            var cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // Index 0 of the returned faces is taken as the top face, and the hole's circle is
            // attached to it.
            HostCADPlane top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2)[0];
            // Radius 5 gives the hole its diameter of 10.
            cad.AddCircle(top, new Point3(50, 50, 0), Up, 5);
            // The wall starts at z = -2, the plate's underside, and rises 2 mm to the top face.
            cad.AddCylinder(new Point3(50, 50, -2), Up, 5, 2, true);
        }

        private Command Create(string code, string id = "F1")
        {
            // The code "PerimeterPoint" needs the ValviviaPPCommand class; any other code gets a
            // ValviviaCommand. The command is added to the part program before its feature code is
            // set.
            Command cmd = code == "PerimeterPoint" ? new ValviviaPPCommand(Guid.NewGuid(), m_Manager, id) : new ValviviaCommand(Guid.NewGuid(), m_Manager, id);
            m_Manager.PartProgram.Add(cmd);
            cmd.VWMP = code;
            return cmd;
        }

        /// <summary>
        /// A click as the host makes it: the point, viewed from above, on the nearest surface.
        /// </summary>
        private bool Click(Command cmd, Point3 point)
        {
            Point3 picked = null, vector = null;
            ICADObject cadObject = null;
            // Only cadObject is passed on. The picked point and vector are discarded, so CADClick
            // gets the raw clicked point.
            m_Manager.PartProgram.CADManager.DropAll(new List<ICADObject>(), point, Up, ref picked, ref vector, ref cadObject,
                CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 0);
            // Returns whether the click succeeded; a click beside the part returns false.
            return cmd.CADClick(point, Up, cadObject);
        }

        private static RunOut RunOut(Command cmd, string id)
        {
            // An edge point holds only the IDs of its values, so each value is read through Get to
            // build the run-out.
            EdgePoint edge = cmd.GetEdgePointInfoFromId(id);
            return new RunOut(cmd.Get<Point3>(edge.TheoCoord), cmd.Get<Point3>(edge.TheoVector), cmd.Get<Point3>(edge.TheoEdgeVector));
        }

        private static Point3 Theo(Command cmd, string id) => cmd.Get<Point3>(cmd.GetMeasurePointInfoFromId(id).TheoCoord);

        /// <summary>
        /// Reads the distance stored for the perimeter point, so the asserts hold whatever default
        /// distance the feature code sets.
        /// </summary>
        private static double Distance(Command cmd, string id) => cmd.Get<double>(((PerimeterPointInfo)cmd.GetMeasurePointInfoFromId(id)).Distance.Id);

        /// <summary>
        /// The tolerance is 1e-6, and a failure message shows both points.
        /// </summary>
        private static void Near(Point3 expected, Point3 actual) => Assert.True(expected.DistanceTo(actual) < 1e-6, expected + " != " + actual);

        [Fact]
        public void ClickNearTheSheetEdgeGivesTheRunOutsAndThePerimeterPoints()
        {
            Command cmd = Create("VWBA");

            // The click is 2 mm inside the plate's right edge at x = 200.
            Assert.True(Click(cmd, new Point3(198, 30, 0)));

            // Runout1 lies on the top face with its edge vector along +x. Runout2 lies on the side
            // face at the same point, with the vector and the edge vector swapped.
            RunOut top = RunOut(cmd, "Runout1");
            Near(new Point3(200, 30, 0), top.Point);
            Near(Up, top.Vector);
            Near(new Point3(1, 0, 0), top.EdgeVector);
            RunOut side = RunOut(cmd, "Runout2");
            Near(new Point3(200, 30, 0), side.Point);
            Near(new Point3(1, 0, 0), side.Vector);
            Near(Up, side.EdgeVector);
            // PPP1 lies its distance back from the edge on the top face, and SECONDID lies its
            // distance down the side face; with a distance of 1 these are (199, 30, 0) and (200,
            // 30, -1).
            Near(new Point3(200 - Distance(cmd, "PPP1FeatureID"), 30, 0), Theo(cmd, "PPP1FeatureID"));
            Near(new Point3(200, 30, -Distance(cmd, "SECONDID")), Theo(cmd, "SECONDID"));
        }

        [Fact]
        public void ClickBesideThePartFailsInTheSliceStepAndKeepsThePoints()
        {
            Command cmd = Create("VWBA");
            Assert.True(Click(cmd, new Point3(198, 30, 0)));
            Point3 perimeterPoint = Theo(cmd, "PPP1FeatureID");
            // A reset with false clears the selection before the second click.
            cmd.ResetCADSelection(false);

            // x = 260 is 60 mm beyond the plate, so there is nothing to slice.
            Assert.False(Click(cmd, new Point3(260, 30, 0)));

            // The failed step stays in CADSelectionCommands, marked invalid, with the slicing
            // error as its message.
            Assert.Contains(cmd.CADSelectionCommands, c => !c.Valid && c.ErrorMessage.StartsWith("error during slicing CAD("));
            // The perimeter point from the earlier click is left unchanged.
            Near(perimeterPoint, Theo(cmd, "PPP1FeatureID"));
        }

        [Fact]
        public void AutomationFromTheStoredPointsGivesTheClickedRunOut()
        {
            Command clicked = Create("VWBF");
            Assert.True(Click(clicked, new Point3(198, 30, 0)));
            Command automated = Create("VWBF", "F2");
            // Only the theoretical coordinates and vectors of DP1 and DP2 are copied, so
            // AutomationCreate and AutomationUpdate must rebuild Runout1 and SECONDID from them
            // alone.
            foreach (string id in new[] { "DP1FeatureID", "DP2FeatureID" })
            {
                MeasurePointInfo point = clicked.GetMeasurePointInfoFromId(id);
                automated.Set(point.TheoCoord, clicked.Get<Point3>(point.TheoCoord));
                automated.Set(point.TheoVector, clicked.Get<Point3>(point.TheoVector));
            }

            Assert.True(automated.AutomationCreate());
            Assert.True(automated.AutomationUpdate());

            RunOut expected = RunOut(clicked, "Runout1"), actual = RunOut(automated, "Runout1");
            Near(expected.Point, actual.Point);
            Near(expected.EdgeVector, actual.EdgeVector);
            Near(Theo(clicked, "SECONDID"), Theo(automated, "SECONDID"));
        }

        [Fact]
        public void RunOutIsWhereTheClickedSurfaceEndsNearest()
        {
            Command cmd = Create("PerimeterPoint");

            // The click is at x = 58, outside the hole, whose rim is at x = 55 on this line.
            Assert.True(Click(cmd, new Point3(58, 50, 0)));

            // The hole's rim, 3 mm away, not the plate's edge 142 mm away.
            RunOut runOut = RunOut(cmd, "R1_ID");
            // The edge vector points from the click towards the edge where the surface ends, here
            // -x; at the plate's right edge it was +x.
            Near(new Point3(55, 50, 0), runOut.Point);
            Near(new Point3(-1, 0, 0), runOut.EdgeVector);
            // The perimeter point lies back on the clicked surface, its distance from the rim in
            // +x.
            Near(new Point3(55 + Distance(cmd, "PP1_ID"), 50, 0), Theo(cmd, "PP1_ID"));
        }

        [Fact]
        public void PerimeterDistanceIsMeasuredAlongTheSurfaceRoundTheCorner()
        {
            Command cmd = Create("VWBA");
            // The distance is set before the click so that the click uses it: 3 mm from the edge
            // at (200, 30, 0), of which the side takes 2, leaving 1 along the bottom in -x.
            cmd.Set(((PerimeterPointInfo)cmd.GetMeasurePointInfoFromId("PPP2FeatureID")).Distance.Id, 3.0);

            Assert.True(Click(cmd, new Point3(198, 30, 0)));

            // 2 mm down the side of the plate, then 1 mm along its bottom.
            Near(new Point3(199, 30, -2), Theo(cmd, "PPP2FeatureID"));
        }

        [Fact]
        public void DataOnlyRunKeepsThePointsAndTheInvalidatedRunOutUntilTheNextClick()
        {
            Command cmd = Create("VWBA");
            Assert.True(Click(cmd, new Point3(198, 30, 0)));
            Point3 perimeterPoint = Theo(cmd, "PPP1FeatureID");
            EdgePoint runOut = cmd.GetEdgePointInfoFromId("Runout1");

            // true selects the data-only reset.
            cmd.ResetCADSelection(true);

            // The perimeter step needs the slice, which the reset dropped: it is skipped, not failed.
            Assert.True(cmd.CADSelectionCommands.First(c => c.ErrorMessage == "cannot get first hit").Valid);
            // The perimeter point keeps its coordinate.
            Near(perimeterPoint, Theo(cmd, "PPP1FeatureID"));
            // Runout1 is marked invalid and its coordinate reads as zero.
            Assert.False(cmd.Get<bool>(runOut.Valid));
            Near(new Point3(), cmd.Get<Point3>(runOut.TheoCoord));
            // The same click makes Runout1 valid again and gives it back its coordinate.
            Assert.True(Click(cmd, new Point3(198, 30, 0)));
            Assert.True(cmd.Get<bool>(runOut.Valid));
            Near(new Point3(200, 30, 0), cmd.Get<Point3>(runOut.TheoCoord));
        }
    }
}
