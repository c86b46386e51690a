/*
 * Static helpers for axis-aligned vector work on Point3. They pick the largest or smallest
 * component of a vector, turn an axis into a masked or unit vector, and map a vector to one of six
 * work planes and that plane's 2D axes. They also project points and vectors onto planes and
 * lines. Many helpers go through GetMajorAxis and GetAxisIndex, so the enum order Z, X, Y and its
 * mapping to component indices 2, 0, 1 run through the class.
 */
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Scripting;

using static CytaVik.QuataBex.VectorMath;

namespace CytaVik.QuataBex
{
	public class VectorMath
	{
		/// <summary>
		/// Axis2D enum
		/// </summary>
		public enum Axis2D
		{
			/// <summary>
			/// X
			/// </summary>
			X,
			/// <summary>
			/// Y
			/// </summary>
			Y
		}

		/// <summary>
		/// Sets only the chosen axis component of a fresh Point3 from Coord; any value other than
		/// Z_AXIS or X_AXIS takes the Y branch, so X_AXIS with (3,4,5) copies just the 3.
		/// </summary>
		public static Point3 GetVectorWithCoordinateBasedOnAxis(eAxis eAxis, Point3 Coord)
		{
			Point3 v = new Point3();
			switch (eAxis)
			{
				case eAxis.Z_AXIS:
					v.Z = Coord.Z;
					break;
				case eAxis.X_AXIS:
					v.X = Coord.X;
					break;
				default:
					v.Y = Coord.Y;
					break;
			}

			return v;
		}

		/// <summary>
		/// Sets the chosen component of a fresh Point3 to +1 or -1; a value outside the six cases
		/// leaves it as constructed.
		/// </summary>
		public static Point3 GetVectorBasedOnSignedAxis(eSignedAxis eSignedAxis)
		{
			Point3 v = new Point3();
			switch (eSignedAxis)
			{
				case eSignedAxis.Z_PLUS:
					v.Z = 1;
					break;
				case eSignedAxis.X_PLUS:
					v.X = 1;
					break;
				case eSignedAxis.Y_PLUS:
					v.Y = 1;
                    break;
                case eSignedAxis.Z_MINUS:
                    v.Z = -1;
                    break;
                case eSignedAxis.X_MINUS:
                    v.X = -1;
                    break;
                case eSignedAxis.Y_MINUS:
                    v.Y = -1;
                    break;
            }

			return v;
		}

		/// <summary>
		/// Reads one component; as above, anything other than Z or X reads Y.
		/// </summary>
		public static double GetAxisValue(Point3 i_Coord, eAxis eAxis)
		{
			double v = 0;
			switch (eAxis)
			{
				case eAxis.Z_AXIS:
					v = i_Coord.Z;
					break;
				case eAxis.X_AXIS:
					v = i_Coord.X;
					break;
				default:
					v = i_Coord.Y;
					break;
			}

			return v;
		}

		/// <summary>
		/// The declared order gives underlying values Z=0, X=1, Y=2, which GetAxisIndex turns into
		/// component indices, so reordering changes every index-based result.
		/// </summary>
		public enum eAxis
		{
			Z_AXIS,
			X_AXIS,
			Y_AXIS
		}

		public enum eSignedAxis
		{
			Z_PLUS,
			X_PLUS,
			Y_PLUS,
			Z_MINUS,
			X_MINUS,
			Y_MINUS
		}

		/// <summary>
		/// Masks i_Coord to the axis where i_Vector is largest in magnitude: coord (3,4,5) with
		/// vector (0.1,-0.9,0.2) keeps only the 4 on Y.
		/// </summary>
		public static Point3 GetCoordinateBasedOnMajorAxis(Point3 i_Coord, Point3 i_Vector)
		{
			return VectorMath.GetVectorWithCoordinateBasedOnAxis(GetMajorAxis(i_Vector), i_Coord);
		}

