/*
 * Fetches the cop or mesh names listed by a FindPP_DALSARIX built from the command's creation
 * GUIDs, counter name and command manager, and copies them into an ObservableCollection for
 * binding. Both methods also clear the matching name held in VWGlobals when it is not among the
 * results, so calling either one can empty a previously chosen global name.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command;
using CytaVik.QuataBex;
using System.Collections.ObjectModel;

namespace QuataBex.Utils
{
    public class CopUtils
    {
        public static ObservableCollection<string> FindCops(IQuataBex command)
        {
            var copNamesObsCollection = new ObservableCollection<string>();

            var findPP = new FindPP_DALSARIX(command.CreationGuids, command.CounterName, command.CommandManager);
            // Cop lookup always runs with mesh selection off, whereas FindMeshes takes the setting
            // from its caller.
            findPP.SetMeshSelectable(false);

            List<string> copNamesList = findPP.GetAllCopNames();

            // Stays false when the list is empty, so finding no names always clears the global
            // name.
            var nameContains = false;
            foreach (var copName in copNamesList)
            {
                copNamesObsCollection.Add(copName);

                // Check if global name is contained
                if (VWGlobals.GlobalPointCloudName != null && copName.CompareTo(VWGlobals.GlobalPointCloudName) == 0)
                {
                    nameContains = true;
                }
            }

            // Reset Global Name if it isn't on the found list
            if (!nameContains)
            {
                VWGlobals.GlobalPointCloudName = string.Empty;
            }

            return copNamesObsCollection;
        }

        public static ObservableCollection<string> FindMeshes(IQuataBex command, bool selectable)
        {
            var meshNamesObsCollection = new ObservableCollection<string>();
            var findPP = new FindPP_DALSARIX(command.CreationGuids, command.CounterName, command.CommandManager);
            // The caller's selectable flag is set on the finder before the names are listed.
            findPP.SetMeshSelectable(selectable);
            List<string> meshNamesList = findPP.GetAllMeshNames();

            var nameContains = false;
            foreach (var meshName in meshNamesList)
            {
                meshNamesObsCollection.Add(meshName);

                // Check if global name is contained
                if (VWGlobals.GlobalMeshName != null && meshName.CompareTo(VWGlobals.GlobalMeshName) == 0)
                {
                    nameContains = true;
                }
            }

            // Reset Global Name if it isn't on the found list
            if (!nameContains)
            {
                VWGlobals.GlobalMeshName = string.Empty;
            }

            return meshNamesObsCollection;
        }
    }
}
