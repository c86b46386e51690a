/*
 * Holds the working data of a design line: border and main-line point lists, plus sampling
 * positions, per-section results and CAD section polylines kept in parallel theoretical and
 * measured sets. SamplingPosition pairs a point with a direction, and SectionResult gathers the
 * fitted points and derived values of one section. DesignLineData owns the lists, which are
 * cleared in groups by the Clear methods, exposed without copying through properties, and
 * shallow-copied by Clone. For XML, the point lists go through their properties, while surfaces
 * are written as CADObject handles that keep only the CAD id and form type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Value type: changing an element taken from a List requires writing it back.
    /// </summary>
    public struct SamplingPosition
    {
        /// <summary>
        /// Because the struct is copied, the Point3 stored here is the value held at the moment the
        /// struct was built or last written back.
        /// </summary>
        public Point3 refPoint;
        public Point3 direction;
        public SamplingPosition(Point3 p, Point3 d) { refPoint = p; direction = d; }
    }

    /// <summary>
    /// Result for one section. All lists and points start empty rather than null.
    /// </summary>
    public class SectionResult
    {
        public List<Point3> Fitted;
        public List<Point3> DisplayCurvatures;
        public List<double> LocalCurvatures;
        public List<double> Deviations;
        public List<Point3> Normals;

        public double SamplingDistance;
        public double SmoothingParameter;
        public double MaximumDeviation;
        public bool HasArcSegment;

        public Point3 MaxPoint { get; set; }
        public Point3 VirtPoint { get; set; }
        public Point3 ProjPoint { get; set; }
        public List<Point3> REPs { get; set; }
        public List<Point3> REPNormals { get; set; }
        public double Angle { get; set; }
        public double VirtRadius { get; set; }
        public double MaxRadius { get; set; }
        public double ArcLength { get; set; }
        public double ChordLength { get; set; }
        public double Height { get; set; }
        public double DLM { get; set; }

        public bool showSectionPts { get; set; }

        /// <summary>
        /// Only reference members are created here; the double fields and properties stay 0, and
        /// HasArcSegment and showSectionPts stay false until a caller sets them.
        /// </summary>
        public SectionResult()
        {
            Fitted = new List<Point3>();
            DisplayCurvatures = new List<Point3>();
            LocalCurvatures = new List<double>();
            Deviations = new List<double>();
            Normals = new List<Point3>();
            MaxPoint = new Point3();
            VirtPoint = new Point3();
            ProjPoint = new Point3();
            REPs = new List<Point3>();
            REPNormals = new List<Point3>();
        }
    }

    /// <summary>
    /// Holds the border, main-line, sampling and section data for a design line, kept separately
    /// for theoretical and measured results. It is saved with the command's values as XML through
    /// its properties; the surfaces are saved as handles (CAD id and form).
    /// </summary>
    public class DesignLineData : IDesignLineData, ICloneable
    {
        #region Local

        /// <summary>
        /// Kept out of XML directly; SurfaceHandles stands in for it when saving and loading.
        /// </summary>
        [XmlIgnore] public List<ICADObject> m_surfaces;

        /// <summary>
        /// The border and main-line lists form the CAD group that ClearCADPoints empties together.
        /// </summary>
        [XmlIgnore] public List<Point3> m_LowerBorderPoints;
        [XmlIgnore] public List<Point3> m_UpperBorderPoints;
        [XmlIgnore] public List<Point3> m_MainLinePoints;
        /// <summary>
        /// Each Theo list has a Meas counterpart of the same element type, so ClearTheoPoints and
        /// ClearMeasPoints each empty one side and leave the other untouched.
        /// </summary>
        [XmlIgnore] public List<SamplingPosition> m_SamplingPointsTheo;
        [XmlIgnore] public List<SectionResult> m_SectionResultsTheo;
        [XmlIgnore] public List<List<Point3>> m_SectionsInCADTheo;
        [XmlIgnore] public List<SamplingPosition> m_SamplingPointsMeas;
        [XmlIgnore] public List<SectionResult> m_SectionResultsMeas;
        [XmlIgnore] public List<List<Point3>> m_SectionsInCADMeas;

        public bool isValid { get; set; }

        #endregion

        #region Public interface

        /// <summary>
        /// Write-only from outside, so only this class reads it.
        /// </summary>
        [XmlIgnore]
        public IQuataBex Command { private get; set; }

        /// <summary>
        /// Reads and writes the same value as isValid, so either name can be used.
        /// </summary>
        public bool IsValid { get { return isValid; } set { isValid = value; } }

        /// <summary>
        /// Surfaces are kept; use ClearSurfaces to remove them.
        /// </summary>
        public void ClearPoints()
        {
            // The three groups are independent, so the order does not matter; m_surfaces is
            // deliberately left out, which keeps the surface selection while the points are
            // rebuilt.
            ClearCADPoints();
            ClearTheoPoints();
            ClearMeasPoints();
        }

        public void ClearCADPoints()
        {
            m_UpperBorderPoints.Clear();
            m_LowerBorderPoints.Clear();
            m_MainLinePoints.Clear();
        }

        public void ClearTheoPoints()
        {
            m_SamplingPointsTheo.Clear();
            m_SectionResultsTheo.Clear();
            m_SectionsInCADTheo.Clear();
        }

        public void ClearMeasPoints()
        {
            m_SamplingPointsMeas.Clear();
            m_SectionResultsMeas.Clear();
            m_SectionsInCADMeas.Clear();
        }

        public void ClearSurfaces()
        {
            m_surfaces.Clear();
        }

        /// <summary>
        /// Both constructors create every list, so the Clear methods work until a setter replaces a
        /// list with null.
        /// </summary>
        public DesignLineData()
        {
            // With no command attached, any member that needs Command depends on a caller setting
            // it later.
            Command = null;
            m_UpperBorderPoints = new List<Point3>();
            m_LowerBorderPoints = new List<Point3>();
            m_MainLinePoints = new List<Point3>();
            m_SamplingPointsTheo = new List<SamplingPosition>();
            m_SectionResultsTheo = new List<SectionResult>();
            m_SectionsInCADTheo = new List<List<Point3>>();
            m_SamplingPointsMeas = new List<SamplingPosition>();
            m_SectionResultsMeas = new List<SectionResult>();
            m_SectionsInCADMeas = new List<List<Point3>>();
            m_surfaces = new List<ICADObject>();
        }

        public DesignLineData(IQuataBex Command)
        {
            this.Command = Command;
            m_UpperBorderPoints = new List<Point3>();
            m_LowerBorderPoints = new List<Point3>();
            m_MainLinePoints = new List<Point3>();
            m_SamplingPointsTheo = new List<SamplingPosition>();
            m_SectionResultsTheo = new List<SectionResult>();
            m_SectionsInCADTheo = new List<List<Point3>>();
            m_SamplingPointsMeas = new List<SamplingPosition>();
            m_SectionResultsMeas = new List<SectionResult>();
            m_SectionsInCADMeas = new List<List<Point3>>();
            m_surfaces = new List<ICADObject>();
        }

        /// <summary>
        /// Each setter stores the caller's list itself, not a copy, so later edits made by the
        /// caller show up here and are also cleared by the Clear methods.
        /// </summary>
        public List<Point3> LowerBorderPoints { get { return m_LowerBorderPoints; } set { m_LowerBorderPoints = value; } }

        public List<Point3> UpperBorderPoints { get { return m_UpperBorderPoints; } set { m_UpperBorderPoints = value; } }

        public List<Point3> MainLinePoints { get { return m_MainLinePoints; } set { m_MainLinePoints = value; } }

        public List<List<Point3>> SectionsInCADTheo { get { return m_SectionsInCADTheo; } set { m_SectionsInCADTheo = value; } }

        public List<SamplingPosition> SamplingPointsTheo { get { return m_SamplingPointsTheo; } set { m_SamplingPointsTheo = value; } }

        public List<SectionResult> SectionResultsMeas { get { return m_SectionResultsMeas; } set { m_SectionResultsMeas = value; } }

        public List<List<Point3>> SectionsInCADMeas { get { return m_SectionsInCADMeas; } set { m_SectionsInCADMeas = value; } }

        public List<SamplingPosition> SamplingPointsMeas { get { return m_SamplingPointsMeas; } set { m_SamplingPointsMeas = value; } }

        public List<SectionResult> SectionResultsTheo { get { return m_SectionResultsTheo; } set { m_SectionResultsTheo = value; } }

        [XmlIgnore]
        public List<ICADObject> Surfaces { get { return m_surfaces; } set { m_surfaces = value; } }

        [XmlArray("Surfaces")]
        public CADObject[] SurfaceHandles
        {
            // Builds a fresh CADObject for every surface with only CADID and FormType, so editing
            // the returned array never changes m_surfaces. A list of two surfaces gives an array
            // of two handles.
            get { return m_surfaces.ConvertAll(s => new CADObject { CADID = s.CADID, FormType = s.FormType }).ToArray(); }
            // After loading, the surfaces are the handle objects from the array, wrapped in a new
            // list, rather than the original CAD objects; a null array throws from the List
            // constructor.
            set { m_surfaces = new List<ICADObject>(value); }
        }

        /// <summary>
        /// The outer lists are new, but their elements are shared, so SectionResult objects and
        /// inner point lists are the same instances in both copies. IsValid is not copied and
        /// starts false.
        /// </summary>
        public object Clone()
        {
            // The initializer runs after the parameterless constructor, so the lists that
            // constructor creates are replaced by copies. The clone refers to the same Command,
            // and adding or removing entries in one copy's lists leaves the other copy's lists
            // unchanged.
            return new DesignLineData
            {
                m_UpperBorderPoints = new List<Point3>(m_UpperBorderPoints),
                m_LowerBorderPoints = new List<Point3>(m_LowerBorderPoints),
                m_MainLinePoints = new List<Point3>(m_MainLinePoints),
                m_SamplingPointsTheo = new List<SamplingPosition>(m_SamplingPointsTheo),
                m_SectionResultsTheo = new List<SectionResult>(m_SectionResultsTheo),
                m_SectionsInCADTheo = new List<List<Point3>>(m_SectionsInCADTheo),
                m_SamplingPointsMeas = new List<SamplingPosition>(m_SamplingPointsMeas),
                m_SectionResultsMeas = new List<SectionResult>(m_SectionResultsMeas),
                m_SectionsInCADMeas = new List<List<Point3>>(m_SectionsInCADMeas),
                m_surfaces = new List<ICADObject>(m_surfaces),
                Command = Command
            };
        }

        #endregion
    }
}