		public static Point3 GetVectorWithCoordinateBasedOnMajorAxis(Point3 i_Coord, Point3 i_Vector)
		{
			Point3 coord = GetCoordinateBasedOnMajorAxis(i_Coord, i_Vector);

			// A single nonzero component normalizes to a unit axis vector carrying that
			// component's sign.
			coord.Normalize();

			return coord;
		}

		public static Point3 GetVectorWithCoordinateBasedOnMajorAxis(Point3 Vector)
		{
			// A coord of (1,1,1) gives the positive unit vector on Vector's major axis whatever
			// Vector's sign: (0,-5,2) gives (0,1,0).
			return GetVectorWithCoordinateBasedOnMajorAxis(new Point3(1, 1, 1), Vector);
		}

		/// <summary>
		/// Masks Coord to Vector's minor axis but, unlike the major variant, does not normalize.
		/// </summary>
		public static Point3 GetVectorWithCoordinateBasedOnMinorAxis(Point3 Coord, Point3 Vector)
		{
			return VectorMath.GetVectorWithCoordinateBasedOnAxis(GetMinorAxis(Vector), Coord);
		}

		public static Point3 GetVectorWithCoordinateBasedOnMinorAxis(Point3 Vector)
		{
			return GetVectorWithCoordinateBasedOnMinorAxis(new Point3(1, 1, 1), Vector);
		}

		/// <summary>
		/// Returns the world axis on which i_Vector has the smallest absolute component, the one
		/// most nearly perpendicular to it; ties go to Z, then X. (0.9,0.1,0.4) gives (0,1,0).
		/// </summary>
		public static Point3 GetClosestWorkPlaneVector(Point3 i_Vector)
		{
			Point3 origVZ = new Point3(0, 0, 1);

			double originalZ = System.Math.Abs(i_Vector.Dot(origVZ));
			Point3 origVY = new Point3(0, 1, 0);

			double originalY = System.Math.Abs(i_Vector.Dot(origVY));
			Point3 origVX = new Point3(1, 0, 0);

			double originalX = System.Math.Abs(i_Vector.Dot(origVX));

			if (originalZ <= originalX && originalZ <= originalY)
			{
				return origVZ;
			}

			else if (originalX <= originalZ && originalX <= originalY)
			{
				return origVX;
			}

			return origVY;
		}

		/// <summary>
		/// The largest absolute component wins, ties favour X and then Y, and Z is the fallback:
		/// (2,-2,1) gives X_AXIS, and so does (0,0,0).
		/// </summary>
		public static eAxis GetMajorAxis(Point3 Vector)
		{
			eAxis majorAxis = eAxis.Z_AXIS;
			if (System.Math.Abs(Vector.X) >= System.Math.Abs(Vector.Y) && System.Math.Abs(Vector.X) >= System.Math.Abs(Vector.Z))
				majorAxis = eAxis.X_AXIS;
			else if (System.Math.Abs(Vector.Y) >= System.Math.Abs(Vector.X) && System.Math.Abs(Vector.Y) >= System.Math.Abs(Vector.Z))
				majorAxis = eAxis.Y_AXIS;

			return majorAxis;
		}

		/// <summary>
		/// Only a strictly smallest X or Y wins; any tie for smallest falls to Z, so (1,1,5) gives
		/// Z_AXIS.
		/// </summary>
		public static eAxis GetMinorAxis(Point3 Vector)
		{
			eAxis minorAxis = eAxis.Z_AXIS;
			if (System.Math.Abs(Vector.X) < System.Math.Abs(Vector.Y) && System.Math.Abs(Vector.X) < System.Math.Abs(Vector.Z))
				minorAxis = eAxis.X_AXIS;
			else if (System.Math.Abs(Vector.Y) < System.Math.Abs(Vector.X) && System.Math.Abs(Vector.Y) < System.Math.Abs(Vector.Z))
				minorAxis = eAxis.Y_AXIS;

			return minorAxis;
		}

