// Stand-in for the ZenvoNia host SDK: a rigid transform (rotation and offset) between two frames.
using System;
using CytaVik.Toolkit.Command.Alignments;

namespace CytaVik.Toolkit.MathTools
{
    /// <summary>
    /// A rigid transform. Forward maps a point from the outer frame into the transform's own frame
    /// (local = R * p + offset); Back is the inverse. The rows of R are the frame's X, Y and Z axes.
    /// </summary>
    public class Transform : ITransform
    {
        /// <summary>
        /// Whether a value is handled as a point (rotation and offset) or as a direction (rotation
        /// only). Members with the Direction bit are directions; all others are points.
        /// </summary>
        public enum TransformOptions
        {
            None = 0,
            X = 1,
            Y = 2,
            All = 4,
            IgnoreNone,
            COORD,
            Coordinate,
            POINT,
            Point,
            Points,
            PositionOnly,
            TransformPosition,
            UsePoint,
            DO_NOT_CORRECT,
            TransformAlignmentFrame,
            VWCAD,

            Vector = Direction,
            VECTOR,
            VectorOnly,
            UseVector,
            DirectionOnly,
            TransformDirection,
            Normal,
            Normals,
            NoOffset,
            IgnoreTranslate,
            IgnoreTranslations,
            TransformNoTranslation,
            IGNORE_POINT,
            CORRECT_FOR_VECTOR,
            Rotate,
            ROTATE,
            RotateOnly,
            Rotation,
            RotationOnly,
            RotateOnlyAlignmentFrame,
            Permanent,
            RemoveClamping,
            ProbeRadiusCompensationParamsIncluded,
            eTransform,
        }

        /// <summary>The bit that marks a direction option.</summary>
        const int Direction = 0x100;

        /// <summary>
        /// A plane named by its normal axis: FRONT, LEFT, XY and the others turn about Z; RIGHT and
        /// BACK about X; TOP and BOTTOM about Y.
        /// </summary>
        public enum WorkPlanes
        {
            XY = 0,
            XYPlane,
            X,
            Top,
            Align,
            SameSampleFrame,
            FRONT,
            LEFT,
            RIGHT,
            BACK,
            TOP,
            BOTTOM,
        }

        readonly double[,] m_R = new double[3, 3];
        readonly double[] m_Offset = new double[3];

        /// <summary>The identity transform.</summary>
        public Transform()
        {
            m_R[0, 0] = m_R[1, 1] = m_R[2, 2] = 1.0;
        }

        public Transform(Transform other)
            : this(other.Data)
        {
        }

