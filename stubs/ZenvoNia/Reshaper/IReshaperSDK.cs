// Stand-in for the ZenvoNia host SDK: the shape-fitting engine's contract and its data.
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.Toolkit.MathTools.Reshaper
{
    /// <summary>
    /// Computes measured features from a named point cloud, and design-line and flush-and-gap
    /// results. The ref arguments go in as the nominal values and come back as the computed ones.
    /// </summary>
    public interface IReshaperSDK
    {
        ExitCode computeMeasuredPointFeature(string pointCloudName, InputParameters parameters, double searchRadius, double maxDistance,
            ref Point3 xyz, ref Point3 ijk);

        ExitCode computeExtendedSurfacePointFeature(string pointCloudName, InputParameters parameters, double searchRadius, double maxDistance,
            List<Tuple<SurfacePointTypeId, Point3, Point3>> inputPoints, ref List<Tuple<SurfacePointTypeId, Point3, Point3>> outputPoints);

        ExitCode computeMeasuredCircleFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double radius);

        ExitCode computeMeasuredSphereFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double radius);

        ExitCode computeMeasuredCylinderFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double radius, double length);

        ExitCode computeMeasuredConeFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref double baseRadius, ref double topRadius, double height);

        ExitCode computeMeasuredRoundslotFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 i2j2k2, ref double length, ref double width);

        ExitCode computeMeasuredSquareslotFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 i2j2k2, ref double length, ref double width);

        ExitCode computeMeasuredPolygonFeature(string pointCloudName, InputParameters parameters, double window1, double window2,
            ref Point3 xyz, ref Point3 ijk, ref Point3 dir, int numberOfEdges, ref double radius);

        /// <summary>
        /// Sections across a design line, sampled along the main line between the upper and lower
        /// borders; measured from the point cloud when one is named, nominal otherwise.
        /// </summary>
        ExitCode computeDesignLineVWFeature(List<ICADObject> surfaces, string pointCloudName, InputParameters parameters,
            List<Point3> mainLine, List<Point3> upperBorder, List<Point3> lowerBorder, ref DesignLineResults results);

        /// <summary>
        /// The gap between a master and a gauge contour of one section (pointsVectors: the click
        /// point, its normal and the section plane's normal). The contours come back reduced to the
        /// segregation box (centre, size as length/width/height, normal, length direction).
        /// </summary>
        ExitCode computeFlushOrGapVWFeature(string comment, InputParameters parameters, Tuple<Point3, Point3, Point3> pointsVectors,
            ref List<Point3> masterContour, ref List<Point3> gaugeContour, ref double gap,
            ref List<Tuple<Point3, Point3>> masterGaugeEdgePoints, Tuple<Point3, Point3, Point3, Point3> segregationBox,
            ref List<Point3> masterContourVectors2d, ref List<Point3> masterContourVectors3d,
            ref List<Point3> gaugeContourVectors2d, ref List<Point3> gaugeContourVectors3d,
            ref List<Point3> masterContourGeos, ref List<Point3> gaugeContourGeos, ref List<Point3> segregationGeos);
    }

    /// <summary>
    /// The values a computation is called with, keyed by InputParameterId.
    /// </summary>
    public class InputParameters : IDisposable
    {
        private readonly Dictionary<InputParameterId, object> _values = new Dictionary<InputParameterId, object>();

        public InputParameters(ProcessingName processingName)
        {
            ProcessingName = processingName;
        }

        public ProcessingName ProcessingName { get; }

        public void SetValue(InputParameterId id, object value)
        {
            _values[id] = value;
        }

        /// <summary>Forgets the values.</summary>
        public void Dispose()
        {
            _values.Clear();
        }

        /// <summary>The value set for id as a number, or null.</summary>
        internal double? GetDouble(InputParameterId id)
        {
            return _values.TryGetValue(id, out object value) && value is IConvertible ? Convert.ToDouble(value) : (double?)null;
        }
    }

    /// <summary>
    /// A sampling position of a design line: a point of the main line and the line's direction there.
    /// </summary>
    public class DesignLineSamplingPosition
    {
        public Point3 refPoint;
        public Point3 direction;
    }

    /// <summary>
    /// The result for one section across a design line.
    /// </summary>
    public class DesignLineSectionResult
    {
        /// <summary>The section's points, from the lower to the upper border.</summary>
        public List<Point3> Fitted { get; set; } = new List<Point3>();

        public List<Point3> Normals { get; set; } = new List<Point3>();

        public List<Point3> DisplayCurvatures { get; set; } = new List<Point3>();

        /// <summary>Distance of each point from the nominal section (zero for the nominal one).</summary>
        public List<double> Deviations { get; set; } = new List<double>();

        /// <summary>Representative points: the two ends and the highest point.</summary>
        public List<Point3> REPs { get; set; } = new List<Point3>();

        public List<Point3> REPNormals { get; set; } = new List<Point3>();

        /// <summary>The point farthest from the chord between the ends.</summary>
        public Point3 MaxPoint { get; set; } = new Point3();

        /// <summary>MaxPoint dropped on the chord.</summary>
        public Point3 ProjPoint { get; set; } = new Point3();

        /// <summary>Where the lines through the two flanks meet.</summary>
        public Point3 VirtPoint { get; set; } = new Point3();

        /// <summary>Angle between the two flanks, in degrees.</summary>
        public double Angle { get; set; }

        /// <summary>Radius of the circle through the two ends and MaxPoint.</summary>
        public double MaxRadius { get; set; }

        /// <summary>Radius of the circle through the two ends and VirtPoint.</summary>
        public double VirtRadius { get; set; }

        public double ArcLength { get; set; }

        public double ChordLength { get; set; }

        /// <summary>Distance from MaxPoint to the chord.</summary>
        public double Height { get; set; }

        /// <summary>Distance from MaxPoint to VirtPoint.</summary>
        public double DLM { get; set; }

        public bool HasArcSegment { get; set; }

        public double SamplingDistance { get; set; }

        public double SmoothingParameter { get; set; }
    }

    /// <summary>
    /// What computeDesignLineVWFeature fills: one entry per sampling position in each list.
    /// </summary>
    public class DesignLineResults
    {
        public List<DesignLineSamplingPosition> SamplingPositions { get; set; } = new List<DesignLineSamplingPosition>();

        public List<List<Point3>> SectionsInCAD { get; set; } = new List<List<Point3>>();

        public List<List<Point3>> SectionsInMeas { get; set; } = new List<List<Point3>>();

        public List<DesignLineSectionResult> SectionResultsNom { get; set; } = new List<DesignLineSectionResult>();

        public List<DesignLineSectionResult> SectionResultsMeas { get; set; } = new List<DesignLineSectionResult>();

        public List<bool> IsPositionComputationInError { get; set; } = new List<bool>();
    }

    /// <summary>
    /// The host's point clouds (scans), by name; the shape-fitting engine reads them from here.
    /// </summary>
    public static class HostPointClouds
    {
        public static Dictionary<string, List<Point3>> Clouds { get; } = new Dictionary<string, List<Point3>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The direction towards the laser each cloud was scanned from, by the cloud's name.</summary>
        public static Dictionary<string, Point3> Views { get; } = new Dictionary<string, Point3>(StringComparer.OrdinalIgnoreCase);
    }
}
