// Stand-in for the ZenvoNia host SDK: the command's data dictionary and its metadata.
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command.FeatureData;

namespace CytaVik.Toolkit.Command.CommandData
{
    /// <summary>
    /// Called when a value of a data dictionary changes or an event is fired by name.
    /// </summary>
    public delegate void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid);

    /// <summary>
    /// Coordinate system a stored value is expressed in.
    /// </summary>
    public enum COORDS
    {
        PART,
        MACHINE,
        TABLE1,
        COORDS_CAD,
        COORDS_MACH,
        MachCoordNoOffset,
        Original,
        Point3,
    }

    /// <summary>
    /// Kind of a stored coordinate value.
    /// </summary>
    public enum COORDTYPE
    {
        NONE,
        POINT,
        Point,
        Stock,
        Composite,
        NormalVector,
        COORDTYPE_ANGULAR,
    }

    /// <summary>
    /// Key and description of a value added to a data dictionary.
    /// </summary>
    public class ToolkitMetaData : IToolkitMetaData
    {
        public ToolkitMetaData()
        {
        }

        public ToolkitMetaData(string name, bool flag1, bool flag2, bool flag3)
            : this(name, flag1, flag2, flag3, COORDS.PART, COORDTYPE.NONE)
        {
        }

        public ToolkitMetaData(string name, bool flag1, bool flag2, bool flag3, COORDS coordinateSystem, COORDTYPE coordinateType)
            : this(name, flag1, flag2, flag3, coordinateSystem, coordinateType, false, true, true)
        {
        }

        public ToolkitMetaData(string name, bool flag1, bool flag2, bool flag3, COORDS coordinateSystem, COORDTYPE coordinateType,
                               bool flag4, bool flag5, bool visible)
        {
            Name = name;
            Flags = new[] { flag1, flag2, flag3, flag4, flag5 };
            CoordinateSystem = coordinateSystem;
            CoordinateType = coordinateType;
            Visible = visible;
        }

        public string Name { get; set; }

        /// <summary>The other flags, in constructor order; the stand-in gives them no meaning.</summary>
        public bool[] Flags { get; set; }

        public COORDS CoordinateSystem { get; set; }

        public COORDTYPE CoordinateType { get; set; }

        /// <summary>Whether the value is shown to the user.</summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// Key/value store of a command.
    /// </summary>
    public interface IDataDictionaryBase
    {
        /// <summary>The stored value, or null when the key is absent.</summary>
        dynamic Get(string key);

        /// <summary>The stored value converted to T, or default(T) when the key is absent.</summary>
        T Get<T>(string key);

        /// <summary>The stored value converted to T, or defaultValue when the key is absent.</summary>
        T Get<T>(string key, T defaultValue);

        /// <summary>Stores the value; a new key is added with default metadata.</summary>
        void Set(string key, object value);

        void Set<T>(string key, T value);

        bool Contains(string key);
    }

    /// <summary>
    /// Data dictionary with metadata and change notification.
    /// </summary>
    public interface IDataDictionary : IDataDictionaryBase
    {
        /// <summary>Adds the value under metaData.Name.</summary>
        void Add(object value, IToolkitMetaData metaData);

        void Remove(string key);

        IToolkitMetaData GetMetaData(string key);

        DataChangedListener Listener { get; }
    }

    /// <summary>
    /// The handlers told about changes of one data dictionary.
    /// </summary>
    public class DataChangedListener
    {
        private readonly List<DataChangedEvent> m_Handlers = new List<DataChangedEvent>();
        private readonly Func<Guid> m_Source;

        public DataChangedListener(Func<Guid> source)
        {
            m_Source = source;
        }

        public void Add(DataChangedEvent handler)
        {
            m_Handlers.Add(handler);
        }

        public void Remove(DataChangedEvent handler)
        {
            m_Handlers.Remove(handler);
        }

        public void FireEvent(string key, object obj = null)
        {
            foreach (var handler in m_Handlers.ToList())
            {
                handler(key, obj, m_Source());
            }
        }
    }

    /// <summary>
    /// A list that XmlSerializer can write; Clone copies the list and clones ICloneable items.
    /// </summary>
    public class SerializableList<T> : List<T>, ICloneable
    {
        public SerializableList()
        {
        }

        public SerializableList(IEnumerable<T> items) : base(items)
        {
        }

        public object Clone()
        {
            return new SerializableList<T>(this.Select(i => i is ICloneable c ? (T)c.Clone() : i));
        }
    }
}

namespace CytaVik.Toolkit.Command.FeatureData
{
    using CytaVik.Toolkit.Command.CommandData;

    /// <summary>
    /// Read access to the metadata of a stored value.
    /// </summary>
    public interface IToolkitMetaData
    {
        string Name { get; }
        COORDS CoordinateSystem { get; }
        COORDTYPE CoordinateType { get; }
    }
}
