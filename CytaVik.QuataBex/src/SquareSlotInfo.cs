/*
 * Describes a square slot for measurement. Most of its members are strings that hold data names
 * built from a prefix, while Depth and NumberOfPoints are data items that carry values.
 * Registering and copying are passed to AddSquareSlot and CopySquareSlot on the command's data
 * type. The XML form restores every member.
 */
using System.IO.Compression;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class SquareSlotInfo : MeasurePointInfo
    {
        #region Define variables

        public DataDouble Depth { get; set; }
        public string TheoAxisVector { get; set; }
        public string MeasAxisVector { get; set; }
        public string TheoLength { get; set; }
        public string MeasLength { get; set; }
        public string TheoWidth { get; set; }
        public string MeasWidth { get; set; }
        public DataInteger NumberOfPoints { get; set; }

        public string LowerToleranceW { get; set; }
        public string UpperToleranceW { get; set; }
        public string LowerToleranceL { get; set; }
        public string UpperToleranceL { get; set; }
        public string IsDimensionW { get; set; }
        public string IsDimensionL { get; set; }

        public string AxisColor { get; set; }

        #endregion

        #region Define functions

        public SquareSlotInfo()
            : base()
        {
        }

        /// <summary>
        /// Copies every member from the XML form, including the tolerance, dimension and color
        /// names.
        /// </summary>
        public SquareSlotInfo(XmlSquareSlotInfo NewVal)
            : base(NewVal)
        {
            Depth = (DataDouble)NewVal.Depth;
            TheoAxisVector = NewVal.TheoAxisVector;
            MeasAxisVector = NewVal.MeasAxisVector;
            TheoLength = NewVal.TheoLength;
            MeasLength = NewVal.MeasLength;
            TheoWidth = NewVal.TheoWidth;
            MeasWidth = NewVal.MeasWidth;
            NumberOfPoints = (DataInteger)NewVal.NumberOfPoints;

            LowerToleranceW = NewVal.LowerToleranceW;
            UpperToleranceW = NewVal.UpperToleranceW;
            LowerToleranceL = NewVal.LowerToleranceL;
            UpperToleranceL = NewVal.UpperToleranceL;
            IsDimensionW = NewVal.IsDimensionW;
            IsDimensionL = NewVal.IsDimensionL;

            AxisColor = NewVal.AxisColor;
        }
        public SquareSlotInfo(string Name, string Prefix)
            : base(Name, Prefix)
        {
            // With the prefix "Slot", this gives names such as "SlotTheoLength". The tolerance and
            // IsDimension names are not set here, so they stay null.
            TheoAxisVector = Prefix + "TheoAxisVector";
            MeasAxisVector = Prefix + "MeasAxisVector";
            TheoLength = Prefix + "TheoLength";
            MeasLength = Prefix + "MeasLength";
            TheoWidth = Prefix + "TheoWidth";
            MeasWidth = Prefix + "MeasWidth";

            // Depth starts at 0 and NumberOfPoints at 6. The Id for the point count adds an
            // underscore, so the prefix "Slot" gives "Slot_NumberOfPoints".
            Depth = new DataDouble() { Id = Prefix + "Depth", Value = 0 };
            NumberOfPoints = new DataInteger() { Id = Prefix + "_NumberOfPoints", Value = 6 };

            AxisColor = Prefix + "AxisColor";
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddSquareSlot(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopySquareSlot(CommandFrom, this);
        }

        /// <summary>
        /// Produces the XML form that the XmlSquareSlotInfo constructor reads back.
        /// </summary>
        public override XmlAddToList ToSerializable()
        {
            return new XmlSquareSlotInfo(this);
        }

        #endregion
    }
}
