/*
 * Draws the clipping box for a flush-and-gap measurement. The box is computed from the theoretical
 * coordinates of two clicked points and two edge points, plus a slice vector. The constructor
 * keeps only the dictionary keys and the slice point, and Draw reads all values. Draw also shows
 * the point cloud's points inside the box when no XYZ data is available.
 */
using System;
using System.Drawing;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using QuataBex.Utils;

namespace CytaVik.QuataBex
{
    class CADSelectDrawFlushAndGapOffset : CADSelectionDrawableCommand
    {
        public CADSelectDrawFlushAndGapOffset(string type, string[] rMeasKeys, MeasurePointInfo cp1, MeasurePointInfo cp2, EdgePoint dp1, EdgePoint dp2, BasicPoint sliceCad, Color color)
            :
            base("", color)
        {
            this.click1TheoCoord = cp1.TheoCoord;
            this.click2TheoCoord = cp2.TheoCoord;
            this.runoutMasterSideTheoCoord = dp1.TheoCoord;
            this.runoutGaugeSideTheoCoord = dp2.TheoCoord;
            this.sliceCad = sliceCad;
        }

        public override bool DoExecute()
        {
            return true;
        }

        public override void Draw()
        {
            bool isDataXYZAvailable = false;
            var vec = Command.Get<Point3>(this.sliceCad.Vector);
            var count = Command.Get<int>("ClickOnCadCounter");
            // The box is drawn only when the click counter is 0 or 2, so with a single pending
            // click nothing is drawn.
            if (count == 2 || count == 0)
            {
                // isDataXYZAvailable starts false and is passed by ref, so only this call can set
                // it.
                SegregationBox res = FGClippingParams.Instance.obtainSegregationBoxInPartAlign(Command, click1TheoCoord, click2TheoCoord,
                                                               runoutMasterSideTheoCoord, runoutGaugeSideTheoCoord, ref isDataXYZAvailable, vec);
                // The parts of the box tuple are passed in the order Item1, Item4, Item3, then the
                // three entries of Item2.
                CADSelectionManager.DrawFlushAndGap(this.m_Color, res.Box.Item1,
                                                         res.Box.Item4, res.Box.Item3, res.Box.Item2[0],
                                                         res.Box.Item2[1], res.Box.Item2[2]);
                // Each link of the Command chain is checked before use, and the points are drawn
                // only when the box call left isDataXYZAvailable false.
                if (Command != null && Command.CommandManager != null && Command.CommandManager.PartProgramManager != null
                    && Command.CommandManager.PartProgramManager.GraphicsManager != null && !isDataXYZAvailable)
                {
                    String pointCloudName = Command.Get<String>("PointCloudName");
                    Command.CommandManager.PartProgramManager.GraphicsManager.DrawSegregationPointsInBox(pointCloudName, res.Box);
                }
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }

        string click1TheoCoord;
        string click2TheoCoord;
        string runoutMasterSideTheoCoord;
        string runoutGaugeSideTheoCoord;
        BasicPoint sliceCad;
    }
}
