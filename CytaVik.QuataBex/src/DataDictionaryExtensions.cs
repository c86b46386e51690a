/*
 * Helpers on data dictionaries and feature commands: copying values between keys or dictionaries,
 * rewriting IDs inside string values, counting IDs and reporting duplicate point names, building
 * contact points from a point's dictionary keys, and setting values through dotted nested keys.
 * Datatypes such as MeasurePointInfo and BasicPointInfo hold key strings rather than values, so
 * most helpers look those keys up in the dictionary before acting.
 */
using System;
using System.Linq;
using System.Text;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Optional;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class DataDictionaryExtensions
    {
        /// <summary>
        /// A value implementing ICloneable is stored as its Clone() result, not as the source
        /// reference; any other value is set as it is.
        /// </summary>
        public static void Copy(this IDataDictionaryBase i_DataDictionary, string i_KeyTo, string i_KeyFrom)
        {
            var oldValue = i_DataDictionary.Get(i_KeyFrom);
            if (oldValue is ICloneable)
            {
                oldValue = (oldValue as ICloneable).Clone();
            }
            i_DataDictionary.Set(i_KeyTo, oldValue);
        }

        /// <summary>
        /// Every occurrence of from is replaced: with from "P1" and to "P7", "P1_TC" becomes
        /// "P7_TC". The key is written only when the string changed.
        /// </summary>
        public static void ReplaceID(this IDataDictionaryBase DataDictionary, string key, string from, string to)
        {
            string oldValue = DataDictionary.Get<string>(key);
            StringBuilder sb = new StringBuilder(oldValue);
            string newValue = sb.Replace(from, to).ToString();
            if (newValue != oldValue)
            {
                DataDictionary.Set(key, newValue);
            }
        }

        /// <summary>
        /// Counts internal commands whose ID matches ignoring case; an empty ID gives 0.
        /// </summary>
        public static int CountInternalCommandWithID(this IInternalCommandContainer Container, string ID)
        {
            int sum = 0;
            if (ID.Length > 0)
            {
                foreach (IToolkitCommand c in Container.CurrentInternalCommands)
                {
                    if (c.ID.Equals(ID, StringComparison.OrdinalIgnoreCase)) sum++;
                }
            }
            return sum;
        }

        /// <summary>
        /// Compares every pair of BasicPointInfo entries by Name and shows one error per matching
        /// pair, so three entries sharing a name give three errors; other datatypes are ignored.
        /// </summary>
        public static void CheckInternalDatatypeDuplicities(this QuataBex command)
        {

            // Stops one short of the end, because the last entry has no later partner.
            for (var i = 0; i < command.InternalDatatypes.Count - 1; i++)
            {
                var bdt1 = command.InternalDatatypes[i];
                if (!(bdt1 is BasicPointInfo))
                {
                    continue;
                }

                var bpi1 = bdt1 as BasicPointInfo;
                for (var j = i + 1; j < command.InternalDatatypes.Count; j++)
                {
                    var bdt2 = command.InternalDatatypes[j];
                    if (!(bdt2 is BasicPointInfo))
                    {
                        continue;
                    }
                    var bpi2 = bdt2 as BasicPointInfo;
                    if (bpi1.Name == bpi2.Name)
                    {
                        string message = string.Format("{0}  has multiple internal data types with Id = {1} ({2})", command.ID, bdt1.Id, bpi1.Name);
                        command.ShowError(null, message );
                    }

                }

            }
        }
        #region IPoint
        /// <summary>
        /// Each key named by the point is read as a Point3: TheoCoord becomes the theoretical
        /// centroid and MeasCoord the measured ball centre.
        /// </summary>
        public static IPoint CreateIPoint(this IDataDictionaryBase i_DataDictionary, BasicPointInfo point)
        {
            var contactPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
            contactPoint.TheoVector = i_DataDictionary.Get<Point3>(point.TheoVector);
            contactPoint.TheoCentroid = i_DataDictionary.Get<Point3>(point.TheoCoord);
            contactPoint.MeasVector = i_DataDictionary.Get<Point3>(point.MeasVector);
            (contactPoint as IContactPoint).MeasBallCenter = i_DataDictionary.Get<Point3>(point.MeasCoord);

            return contactPoint;
        }

        /// <summary>
        /// Like the overload above, but centroid and ball centre are both moved by offset times the
        /// given theoVector, while both vectors stay as stored. Example: TheoCoord (1,1,0),
        /// theoVector (0,0,1) and offset 2 give a centroid of (1,1,2).
        /// </summary>
        public static IPoint CreateIPoint(this IDataDictionaryBase i_DataDictionary, BasicPointInfo point, Point3 theoVector, double offset)
        {
            var contactPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
            contactPoint.TheoVector = i_DataDictionary.Get<Point3>(point.TheoVector);
            contactPoint.TheoCentroid = i_DataDictionary.Get<Point3>(point.TheoCoord) + offset * theoVector;
            contactPoint.MeasVector = i_DataDictionary.Get<Point3>(point.MeasVector);
            (contactPoint as IContactPoint).MeasBallCenter = i_DataDictionary.Get<Point3>(point.MeasCoord) + offset * theoVector;

            return contactPoint;
        }
        #endregion

        /// <summary>
        /// Copies the five keyed values of i_From into the keys of i_To within one dictionary,
        /// through the cloning Copy above, which takes the target key first.
        /// </summary>
        public static void Copy(this IDataDictionaryBase i_DataDictionary, MeasurePointInfo i_From, MeasurePointInfo i_To)
        {
            i_DataDictionary.Copy(i_To.TheoCoord, i_From.TheoCoord);
            i_DataDictionary.Copy(i_To.MeasCoord, i_From.MeasCoord);
            i_DataDictionary.Copy(i_To.TheoVector, i_From.TheoVector);
            i_DataDictionary.Copy(i_To.ReportVector, i_From.ReportVector);
            i_DataDictionary.Copy(i_To.MeasVector, i_From.MeasVector);
        }

        /// <summary>
        /// Uses the same key in both dictionaries and sets the value as retrieved, without cloning.
        /// </summary>
        public static void Copy(this IDataDictionaryBase i_DataDictionary, IDataDictionaryBase i_DataDictionaryFrom, string i_Key)
        {
            i_DataDictionary.Set(i_Key, i_DataDictionaryFrom.Get(i_Key));
        }

        /// <summary>
        /// Passes defaulValue to the source's Get&lt;TYPE&gt; as its default.
        /// </summary>
        public static void Copy<TYPE>(this IDataDictionaryBase i_DataDictionary, IDataDictionaryBase i_DataDictionaryFrom, string i_Key, TYPE defaulValue)
        {
            i_DataDictionary.Set(i_Key, i_DataDictionaryFrom.Get<TYPE>(i_Key, defaulValue));
        }

        /// <summary>
        /// The check is made on i_DataDictionary, the destination, so a key it does not hold is
        /// never created.
        /// </summary>
        public static void CopyEx<TYPE>(this IDataDictionaryBase i_DataDictionary, IDataDictionaryBase i_DataDictionaryFrom, string i_Key, TYPE defaulValue)
        {
            // Value must exist in the source dictionary
            if (i_DataDictionary.Contains(i_Key))
            {
                Copy<TYPE>(i_DataDictionary, i_DataDictionaryFrom, i_Key, defaulValue);
            }
        }

        /// <summary>
        /// A key such as "RecordType.Name" is split by SplitOnDot; the value is set inside the
        /// nested dictionary stored under the first part, and that dictionary is then set back
        /// under its key. A null dictionary, a failed split, or a first part that is not an
        /// IDataDictionary sets nothing.
        /// </summary>
        public static void SetObjectExtended(this IDataDictionary dictionary, string key, object value)
        {
            if (dictionary != null)
            {
                if (key.Contains("."))
                {
                    // Navigate to the object
                    // RecordType.Name
                    string s1, s2;
                    if (key.SplitOnDot(out s1, out s2))
                    {
                        var dic = dictionary.Get(s1) as IDataDictionary;
                        if (dic != null)
                        {
                            SetObjectExtended(dic, s2, value);
                            dictionary.Set(s1, dic);
                        }
                    }
                }
                else
                {
                    dictionary.Set(key, value);
                }
            }
        }
    }
}
