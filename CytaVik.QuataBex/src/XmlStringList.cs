/*
 * Serializes a StringList as an Id and an item list, both marked as XML attributes, and converts
 * between the two forms. Converting back to a StringList turns a list whose only entry is empty
 * into an empty list.
 */
using System.Xml.Serialization;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex {
    public class XmlStringList : XmlAddToList {
        [XmlAttribute]
        public string Id { set; get; }
        [XmlAttribute]
        public SerializableList<string> Items { set; get; }
        public XmlStringList () { }
        public XmlStringList (StringList NewVal) {
            Id = NewVal.Id;
            Items = (SerializableList<string>)(object)NewVal.Items.Clone();
        }
        // Adds an XmlStringList object to the commands's internal datatypes list so that it gets commited.
        public override void Add (IQuataBex Command) {
            // Each (StringList) cast runs the conversion operator. The object added to
            // InternalDatatypes and the one whose Add is called are therefore two separate
            // instances.
            Command.InternalDatatypes.Add ((StringList)this);
            ((StringList)this).Add(Command);
        }
        #region operators
        public static implicit operator XmlStringList(StringList NewVal) {
            return new XmlStringList(NewVal);
        }
        public static implicit operator StringList(XmlStringList NewVal) {
            StringList ret = new StringList {
                Id = NewVal.Id
            };
            // A list with exactly one null or empty entry, such as [""], becomes an empty list. A
            // list like ["", "a"] has Count 2 and is copied as it is. If Items is null, reading
            // Count throws.
            if (NewVal.Items.Count == 1 && NewVal.Items.Exists (t => string.IsNullOrEmpty(t))) {
                ret.Items = new SerializableList<string>();
            } else {
                ret.Items = (SerializableList<string>)(object)NewVal.Items.Clone();
            }
            return ret;
        }
        #endregion
    }
}
