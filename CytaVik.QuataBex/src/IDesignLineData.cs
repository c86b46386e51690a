/*
 * Cloneable container for design line data: border and main line point lists, surfaces, and
 * parallel theoretical and measured triples of sampling positions, CAD sections and section
 * results. Every list has a public setter, Command can only be set, and separate clear methods
 * empty all points, CAD points, theoretical points, measured points or surfaces.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public interface IDesignLineData : ICloneable
    {
        IQuataBex Command { set; }

        bool IsValid { get; set; }

        List<Point3> LowerBorderPoints { get; set; }
        List<Point3> UpperBorderPoints { get; set; }
        List<Point3> MainLinePoints { get; set; }

        List<SamplingPosition> SamplingPointsTheo { get; set; }
        List<List<Point3>> SectionsInCADTheo { get; set; }
        List<SectionResult> SectionResultsTheo { get; set; }

        List<SamplingPosition> SamplingPointsMeas { get; set; }
        List<List<Point3>> SectionsInCADMeas { get; set; }
        List<SectionResult> SectionResultsMeas { get; set; }

        List<ICADObject> Surfaces { get; set; }

  

        void ClearPoints();

        void ClearCADPoints();

        void ClearTheoPoints();

        void ClearMeasPoints();

        void ClearSurfaces();
    }

}
