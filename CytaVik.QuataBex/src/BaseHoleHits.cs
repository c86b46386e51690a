/*
 * Stores a feature's hit points in a command as flat key pairs made of Id, "_Hits_", the index and
 * "_Coord" or "_Vector". Hits reads them back from index zero upward, UpdateHits rewrites the
 * whole list and UpdateHit replaces one entry, all using the same key format.
 */
using System.Collections.Generic;

namespace CytaVik.QuataBex
{
    public class BaseHoleHits
    {
        private IQuataBex Command;
        private string Id;
        public BaseHoleHits(IQuataBex Command, string Id)
        {
            this.Command = Command;
            this.Id = Id;
        }
        public List<BasicHit> Hits
        {
            get
            {
                List<BasicHit> ReturnList = new List<BasicHit>();
                // For Id "H1", hit 0 is read from "H1_Hits_0_Coord" and "H1_Hits_0_Vector".
                string LabelPrefix = Id + "_Hits_";
                int i = 0;
                // Reading stops at the first index without a _Coord key, so entries past a gap are
                // not returned; the _Vector key is read without a check.
                while (Command.Contains(LabelPrefix + i.ToString() + "_Coord"))
                {
                    BasicHit NewHit = new BasicHit();
                    NewHit.Coord = Command.Get<Toolkit.MathTools.Point3>(LabelPrefix + i.ToString() + "_Coord");
                    NewHit.Vector = Command.Get<Toolkit.MathTools.Point3>(LabelPrefix + i.ToString() + "_Vector");
                    ReturnList.Add(NewHit);
                    ++i;
                }
                return ReturnList;
            }
        }
        public void UpdateHits(List<BasicHit> Hits)
        {
            string LabelPrefix = Id + "_Hits_";
            int i = 0;
            // Existing entries are removed only up to the first missing index, so a shorter new
            // list fully replaces a contiguous longer one, while entries past a gap stay.
            while (Command.Contains(LabelPrefix + i.ToString() + "_Coord"))
            {
                Command.Remove(LabelPrefix + i.ToString() + "_Coord");
                Command.Remove(LabelPrefix + i.ToString() + "_Vector");
                ++i;
            }
            for (int j = 0; j < Hits.Count; j++)
            {
                Command.Add(Hits[j].Coord, new Toolkit.Command.CommandData.ToolkitMetaData(LabelPrefix + j.ToString() + "_Coord", false, true, false, Toolkit.Command.CommandData.COORDS.Point3, Toolkit.Command.CommandData.COORDTYPE.Stock));
                Command.Add(Hits[j].Vector, new Toolkit.Command.CommandData.ToolkitMetaData(LabelPrefix + j.ToString() + "_Vector", false, true, false, Toolkit.Command.CommandData.COORDS.Point3, Toolkit.Command.CommandData.COORDTYPE.Composite));
            }
        }
        public void UpdateHit(int Number, BasicHit Hit)
        {
            string LabelPrefix = Id + "_Hits_";
            // A Number past the last contiguous index is stored, but Hits will not return it until
            // every lower index exists.
            if (Command.Contains(LabelPrefix + Number.ToString() + "_Coord"))
            {
                Command.Remove(LabelPrefix + Number.ToString() + "_Coord");
                Command.Remove(LabelPrefix + Number.ToString() + "_Vector");
            }
            Command.Add(Hit.Coord, new Toolkit.Command.CommandData.ToolkitMetaData(LabelPrefix + Number.ToString() + "_Coord", false, true, false, Toolkit.Command.CommandData.COORDS.Point3, Toolkit.Command.CommandData.COORDTYPE.Stock));
            Command.Add(Hit.Vector, new Toolkit.Command.CommandData.ToolkitMetaData(LabelPrefix + Number.ToString() + "_Vector", false, true, false, Toolkit.Command.CommandData.COORDS.Point3, Toolkit.Command.CommandData.COORDTYPE.Composite));
        }
    }
}