		/// <summary>
		/// Uses the same tie rules as GetMajorAxis, then the sign of that component picks PLUS or
		/// MINUS, with zero counting as PLUS.
		/// </summary>
		public static eSignedAxis GetSignedMajorAxis(Point3 Vector)
		{
			if (System.Math.Abs(Vector.X) >= System.Math.Abs(Vector.Y) && System.Math.Abs(Vector.X) >= System.Math.Abs(Vector.Z))
			{
				if (Vector.X >= 0)
				{
					return eSignedAxis.X_PLUS;
				}
				else
				{
					return eSignedAxis.X_MINUS;
				}
			}
			else if (System.Math.Abs(Vector.Y) >= System.Math.Abs(Vector.X) && System.Math.Abs(Vector.Y) >= System.Math.Abs(Vector.Z))
			{
				if (Vector.Y >= 0)
				{
					return eSignedAxis.Y_PLUS;
				}
				else
				{
					return eSignedAxis.Y_MINUS;
				}
			}

			if (Vector.Z >= 0)
			{
				return eSignedAxis.Z_PLUS;
			}
			else
			{
				return eSignedAxis.Z_MINUS;
			}
		}

		/// <summary>
		/// Converts the enum to a Point3 component index: Z_AXIS 0 goes to -1 and then to 2, X_AXIS
		/// 1 to 0, Y_AXIS 2 to 1.
		/// </summary>
		public static int GetAxisIndex(eAxis eAxis)
		{
			int iAxisIndex = (int)eAxis - 1;
			if (iAxisIndex == -1)
				iAxisIndex = 2;

			return iAxisIndex;
		}

		public static int GetMajorAxisIndex(Point3 vector)
		{
			return GetAxisIndex(GetMajorAxis(vector));
		}
		/// <summary>
		/// A nonnegative axisIndex whose magnitude equals the major component's within 1e-9 is
		/// returned instead of the major index: (1,1,0) with axisIndex 1 gives 1, not 0. A negative
		/// axisIndex means no preference.
		/// </summary>
		public static int GetMajorAxisIndex(Point3 vector, int axisIndex)
		{
			int index = GetMajorAxisIndex(vector);

			if (axisIndex >= 0 && index != axisIndex)
			{
				double majorAxisValue = System.Math.Abs(vector[index]);
				double axisIndexValue = System.Math.Abs(vector[axisIndex]);
				return !(System.Math.Abs(majorAxisValue - axisIndexValue) < .000000001) ? index : axisIndex;
			}
			else
			{
				return index;
			}
		}

		public static Transform.WorkPlanes GetWorkplane(Point3 Vector)
		{
			// The -1 start value is overwritten by GetWorkplane.
			int Axis = -1;
			return GetWorkplane(Vector, ref Axis);
		}

		/// <summary>
		/// Axis receives the major component index (0 X, 1 Y, 2 Z), and the incoming value is
		/// ignored. The component's sign, with zero as positive, picks RIGHT or BACK for X, TOP or
		/// BOTTOM for Y, and FRONT or LEFT for Z.
		/// </summary>
		public static Transform.WorkPlanes GetWorkplane(Point3 Vector, ref int Axis)
		{
			Axis = VectorMath.GetMajorAxisIndex(Vector);
			if (Axis == 0)
			{
				if (Vector[Axis] >= 0)
				{
					return Transform.WorkPlanes.RIGHT;
				}
				return Transform.WorkPlanes.BACK;
			}
			else if (Axis == 1)
			{
				if (Vector[Axis] >= 0)
				{
					return Transform.WorkPlanes.TOP;
				}
				return Transform.WorkPlanes.BOTTOM;
			}
			if (Vector[Axis] >= 0)
			{
				return Transform.WorkPlanes.FRONT;
			}
			return Transform.WorkPlanes.LEFT;
		}

