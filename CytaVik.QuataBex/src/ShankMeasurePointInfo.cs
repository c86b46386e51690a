/*
 * Adds an immersion depth and its vector key to a measure point. Adding, copying and serializing
 * go to the shank-specific paths: AddShankPoint, CopyShankPoint and XmlShankMeasurePointInfo,
 * instead of the base point's.
 */
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
	public class ShankMeasurePointInfo: MeasurePointInfo
	{
		public string ImmersionDepthVector { get; set; }

		public DataDouble ImmersionDepth { get; set; }

		public ShankMeasurePointInfo()
		{}

		public ShankMeasurePointInfo(XmlShankMeasurePointInfo NewVal):
			base(NewVal)
		{
			ImmersionDepthVector= NewVal.ImmersionDepthVector;
			ImmersionDepth=NewVal.ImmersionDepth;
		}

		public override void Add(IQuataBex Command)
		{
			Command.DataType.AddShankPoint(this);
		}

		public override void Copy(IQuataBex CommandTo,
			IQuataBex CommandFrom)
		{
			CommandTo.DataType.CopyShankPoint(CommandFrom,this);
		}

		public override XmlAddToList ToSerializable()
		{
			return new XmlShankMeasurePointInfo(this);
		}
	}
}
