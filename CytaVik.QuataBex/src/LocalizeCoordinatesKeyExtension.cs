/*
 * Turns six LocalizeCoordinates lookups into extension methods on the dictionary key string. Each
 * method only forwards the call, swapping the argument order: the command goes first and the key
 * second. Nothing is checked, cached or converted here.
 */
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The LocalizeCoordinates helpers called on the dictionary key, as in
    /// key.GetGlobalTargetCoord(Command).
    /// </summary>
    internal static class LocalizeCoordinatesKeyExtension
    {
        /// <summary>
        /// A null or empty key is passed on to LocalizeCoordinates unchanged, and this method
        /// returns whatever that call returns.
        /// </summary>
        public static Point3 GetLocalTheoCoord(this string DictionaryKey, IQuataBex m_Command)
        {
            return LocalizeCoordinates.GetLocalTheoCoord(m_Command, DictionaryKey);
        }

        public static Point3 GetLocalTheoVector(this string DictionaryKey, IQuataBex m_Command)
        {
            return LocalizeCoordinates.GetLocalTheoVector(m_Command, DictionaryKey);
        }

        public static Point3 GetLocalTargetCoord(this string DictionaryKey, IQuataBex m_Command)
        {
            return LocalizeCoordinates.GetLocalTargetCoord(m_Command, DictionaryKey);
        }

        public static Point3 GetLocalTargetVector(this string DictionaryKey, IQuataBex m_Command)
        {
            return LocalizeCoordinates.GetLocalTargetVector(m_Command, DictionaryKey);
        }

        /// <summary>
        /// The Global variants forward exactly like the Local ones; only the LocalizeCoordinates
        /// method they call differs.
        /// </summary>
        public static Point3 GetGlobalTargetCoord(this string DictionaryKey, IQuataBex m_Command)
        {
            return LocalizeCoordinates.GetGlobalTargetCoord(m_Command, DictionaryKey);
        }

        public static Point3 GetGlobalTargetVector(this string DictionaryKey, IQuataBex m_Command)
        {
            return LocalizeCoordinates.GetGlobalTargetVector(m_Command, DictionaryKey);
        }
    }
}