		/// <summary>
		/// Zeroes Z for FRONT or LEFT, X for BACK or RIGHT, and Y for TOP or BOTTOM, then
		/// normalizes the rest; any other value only normalizes a copy.
		/// </summary>
		public static Point3 VectorInWorkplane(Transform.WorkPlanes WorkPlane, Point3 Vector)
		{
			Point3 WorkPlaneVector = new Point3(Vector);
			if (WorkPlane == Transform.WorkPlanes.FRONT || WorkPlane == Transform.WorkPlanes.LEFT)
				WorkPlaneVector.Z = 0;
			else if (WorkPlane == Transform.WorkPlanes.BACK || WorkPlane == Transform.WorkPlanes.RIGHT)
				WorkPlaneVector.X = 0;
			else if (WorkPlane == Transform.WorkPlanes.TOP || WorkPlane == Transform.WorkPlanes.BOTTOM)
				WorkPlaneVector.Y = 0;

			WorkPlaneVector.Normalize();

			return WorkPlaneVector;
		}
		/// <summary>
		/// Returns the 2D X or Y direction of the work plane GetWorkplane picks for vector. LEFT,
		/// RIGHT and BOTTOM negate both axes of FRONT, BACK and TOP, and any unlisted plane keeps
		/// the FRONT defaults.
		/// </summary>
		public static Point3 VectorInWorkplane(Axis2D vd, Point3 vector)
		{
			Point3 X2D = new Point3(1, 0, 0);
			Point3 Y2D = new Point3(0, 1, 0);

			Transform.WorkPlanes workplane = VectorMath.GetWorkplane(vector);
			switch (workplane)
			{
				case Transform.WorkPlanes.FRONT:
					X2D = new Point3(1, 0, 0);
					Y2D = new Point3(0, 1, 0);
					break;
				case Transform.WorkPlanes.LEFT:
					X2D = new Point3(-1, 0, 0);
					Y2D = new Point3(0, -1, 0);
					break;
				case Transform.WorkPlanes.BACK:
					X2D = new Point3(0, 0, 1);
					Y2D = new Point3(0, 1, 0);
					break;
				case Transform.WorkPlanes.RIGHT:
					X2D = new Point3(0, 0, -1);
					Y2D = new Point3(0, -1, 0);
					break;
				case Transform.WorkPlanes.TOP:
					X2D = new Point3(1, 0, 0);
					Y2D = new Point3(0, 0, 1);
					break;
				case Transform.WorkPlanes.BOTTOM:
					X2D = new Point3(-1, 0, 0);
					Y2D = new Point3(0, 0, -1);
					break;
			}

			if (vd == Axis2D.X)
				return X2D;
			return Y2D;
		}

		/// <summary>
		/// Uses the same plane choice with a different table: for LEFT, RIGHT and BOTTOM the axes
		/// are permuted rather than negated, so LEFT gives X (0,1,0) and Y (1,0,0).
		/// </summary>
		public static Point3 VectorInWorkplaneOriginal(Axis2D vd, Point3 vector)
		{
			Point3 X2D = new Point3(1, 0, 0);
			Point3 Y2D = new Point3(0, 1, 0);

			Transform.WorkPlanes workplane = VectorMath.GetWorkplane(vector);
			switch (workplane)
			{
				case Transform.WorkPlanes.FRONT:
					X2D = new Point3(1, 0, 0);
					Y2D = new Point3(0, 1, 0);
					break;
				case Transform.WorkPlanes.LEFT:
					X2D = new Point3(0, 1, 0);
					Y2D = new Point3(1, 0, 0);
					break;
				case Transform.WorkPlanes.BACK:
					X2D = new Point3(0, 0, 1);
					Y2D = new Point3(0, 1, 0);
					break;
				case Transform.WorkPlanes.RIGHT:
					X2D = new Point3(0, 1, 0);
					Y2D = new Point3(0, 0, 1);
					break;
				case Transform.WorkPlanes.TOP:
					X2D = new Point3(1, 0, 0);
					Y2D = new Point3(0, 0, 1);
					break;
				case Transform.WorkPlanes.BOTTOM:
					X2D = new Point3(0, 0, 1);
					Y2D = new Point3(1, 0, 0);
					break;
			}

			if (vd == Axis2D.X)
				return X2D;
			return Y2D;
		}

