/*
 * Copies the CAD slice setup of another feature into the current command, picked either by the
 * user from a list or as the first entry of the list. Both methods build the list with
 * FeatureListWithSliceCAD and report an error when it is empty. Each then resolves the chosen ID
 * to a QuataBex and runs ApplyCADSlice, ApplyNamingRules and a data-only CAD selection execute in
 * that order, so the execute sees the names both earlier steps may have changed.
 */
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex.UserControls;
using CytaVik.QuataBex.ViewModels;

namespace CytaVik.QuataBex
{
    public static class CadLastFeatureExtension
    {
        public static bool CadSelectFeature(this QuataBex cmd)
        {
            FeatureListWithSliceCAD contourfeatures = new FeatureListWithSliceCAD(cmd.CommandManager, cmd.CreationGuids);
            // The second argument, false here and true in CadGetLastFeature, is the only
            // difference in how the two methods build their list.
            var allCommands = contourfeatures.Get(cmd.IsInsertMode, false);

            if (allCommands.Count == 0)
            {
                cmd.ShowError(null, global::QuataBex.Properties.AppRes.NoFeatureCanBeSelected);
                return false;
            }

            ViewModel_FeatureList vm = new ViewModel_FeatureList(allCommands);
            FeatureListSelection view = new FeatureListSelection();

            view.DataContext = vm;
            view.Topmost = true;
            view.ShowDialog();
            bool? closeResult = view.DialogResult;
            // A null or false DialogResult counts as a cancel.
            if (closeResult != true)
            {
                return false;
            }

            // An ID that does not resolve to a QuataBex returns false without any message.
            QuataBex vwmpCmd = cmd.GetQuataBexFromID(vm.SelectedFeature);
            if (vwmpCmd != null)
            {
                cmd.ApplyCADSlice(vwmpCmd);
                cmd.ApplyNamingRules();

                // ApplyCADSlice renamed this via InitCADSelectionManagerForContour AND
                //  it may have been renamed by ApplyNamingrules
                cmd.CADSelectionManager.Execute(cmd.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
            }
            return vwmpCmd != null;
        }

        public static bool CadGetLastFeature(this QuataBex cmd)
        {
            FeatureListWithSliceCAD contourfeatures = new FeatureListWithSliceCAD(cmd.CommandManager, cmd.CreationGuids);
            var allCommands = contourfeatures.Get(cmd.IsInsertMode, true);

            if (allCommands.Count == 0)
            {
                cmd.ShowError(null, global::QuataBex.Properties.AppRes.NoFeatureCanBeSelected);
                return false;
            }

            // The first entry is taken directly, with no dialog; the empty check above guarantees
            // it exists.
            string last = allCommands[0];

            QuataBex vwmpCmd = cmd.GetQuataBexFromID(last);
            if (vwmpCmd != null)
            {
                cmd.ApplyCADSlice(vwmpCmd);
                cmd.ApplyNamingRules();

                // ApplyCADSlice renamed this via InitCADSelectionManagerForContour AND
                //  it may have been renamed by ApplyNamingrules
                cmd.CADSelectionManager.Execute(cmd.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
            }
            return vwmpCmd != null;
        }
    }
}
