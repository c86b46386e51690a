using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Bridges Dictionary, which does not serialize, and a serializable list of key/Guid pairs.
    /// </summary>
    public class SerializeDictionary
    {
        [Serializable]
        public class KeyToGuid
        {
            public string key { get; set; }
            public Guid guid { get; set; }
        }

        /// <summary>
        /// Convert a Dictionary that will not serializes into a List of KeyToGUID structures
        /// which will.
        /// </summary>
        /// <param name="dict">Dictionary that will not serializes</param>
        /// <returns>List of KeyToGUID structures that will serialize</returns>
        public static SerializableList<KeyToGuid> Convert(Dictionary<string, Guid> dict)
        {
            SerializableList<KeyToGuid> list = new SerializableList<KeyToGuid>();
            foreach(var pair in dict)
            {
                // Pairs come out in dictionary enumeration order, which is not guaranteed to be
                // stable.
                list.Add(new KeyToGuid() { key = pair.Key, guid = pair.Value });
            }

            return list;
        }

        /// <summary>
        /// Convert a List of KeyToGUID structures - things that will serialize,
        /// into a Dictionary of key-values pairs to Guids. It will first clear
        /// to original dictionary.
        /// </summary>
        /// <param name="list">List of KeyToGUID structures</param>
        /// <param name="dict">Dictionary (cleared) for key-values pairs to Gids</param>
        public static void Convert(SerializableList<KeyToGuid> list, ref Dictionary<string, Guid> dict)
        {
            // The dictionary must be non-null; existing entries are dropped, so the result holds
            // only the list contents.
            dict.Clear();
            foreach (var pair in list)
            {
                // Indexer assignment means a duplicate key keeps the last Guid instead of
                // throwing; a null key throws.
                dict[pair.key] = pair.guid;
            }
        }
    }
}