		/// <summary>
		/// Divides by the norm only once, so the result lies on the plane only for a unit
		/// PlaneVector. A plane through (0,0,2) with normal (0,0,1) and the point (1,1,5) give c =
		/// 3 and the result (1,1,2).
		/// </summary>
		public static Point3 ProjectPointOnPlane(Point3 PlaneCoord, Point3 PlaneVector, Point3 Coord)
		{
			double length = PlaneVector.Norm();

			double a = -PlaneCoord.Dot(PlaneVector);
			double c = (Coord.Dot(PlaneVector) + a) / length;
			return new Point3(Coord) - (c * PlaneVector);
		}

		/// <summary>
		/// Gives the foot of the perpendicular only for a unit DirectionLine: point (3,4,0) and a
		/// line through the origin along (1,0,0) give (3,0,0).
		/// </summary>
		public static Point3 ProjectPointOnLine(Point3 CoordPoint, Point3 CoordLine, Point3 DirectionLine)
		{
			double dist = Point3.DotProduct(CoordPoint - CoordLine, DirectionLine);
			return CoordLine + (dist * DirectionLine);
		}

		/// <summary>
		/// Removes the PlaneVector component, assuming a unit PlaneVector: (1,2,3) against (0,0,1)
		/// gives (1,2,0).
		/// </summary>
		public static Point3 ProjectVectorOnPlane(Point3 Vector, Point3 PlaneVector)
		{
			return Vector - Point3.DotProduct(Vector, PlaneVector) * PlaneVector;
		}

		/// <summary>
		/// Component of Vector along ToVector, also assuming unit length.
		/// </summary>
		public static Point3 ProjectVectorOnVector(Point3 Vector, Point3 ToVector)
		{
			return Point3.DotProduct(Vector, ToVector) * ToVector;
		}

		/// <summary>
		/// Maps an axis to its positive-side work plane, the same plane GetWorkplane picks for a
		/// nonnegative component.
		/// </summary>
		public static Transform.WorkPlanes AxisToWorkplane(eAxis Axis)
		{
			if (Axis == eAxis.Z_AXIS)
			{
				return Transform.WorkPlanes.FRONT;
			}
			else if (Axis == eAxis.X_AXIS)
			{
				return Transform.WorkPlanes.RIGHT;
			}

			return Transform.WorkPlanes.TOP;
		}

		/// <summary>
		/// The distance is positive when walking dist along Vector from PointFrom lands within 1e-5
		/// of PointTo, which needs a unit Vector. From (0,0,0) to (0,0,-3) with (0,0,1), the walk
		/// lands at (0,0,3), 6 away, so the result is -3; coincident points give 0.
		/// </summary>
		public static double SignedPointDistance(Point3 PointFrom, Point3 PointTo, Point3 Vector)
		{
			double dist = (PointTo - PointFrom).Norm();
			dist = ((PointFrom + (Vector * dist)) - PointTo).Norm() < 1e-05 ? dist : -dist;
			return dist;
		}

		public static Point3 MajorVectorComponent(Point3 i_Vector)
		{
			return GetVectorWithCoordinateBasedOnMajorAxis(i_Vector);
		}

		/// <summary>
		/// Returns the signed value of the largest-magnitude component: (1,-4,2) gives -4.
		/// </summary>
		public static double MajorVectorComponentValue(Point3 i_Vector)
		{
			int iMajorAxis = VectorMath.GetMajorAxisIndex(i_Vector);
			return i_Vector[iMajorAxis];
		}

		/// <summary>
		/// Zeroes the major component, then returns the signed unit vector along the largest
		/// remaining one: (1,-4,2) becomes (1,0,2) and then (0,0,1).
		/// </summary>
		public static Point3 MiddleVectorComponent(Point3 i_Vector)
		{
			Point3 vector = new Point3(i_Vector);

			int iMajorAxis = VectorMath.GetMajorAxisIndex(vector);
			vector[iMajorAxis] = 0;

			return VectorMath.GetVectorWithCoordinateBasedOnMajorAxis(vector, vector);
		}
	}
}
