/*
 * Reverses the order of the stored hits of the hole with the given point id and writes the
 * reversed list back; an empty list stays empty.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
namespace CytaVik.QuataBex
{
	internal class CADSelectRevertHitOrder : CADSelectionCommand
	{
		private BasicPointInfo Info;

		public CADSelectRevertHitOrder(BasicPointInfo Info)
		{
			this.Info = Info;
		}

		public override bool DoExecute()
		{
			BaseHoleHits holes = new BaseHoleHits(this.Command, this.Info.Id);
			List<BasicHit> hits = holes.Hits;
			hits.Reverse();
			holes.UpdateHits(hits);
			return true;
		}

		public override XmlAddToList ToSerializable()
		{
			return null;
		}
	}
}
