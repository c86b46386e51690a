/*
 * Holds an ordered list of selection steps and wires each new step to the shared command and its
 * selection manager. Add sets both and then calls Init, so Init can rely on that context; AddRange
 * bypasses this wiring. Clone builds a new list with the same command and Id, cloning steps that
 * implement ICloneable and sharing the rest.
 */
using System;
using System.Collections.Generic;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    public class CADSelectionCommands : List<ICADSelectionCommand>, ICloneable
    {
        private IQuataBex Command;
        private string Id;

        public CADSelectionCommands(IQuataBex Command, string Id = "")
        {
            this.Command = Command;
            this.Id = Id;
        }

        public new void Add(ICADSelectionCommand NewCommand)
        {
            // Init is called only after Command and CADSelectionManager are set, because steps'
            // Init calls Command.SetDefaultColor.
            NewCommand.Command = Command;
            NewCommand.CADSelectionManager = Command.CADSelectionManager;
            NewCommand.Init();
            // The step is stored only after Init has returned.
            base.Add(NewCommand);
        }

        /// <summary>
        /// List.AddRange that returns this list, so lists can be chained. Like List.AddRange it
        /// does not go through Add.
        /// </summary>
        public new CADSelectionCommands AddRange(IEnumerable<ICADSelectionCommand> NewCommands)
        {
            base.AddRange(NewCommands);
            return this;
        }

        public CADSelectionCommands CloneList()
        {
            return (CADSelectionCommands)Clone();
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy keeps the same command object, so cloned steps are wired to the same
            // selection manager.
            var clonedListCommands = new CADSelectionCommands(Command, this.Id);
            foreach (var item in this)
            {
                // Every item goes through Add, so each step is rewired and runs Init again,
                // including shared, uncloned steps.
                if(item is ICloneable)
                    clonedListCommands.Add((item as ICloneable).Clone() as CADSelectionCommand);
                else
                    clonedListCommands.Add(item);
            }
            return clonedListCommands;
        }

        #endregion
    }
}
