/*
 * Describes a distance by the data names its properties hold. Adding and copying are passed on to
 * the command's data type.
 */
using System.IO.Compression;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class DistanceInfo : BaseDatatype, IIdChangeable
    {
        #region Define variables

        public string Name { get; set; }
        public string TheoDistance { get; set; }
        public string MeasDistance { get; set; }
        public bool IsVisibleInDialog { get; set; }
        public string DimensionName { get; set; }

        public string LowerToleranceDistance { get; set; }
        public string UpperToleranceDistance { get; set; }

        public DataInteger CounterOffset { get; set; }

        #endregion

        #region Define functions

        public DistanceInfo()
            : base()
        {
        }
        
        /// <summary>
        /// Registering goes through AddDistance on the command's data type, and copying through
        /// CopyDistance.
        /// </summary>
        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddDistance(this);
        }
        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyDistance(CommandFrom, this);
        }

        /// <summary>
        /// Returns null, so no serializable form is produced for a distance.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return null;
        }

        #endregion
    }
}
