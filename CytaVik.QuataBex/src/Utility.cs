/*
 * Collects geometry helpers, a wrapping list, an application settings object with its XML
 * persistence, a snapshot and restore helper for command data, and small extension methods. The
 * geometry routines are static functions on Point3 values, except RotationAround3DAxis, whose
 * matrices are static fields that each Rotate call overwrites. AppSettings carries DefaultValue
 * attributes that LoadXmlDefaults copies into a fresh instance when XmlPersistence.Read gets no
 * default delegate; a settings file that exists and parses then replaces that instance.
 * StorageActuals must Save before it can Restore, and both walk the same keys through one shared
 * routine. MirrorFeatureAngles uses FlipBoolean to reverse an arc's direction before it reflects
 * the start angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using CommandData = CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Every member is static; the boolean intersection routines report failure by returning false
    /// with null or untouched outputs, not by throwing.
    /// </summary>
    public class GeometryUtil
    {
        #region API functions
        /// <summary>
        /// Absolute tolerance for Intersect2DLines: a determinant at or below it counts as
        /// parallel, and result coordinates within it are snapped to exactly zero.
        /// </summary>
        internal const double chk = 1e-08;

        /// <summary>
        /// Calculates the intersection between a line and a plane.
        /// </summary>
        /// <param name="planePt">Any point belonging to the plane.</param>
        /// <param name="planeN">A normal of the plane.</param>
        /// <param name="linePt">Any point belonging to the line.</param>
        /// <param name="lineN">Line direction.</param>
        /// <returns>intersection point</returns>
        public static Point3 IntersectLinePlane(Point3 planePt, Point3 planeN, Point3 linePt, Point3 lineN)
        {
            // Solves n·(L + t·d − P) = 0 for t, which gives t = n·(P − L) / n·d. Example: a plane
            // through (0,0,5) with normal (0,0,1) and a line from the origin along (0,0,2) give t
            // = 5/2 = 2.5 and the point (0,0,5). The caller must supply a line that is not
            // parallel to the plane, because n·d is the divisor.
            var parameter = Point3.DotProduct(planeN, planePt - linePt)/Point3.DotProduct(planeN, lineN);
            return new Point3(linePt + parameter*lineN);
        }

        /// <summary>
        ///  Intersects an infinite plane with a finite line segment.
        /// </summary>
        /// <param name="planeAnchor"></param>
        /// <param name="planeVector"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="pointOnLineSegment"></param>
        /// <param name="parameter"></param>
        /// <returns>False if there is no intersection, and true otherwise.</returns>
        public static bool IntersectPlaneWithLineSegment(Point3 planeAnchor, Point3 planeVector, Point3 point1, Point3 point2,
                                                         ref Point3 pointOnLineSegment, ref double parameter)
        {
            // Calculate the vector from the start to the end of the line segment.
            Point3 lineSegmentVector = point2 - point1;


            // temp = n·(p2 − p1) is the denominator of the intersection parameter. A magnitude
            // below DBL_EPSILON means the segment is parallel to the plane, and no parameter is
            // computed, so both ref outputs keep their incoming values.
            double temp = Point3.DotProduct(planeVector, lineSegmentVector);
            if (Math.Abs(temp) < DBL_EPSILON)
            {
                // Line segment is parallel to plane
                // No intersection!
                return false;
            }

            // All right! Lets calculate the intersection between the plane and the line segment
            // parameter = ((A ⋅ Va + B ⋅ Vb + C ⋅ Vc) / Temp) - (A ⋅ X1 + B ⋅ Y1 + C ⋅ Z1) / Temp
            // A ⋅ X1 + B ⋅ Y1 + C ⋅ Z1 = the dot product of the plane vector with the line start
            parameter = (Point3.DotProduct(planeVector, planeAnchor) - Point3.DotProduct(planeVector, point1))/temp;

            // The parameter is a normalized value from 0.0 - 1.0 representing the point where the plane
            // intersects the line. 
            if ((parameter >= 0) && (parameter <= 1))
                // The line was between the two points
                pointOnLineSegment = point1 + lineSegmentVector*parameter;

            // Returns true whenever the segment is not parallel, even when parameter falls outside
            // 0..1. In that case only parameter is written and pointOnLineSegment keeps the
            // caller's value, so callers must test parameter themselves. Example: anchor (0,0,1),
            // normal (0,0,1) and points (0,0,0) and (0,0,4) give temp 4, parameter 0.25 and the
            // point (0,0,1). With point2 at (0,0,0.5), the parameter is 1/0.5 = 2 and no point is
            // set.
            return true;
        }

        /// <summary>
        /// Determines squared distance between two points
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static double GetDistanceSquared(Point3 p1, Point3 p2)
        {
            // Squares the Euclidean length of the difference, so (0,0,0) and (3,4,0) give 25; the
            // result suits comparison against a squared threshold.
            var norm = (p1 - p2).Norm();
            return norm*norm; // removed sqrt intentionally!
        }


        /// <summary>
        /// Calculates intersection point between two given straight lines.
        /// </summary>
        /// <param name="a1">The first point of the first line passed for intersection calculation. </param>
        /// <param name="a2">The second point of the first line passed for intersection calculation. </param>
        /// <param name="b1">The first point of the second line passed for intersection calculation. </param>
        /// <param name="b2">The second point of the second line passed for intersection calculation. </param>
        /// <param name="ip">Out parameter, contains intersection point (if exists).</param>
        /// <returns>Resulting boolean - is intersection exists.</returns>
        public static bool IntersectLineLine3D(Point3 a1, Point3 a2, Point3 b1, Point3 b2, out Point3 ip)
        {
          
            // ip starts null, so every false return leaves it null; it is assigned only when the
            // parameter along the first line is in range.
            ip = null;
            Point3 a = a2 - a1;
            Point3 b = b2 - b1;
            // c runs from the start of the first line to the start of the second; it feeds both
            // the coplanarity test and the solve for s.
            Point3 c = b1 - a1;
      
            // Scalar triple product c·(a×b); over |a×b| it is the distance between the lines. Lines
            // more than 1e-6 apart are skew and rejected before solving; round-off stays below that.
            if (Math.Abs(Point3.DotProduct(c, Point3.CrossProduct(a, b))) > 1e-6 * Point3.CrossProduct(a, b).Norm())
            {
                return false; // Lines are not coplanar
            }
            // s is the parameter along a from a1. Crossing a1 + s·a = b1 + t·b with b and dotting
            // with a×b gives s = ((c×b)·(a×b)) / |a×b|². For exactly parallel lines, a×b is zero,
            // the coplanarity test passes, s becomes NaN, and both range comparisons below are
            // false, so the method returns false.
            double s = Point3.DotProduct(Point3.CrossProduct(c, b), Point3.CrossProduct(a, b)) / Point3.CrossProduct(a, b).NormSquared();

            // Only s is tested, so the point must lie between a1 and a2 but may lie anywhere along
            // the second line, including beyond b1 or b2.
            if (s >= 0 && s <= 1)
            {
                // Example: a1 (0,0,0), a2 (2,0,0), b1 (1,−1,0) and b2 (1,1,0) give a×b = (0,0,4),
                // c×b = (0,0,2), s = 8/16 = 0.5 and ip (1,0,0).
                ip = new Point3(a1 + a * s);
                return true;
            }
            else
            {
                return false; // Lines are not intersected
            }
        }

        /// <summary>
        /// IntersectPlanePlane() tests whether two planes intersect.
        /// </summary>
        /// <example>IntersectPlanePlane(pt1, n1, pt2, n2);
        /// </example>
        /// <param name="pt1">Point in the first plane.</param>
        /// <param name="n1">Normal vector to the first plane.</param>
        /// <param name="pt2">Point in the second plane.</param>
        /// <param name="n2">Normal vector to the second plane.</param>
        /// <returns>Returns true when the planes intersect.</returns>
        internal static double eps = 2.22045e-16;
        /// <summary>
        /// Tolerance used by IntersectPlaneWithLineSegment.
        /// </summary>
        internal static double DBL_EPSILON = 2.22045e-16;
        /// <summary>
        /// Writes each plane as n·x = d, taking d from its point. It then finds one point on the
        /// common line by setting one coordinate to zero and solving the remaining 2×2 system by
        /// Cramer's rule. The coordinate dropped is the one whose determinant has the largest
        /// magnitude, which keeps the division as well conditioned as possible; on ties, x is
        /// preferred over y and y over z. Both outputs are null when every determinant is within
        /// eps.
        /// </summary>
        public static bool IntersectPlanePlane(Point3 pt1, Point3 n1,
                                             Point3 pt2, Point3 n2, out Point3 pt, out Point3 n)
        {
            var n1_x = n1.X;
            var n1_y = n1.Y;
            var n1_z = n1.Z;
            //compute D value
            var d1 = pt1.X*n1.X + pt1.Y*n1.Y + pt1.Z*n1.Z;
            var n2_x = n2.X;
            var n2_y = n2.Y;
            var n2_z = n2.Z;
            //compute D value
            var d2 = pt2.X*n2.X + pt2.Y*n2.Y + pt2.Z*n2.Z;

            // These three values are the x component, the negated y component and the z component
            // of n2 × n1. Up to sign, each is the determinant of the 2×2 system left when x, y or
            // z is fixed at zero; all three vanish only when the normals are parallel.
            var rAx = n2_y*n1_z - n2_z*n1_y;
            var rBy = n2_x*n1_z - n2_z*n1_x;
            var rCz = n2_x*n1_y - n2_y*n1_x;
            // now Cramer's rule
            double rx, ry, rz;

            // compute max determinant
            if (Math.Abs(rAx) > eps && Math.Abs(rAx) >= Math.Abs(rBy) && Math.Abs(rAx) >= Math.Abs(rCz))
            {
                var r_det = rAx;
                rx = 0.0;
                // With x = 0 the system is n1y·y + n1z·z = d1 and n2y·y + n2z·z = d2. These lines
                // are its Cramer solutions, with both numerators and the determinant negated.
                ry = (n1_z*d2 - n2_z*d1)/r_det;
                rz = (-n1_y*d2 + n2_y*d1)/r_det;
            }
            else if (Math.Abs(rBy) > eps && Math.Abs(rBy) >= Math.Abs(rCz))
            {
                // Fixes y = 0 and solves for x and z.
                var r_det = rBy;
                // Example: plane z = 0 (normal (0,0,1), d1 = 0) and plane x = 3 (normal (1,0,0),
                // d2 = 3) give rAx 0, rBy 1 and rCz 0. This branch runs and yields x = 3, z = 0,
                // the point (3,0,0).
                ry = 0.0;
                rx = (n1_z*d2 - n2_z*d1)/r_det;
                rz = (-n1_x*d2 + n2_x*d1)/r_det;
            }
            else if (Math.Abs(rCz) > eps)
            {
                // Fixes z = 0 and solves for x and y.
                var r_det = rCz;
                rz = 0.0;
                rx = (n1_y*d2 - n2_y*d1)/r_det;
                ry = (-n1_x*d2 + n2_x*d1)/r_det;
            }
            else
            {
                // Parallel or coincident planes reach here; both outputs are set to null because
                // out parameters must be assigned before returning.
                pt = null;
                n = null;
                return false; // two planes do not intersect
            }

            pt = new Point3(rx, ry, rz);
            // The line direction is n1 × n2 and is not normalized: its length is |n1||n2| times
            // the sine of the angle between the planes. In the example above it is (0,1,0), so the
            // line runs along y through (3,0,0).
            n = Point3.CrossProduct(n1, n2);
            return true;
        }

        /// <summary>
        /// Calculates intersection point between two given straight lines in 2D plane.
        /// </summary>
        /// <param name="first_line_xyz"># The first point of the first line passed for intersection calculation.</param>
        /// <param name="first_line_vec"># The second point of the first line passed for intersection calculation</param>
        /// <param name="sec_line_xyz"># The first point of the second line passed for intersection calculation.</param>
        /// <param name="sec_line_vec"># The second point of the second line passed for intersection calculation.</param>
        /// <param name="int_point">Out parameter, contains intersection point (if exists).</param>
        /// <param name="int_vector">Out parameter, contains intersection vector (if exists).</param>
        /// <returns> Bolean value that determines whether there is intersection point or not. </returns>
        public static bool Intersect2DLines(Point3 first_line_xyz, Point3 first_line_vec, Point3 sec_line_xyz,
                                            Point3 sec_line_vec,
                                            out Point3 int_point, out Point3 int_vector)
        {
            // Only indices 0 and 1 are read and written. The lines are therefore treated as
            // projected onto the XY plane, the second and fourth arguments act as directions, and
            // the result's third coordinate stays 0 from this constructor.
            int_point = new Point3(0, 0, 0);
            double delta;
            double t;
            double temp;

            // delta is the 2×2 determinant of the two directions. At or below chk in magnitude,
            // the lines count as parallel (collinear included) and both outputs become null.
            delta = (sec_line_vec[0]*first_line_vec[1] - first_line_vec[0]*sec_line_vec[1]);
            if (Math.Abs(delta) <= chk)
            {
                int_point = int_vector = null;
                return false; // Lines are parallel
            }

            // temp and temp1 are the x and y offsets from the first line's point to the second
            // line's point.
            temp = sec_line_xyz[0] - first_line_xyz[0];
            var temp1 = sec_line_xyz[1] - first_line_xyz[1];
            // The determinant is replaced by its reciprocal so the solve below multiplies instead
            // of dividing.
            delta = 1.0/delta;

            // t is the parameter along the first line where it meets the second. Example: a first
            // line at (0,0,0) along (1,0,0) and a second at (2,−1,0) along (0,1,0) give delta −1
            // and offsets 2 and −1. Then t = (0·−1 − 1·2)·−1 = 2, which gives (2,0,0).
            t = (sec_line_vec[0]*temp1 - sec_line_vec[1]*temp)*delta;
            int_point[0] = first_line_xyz[0] + first_line_vec[0]*t;
            int_point[1] = first_line_xyz[1] + first_line_vec[1]*t;

            // chk intersection point
            if (Math.Abs(int_point[0]) <= chk)
            {
                // Coordinates within chk of zero are snapped to exactly zero, which removes
                // round-off residue such as 1e−12 from results that lie on an axis.
                int_point[0] = 0;
            }

            if (Math.Abs(int_point[1]) <= chk)
            {
                int_point[1] = 0;
            }

            // int_vector is the full 3D cross product of the directions. When both directions have
            // zero z, it is (0,0,f.x·s.y − f.y·s.x), the negation of the determinant first
            // computed above.
            int_vector = Point3.CrossProduct(first_line_vec, sec_line_vec);

            return true;
        }

        /// <summary>
        /// Projects a point onto a plane.
        /// </summary>
        /// <param name="Point">Projecting point.</param>
        /// <param name="Vector">Projecting vector.</param>
        /// <param name="PlanePoint">Point belonging to the plane.</param>
        /// <param name="PlaneVector">The normal of the plane.</param>
        public static void ProjectOnPlane(ref Point3 Point, ref Point3 Vector, Point3 PlanePoint, Point3 PlaneVector)
        {
            // Both ref arguments are overwritten in place. The point goes into the frame this
            // Transform builds from the plane normal and point, loses its third local coordinate,
            // and is mapped back. The direction makes the same round trip, using the Rotation
            // option instead of option 0.
            var transform = new Transform(PlaneVector, PlanePoint, Transform.WorkPlanes.XY);
            transform.TransformPointForward(0, Point, ref Point);
            Point[2] = 0;
            transform.TransformPointBack(0, Point, ref Point);

            transform.TransformPointForward(Transform.TransformOptions.Rotation, Vector, ref Vector);
            Vector[2] = 0;
            transform.TransformPointBack(Transform.TransformOptions.Rotation, Vector, ref Vector);
            // Zeroing one component generally shortens the direction, so it is normalized again
            // before being handed back.
            Vector.Normalize();
        }

        /// <summary>
        ///  Projects a point onto a line.
        /// </summary>
        /// <param name="point">Projected point</param>
        /// <param name="lineCenter">Center point of the line.</param>
        /// <param name="lineVector">Vector pointing to the positive direction of the line.</param>
        public static Point3 DropPointOnLine(Point3 point, Point3 lineCenter, Point3 lineVector)
        {
            var ret = new Point3();
            // Uses the same round trip as ProjectOnPlane, but with the line's vector as the
            // Transform's normal: the first two local coordinates are zeroed and only the third
            // survives. The result goes into a new Point3 rather than into the argument.
            var transform = new Transform(lineVector, lineCenter, Transform.WorkPlanes.XY);
            transform.TransformPointForward(Transform.TransformOptions.X | Transform.TransformOptions.Y, point, ref ret);
            ret[0] = 0;
            ret[1] = 0;
            transform.TransformPointBack(Transform.TransformOptions.X | Transform.TransformOptions.Y, ret, ref ret);
            return ret;
        }

        #endregion
    }

    /// <summary>
    /// Represents a circular list of elements.
    /// </summary>
    /// <typeparam name="TYPE">Type of elements.</typeparam>
    class ListCircular<TYPE> : ICloneable
    {
        /// <summary>
        /// Internal list.
        /// </summary>
        protected List<TYPE> List { get; set; }

        #region CTOR

        /// <summary>
        /// Starts with an empty list; the indexer needs at least one element before use.
        /// </summary>
        public ListCircular()
        {
            List = new List<TYPE>();
        }
        /// <summary>
        /// Copies the element references into a new list, so the two circular lists can grow or
        /// shrink independently while still sharing any reference-type elements.
        /// </summary>
        protected ListCircular(ListCircular<TYPE> copy)
        {
            List = new List<TYPE>(copy.List);
        }
        #endregion

        /// <summary>
        /// Produces the same shallow copy as the protected copy constructor, through an object
        /// initializer on the public constructor.
        /// </summary>
        public object Clone()
        {
            return new ListCircular<TYPE> { List = new List<TYPE>(List) };
        }

        #region Operator []

        /// <summary>
        /// Wraps any index into range: a negative index has Count added until it is non-negative,
        /// then the remainder by Count is taken. With Count 5, index −7 becomes −2 and then 3, and
        /// index 12 becomes 2.
        /// </summary>
        public TYPE this[int index]
        {
            get
            {
                // Count must be positive. With an empty list, a negative index keeps adding zero
                // and never leaves this loop, and a non-negative index makes % throw
                // DivideByZeroException.
                while (index < 0)
                    index += Count;
                index %= Count;
                return List[index];
            }
            set
            {
                while (index < 0)
                    index += Count;
                index %= Count;
                List[index] = value;
            }
        }
        #endregion
        #region Operaions
        /// <summary>
        /// Adopts the caller's list without copying, so later changes through either reference are
        /// seen by both.
        /// </summary>
        public void Set(List<TYPE> l)
        {
            List = l;
        }
        #endregion
        #region Properties
        public int Count
        {
            get { return List.Count; }
        }
        #endregion

        /// <summary>
        /// Exposes the backing list itself, shared the same way as with Set; indexing through Raw
        /// does not wrap.
        /// </summary>
        public List<TYPE> Raw
        {
            get { return List; }
            set { List = value; }
        }

        public void Clear()
        {
            List.Clear();
        }
    }

    /// <summary>
    /// Each property's DefaultValue attribute is what LoadXmlDefaults assigns before any settings
    /// file is read. Browsable(false) hides a property from a property grid, and Description
    /// supplies the text shown for the visible ones.
    /// </summary>
    [XmlRoot("AppSettings")]
    public class AppSettings : ICADSettings
    {
        #region Hidden Properties

        [XmlElement(ElementName = "Version", DataType = "long", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(false)]
        public long Version { get; set; }

        [XmlElement(ElementName = "DualArmExecution", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Browsable(false)]
        public bool DualArmExecution { get; set; }
        #endregion
        #region ImageFeatureDialogSettings
        [XmlElement(ElementName = "VWDialogPositionPersistence", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("It sets dialog to have persistent position on the screen(s)")]

        public bool VWDialogPositionPersistence { get; set; }


        [XmlElement(ElementName = "CADToleranceForFindNearestCADObject", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(10d)]
        [System.ComponentModel.Description("Tolerance for finding nearest CAD object")]
        public double CADToleranceForFindNearestCADObject { get; set; }


        [XmlElement(ElementName = "CADSelectPointsInCurveMode", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Select only points in curve mode")]
        public bool CADSelectPointsInCurveMode { get; set; }


        [XmlElement(ElementName = "SliceCADProjectPoints", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("If false CAD manager can improve slicing performance by delayed projecting of slice CAD points")]
        public bool SliceCADProjectPoints { get; set; }


        [XmlElement(ElementName = "SliceCADDbg", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Visual debugging of the slice cad - it shows arrown for all points with detailed information in labels")]
        public bool SliceCADDbg { get; set; }

        
        [XmlElement(ElementName = "SliceCADToleranceMergingPolylines", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0d)]
        [System.ComponentModel.Description("Tolerance in merging consecutives polylines during the CAD Slice")]
        public double SliceCADToleranceMergingPolylines { get; set; }


        [XmlElement(ElementName = "UpdateCommentMP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Enabling/disabling MP <ID> the first comment")]
        public bool UpdateCommentMP { get; set; }

        [XmlElement(ElementName = "LoggingDefaultParametersViewModels", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Low level debugging of feature default values in dialog")]
        public bool LoggingDefaultParametersViewModels { get; set; }


        [XmlElement(ElementName = "MainWindowPlacement", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
        public string MainWindowPlacement { get; set; }

        [XmlElement(ElementName = "DefaultValviviaMP", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("PerimeterPoint")]
        [System.ComponentModel.Browsable(false)]
        public string DefaultValviviaMP { get; set; }

        [XmlElement(ElementName = "DefaultVWMP", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("RALBERO")]
        [System.ComponentModel.Browsable(false)]
        public string DefaultVWMP { get; set; }

        #endregion
        #region Naming Convention
        [XmlElement(ElementName = "NamingRuleType", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.Browsable(false)]
        public int NamingRuleType { get; set; }

        [XmlElement(ElementName = "NamingRuleMeasurementType", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("M")]
        [System.ComponentModel.Browsable(false)]
        public string NamingRuleMeasurementType { get; set; }

        [XmlElement(ElementName = "NamingRuleAssemblyID", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("XYZ")]
        [System.ComponentModel.Browsable(false)]
        public string NamingRuleAssemblyID { get; set; }

        [XmlElement(ElementName = "NamingRuleAlignmentType", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        [System.ComponentModel.Browsable(false)]
        public string NamingRuleAlignmentType { get; set; }

        [XmlElement(ElementName = "NamingRuleAreaCode", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        [System.ComponentModel.Browsable(false)]
        public string NamingRuleAreaCode { get; set; }

        [XmlElement(ElementName = "NamingRulePrefixId", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
        public string NamingRulePrefixId { get; set; }

        [XmlElement(ElementName = "NamingRulePostfixId", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(false)]
        public string NamingRulePostfixId { get; set; }

        #endregion

        [XmlElement(ElementName = "EnableLoggingOpticalMeasurement", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Low level debugging of execution of optical features")]
        public bool EnableLoggingOpticalMeasurement { get; set; }


        [XmlElement(ElementName = "LoggingOpticalMeasurementPath", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Path to the folder in which the log files will be created")]
        public string LoggingOpticalMeasurementPath { get; set; }

        #region MP Visualization Properties
        [XmlElement(ElementName = "DrawingPointSize", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1d)]
        [System.ComponentModel.Description("Diameter of the Point Sphere drawn in the Graphic Window")]
        public double DrawingPointSize { get; set; }


        [XmlElement(ElementName = "DrawingArrowLength", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(10d)]
        [System.ComponentModel.Description("Length of the Point Arrow drawn in the Graphic Window")]
        public double DrawingArrowLength { get; set; }
        #endregion

        #region Naming Convention Properties
        [XmlElement(ElementName = "Use2018NamingConvention", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Use 2018 naming convention (CK,DK,EK,GK,HK,IK) vs 2014 (CD,DI,EI,GD,HD,II) ")]
        public bool Use2018NamingConvention { get; set; }
        #endregion

        [XmlElement(ElementName = "CylinderSubsampleMethod", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("Subsample method the optical cylinder fit passes to the shape fitting")]
        public int CylinderSubsampleMethod { get; set; }
    } //~ AppSettings

    /// <summary>
    /// Represents successful/unsuccessful operation, with any additional information
    /// </summary>
    public class ReturnCode
    {
        public ReturnCode(bool Successful, string Information)
        {
            this.Successful = Successful;
            this.Information = Information;
        }
        /// <summary>
        /// Leaves Information null, so readers should not assume a message is present.
        /// </summary>
        public ReturnCode(bool Successful)
        {
            this.Successful = Successful;
        }

        public bool Successful { get; set; }
        public string Information { get; set; }
    }

    /// <summary>
    /// This class stores and loads back previous values of the actuals
    /// </summary>
    /// <remarks>
    /// The MoveAndAutoMeasurePart command does the following:
    /// The original actuals to be measured are saved 
    /// Actuals are replaced by the defaults and the feature instructions are being run
    /// The original actuals are then restored
    /// Reason for doing this is for the case when the command itself takes Mps as input (and not Features)
    /// </remarks>
    public class StorageActuals
    {
        #region CTOR
        /// <summary>
        /// Only stores the command; Save must run before Restore, because Data stays null until
        /// then.
        /// </summary>
        public StorageActuals(IQuataBex Command)
        {
            this.Command = Command;
        }
        #endregion
        /// <summary>
        /// Lets DoAll walk one list of keys for both saving and restoring, so the two always touch
        /// the same entries.
        /// </summary>
        private delegate void DoObject(string key);
        private IQuataBex Command { get; set; }
        /// <summary>
        /// Maps data-dictionary keys to the values read at the last Save.
        /// </summary>
        private Dictionary<string, object> Data { get; set; }

        private void SaveObject(string key)
        {
            // A null key means the point has no such entry, so it is skipped.
            if (key == null)
                return;
            // A key met twice, whether from a repeated call or from two points sharing it, is
            // overwritten and the last value read wins. Nothing changes between reads within one
            // Save, so the values agree.
            if (Data.ContainsKey(key))
                Data[key] = ((CommandData.IDataDictionary)Command).Get(key);
            else
                Data.Add(key, ((CommandData.IDataDictionary)Command).Get(key));
        }

        /// <summary>
        /// Writes back the value captured for the key. A key missing from Data makes the indexer
        /// throw KeyNotFoundException, so the command's points must carry the same keys they had at
        /// Save.
        /// </summary>
        private void RestoreObject(string key)
        {
            if (key == null)
                return;
            ((CommandData.IDataDictionary)Command).Set(key, Data[key]);
        }

        /// <summary>
        /// Applies Do to the coordinate and vector keys every point has, then to the extra keys of
        /// each recognised shape. The type checks are independent ifs, so a point matching several
        /// types has every matching set handled.
        /// </summary>
        private void DoAll(BasicPointInfo point, DoObject Do)
        {
            Do(point.MeasCoord);
            Do(point.MeasVector);
            Do(point.MeasCoord);
            Do(point.MeasVector);

            if (point is CircleInfo)
            {
                var pt = point as CircleInfo;
                Do(pt.MeasDiameter);
            }

            if (point is RoundSlotInfo)
            {
                var pt = point as RoundSlotInfo;
                Do(pt.MeasAxisVector);
                Do(pt.MeasWidth);
                Do(pt.MeasLength);
            }

            if (point is SquareSlotInfo)
            {
                var pt = point as SquareSlotInfo;
                Do(pt.MeasAxisVector);
                Do(pt.MeasWidth);
                Do(pt.MeasLength);
            }
            if (point is PolygonInfo)
            {
                var pt = point as PolygonInfo;
                Do(pt.MeasDiameter);
            }
            if (point is LineInfo)
            {
                var pt = point as LineInfo;
                Do(pt.MeasSurfaceVector);
            }
        }

        public void Save()
        {
            // Each Save starts a fresh dictionary, discarding any earlier snapshot.
            Data = new Dictionary<string, object>();
            // Only items that are BasicPointInfo are captured; other internal data types are left
            // out of the snapshot.
            foreach (var dt in Command.InternalDatatypes)
            {
                if (dt is BasicPointInfo)
                    DoAll((BasicPointInfo)dt, SaveObject);
            }
        }

        /// <summary>
        /// Walks the command's current InternalDatatypes, so a point added after Save has keys with
        /// nothing stored, and RestoreObject throws for it.
        /// </summary>
        public void Restore()
        {
            foreach (var dt in Command.InternalDatatypes)
            {
                if (dt is BasicPointInfo)
                    DoAll((BasicPointInfo)dt, RestoreObject);
            }
        }

    }
    /*
     * Function to rotate a 3D vector around 3D axis
     * 
     */
    public class RotationAround3DAxis
    {
        /// <summary>
        /// The three matrices are static fields shared by every call. Rotate fills inputMatrix,
        /// allocates outputMatrix, rewrites rotationMatrix and then multiplies, so each call
        /// replaces what the previous one left.
        /// </summary>
        static double[,] rotationMatrix = new double[4, 4];
        static double[,] inputMatrix;
        static double[,] outputMatrix;
        /// <summary>
        /// Multiplies the 4×4 rotation matrix by the 4×1 input column; the c loop runs once because
        /// the input has a single column.
        /// </summary>
        private static void multiply()
        {

            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 1; c++)
                {
                    outputMatrix[r, c] = 0;
                    for (int k = 0; k < 4; k++)
                        outputMatrix[r, c] += rotationMatrix[r, k] * inputMatrix[k, c];
                }

            return;
        }

        /// <summary>
        /// Builds the homogeneous rotation by angle radians about the axis (u, v, w) with
        /// Rodrigues' formula. It divides by the squared length and its square root, so the axis
        /// need not be unit length; a zero axis divides by zero. The last row and column hold no
        /// translation, which keeps the fourth coordinate 1.
        /// </summary>
        private static void setup(double angle, double u, double v, double w)
        {
            double u2 = u * u;
            double v2 = v * v;
            double w2 = w * w;
            double u2plusv2plusw2 = u2 + v2 + w2;
            rotationMatrix[0, 0] = (u2 + (v2 + w2) * Math.Cos(angle)) / u2plusv2plusw2;
            rotationMatrix[0, 1] = (u * v * (1 - Math.Cos(angle)) - w * Math.Sqrt(u2plusv2plusw2) * Math.Sin(angle)) / u2plusv2plusw2;
            rotationMatrix[0, 2] = (u * w * (1 - Math.Cos(angle)) + v * Math.Sqrt(u2plusv2plusw2) * Math.Sin(angle)) / u2plusv2plusw2;
            rotationMatrix[0, 3] = 0;

            rotationMatrix[1, 0] = (u * v * (1 - Math.Cos(angle)) + w * Math.Sqrt(u2plusv2plusw2) * Math.Sin(angle)) / u2plusv2plusw2;
            rotationMatrix[1, 1] = (v2 + (u2 + w2) * Math.Cos(angle)) / u2plusv2plusw2;
            rotationMatrix[1, 2] = (v * w * (1 - Math.Cos(angle)) - u * Math.Sqrt(u2plusv2plusw2) * Math.Sin(angle)) / u2plusv2plusw2;
            rotationMatrix[1, 3] = 0;

            rotationMatrix[2, 0] = (u * w * (1 - Math.Cos(angle)) - v * Math.Sqrt(u2plusv2plusw2) * Math.Sin(angle)) / u2plusv2plusw2;
            rotationMatrix[2, 1] = (v * w * (1 - Math.Cos(angle)) + u * Math.Sqrt(u2plusv2plusw2) * Math.Sin(angle)) / u2plusv2plusw2;
            rotationMatrix[2, 2] = (w2 + (u2 + v2) * Math.Cos(angle)) / u2plusv2plusw2;
            rotationMatrix[2, 3] = 0;

            rotationMatrix[3, 0] = 0;
            rotationMatrix[3, 1] = 0;
            rotationMatrix[3, 2] = 0;
            rotationMatrix[3, 3] = 1;
        }

        /// <summary>
        /// Angle is in radians, as Math.Cos and Math.Sin expect, and a positive angle turns
        /// counterclockwise when viewed from the tip of the axis. Example: angle π/2 about (0,0,2)
        /// gives squared length 4 and root 2. The top-left block becomes [[0,−1],[1,0]], so (1,0,0)
        /// maps to (0,1,0).
        /// </summary>
        public static Point3 Rotate(double Angle, Point3 Axis, Point3 Vector)
        {
            // The vector is written as a homogeneous column with 1 in the fourth place; only the
            // first three rows of the product are returned.
            inputMatrix = new double[,]{ 
                { Vector.X},
                 { Vector.Y},
                 { Vector.Z},
                 {1}};

            outputMatrix = new double[4, 1];

            setup(Angle, Axis.X, Axis.Y, Axis.Z);

            multiply();
            return new Point3(outputMatrix[0, 0], outputMatrix[1, 0], outputMatrix[2, 0]);

        }
    }
    public static class XmlDefaultLoad
    {
        /// <summary>
        /// Reads every public property of the object's runtime type and, for each one carrying a
        /// DefaultValueAttribute, writes that attribute's value through reflection. Any exception
        /// for a single property, such as a value of the wrong type or a missing setter, is caught
        /// and ignored. That property keeps whatever it held and the loop moves on.
        /// </summary>
        public static void LoadXmlDefaults(this Object myClass)
        {
            var myProperties = myClass.GetType().GetProperties();
            foreach (var myProperty in myProperties)
            {
                var attributes = myProperty.GetCustomAttributes(true);
                foreach (var attr in attributes)
                {
                    if (attr is System.ComponentModel.DefaultValueAttribute)
                    {
                        var attrDefault = (System.ComponentModel.DefaultValueAttribute)attr;
                        try
                        {
                            if (myProperty.PropertyType.IsArray)
                            {
                                myProperty.SetValue(myClass, null, (object[])attrDefault.Value);
                            }
                            else
                            {
                                myProperty.SetValue(myClass, attrDefault.Value, null);
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Saves and loads TYPE with DataContractSerializer. Read needs a public parameterless
    /// constructor, because it creates the instance through Activator.CreateInstance.
    /// </summary>
    public class XmlPersistence<TYPE>
    {
        /// <summary>
        /// Lets a caller supply its own default initialisation in place of the attribute-driven
        /// LoadXmlDefaults.
        /// </summary>
        public delegate void SetDefaultDelegate(TYPE t);
        public static void Write(string SettingsFilename, TYPE settings)
        {
            // FileMode.Create truncates an existing file or makes a new one before serializing.
            // Errors while opening the file are outside the try, so they reach the caller.
            using (System.IO.FileStream writer = new System.IO.FileStream(SettingsFilename, System.IO.FileMode.Create))
            {
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(TYPE));
                try
                {
                    // A failure while serializing is swallowed: the caller gets no signal, and the
                    // file holds whatever was written before the failure.
                    serializer.WriteObject(writer, settings);
                }
                catch (System.Exception)
                {
                }
            }
        }

        public static TYPE Read(string SettingsFilename, SetDefaultDelegate setDefault = null)
        {
            // Defaults are applied first so they remain when the file is absent or cannot be read.
            // A file that parses replaces the whole instance with the deserialized one rather than
            // merging into it.
            TYPE settings = (TYPE)Activator.CreateInstance(typeof(TYPE));
            // intialize values from the settings
            if (null == setDefault)
                settings.LoadXmlDefaults();
            else
                setDefault(settings);

            Read(SettingsFilename, ref settings);
            return settings;
        }

        /// <summary>
        /// Returns the deserialized object and also stores it through settings. If the file is
        /// missing or any exception occurs, the incoming settings come back unchanged.
        /// </summary>
        public static TYPE Read(string SettingsFilename, ref TYPE settings)
        {
            if (System.IO.File.Exists(SettingsFilename))
            {
                try
                {
                    System.Runtime.Serialization.DataContractSerializer reader = new System.Runtime.Serialization.DataContractSerializer(typeof(TYPE));
                    using (System.Xml.XmlDictionaryReader xr = System.Xml.XmlDictionaryReader.CreateTextReader(new System.IO.FileStream(SettingsFilename, System.IO.FileMode.Open), new System.Xml.XmlDictionaryReaderQuotas()))
                    {
                        try
                        {
                            // The true argument makes the reader check the root element name
                            // against the contract. An InvalidOperationException here is ignored,
                            // and settings keeps its previous value.
                            settings = (TYPE)(reader.ReadObject(xr, true));
                        }
                        catch (System.InvalidOperationException)
                        {
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Any other exception, including errors opening or parsing the file, ends the
                    // read with settings as they were.
                    return settings;
                }
            }
            return settings;
        }
    }

    public static class BasicStringExtensions
    {
        /// <summary>
        /// Strips trailing copies of a one-character string: each pass checks EndsWith and drops
        /// exactly one character. For example, "1.500" with "0" becomes "1.50" and then "1.5",
        /// where the loop stops.
        /// </summary>
        public static string RemoveFromEnd(this string text, string character)
        {
            while (text.EndsWith(character))
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text;
        }
    }


    public static class DataDictionaryObjectExtension
    {
        /// <summary>
        /// Negates a boolean entry in place; a property name not in the dictionary is a no-op.
        /// Contains and Set go through a cast to IDataDictionary, so the object must implement that
        /// interface as well as the base one the method is called on.
        /// </summary>
        public static void FlipBoolean(this CommandData.IDataDictionaryBase iDataDictionary, string property)
        {
            if (((CommandData.IDataDictionary)iDataDictionary).Contains(property))
            {
                var valueOld = iDataDictionary.Get<bool>(property);
                ((CommandData.IDataDictionary)iDataDictionary).Set(property, !valueOld);
            }
        }
    }

    public static class MirrorFeatureAnglesExtension
    {
        /// <summary>
        /// For circle, cone, cylinder and sphere features, reverses the CounterClockwise flag and
        /// reflects the start angle across the 90° direction. Any other info type is left as it is.
        /// </summary>
        public static void MirrorFeatureAngles(this CommandData.IDataDictionaryBase iDataDictionary, MeasurePointInfo info)
        {
            string start_angle = string.Empty;
            string span_angle = string.Empty;
            // start_angle and span_angle hold dictionary keys, not angles. They stay empty when
            // the feature has no such entry, which skips the reflection below.
            if (info is CircleInfo)
            {
                iDataDictionary.FlipBoolean((info as CircleInfo).CounterClockwise.Id);
                if ((info as CircleInfo).StartAngle != null)
                    start_angle = (info as CircleInfo).StartAngle.Id;
                if ((info as CircleInfo).SpanAngle != null)
                    span_angle = (info as CircleInfo).SpanAngle.Id;
            }
            else if (info is ConeInfo)
            {
                iDataDictionary.FlipBoolean((info as ConeInfo).CounterClockwise.Id);
                if ((info as ConeInfo).StartAngle != null)
                    start_angle = (info as ConeInfo).StartAngle.Id;
                if ((info as ConeInfo).SpanAngle != null)
                    span_angle = (info as ConeInfo).SpanAngle.Id;
            }
            else if (info is CylinderInfo)
            {
                iDataDictionary.FlipBoolean((info as CylinderInfo).CounterClockwise.Id);
                if ((info as CylinderInfo).StartAngle != null)
                    start_angle = (info as CylinderInfo).StartAngle.Id;
                if ((info as CylinderInfo).SpanAngle != null)
                    span_angle = (info as CylinderInfo).SpanAngle.Id;
            }
            else if (info is SphereInfo)
            {
                iDataDictionary.FlipBoolean((info as SphereInfo).CounterClockwise.Id);
                if ((info as SphereInfo).StartAngle != null)
                    start_angle = (info as SphereInfo).StartAngle.Id;
                if ((info as SphereInfo).SpanAngle != null)
                    span_angle = (info as SphereInfo).SpanAngle.Id;
            }
            if (info is CircleInfo || info is ConeInfo || info is CylinderInfo || info is SphereInfo)
            {
                // Only partial arcs, with a span below 360, get a new start angle; a span of 360
                // or more keeps its start angle and only changes direction.
                if (!string.IsNullOrEmpty(start_angle) && !string.IsNullOrEmpty(span_angle) && iDataDictionary.Get<double>(span_angle) < 360.0)
                {
                    var value = iDataDictionary.Get<double>(start_angle);
                    // θ becomes 180 − θ, a mirror across the 90° line. Example: start 30 with span
                    // 90 counterclockwise covers 30 to 120. After mirroring, start 150 clockwise
                    // covers 150 down to 60, the mirror image of that arc.
                    value = 180.0 - value;
                    ((CommandData.IDataDictionary)iDataDictionary).Set(start_angle, value);
                }
            }
        }
    }
    public static class ReflectionExtension
    {
        /// <summary>
        /// Returns C# keywords for nine common types. Generic names are rebuilt recursively from
        /// the part of Type.Name before the backtick plus the friendly names of the type arguments.
        /// Example: Dictionary&lt;string, List&lt;int&gt;&gt; yields "Dictionary&lt;string,
        /// List&lt;int&gt;&gt;", and Nullable&lt;int&gt; yields "Nullable&lt;int&gt;". Anything
        /// else, arrays included, falls back to Type.Name, so int[] gives "Int32[]".
        /// </summary>
        public static string GetFriendlyName(this Type type)
        {
            if (type == typeof(int))
                return "int";
            else if (type == typeof(short))
                return "short";
            else if (type == typeof(byte))
                return "byte";
            else if (type == typeof(bool))
                return "bool";
            else if (type == typeof(long))
                return "long";
            else if (type == typeof(float))
                return "float";
            else if (type == typeof(double))
                return "double";
            else if (type == typeof(decimal))
                return "decimal";
            else if (type == typeof(string))
                return "string";
            else if (type.IsGenericType)
                return 
                    type.Name.Split('`')[0] +
                    "<" +
                    string.Join(", ", type.GetGenericArguments().Select(x => GetFriendlyName(x)).ToArray()) +
                    ">";
            else
                return type.Name;
        }

    }
} //~ CytaVik.QuataBex
