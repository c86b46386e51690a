/*
 * Finds two kinds of point on a cut section taken from a SliceCAD: a "mid" point, where the
 * surface normal's dot product with vectorRP changes sign, and a tangent point, where the in-plane
 * normal's alignment with a tangent direction peaks. FindCutSectionRange runs once per instance.
 * It picks an index range, merges HDML point pairs and may reverse the lists.
 * CalculateTangentAndMidPoints then walks that range with SectionIterator. When a sign change or a
 * local extremum appears between neighbouring samples, SolveMidPoint or SolveTangent refines it by
 * re-projecting midpoints onto the CAD surface.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex;

internal class SectionCutSearchPoints
{
	/// <summary>
	/// One sample on the section; cos_a holds its score, which is the signed dot with vectorRP in
	/// the midpoint search and the absolute in-plane alignment with tgDirection in the tangent
	/// search.
	/// </summary>
	internal class SolvePoint
	{
		public Point3 pnt;

		public Point3 normal;

		public ICADObject cad_obj;

		public double cos_a;
	}

	/// <summary>
	/// Walks the range in one of two directions so callers can use Prev and Next without knowing
	/// which way it runs; ascending when startIndex &lt; endIndex, otherwise descending from
	/// endIndex - 1.
	/// </summary>
	private class SectionIterator
	{
		private readonly int _startIndex;

		private readonly int _endIndex;

		private readonly bool _isAscending;

		private readonly int _size;

		public SectionIterator(int startIndex, int endIndex, int size)
		{
			_isAscending = startIndex < endIndex;
			_startIndex = startIndex;
			_endIndex = endIndex;
			_size = size;
		}

		public int Start()
		{
			if (!_isAscending)
			{
				return _endIndex - 1;
			}
			return _startIndex + 1;
		}

		public int Next(int i)
		{
			if (!_isAscending)
			{
				return i - 1;
			}
			return i + 1;
		}

		public int Prev(int i)
		{
			if (!_isAscending)
			{
				return i + 1;
			}
			return i - 1;
		}

		/// <summary>
		/// Keeps both neighbours in bounds: ascending stops before endIndex and before size - 1, so
		/// i + 1 stays valid; descending stops at i = 2 whatever startIndex is.
		/// </summary>
		public bool EndCondition(int i)
		{
			if (!_isAscending)
			{
				return i > 1;
			}
			return i < _endIndex && i < _size - 1;
		}
	}

	private enum SearchState
	{
		MidPoint,
		TgPoint2,
		End
	}

	private const int MaxNumberOfIterationsMidPt = 100;

	private static int MaxNumberOfIterationsTg = 100;

	private int indexStart;

	private int indexEnd;

	private List<Point3> cutSectionPoints;

	private List<Point3> cutSectionVectors;

	private List<ICADObject> cutSectionCadObjects;

	private Point3 vectorRP;

	/// <summary>
	/// Once set, later calls reuse the range and lists, so the nearSurface value of the first call
	/// decides them for this instance.
	/// </summary>
	private bool _preprocessedCutSectionRange;

	private SliceCAD SliceCAD { get; set; }

	private RunOut runOut { get; set; }

	public SectionCutSearchPoints(ISliceCAD sliceCAD, RunOut runOut)
	{
		SliceCAD = sliceCAD as SliceCAD;
		this.runOut = runOut;
	}

	/// <summary>
	/// Passing a null targetMid makes the search start directly in the tangent state; the caller's
	/// targetTg receives the result.
	/// </summary>
	public CalculatePointsReturnCode CalculateTangentPoint(ref TargetPoint targetTg, bool edgePointForTg = true, bool nearSurface = false)
	{
		TargetPoint targetTg2 = null;
		return CalculateTangentAndMidPoints(ref targetTg2, ref targetTg, nearSurface, edgePointForTg);
	}

	/// <summary>
	/// A null tangent target leaves the continue-to-tangent flag false, so the search ends after
	/// the mid point.
	/// </summary>
	public CalculatePointsReturnCode CalculateMidPoint(ref TargetPoint targetMid)
	{
		TargetPoint targetTg = null;
		return CalculateTangentAndMidPoints(ref targetMid, ref targetTg, nearSurface: true, edgePointForTg: true);
	}

	/// <summary>
	/// Recursive bisection on the sign of normal·vectorRP between pL and pU; returns null after 100
	/// levels or pL once the two points are within 5e-05.
	/// </summary>
	private SolvePoint SolveMidPoint(Point3 normal, ICADObject hCadObj, SolvePoint pL, SolvePoint pU, Point3 vectorRP, int iIteration)
	{
		iIteration++;
		if (iIteration > MaxNumberOfIterationsMidPt)
		{
			return null;
		}
		if (Point3Extensions.Equal(pL.pnt, pU.pnt, 5e-05))
		{
			return pL;
		}
		Point3 pnt = MiddlePoint(pL.pnt, pU.pnt);
		// Projects the midpoint onto the surface, updating pnt, normal and hCadObj by reference,
		// so later levels use the projected normal and object.
		SliceCAD.CADProjectPointInPlane(ref pnt, ref normal, ref hCadObj, pL.cad_obj, pU.cad_obj);
		double num = normal.Dot(vectorRP);
		// A sign differing from pL's means the change lies between pL and the new point, which
		// becomes the upper bound; otherwise it replaces pL.
		if (Sign(pL.cos_a) != Sign(num))
		{
			SolvePoint pU2 = new SolvePoint
			{
				pnt = pnt,
				normal = normal,
				cad_obj = hCadObj,
				cos_a = num
			};
			return SolveMidPoint(normal, hCadObj, pL, pU2, vectorRP, iIteration);
		}
		SolvePoint pL2 = new SolvePoint
		{
			pnt = pnt,
			normal = normal,
			cad_obj = hCadObj,
			cos_a = num
		};
		return SolveMidPoint(normal, hCadObj, pL2, pU, vectorRP, iIteration);
	}

	/// <summary>
	/// Narrows a triple with p1 as the best score by scoring the projected midpoints of p0–p1 and
	/// p1–p2 and keeping whichever of the three centres beats both of its neighbours.
	/// </summary>
	private SolvePoint SolveTangent(SolvePoint p0, SolvePoint p1, SolvePoint p2, Point3 tgDirection, int indexMajorCutPlaneAxis, int iIteration)
	{
		iIteration++;
		if (iIteration > MaxNumberOfIterationsTg)
		{
			return null;
		}
		Point3 pt = MiddlePoint(p0.pnt, p1.pnt);
		Point3 normal = p0.normal;
		ICADObject cad_obj = p0.cad_obj;
		SliceCAD.CADProjectPointInPlane(ref pt, ref normal, ref cad_obj, p0.cad_obj, p1.cad_obj);
		Point3 pt2 = new Point3(normal)
		{
			[indexMajorCutPlaneAxis] = 0.0
		};
		pt2.Normalize();
		double num = Math.Abs(pt2.Dot(tgDirection));
		Point3 pt3 = MiddlePoint(p1.pnt, p2.pnt);
		Point3 normal2 = p1.normal;
		ICADObject cad_obj2 = p1.cad_obj;
		SliceCAD.CADProjectPointInPlane(ref pt3, ref normal2, ref cad_obj2, p1.cad_obj, p2.cad_obj);
		Point3 pt4 = new Point3(normal2)
		{
			[indexMajorCutPlaneAxis] = 0.0
		};
		pt4.Normalize();
		double num2 = Math.Abs(pt4.Dot(tgDirection));
		// Both midpoints coincide once the bracket has shrunk to tolerance, so p1 is taken as the
		// tangent point.
		if (Point3Extensions.Equal(pt, pt3, 5e-05))
		{
			return p1;
		}
		if (p0.cos_a <= num && num >= p1.cos_a)
		{
			SolvePoint p3 = new SolvePoint
			{
				pnt = pt,
				normal = normal,
				cad_obj = cad_obj,
				cos_a = num
			};
			return SolveTangent(p0, p3, p1, tgDirection, indexMajorCutPlaneAxis, iIteration);
		}
		if (num <= p1.cos_a && p1.cos_a >= num2)
		{
			SolvePoint p4 = new SolvePoint
			{
				pnt = pt,
				normal = normal,
				cad_obj = cad_obj,
				cos_a = num
			};
			SolvePoint p5 = new SolvePoint
			{
				pnt = pt3,
				normal = normal2,
				cad_obj = cad_obj2,
				cos_a = num2
			};
			return SolveTangent(p4, p1, p5, tgDirection, indexMajorCutPlaneAxis, iIteration);
		}
		if (p1.cos_a <= num2 && num2 >= p2.cos_a)
		{
			SolvePoint p6 = new SolvePoint
			{
				pnt = pt3,
				normal = normal2,
				cad_obj = cad_obj2,
				cos_a = num2
			};
			return SolveTangent(p1, p6, p2, tgDirection, indexMajorCutPlaneAxis, iIteration);
		}
		// No candidate is a local maximum, so the search gives up.
		return null;
	}

	/// <summary>
	/// Sets indexStart and indexEnd, vectorRP and the working lists.
	/// </summary>
	private void FindCutSectionRange(bool nearSurface)
	{
		SliceCAD.GetAdjacentRange(runOut, out indexStart, out indexEnd);
		if (nearSurface)
		{
			// With nearSurface, the range becomes the run of same-CADID entries just outside the
			// adjacent range. For start 5 < end 9, it ends at 4 and reaches back while CADID
			// matches index 4's.
			if (indexStart < indexEnd)
			{
				indexEnd = indexStart - 1;
				int i = indexEnd;
				ulong cADID = SliceCAD.m_CutSectionCADObjects[i].CADID;
				do
				{
					i--;
				}
				while (i >= 0 && SliceCAD.m_CutSectionCADObjects[i].CADID == cADID);
				indexStart = i + 1;
			}
			else
			{
				indexStart = indexEnd + 1;
				int j = indexStart;
				ulong cADID2 = SliceCAD.m_CutSectionCADObjects[j].CADID;
				do
				{
					j++;
				}
				while (j < SliceCAD.m_CutSectionPoints.Count && SliceCAD.m_CutSectionCADObjects[j].CADID == cADID2);
				indexEnd = j - 1;
			}
		}
		// Read from the raw SliceCAD lists before the indexes are shifted by the HDML merge below.
		vectorRP = new Point3(SliceCAD.m_CutSectionVectors[indexStart]);
		cutSectionPoints = new List<Point3>();
		cutSectionVectors = new List<Point3>();
		cutSectionCadObjects = new List<ICADObject>();
		bool flag = indexStart > indexEnd;
		for (int k = 0; k < SliceCAD.m_CutSectionPoints.Count; k++)
		{
			// An HDML entry and the one after it become one point at their average, with entry k's
			// vector and object; each index past k drops by one, so start 6 and end 9 with k = 3
			// become 5 and 8.
			if (SliceCAD.m_CutSectionCADObjects[k].FormType == CADFormType.HDML)
			{
				cutSectionPoints.Add((SliceCAD.m_CutSectionPoints[k] + SliceCAD.m_CutSectionPoints[k + 1]) / 2.0);
				cutSectionVectors.Add(SliceCAD.m_CutSectionVectors[k]);
				cutSectionCadObjects.Add(SliceCAD.m_CutSectionCADObjects[k]);
				if (indexStart > k)
				{
					indexStart--;
				}
				if (indexEnd > k)
				{
					indexEnd--;
				}
				k++;
			}
			else
			{
				cutSectionPoints.Add(SliceCAD.m_CutSectionPoints[k]);
				cutSectionVectors.Add(SliceCAD.m_CutSectionVectors[k]);
				cutSectionCadObjects.Add(SliceCAD.m_CutSectionCADObjects[k]);
			}
		}
		// Reversing maps each index to Count minus that index; with Count 10, start 7 and end 3
		// become 3 and 7, so the iterator then runs ascending.
		if (flag)
		{
			cutSectionPoints.Reverse();
			cutSectionVectors.Reverse();
			cutSectionCadObjects.Reverse();
			indexStart = cutSectionPoints.Count - indexStart;
			indexEnd = cutSectionPoints.Count - indexEnd;
		}
	}

	public CalculatePointsReturnCode CalculateTangentAndMidPoints(ref TargetPoint targetMid, ref TargetPoint targetTg2, bool nearSurface = false, bool edgePointForTg = false)
	{
		if (!_preprocessedCutSectionRange)
		{
			FindCutSectionRange(nearSurface);
			_preprocessedCutSectionRange = true;
		}
		SectionIterator sectionIterator = new SectionIterator(indexStart, indexEnd, cutSectionPoints.Count);
		// Tangent direction used when edgePointForTg is set; also rotated after a mid point is
		// found.
		Point3 pt = new Point3(edgePointForTg ? VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(runOut.EdgeVector, runOut.EdgeVector) : VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(vectorRP, vectorRP));
		int majorAxisIndex = VectorMath.GetMajorAxisIndex(SliceCAD.CutPlaneVector);
		// A non-null targetMid on entry selects the mid-point search; a non-null targetTg2 means
		// continue to the tangent after it. Both refs are cleared so a failed search leaves them
		// null.
		SearchState searchState = ((targetMid != null) ? SearchState.MidPoint : SearchState.TgPoint2);
		bool flag = targetTg2 != null;
		targetMid = null;
		targetTg2 = null;
		for (int num = sectionIterator.Start(); sectionIterator.EndCondition(num); num = sectionIterator.Next(num))
		{
			int cad_obj = sectionIterator.Prev(num);
			int cad_obj2 = sectionIterator.Next(num);
			// Where neighbours belong to different CAD objects, an angle between normals wider
			// than CosinusContinuityThreshold marks a crease, and the search stops there.
			if (edgePointForTg && cutSectionCadObjects[cad_obj] != cutSectionCadObjects[cad_obj2])
			{
				Point3 point = new Point3(cutSectionVectors[cad_obj]);
				if (Math.Abs(new Point3(cutSectionVectors[num]).Dot(point)) < SliceCAD.CosinusContinuityThreshold)
				{
					return CalculatePointsReturnCode.ReachedEdge;
				}
			}
			if (searchState == SearchState.TgPoint2)
			{
				Point3 point2 = new Point3(cutSectionVectors[cad_obj]);
				Point3 point3 = new Point3(cutSectionVectors[num]);
				Point3 point4 = new Point3(cutSectionVectors[cad_obj2]);
				// Zeroing the cut plane's major-axis component and renormalising keeps only the
				// in-plane part of each normal.
				point3[majorAxisIndex] = 0.0;
				point3.Normalize();
				point4[majorAxisIndex] = 0.0;
				point4.Normalize();
				point2[majorAxisIndex] = 0.0;
				point2.Normalize();
				Point3 tgDirection = (edgePointForTg ? pt : VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(point3, point3));
				double num2 = Math.Abs(point2.Dot(tgDirection));
				double num3 = Math.Abs(point3.Dot(tgDirection));
				double num4 = Math.Abs(point4.Dot(tgDirection));
				int num5 = Sign(num3 - num2);
				int num6 = Sign(num4 - num3);
				// Differing slope signs mean the middle sample is a local extremum of the
				// alignment score; the 0.5 floor skips extrema of weakly aligned normals.
				if (num5 != num6 && num3 > 0.5)
				{
					SolvePoint solvePoint = SolveTangent(new SolvePoint
					{
						pnt = cutSectionPoints[cad_obj],
						normal = cutSectionVectors[cad_obj],
						cad_obj = cutSectionCadObjects[cad_obj],
						cos_a = num2
					}, new SolvePoint
					{
						pnt = cutSectionPoints[num],
						normal = cutSectionVectors[num],
						cad_obj = cutSectionCadObjects[num],
						cos_a = num3
					}, new SolvePoint
					{
						pnt = cutSectionPoints[cad_obj2],
						normal = cutSectionVectors[cad_obj2],
						cad_obj = cutSectionCadObjects[cad_obj2],
						cos_a = num4
					}, tgDirection, majorAxisIndex, 0);
					if (solvePoint == null)
					{
						return CalculatePointsReturnCode.PointNotFound;
					}
					targetTg2 = new TargetPoint(solvePoint.pnt, solvePoint.normal);
					searchState = SearchState.End;
				}
			}
			else if (searchState == SearchState.MidPoint)
			{
				Point3 point5 = cutSectionVectors[num];
				Point3 point6 = cutSectionVectors[sectionIterator.Next(num)];
				double num7 = point5.Dot(vectorRP);
				double num8 = point6.Dot(vectorRP);
				Trace.WriteLine("CosRP:" + num7);
				// A sign change between this sample and the next brackets the point where the
				// normal turns perpendicular to vectorRP.
				if (Sign(num7) != Sign(num8))
				{
					int index = num;
					int index2 = sectionIterator.Next(num);
					ICADObject iCADObject = cutSectionCadObjects[num];
					Point3 point7 = cutSectionVectors[num];
					SolvePoint solvePoint2 = SolveMidPoint(point7, iCADObject, new SolvePoint
					{
						pnt = cutSectionPoints[index],
						normal = cutSectionVectors[index],
						cad_obj = cutSectionCadObjects[index],
						cos_a = num7
					}, new SolvePoint
					{
						pnt = cutSectionPoints[index2],
						normal = cutSectionVectors[index2],
						cad_obj = cutSectionCadObjects[index2],
						cos_a = num8
					}, vectorRP, 0);
					if (solvePoint2 == null)
					{
						return CalculatePointsReturnCode.PointNotFound;
					}
					targetMid = new TargetPoint(solvePoint2.pnt, solvePoint2.normal);
					if (flag)
					{
						// Crossing with the cut-plane axis turns the direction within the plane
						// before the tangent search continues.
						pt = Point3.CrossProduct(pt, VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(SliceCAD.CutPlaneVector));
					}
					searchState = (flag ? SearchState.TgPoint2 : SearchState.End);
				}
			}
			if (searchState == SearchState.End)
			{
				return CalculatePointsReturnCode.OK;
			}
		}
		return CalculatePointsReturnCode.PointNotFound;
	}

	private static Point3 MiddlePoint(Point3 pt1, Point3 pt2, double ratio = 0.5)
	{
		return pt1 * (1.0 - ratio) + pt2 * ratio;
	}

	/// <summary>
	/// Zero counts as positive; NaN fails the comparison and counts as negative.
	/// </summary>
	private static int Sign(double a)
	{
		if (!(a >= 0.0))
		{
			return -1;
		}
		return 1;
	}
}
