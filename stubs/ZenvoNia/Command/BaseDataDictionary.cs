// Stand-in for the ZenvoNia host SDK: the data dictionary commands derive from, with save and load.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using CytaVik.Toolkit.Command.FeatureData;

namespace CytaVik.Toolkit.Command.CommandData
{
    /// <summary>
    /// Stores a command's values in insertion order, each under the name of its metadata; names
    /// match without regard to case.
    /// Set on a key that is not there adds it with default metadata; every Set fires the
    /// Listener with the key and the new value. Save and Load write and read the values as XML.
    /// </summary>
    public class BaseDataDictionary : IDataDictionary
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, IToolkitMetaData> m_MetaData = new Dictionary<string, IToolkitMetaData>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> m_Keys = new List<string>();

        public BaseDataDictionary()
        {
            // Events carry the instance GUID of the command that owns the values, if any.
            Listener = new DataChangedListener(() => (this as IToolkitCommand)?.InstanceGUID ?? Guid.Empty);
        }

        public DataChangedListener Listener { get; }

        /// <summary>The keys in the order they were added.</summary>
        public IEnumerable<string> Keys => m_Keys.ToArray();

        public virtual dynamic Get(string key)
        {
            return m_Values.TryGetValue(key, out var value) ? value : null;
        }

        public T Get<T>(string key)
        {
            return Get(key, default(T));
        }

        public T Get<T>(string key, T defaultValue)
        {
            if (!Contains(key))
                return defaultValue;
            return ConvertTo<T>((object)Get(key));
        }

        public virtual void Set(string key, object value)
        {
            if (!m_Values.ContainsKey(key))
            {
                m_Keys.Add(key);
                m_MetaData[key] = new ToolkitMetaData(key, false, true, false);
            }
            m_Values[key] = value;
            Listener.FireEvent(key, value);
        }

        public void Set<T>(string key, T value)
        {
            Set(key, (object)value);
        }

        public virtual bool Contains(string key)
        {
            return key != null && m_Values.ContainsKey(key);
        }

        public virtual void Add(object value, IToolkitMetaData metaData)
        {
            if (metaData == null)
                throw new ArgumentNullException(nameof(metaData));
            if (m_Values.ContainsKey(metaData.Name))
                throw new ArgumentException("The key " + metaData.Name + " is already in the data dictionary.");
            m_Keys.Add(metaData.Name);
            m_Values[metaData.Name] = value;
            m_MetaData[metaData.Name] = metaData;
        }

        public virtual void Remove(string key)
        {
            if (m_Values.Remove(key))
            {
                m_MetaData.Remove(key);
                m_Keys.RemoveAll(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
            }
        }

        public IToolkitMetaData GetMetaData(string key)
        {
            return m_MetaData.TryGetValue(key, out var metaData) ? metaData : null;
        }

        /// <summary>
        /// Converts a stored value: numbers between numeric types and bool, numbers and names
        /// to enums; anything else must already be a T.
        /// </summary>
        private static T ConvertTo<T>(object value)
        {
            if (value == null || value is T)
                return (T)value;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum)
                return (T)(value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture)));
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            return (T)value;
        }

        #region Save and load

        /// <summary>
        /// One saved value: its key, the type to read it back as, its XML and its metadata.
        /// </summary>
        public class Entry
        {
            public string Key { get; set; }
            public string Type { get; set; }
            /// <summary>Colours are written as ARGB text ("" for an empty colour).</summary>
            public string Text { get; set; }
            [XmlAnyElement]
            public XmlElement Value { get; set; }
            public ToolkitMetaData MetaData { get; set; }
        }

        /// <summary>
        /// Writes every value to an XML file. Values that are commands are left out: they are
        /// commands of the part program, not data.
        /// </summary>
        public virtual void Save(string fileName)
        {
            var entries = new List<Entry>();
            foreach (var key in m_Keys)
            {
                var value = m_Values[key];
                if (value is IToolkitCommand)
                    continue;
                var meta = GetMetaData(key);
                var entry = new Entry
                {
                    Key = key,
                    Type = value?.GetType().AssemblyQualifiedName,
                    MetaData = meta as ToolkitMetaData ?? new ToolkitMetaData(key, false, true, false, meta.CoordinateSystem, meta.CoordinateType),
                };
                if (value is Color color)
                    entry.Text = color.IsEmpty ? "" : color.ToArgb().ToString(CultureInfo.InvariantCulture);
                else if (value != null)
                    entry.Value = ToXml(key, value);
                entries.Add(entry);
            }
            using (var stream = File.Create(fileName))
            {
                EntriesSerializer.Serialize(stream, entries);
            }
        }

        /// <summary>
        /// Reads the values of an XML file written by Save, each through LoadValue.
        /// </summary>
        public virtual void Load(string fileName)
        {
            List<Entry> entries;
            using (var stream = File.OpenRead(fileName))
            {
                entries = (List<Entry>)EntriesSerializer.Deserialize(stream);
            }
            foreach (var entry in entries)
            {
                object value = null;
                if (entry.Type != null)
                {
                    var type = System.Type.GetType(entry.Type, true);
                    if (type == typeof(Color))
                        value = entry.Text == "" ? Color.Empty : Color.FromArgb(int.Parse(entry.Text, CultureInfo.InvariantCulture));
                    else
                        value = new XmlSerializer(type).Deserialize(new XmlNodeReader(entry.Value));
                }
                LoadValue(entry.Key, value, entry.MetaData);
            }
        }

        /// <summary>
        /// Stores one loaded value, replacing a value already under that key.
        /// </summary>
        protected virtual void LoadValue(string key, object value, ToolkitMetaData metaData)
        {
            Remove(key);
            Add(value, metaData);
        }

        private static readonly XmlSerializer EntriesSerializer =
            new XmlSerializer(typeof(List<Entry>), new XmlRootAttribute("DataDictionary"));

        private static XmlElement ToXml(string key, object value)
        {
            var document = new XmlDocument();
            try
            {
                using (var writer = document.CreateNavigator().AppendChild())
                {
                    new XmlSerializer(value.GetType()).Serialize(writer, value);
                }
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidOperationException("The value of " + key + " (" + value.GetType() + ") cannot be saved as XML.", e);
            }
            return document.DocumentElement;
        }

        #endregion
    }
}
