/*
 * Extension methods on IQuataBex that map coordinates and vectors through its two alignments. Theo
 * variants localize with TheoAlign and Target variants localize with TargetAlign. The global
 * target variants chain both: they localize with TheoAlign and then globalize with TargetAlign,
 * taking a nominal value into the target's global frame. Each has a string overload that reads a
 * Point3 from the command's dictionary and a Point3 overload that takes the value directly.
 */
using CytaVik.QuataBex;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    internal static class LocalizeCoordinates
    {
        public static Point3 GetLocalTheoCoord(
            this IQuataBex m_Command,
            string DictionaryKey)
        {
            // The cast throws InvalidCastException if the key holds a value of another type.
            Point3 TheoCoord = (Point3)m_Command.Get(DictionaryKey);
            return m_Command.TheoAlign.GetLocalizedPoint(TheoCoord);
        }

        public static Point3 GetLocalTheoCoord(
            this IQuataBex m_Command,
            Point3 Coord)
        {
            return m_Command.TheoAlign.GetLocalizedPoint(Coord);
        }

        public static Point3 GetLocalTheoVector(
            this IQuataBex m_Command,
            string DictionaryKey)
        {
            Point3 TheoVector = (Point3)m_Command.Get(DictionaryKey);
            return m_Command.TheoAlign.GetLocalizedVector(TheoVector);
        }

        public static Point3 GetLocalTheoVector(
            this IQuataBex m_Command,
            Point3 Vector)
        {
            return m_Command.TheoAlign.GetLocalizedVector(Vector);
        }

        /// <summary>
        /// Reads the same dictionary point as GetLocalTheoCoord but localizes it with TargetAlign
        /// instead.
        /// </summary>
        public static Point3 GetLocalTargetCoord(
            this IQuataBex m_Command,
            string DictionaryKey)
        {
            Point3 TheoCoord = (Point3)m_Command.Get(DictionaryKey);
            return m_Command.TargetAlign.GetLocalizedPoint(TheoCoord);
        }

        public static Point3 GetLocalTargetCoord(
            this IQuataBex m_Command,
            Point3 Coord)
        {
            return m_Command.TargetAlign.GetLocalizedPoint(Coord);
        }

        public static Point3 GetLocalTargetVector(
            this IQuataBex m_Command,
            string DictionaryKey)
        {
            Point3 TheoVector = (Point3)m_Command.Get(DictionaryKey);
            return m_Command.TargetAlign.GetLocalizedVector(TheoVector);
        }

        public static Point3 GetLocalTargetVector(
            this IQuataBex m_Command,
            Point3 Coord)
        {
            return m_Command.TargetAlign.GetLocalizedVector(Coord);
        }

        /// <summary>
        /// Localizes with TheoAlign first, then globalizes with TargetAlign; swapping the steps
        /// yields a different frame.
        /// </summary>
        public static Point3 GetGlobalTargetCoord(
            this IQuataBex m_Command,
            string DictionaryKey)
        {
            Point3 TheoCoord = (Point3)m_Command.Get(DictionaryKey);
            TheoCoord = m_Command.TheoAlign.GetLocalizedPoint(TheoCoord);
            return m_Command.TargetAlign.GetGlobalizedPoint(TheoCoord);
        }

        public static Point3 GetGlobalTargetCoord(
            this IQuataBex m_Command,
            Point3 Coord)
        {
            Coord = m_Command.TheoAlign.GetLocalizedPoint(Coord);
            return m_Command.TargetAlign.GetGlobalizedPoint(Coord);
        }

        /// <summary>
        /// Same two-step chain as GetGlobalTargetCoord, but through the vector methods of both
        /// alignments.
        /// </summary>
        public static Point3 GetGlobalTargetVector(
            this IQuataBex m_Command,
            string DictionaryKey)
        {
            Point3 TheoVector = (Point3)m_Command.Get(DictionaryKey);
            TheoVector = m_Command.TheoAlign.GetLocalizedVector(TheoVector);
            return m_Command.TargetAlign.GetGlobalizedVector(TheoVector);
        }

        public static Point3 GetGlobalTargetVector(
            this IQuataBex m_Command,
            Point3 Coord)
        {
            Coord = m_Command.TheoAlign.GetLocalizedVector(Coord);
            return m_Command.TargetAlign.GetGlobalizedVector(Coord);
        }

        /// <summary>
        /// Scales the vector by the thickness before both alignment steps, e.g. vector (0,0,1) with
        /// thickness 2 becomes (0,0,2) and is then transformed.
        /// </summary>
        public static Point3 GetGlobalTargetThicknessVector(
            this IQuataBex m_Command,
            string KeyVector,
            string KeyThickness)
        {
            Point3 TheoVector = (Point3)m_Command.Get(KeyVector);
            // Unboxing with (double) needs a boxed double; a boxed int or any other type under
            // KeyThickness throws InvalidCastException.
            TheoVector *= (double)m_Command.Get(KeyThickness);

            TheoVector = m_Command.TheoAlign.GetLocalizedVector(TheoVector);
            return m_Command.TargetAlign.GetGlobalizedVector(TheoVector);
        }
    }
}
