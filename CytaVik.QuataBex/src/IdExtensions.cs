using System.Windows.Media.Media3D;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Extension methods for ID
    /// </summary>
    public static class IdExtensions
    {
        /// <summary>
        /// Some of the Dimension line ID's are rather long.  V14 and Earlier PC-DMIS only allow for Dimension ID to be 15 Characters long
        /// So ID's trimmed to 12 characters should be unique in our application.  However to not affect any VMAC depened on this data Dimension id's
        /// are reported as what they should be.  But internally we will trim all the Id's to 12 characters.  This function also allows for other version
        /// of PC-DMIS in the future to allow for additional comibinations without taking the V14 as an example.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="NamingRule"></param>
        /// <returns></returns>
        public static string DimensionFromId(this string id, int NamingRule = 1)
        {
            // Rule 1 with IDs of 12 or more characters keeps characters 1 to 11 and drops the
            // first; e.g. "ABCDEFGHIJKLM" gives "BCDEFGHIJKL". Shorter IDs, or any other rule, get
            // "_" appended.
            if ((NamingRule == 1) && (id.Length > 11))
                return id.Substring(1, 11);
            else
                return id + "_";
        }

        /// <summary>
        /// Returns the first 12 characters, or the whole ID when shorter.
        /// </summary>
        public static string UniqueId(this string id)
        {
            if (id.Length >= 12)
                return id.Substring(0, 12);
            else
                return id;

        }

        /// <summary>
        /// Extension method to check if two strings have same 12 leading characters
        /// </summary>
        /// <param name="id">The current string</param>
        /// <param name="compareId">Id to Compare against</param>
        /// <param name="IDLenght">Substring to be compared. Default to 12</param>
        /// <returns>True if extracted substrings are the same</returns>
        public static bool IsSameId(this string id, string compareId, int IDLenght = 12)
        {
            if (compareId == null) return false;

            // An ID shorter than the compared length never matches, even when the two strings are
            // equal.
            if (id.Length < IDLenght) return false;
            if (compareId.Length < IDLenght) return false;
            if (id.Substring(0, IDLenght) == compareId.Substring(0, IDLenght))
            {
                return true;
            }
            return false;
        }
    }
}
