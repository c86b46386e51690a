/*
 * Keeps a serializable list of strings as a data type that a command can register and copy, and
 * that serializes to XmlStringList.
 */
using System.IO.Compression;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class StringList : BaseDatatype
    {
        public SerializableList<string> Items { get; set; }

        #region Binding interface functions
        /// <summary>
        /// Both methods use the general Add and Copy on the command's data type and pass this whole
        /// list.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.DataType.Add(this);
        }
        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.Copy(CommandFrom, this);
        }
        #endregion
        #region Serialization

        public override XmlAddToList ToSerializable()
        {
            return new XmlStringList(this);
        }
        #endregion
    }
}
