using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Control = System.Windows.Forms.Control;
using IRentedorGraphics3DHost = CytaVik.Toolkit.Graphics.IRentedorGraphics3DHost;
using Transform = CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// InternalAlignments maintains a dictionary 'InternalAlignment' of (Name, IAlignment) that is used to store all of the transforms that
    /// (a) CreateAlignment commands and (b) Ncis computed on the (virtual) part. 
    /// These transforms are concatinated to the PCD transform via pre-multiplication
    /// The dictionary 'InternalFeatureAlignment' relates the feature ID to the alignment applicable,
    /// so that the feature can be measured in the coordinate system in which it was defined.
    /// </summary>
    /// 
    public class InternalAlignments : IInternalAlignments
    {
        private string CurrentAlignmentName = String.Empty;
        private Dictionary<string, IAlignment> InternalAlignment = new Dictionary<string, IAlignment>();
        private Dictionary<string, string> InternalFeatureAlignment = new Dictionary<string, string>();
        private Dictionary<string, IToolkitCommand> InternalCommands = new Dictionary<string, IToolkitCommand>();
        private IAlignment CurrentAlignment;
        private IAlignment PCDAlignment;
        
        /// <summary>
        /// Order matters here: CurrentAlignment must be rebuilt before anything is added, and the
        /// saved PCD state is read again from Command on every reset.
        /// </summary>
        public void Reset(IQuataBex Command)
        {
            InternalAlignment.Clear();
            InternalFeatureAlignment.Clear();
            CurrentAlignmentName = String.Empty;
            // Starts with an empty alignment, so later transforms are composed onto whatever
            // identity state the factory gives an unnamed alignment.
            CurrentAlignment = CytaVik.Toolkit.ToolkitFactory.GetInstance().CreateIAlignment("");
            SetPCDalignment(Command);
            InternalCommands.Clear();
        }
        // PCD is preloaded onto the Virtual WMP as the initial state
        // This operation extracts and remembers this in the VirtualWMP itself.
        // For now, all of this happens when the variables are reset, but it makes
        // more sense to me to to set un-reset this once, since all other Virtuals restart
        // from the same initial condition.
        private void SetPCDalignment(IQuataBex Command)
        {
            IAlignment align = AlignmentUtilities.GetSavedAlignment(Command);
            PCDAlignment = CytaVik.Toolkit.ToolkitFactory.GetInstance().CreateIAlignment("");
            // Copies the transform data, so later changes to the saved alignment do not reach
            // PCDAlignment.
            PCDAlignment.MachineToPart = new Transform(align.MachineToPart.Data);
            PCDAlignment.CADToPart = new Transform(align.CADToPart.Data);
        }
        public void AddAlignment(string Name, Transform TransformMachineToPart, Transform TransformCadToPart)
        {
            // The new name becomes current even when both transforms are null, so features added
            // afterwards are filed under it.
            CurrentAlignmentName = Name;
            IAlignment al = CytaVik.Toolkit.ToolkitFactory.GetInstance().CreateIAlignment(Name);
            if (TransformMachineToPart != null)
            {
                // Post-multiplies onto the running current transform, so alignments build up in
                // the order they are added, and the stored entry is a snapshot of the result.
                al.MachineToPart = (CurrentAlignment.MachineToPart * TransformMachineToPart);
                CurrentAlignment.MachineToPart = (ITransform)(CurrentAlignment.MachineToPart * TransformMachineToPart);
            }
            else
            {
                // With no new transform, the entry keeps the current transform object itself
                // rather than a copy.
                al.MachineToPart = CurrentAlignment.MachineToPart;
            }
            if (TransformCadToPart != null)
            {
                al.CADToPart = (CurrentAlignment.CADToPart * TransformCadToPart);
                CurrentAlignment.CADToPart = (ITransform)(CurrentAlignment.CADToPart * TransformCadToPart);
            }
            else
            {
                al.CADToPart = CurrentAlignment.CADToPart;
            }

            // Dictionary.Add throws if an alignment with this name already exists.
            InternalAlignment.Add(Name, al);
        }
        public void AddRecallCS(string Name)
        {
            CurrentAlignmentName = Name;
            // Throws KeyNotFoundException for a name that was never added; afterwards new
            // alignments build on the recalled one.
            CurrentAlignment = CytaVik.Toolkit.ToolkitFactory.GetInstance().CreateIAlignment(Name);
            CurrentAlignment.MachineToPart = new Transform(InternalAlignment[Name].MachineToPart.Data);
            CurrentAlignment.CADToPart = new Transform(InternalAlignment[Name].CADToPart.Data);
        }

        /// <summary>
        /// Records the alignment that is current when the feature is defined; defining the same
        /// feature again moves it to the alignment current now.
        /// </summary>
        public void AddFeature (string Name)
        {
            if (InternalFeatureAlignment.ContainsKey(Name))
            {
                InternalFeatureAlignment[Name] = CurrentAlignmentName;
            }
            else
            {
                InternalFeatureAlignment.Add(Name, CurrentAlignmentName);
            }
        }
        /// <summary>
        /// Builds a new alignment made of the feature's stored alignment followed by PCD, so
        /// changing the result does not touch the stored entries.
        /// </summary>
        public IAlignment GetAlignmentForFeature(string Name)
        {
            // For the virtual WMP, let's just do this brute force. The alignment filters could
            // get really messy, and since it'a Virtual WMP,in the face of all this old and new hardware
            // I don't care if we give up some efficiency here.
            string AlignmentName = InternalFeatureAlignment[Name];
            // Throws KeyNotFoundException if the feature was never added.
            IAlignment al = CytaVik.Toolkit.ToolkitFactory.GetInstance().CreateIAlignment("");
            if (InternalAlignment.ContainsKey(AlignmentName))
            {
                al.MachineToPart = ((Transform)InternalAlignment[AlignmentName].MachineToPart * PCDAlignment.MachineToPart);
                al.CADToPart = ((Transform)InternalAlignment[AlignmentName].CADToPart * PCDAlignment.CADToPart);
            }
            else
            {
                // Features defined before any named alignment, under the empty name, fall back to
                // a copy of PCD alone.
                al.MachineToPart = new Transform(PCDAlignment.MachineToPart.Data);
                al.CADToPart = new Transform(PCDAlignment.CADToPart.Data);
            }
            return al;
        }
        public ITransform CurrentCADToPart
        {
            get
            {
                //take into account PCD
                return ((Transform)CurrentAlignment.CADToPart * PCDAlignment.CADToPart);
            }
        }
        /// <summary>
        /// The same composition as GetAlignmentForFeature, applied to the running current
        /// alignment.
        /// </summary>
        public ITransform CurrentMachineToPart
        {
            get
            {
                //take into account PCD
                return ((Transform)CurrentAlignment.MachineToPart * PCDAlignment.MachineToPart);
            }
        }
        public void AddCommand(string name, IToolkitCommand cmd)
        {
            if (InternalCommands.ContainsKey(name))
            {
                // over write
                InternalCommands[name] = cmd;
            }
            else
            {
                InternalCommands.Add(name, cmd);
            }
        }
        public IToolkitCommand GetCommand(string name)
        {
            return InternalCommands[name];
        }
        // ignore the tags and return the transform
        // if requested tag is invalid, it will return virgin trsform
        public Point3 TransformPoint(string FeatureName, Point3 i_pt)
        {
            IAlignment new_alignment = GetAlignmentForFeature(FeatureName);
            // A point takes the whole of MachineToPart, its translation included.
            return new Point3(new_alignment.MachineToPart.TransformPointForward(Transform.TransformOptions.All, i_pt));
        }
        // Does not respect tags, but returns an appropriately oriented vector.
        public Point3 TransformVector(string FeatureName, Point3 i_vec)
        {
            IAlignment new_alignment = GetAlignmentForFeature(FeatureName);
            // Uses rotate only, which suits direction vectors that must not be shifted.
            return new Point3(new_alignment.MachineToPart.TransformPointForward(Transform.TransformOptions.Rotate, i_vec));
        }
    }
}
