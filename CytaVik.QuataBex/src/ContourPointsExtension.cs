/*
 * Makes one feature command reuse another's CAD slice: the slice point, three slice settings, the
 * slice object and the snap point are carried from cmdFrom to cmd, after which cmd's CAD selection
 * commands are executed and drawn. The copy returns early in two places, leaving cmd partly
 * updated: when cmdFrom has no slice and SetupFeatureValidateCAD fails, and when cmdFrom holds
 * neither DP1FeatureID nor FeatureID.
 */
using System;
using System.Linq;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class ContourPointsExtension
    {
        public static void ApplyCADSlice(this QuataBex cmd, QuataBex cmdFrom)
        {
            // First model it will be the same but will not be the same for all contour points
            BasicPoint from = cmdFrom.SliceCADInfo();
            Point3 coord = cmdFrom.CADSelectionManager.GetDictionaryValue<Point3>(from.Coord);
            Point3 vector = cmdFrom.CADSelectionManager.GetDictionaryValue<Point3>(from.Vector);
            BasicPoint to = cmd.SliceCADInfo();
            cmd.CADSelectionManager.SetDictionaryValue(to.Coord, coord);
            cmd.CADSelectionManager.SetDictionaryValue(to.Vector, vector);
            cmd.CADSelectionManager.SetDictionaryValue(to.Valid, true);
            // CopyEx copies only keys that cmd already holds, falling back to 0;
            // SliceCADInWorkplane has to be copied before it is read for the snap point below.
            cmd.CopyEx<double>(cmdFrom, "SliceRotationAngle", 0);
            cmd.CopyEx<int>(cmdFrom, "SliceCADInWorkplane", 0);
            cmd.CopyEx<int>(cmdFrom, "CADCutoffDistance", 0);

            if (cmdFrom.CADSelectionManager.SliceCAD == null)
            {
                if (!cmdFrom.SetupFeatureValidateCAD()) return;
            }
            // The clone is bound to cmd, so the slice refers to the command that now holds it.
            cmd.CADSelectionManager.SliceCAD = cmdFrom.CADSelectionManager.SliceCAD.Clone() as ISliceCAD;
            cmd.CADSelectionManager.SliceCAD.Command = cmd;

            // Here when clonedCmd is created we are performing snap to CAD plane if possible
            cmd.Set("SNAPTOCUTPLANE", true);
            // copy by reference
            BaseDatatype id = cmdFrom.GetBaseDatatypeFromID("DP1FeatureID");
            // DP1FeatureID takes precedence, with FeatureID as the fallback.
            if (id == null)
            {
                id = cmdFrom.GetBaseDatatypeFromID("FeatureID");
                if (id == null) return;
            }

            // Any other datatype under these IDs throws.
            if (!(id is BasicPointInfo))
            {
                throw new Exception("Internal error in point VWMP point defintion - DP1FeatureID or FeatureID");
            }

            Point3 point = cmdFrom.CADSelectionManager.GetDictionaryValue<Point3>((id as BasicPointInfo).TheoCoord);
            Point3 vect = cmdFrom.CADSelectionManager.GetDictionaryValue<Point3>((id as BasicPointInfo).TheoVector);
            int inWorkingPlane = cmd.Get<int>("SliceCADInWorkplane", 0);

            (cmd.CADSelectionManager as CADSelectionManager).SetSnapPoint(point, vect, inWorkingPlane);

            // Runs without the DataOnly flag that CadSelectFeature and CadGetLastFeature pass
            // afterwards; the selection is then drawn.
            cmd.CADSelectionManager.Execute(cmd.CADSelectionCommands);

            cmd.CADSelectionManager.Draw();
        }
    }
}
