/*
 * Keeps a list of execution toolkit commands and wires each one to the owning IQuataBex Command
 * and to three managers fixed at construction. Add attaches them before storing a command,
 * InitializeManagers pushes the managers onto the commands already stored, and Duplicate builds a
 * second list over the same collaborators and the same command objects.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Control = System.Windows.Forms.Control;
using IRentedorGraphics3DHost = CytaVik.Toolkit.Graphics.IRentedorGraphics3DHost;
using System.Security.Cryptography;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Defines the class aggregator that supports creation and bookkeeping of IExecutionToolkitCommands
    /// that are added to the Command. This class extends the generic List of IExecutionToolkitCommand.
    /// </summary>
    public class ExecutionCommands : List<IExecutionToolkitCommand>
    {
        private IQuataBex Command;
        private IExecutionManager _iExecutionManager;
        private IInternalCommandListCreator _iInternalCommandCreator;
        private IGraphicsManager _iGraphicsMgr;

        /// <summary>
        /// The managers default to null and nothing else assigns them, so a list built with only
        /// Command hands null managers to every command it adds or initializes.
        /// </summary>
        public ExecutionCommands(IQuataBex Command, IExecutionManager iExecutionManager = null, IInternalCommandListCreator iInternalCommandCreator = null, IGraphicsManager iGraphicsMgr = null)
        {
            this.Command = Command;
            this._iExecutionManager = iExecutionManager;
            this._iInternalCommandCreator = iInternalCommandCreator;
            this._iGraphicsMgr = iGraphicsMgr;
        }

        public void InitializeManagers()
        {
            this.ForEach((cmd) => {
                cmd.InternalCommandCreator = this._iInternalCommandCreator;	
                cmd.ExecutionManager = this._iExecutionManager;
                // Only commands that also implement IDrawableToolkitCommand receive the graphics
                // manager.
                if (cmd is IDrawableToolkitCommand)
                    (cmd as IDrawableToolkitCommand).GraphicsMgr = this._iGraphicsMgr;
            });
        }

        // Append a new command to the collection
        public void Add(IExecutionToolkitCommand newCommand)
        {
            // This Add hides List.Add rather than overriding it, so the wiring runs only when the
            // call goes through an ExecutionCommands reference; a call through a List or IList
            // reference stores the command unwired.
            newCommand.Command = Command;
            newCommand.InternalCommandCreator = this._iInternalCommandCreator;
            newCommand.ExecutionManager = this._iExecutionManager;
            if (newCommand is IDrawableToolkitCommand)
                (newCommand as IDrawableToolkitCommand).GraphicsMgr = this._iGraphicsMgr;
            base.Add(newCommand);
        }

        // Create a duplicate of the collection and all elements
        public ExecutionCommands Duplicate()
        {
            ExecutionCommands dup = new ExecutionCommands(this.Command, this._iExecutionManager, this._iInternalCommandCreator, this._iGraphicsMgr);
            // Elements are re-added through Add, which sets the same Command and managers on them
            // again; the command objects are shared by both lists, not cloned.
            this.ForEach((cmd) => dup.Add(cmd));
            return dup;
        }
    } // End of ExecutionCommands
}
