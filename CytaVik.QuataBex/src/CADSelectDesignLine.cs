/*
 * Traces a design line between two selected points and stores it on the command. DoExecute reads
 * the nominal coordinates of both points and asks the CAD selection manager for a
 * maximum-curvature polyline with upper and lower borders and the surfaces it crosses. It converts
 * every point from CAD to machine coordinates into Command.DesignLine, hands the lines to the
 * graphics manager and draws them. Draw converts the stored machine points back to part
 * coordinates and paints the borders in red and the main line in yellow. It does so only after a
 * successful DoExecute has set Valid.
 */
namespace CytaVik.QuataBex
{
    using CytaVik.Toolkit.Cad;
    using CytaVik.Toolkit.MathTools;
    using CytaVik.Toolkit.Managers;
    using CytaVik.Toolkit.Graphics;
    using Drawing = System.Drawing.Color;

    public class CADSelectDesignLine : CADSelectionDrawableCommand, IInteractiveCAD
    {
        private MeasurePointInfo _point1;
        private MeasurePointInfo _point2;
        /// <summary>
        /// Working buffers that GetMaxCurvaturePolyline fills by reference; they are cleared at the
        /// start of each run so an earlier trace does not carry over.
        /// </summary>
        private System.Collections.Generic.List<Point3> nominalDesignLine = new System.Collections.Generic.List<Point3>();
        private System.Collections.Generic.List<Point3> borderUpper = new System.Collections.Generic.List<Point3>();
        private System.Collections.Generic.List<Point3> borderLower = new System.Collections.Generic.List<Point3>();
        private System.Collections.Generic.List<ICADObject> surfaces = new System.Collections.Generic.List<ICADObject>();

        public CADSelectDesignLine(MeasurePointInfo point1, MeasurePointInfo point2, Drawing color, string errorMessage)
            : base(errorMessage, color)
        {
            this._point1 = point1;
            this._point2 = point2;
        }

        public override bool DoExecute()
        {
            this.nominalDesignLine.Clear();
            this.borderUpper.Clear();
            this.borderLower.Clear();
            this.surfaces.Clear();

            Point3 A = this.CADSelectionManager.GetDictionaryValue<Point3>(this._point1.TheoCoord);
            Point3 B = this.CADSelectionManager.GetDictionaryValue<Point3>(this._point2.TheoCoord);

            // Step passed to the polyline trace.
            double precisionStepMM = 2.0;

            if (this.Command.DesignLine == null)
            {
                this.Command.DesignLine = new DesignLineData(Command);
            }
            else
            {
                // An existing DesignLine is reused, but its points are cleared first so a failed
                // trace leaves no stale line behind.
                this.Command.DesignLine.ClearPoints();
            }

            this.Command.CADSelectionManager.GetMaxCurvaturePolyline(A, B, precisionStepMM, ref this.nominalDesignLine, ref this.borderUpper, ref this.borderLower, ref this.surfaces);

            // Success depends only on the main line; empty border lists are still stored, but Draw
            // then shows nothing because it needs all three lists non-empty.
            if (this.nominalDesignLine.Count > 0)
            {
                this.Command.DesignLine.MainLinePoints.Clear();
                foreach (var measPoint in this.nominalDesignLine)
                {
                    // Points are kept in machine coordinates; Draw and the nominal computation
                    // convert them to part coordinates when they read them.
                    this.Command.DesignLine.MainLinePoints.Add(this.CADSelectionManager.TransformCADToMachine(measPoint));
                }

                this.Command.DesignLine.UpperBorderPoints.Clear();
                foreach (var measPoint in this.borderUpper)
                {
                    this.Command.DesignLine.UpperBorderPoints.Add(this.CADSelectionManager.TransformCADToMachine(measPoint));
                }

                this.Command.DesignLine.LowerBorderPoints.Clear();
                foreach (var measPoint in this.borderLower)
                {
                    this.Command.DesignLine.LowerBorderPoints.Add(this.CADSelectionManager.TransformCADToMachine(measPoint));
                }

                this.Command.DesignLine.Surfaces.Clear();
                foreach (var surface in this.surfaces)
                {
                    this.Command.DesignLine.Surfaces.Add(surface);
                }

                ((IToolkitManager)this.Command.CommandManager).PartProgramManager.GraphicsManager.SetDesignLineCadSelectedPoints(this.Command, this.Command.DesignLine.UpperBorderPoints, this.Command.DesignLine.LowerBorderPoints, this.Command.DesignLine.MainLinePoints);
                this.Valid = true;
                // DesignLine.IsValid follows this.Valid; a failed trace sets it to false as well,
                // since its points were cleared.
                this.Command.DesignLine.IsValid = this.Valid;
                this.Draw();
            }
            else
            {
                this.Valid = false;
                // DesignLine always exists here because it is created or cleared above, so it can
                // be marked invalid directly.
                this.Command.DesignLine.IsValid = this.Valid;
            }
            return Valid;
        }

        public override XmlAddToList ToSerializable()
        {
            // Serialized by the ids of the two points, the colour and the base error message.
            return new XmlCADSelectDesignLine(_point1.Id, _point2.Id, m_Color, ErrorMessageBase);
        }

        public override void Draw()
        {
            if (this.Valid)
            {
                if (this.Command.DesignLine != null)
                {
                    if (this.Command.DesignLine.MainLinePoints != null)
                    {
                        if (this.Command.DesignLine.MainLinePoints.Count > 0
                            && this.Command.DesignLine.UpperBorderPoints.Count > 0
                            && this.Command.DesignLine.LowerBorderPoints.Count > 0)
                        {
                            var graphicsManager = ((IToolkitManager)this.Command.CommandManager).PartProgramManager.GraphicsManager;
                            DrawParams dp = new DrawParams();

                            dp.SelectedColor = dp.Color = System.Drawing.Color.Red;
                            dp.DrawFatLines = true;
                            graphicsManager.SetDrawParams(dp);

                            // Stored points are in machine coordinates and are converted to part
                            // coordinates for display; the borders use the red parameters set just
                            // above.
                            var borderUpper = this.CADSelectionManager.TransformMachineToPart(this.Command.DesignLine.UpperBorderPoints);
                            graphicsManager.DrawPolyLine(this.Command, borderUpper);
                            var borderLower = this.CADSelectionManager.TransformMachineToPart(this.Command.DesignLine.LowerBorderPoints);
                            graphicsManager.DrawPolyLine(this.Command, borderLower);

                            dp.SelectedColor = dp.Color = System.Drawing.Color.Yellow;
                            graphicsManager.SetDrawParams(dp);
                            var mainline = this.CADSelectionManager.TransformMachineToPart(this.Command.DesignLine.MainLinePoints);
                            graphicsManager.DrawPolyLine(this.Command, mainline);
                        }
                    }
                }
            }
        }
    }
}
