/*
 * Converts named values on a command in two passes, driven by the name lists that callers fill in
 * beforehand. Convert runs Skip before ToMachineCoord, and each pass empties its own list when it
 * ends, so a name is converted once per queueing.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class DataConversion
    {
        public List<string> cToMachineCoord = new List<string>();
        public List<string> cSkip = new List<string>();

        public void Clear()
        {
            cSkip.Clear();
            cToMachineCoord.Clear();
        }

        /// <summary>
        /// Only names whose stored value is a bool are changed. For example, true becomes 1 and is
        /// re-added with PART coordinate metadata. Names holding any other type are left alone but
        /// still leave the queue.
        /// </summary>
        private void Skip(IQuataBex cmd)
        {
            foreach (var s in cSkip)
            {
                var obj = cmd.Get(s);
                if (obj is bool)
                {
                    var boolVal = (bool)obj ? 1 : 0;
                    cmd.Remove(s);
                    cmd.Add(boolVal, new ToolkitMetaData(s, false, true, false, COORDS.PART, COORDTYPE.NONE, false, true, true));
                }
            }
            cSkip.Clear();
        }

        private void ToMachineCoord(IQuataBex cmd)
        {
            // The saved alignment is read once and used for every queued point.
            var alignment = AlignmentUtilities.GetSavedAlignment(cmd);
            foreach (var s in cToMachineCoord)
            {
                var metaData = cmd.GetMetaData(s);
                // Only points whose metadata says MACHINE are converted. Each is mapped through
                // the alignment and re-added with TABLE1 metadata, keeping its coordinate type.
                if (metaData.CoordinateSystem == COORDS.MACHINE)
                {
                    var orgPoint = cmd.Get<Point3>(s);
                    var convertedPoint = PartCoordinateSystem.FromPart(alignment, orgPoint, COORDS.TABLE1, metaData.CoordinateType);
                    cmd.Remove(s);
                    cmd.Add(convertedPoint, new ToolkitMetaData(s, false, true, false, COORDS.TABLE1, metaData.CoordinateType, false, true, true));
                }
            }
            cToMachineCoord.Clear();
        }

        public void Convert(IQuataBex cmd)
        {
            Skip(cmd);
            ToMachineCoord(cmd);
        }
    }
}