        /// <summary>Builds the transform from a 4x4 matrix as returned by <see cref="Data"/>.</summary>
        public Transform(double[,] data)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    m_R[i, j] = data[i, j];
                m_Offset[i] = data[i, 3];
            }
        }

        public Transform(Point3 vector, Point3 origin)
            : this(vector, origin, WorkPlanes.XY)
        {
        }

        /// <summary>
        /// The frame of a feature: its origin is <paramref name="origin"/> and its Z axis is
        /// <paramref name="vector"/>. Its X axis is the first in-plane axis of the work plane
        /// (Y for RIGHT/BACK, Z for TOP/BOTTOM, X otherwise) made normal to the vector.
        /// </summary>
        public Transform(Point3 vector, Point3 origin, WorkPlanes workPlane)
        {
            Point3 z = new Point3(vector);
            z.Normalize();
            int k = NormalAxis(workPlane);
            Point3 x = UnitAxis((k + 1) % 3);
            if (Math.Abs(x.Dot(z)) > 0.99)
                x = UnitAxis((k + 2) % 3);
            x = x - x.Dot(z) * z;
            x.Normalize();
            Point3 y = z.Cross(x);
            SetRow(0, x);
            SetRow(1, y);
            SetRow(2, z);
            Point3 t = -Apply(origin, false);
            SetOffset(t);
        }

        /// <summary>The 4x4 matrix [R | offset; 0 0 0 1], as a copy.</summary>
        public double[,] Data
        {
            get
            {
                double[,] data = new double[4, 4];
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                        data[i, j] = m_R[i, j];
                    data[i, 3] = m_Offset[i];
                }
                data[3, 3] = 1.0;
                return data;
            }
        }

        /// <summary>Sets the offset added after the rotation on Forward (a pure shift gives local = p + offset).</summary>
        public void SetOffset(Point3 offset)
        {
            m_Offset[0] = offset.X;
            m_Offset[1] = offset.Y;
            m_Offset[2] = offset.Z;
        }

        /// <summary>
        /// Turns the frame about its own origin and about the normal axis of the work plane by
        /// <paramref name="angle"/> degrees (counter-clockwise seen from the axis tip).
        /// </summary>
        public void Rotate(double angle, WorkPlanes workPlane)
        {
            int k = NormalAxis(workPlane);
            int i = (k + 1) % 3, j = (k + 2) % 3;
            double a = angle * Math.PI / 180.0, c = Math.Cos(a), s = Math.Sin(a);
            for (int col = 0; col < 3; col++)
            {
                double ri = m_R[i, col], rj = m_R[j, col];
                m_R[i, col] = c * ri + s * rj;
                m_R[j, col] = -s * ri + c * rj;
            }
            double ti = m_Offset[i], tj = m_Offset[j];
            m_Offset[i] = c * ti + s * tj;
            m_Offset[j] = -s * ti + c * tj;
        }

        /// <summary>
        /// Turns the frame about the normal axis of the work plane until its first in-plane axis
        /// points along <paramref name="vector"/> projected into that plane.
        /// </summary>
        public void Rotate(Point3 vector, WorkPlanes workPlane)
        {
            int k = NormalAxis(workPlane);
            Point3 local = Apply(vector, false);
            double angle = Math.Atan2(local[(k + 2) % 3], local[(k + 1) % 3]) * 180.0 / Math.PI;
            Rotate(angle, workPlane);
        }

        public Point3 TransformPointForward(TransformOptions options, Point3 point)
        {
            Point3 r = Apply(point, false);
            return IsDirection(options) ? r : r + OffsetPoint();
        }

        public Point3 TransformPointBack(TransformOptions options, Point3 point)
        {
            Point3 p = IsDirection(options) ? new Point3(point) : point - OffsetPoint();
            return Apply(p, true);
        }

        /// <summary>Back-transforms a point (rotation and offset).</summary>
        public Point3 TransformPointBack(Point3 point) => TransformPointBack(TransformOptions.None, point);

        public void TransformPointForward(TransformOptions options, Point3 point, ref Point3 result)
        {
            result = TransformPointForward(options, point);
        }

        public void TransformPointBack(TransformOptions options, Point3 point, ref Point3 result)
        {
            result = TransformPointBack(options, point);
        }

        /// <summary>The work plane is not needed for a full 3D transform and is ignored.</summary>
        public void TransformPointForward(TransformOptions options, Point3 point, out Point3 result, WorkPlanes workPlane = WorkPlanes.XY)
        {
            result = TransformPointForward(options, point);
        }

        /// <summary>The work plane is not needed for a full 3D transform and is ignored.</summary>
        public void TransformPointBack(TransformOptions options, Point3 point, out Point3 result, WorkPlanes workPlane = WorkPlanes.XY)
        {
            result = TransformPointBack(options, point);
        }

        /// <summary>Composition: <c>a * b</c> applies a first, then b (Forward).</summary>
        public static Transform operator *(ITransform a, Transform b) => Compose(a.Data, b.Data);

        /// <summary>Composition: <c>a * b</c> applies a first, then b (Forward).</summary>
        public static Transform operator *(Transform a, ITransform b) => Compose(a.Data, b.Data);

        static Transform Compose(double[,] a, double[,] b)
        {
            double[,] c = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int n = 0; n < 4; n++)
                        c[i, j] += b[i, n] * a[n, j];
            return new Transform(c);
        }

        static bool IsDirection(TransformOptions options) => ((int)options & Direction) != 0;

        static int NormalAxis(WorkPlanes workPlane)
        {
            switch (workPlane)
            {
                case WorkPlanes.RIGHT:
                case WorkPlanes.BACK:
                    return 0;
                case WorkPlanes.TOP:
                case WorkPlanes.BOTTOM:
                    return 1;
                default:
                    return 2;
            }
        }

        static Point3 UnitAxis(int index)
        {
            Point3 p = new Point3();
            p[index] = 1.0;
            return p;
        }

        void SetRow(int row, Point3 axis)
        {
            for (int j = 0; j < 3; j++)
                m_R[row, j] = axis[j];
        }

        Point3 OffsetPoint() => new Point3(m_Offset[0], m_Offset[1], m_Offset[2]);

        /// <summary>R * p, or the transpose (the inverse rotation) times p.</summary>
        Point3 Apply(Point3 p, bool transpose)
        {
            Point3 r = new Point3();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i] += (transpose ? m_R[j, i] : m_R[i, j]) * p[j];
            return r;
        }
    }
}
