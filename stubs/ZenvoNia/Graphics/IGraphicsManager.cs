// Stand-in for the ZenvoNia host SDK: the graphics of the part program as the plug-in calls them.
using System;
using System.Collections.Generic;
using System.Drawing;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Graphics
{
    /// <summary>
    /// Colour and line style of the elements drawn after SetDrawParams.
    /// </summary>
    public class DrawParams
    {
        public Color Color { get; set; } = Color.Black;

        public Color SelectedColor { get; set; } = Color.Black;

        public bool DrawFatLines { get; set; }
    }

    /// <summary>
    /// A graphics manager that tells the id of the element it drew last.
    /// </summary>
    public interface ILastGraphicElementId
    {
        int LastGraphicElementId { get; }
    }

    /// <summary>
    /// The host's 3D view.
    /// </summary>
    public interface IRentedorGraphics3DHost
    {
    }

    /// <summary>
    /// Draws in the part program's graphics, each element owned by a command.
    /// </summary>
    public interface IGraphicsManager
    {
        IPartProgramManager PartProgramManager { get; }

        void SetDrawParams(DrawParams drawParams);

        void DrawPoint(IToolkitCommand command, Point3 point, double size = 1.0);

        void DrawLine(IToolkitCommand command, Point3 start, Point3 end);

        void DrawPolyLine(IToolkitCommand command, List<Point3> points);

        void DrawArrow(IToolkitCommand command, Point3 point, Point3 vector, double length, bool arrowHead, bool dashed);

        void DrawCircle(IToolkitCommand command, Point3 center, Point3 normal, double diameter, double startAngle, double endAngle);

        void DrawEllipse(IToolkitCommand command, Point3 center, Point3 normal, Point3 majorAxis, double majorRadius, double minorRadius, double startAngle, double endAngle);

        void DrawCylinder(IToolkitCommand command, Point3 bottom, Point3 top, double radius, int segments, double startAngle, double endAngle);

        void DrawSphere(IToolkitCommand command, Point3 center, double diameter, int segments);

        void DrawRoundslot(IToolkitCommand command, Point3 center, Point3 normal, Point3 axis, double length, double width);

        void DrawSquareslot(IToolkitCommand command, Point3 center, Point3 normal, Point3 axis, double length, double width);

        void DrawFlushAndGap(IToolkitCommand command, Point3 center, Point3 normal, Point3 axis, double length, double width, double height);

        void DrawText(IToolkitCommand command, Point3 location, string text, Point3 basePoint);

        void DrawFeatureLabel(IToolkitCommand command, Point3 location, string label, Point3 basePoint);

        void AddDiminfoLabel(IToolkitCommand command, int graphicElementId);

        void DrawMeasuredPoints(IToolkitCommand command, double pointSize, double plusTolerance, double minusTolerance);

        void DrawSegregationPointsInBox(string pointCloudName, Tuple<Point3, Point3, Point3, Point3> box);

        void DrawSegregationPointsInCylinder(string pointCloudName, Point3 center, Point3 vector, double offset, double height2, double height3, bool correctNormal);

        void SetDesignLineCadSelectedPoints(IToolkitCommand command, List<Point3> upperBorder, List<Point3> lowerBorder, List<Point3> mainLine);

        void SetDesignLineSurfaces(IToolkitCommand command, List<ulong> surfaceIds);

        void SetDesignLineResults(IToolkitCommand command, List<DesignLineSectionResult> nominalSections, List<DesignLineSectionResult> measuredSections, List<bool> showSectionPoints);

        void ClearCommandGraphics(IToolkitCommand command);

        void ClearGraphicObject(int graphicElementId, bool redraw);
    }
}
