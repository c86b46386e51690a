// Stand-in for the ZenvoNia host SDK: a graphics manager that records what is drawn.
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Graphics
{
    /// <summary>
    /// One element drawn: its id, the command that owns it and a line of text saying what it is.
    /// </summary>
    public class HostGraphicElement
    {
        public int Id { get; set; }

        public IToolkitCommand Command { get; set; }

        public string Text { get; set; }

        public override string ToString() => $"#{Id} {Text}";
    }

    /// <summary>
    /// Records every element drawn (with the colour set before it) so that a run can print
    /// them; clearing removes the elements of a command or an id.
    /// </summary>
    public class HostGraphics : IGraphicsManager, ILastGraphicElementId
    {
        private DrawParams _drawParams = new DrawParams();

        public IPartProgramManager PartProgramManager { get; set; }

        /// <summary>The elements now drawn, oldest first.</summary>
        public List<HostGraphicElement> Elements { get; } = new List<HostGraphicElement>();

        public int LastGraphicElementId { get; private set; }

        public void SetDrawParams(DrawParams drawParams)
        {
            _drawParams = drawParams ?? new DrawParams();
        }

        public void DrawPoint(IToolkitCommand command, Point3 point, double size = 1.0) =>
            Add(command, $"point {P(point)} size {size}");

        public void DrawLine(IToolkitCommand command, Point3 start, Point3 end) =>
            Add(command, $"line {P(start)} to {P(end)}");

        public void DrawPolyLine(IToolkitCommand command, List<Point3> points) =>
            Add(command, $"polyline of {points?.Count ?? 0} points" + (points != null && points.Count > 0 ? $" from {P(points[0])} to {P(points[points.Count - 1])}" : ""));

        public void DrawArrow(IToolkitCommand command, Point3 point, Point3 vector, double length, bool arrowHead, bool dashed) =>
            Add(command, $"arrow at {P(point)} along {P(vector)} length {length}" + (arrowHead ? "" : " no head") + (dashed ? " dashed" : ""));

        public void DrawCircle(IToolkitCommand command, Point3 center, Point3 normal, double diameter, double startAngle, double endAngle) =>
            Add(command, $"circle at {P(center)} normal {P(normal)} diameter {diameter} from {startAngle} to {endAngle} deg");

        public void DrawEllipse(IToolkitCommand command, Point3 center, Point3 normal, Point3 majorAxis, double majorRadius, double minorRadius, double startAngle, double endAngle) =>
            Add(command, $"ellipse at {P(center)} normal {P(normal)} major axis {P(majorAxis)} radii {majorRadius}/{minorRadius} from {startAngle} to {endAngle} deg");

        /// <summary>
        /// Only the ends and radius reach the recorded text; segments and both angles are dropped,
        /// so a partial cylinder prints the same as a whole one.
        /// </summary>
        public void DrawCylinder(IToolkitCommand command, Point3 bottom, Point3 top, double radius, int segments, double startAngle, double endAngle) =>
            Add(command, $"cylinder from {P(bottom)} to {P(top)} radius {radius}");

        public void DrawSphere(IToolkitCommand command, Point3 center, double diameter, int segments) =>
            Add(command, $"sphere at {P(center)} diameter {diameter}");

        public void DrawRoundslot(IToolkitCommand command, Point3 center, Point3 normal, Point3 axis, double length, double width) =>
            Add(command, $"round slot at {P(center)} normal {P(normal)} axis {P(axis)} length {length} width {width}");

        public void DrawSquareslot(IToolkitCommand command, Point3 center, Point3 normal, Point3 axis, double length, double width) =>
            Add(command, $"square slot at {P(center)} normal {P(normal)} axis {P(axis)} length {length} width {width}");

        public void DrawFlushAndGap(IToolkitCommand command, Point3 center, Point3 normal, Point3 axis, double length, double width, double height) =>
            Add(command, $"flush and gap box at {P(center)} normal {P(normal)} axis {P(axis)} length {length} width {width} height {height}");

        /// <summary>
        /// basePoint is ignored here, as it is in DrawFeatureLabel below; only the text and its
        /// location are recorded.
        /// </summary>
        public void DrawText(IToolkitCommand command, Point3 location, string text, Point3 basePoint) =>
            Add(command, $"text \"{text}\" at {P(location)}");

        public void DrawFeatureLabel(IToolkitCommand command, Point3 location, string label, Point3 basePoint) =>
            Add(command, $"label \"{label}\" at {P(location)}");

        public void AddDiminfoLabel(IToolkitCommand command, int graphicElementId) =>
            Add(command, $"dimension label on #{graphicElementId}");

        public void DrawMeasuredPoints(IToolkitCommand command, double pointSize, double plusTolerance, double minusTolerance) =>
            Add(command, $"measured points size {pointSize} tolerance +{plusTolerance}/{minusTolerance}");

        /// <summary>
        /// Only the box's first corner is printed, and the element is stored with no command, so
        /// ClearCommandGraphics never removes it.
        /// </summary>
        public void DrawSegregationPointsInBox(string pointCloudName, Tuple<Point3, Point3, Point3, Point3> box) =>
            Add(null, $"points of cloud \"{pointCloudName}\" in box at {P(box?.Item1)}");

        public void DrawSegregationPointsInCylinder(string pointCloudName, Point3 center, Point3 vector, double offset, double height2, double height3, bool correctNormal) =>
            Add(null, $"points of cloud \"{pointCloudName}\" in cylinder at {P(center)} along {P(vector)} radius {offset}");

        public void SetDesignLineCadSelectedPoints(IToolkitCommand command, List<Point3> upperBorder, List<Point3> lowerBorder, List<Point3> mainLine) =>
            Add(command, $"design line of {mainLine?.Count ?? 0} points, borders of {upperBorder?.Count ?? 0} and {lowerBorder?.Count ?? 0}");

        public void SetDesignLineSurfaces(IToolkitCommand command, List<ulong> surfaceIds) =>
            Add(command, $"design line surfaces {string.Join(", ", surfaceIds ?? new List<ulong>())}");

        public void SetDesignLineResults(IToolkitCommand command, List<DesignLineSectionResult> nominalSections, List<DesignLineSectionResult> measuredSections, List<bool> showSectionPoints) =>
            Add(command, $"design line results: {nominalSections?.Count ?? 0} nominal and {measuredSections?.Count ?? 0} measured sections");

        public void ClearCommandGraphics(IToolkitCommand command)
        {
            Elements.RemoveAll(e => e.Command != null && ReferenceEquals(e.Command, command));
        }

        /// <summary>
        /// redraw is ignored: the element is dropped from Elements at once, and nothing is drawn in
        /// this stub.
        /// </summary>
        public void ClearGraphicObject(int graphicElementId, bool redraw)
        {
            Elements.RemoveAll(e => e.Id == graphicElementId);
        }

        private void Add(IToolkitCommand command, string text)
        {
            LastGraphicElementId++;
            Elements.Add(new HostGraphicElement
            {
                Id = LastGraphicElementId,
                Command = command,
                Text = $"{text} [{_drawParams.Color.Name}{(_drawParams.DrawFatLines ? ", fat" : "")}]"
            });
        }

        private static string P(Point3 p) => p == null ? "(none)" : $"({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})";
    }
}
