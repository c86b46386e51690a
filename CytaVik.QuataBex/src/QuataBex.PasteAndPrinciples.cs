using System.Collections.Generic;
using System.Linq;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Measurement principles as XML; copy and paste.
    /// </summary>
    public partial class QuataBex
    {
        #region Copy and paste

        /// <summary>
        /// The host's paste: this command, new in the part program, becomes a copy of the copied
        /// one (feature type, values, design line) with IDs of its own, and is created again from
        /// its copied points as in automation. The measured values are kept (IsEdit).
        /// </summary>
        public bool Paste(QuataBex copied)
        {
            IsPasting = true;
            IsEdit = true;
            try
            {
                VWMP = copied.VWMP;
                // The probing lists are the feature type's, set with VWMP; they hold no value.
                InternalDatatypes.Where(d => !(d is StringList)).ToList().ForEach(d => d.Copy(this, copied));
                new ReEvaluate(this).ReplaceDesignLineData(copied);
                PastePreviousID = copied.ID;
                ApplyNamingRules();
                return AutomationCreate() && AutomationUpdate();
            }
            finally
            {
                IsPasting = false;
                IsEdit = false;
            }
        }

        #endregion

        #region Measurement principles

        /// <summary>
        /// Writes the feature type's definition (datatypes, execution steps, CAD selection lists) as
        /// a measurement principle file that VWXML reads back. A step whose ToSerializable gives
        /// null is left out.
        /// </summary>
        public void WriteMeasurementPrinciple(string path)
        {
            var list = new XmlSerializationList();
            // The datatypes come first: the steps look their IDs up when they are read.
            AddToXmlList(list, null, InternalDatatypes.Select(d => d.ToSerializable()));
            // An interpreter over the steps lets an if evaluate its generate condition.
            new ExecInterpreter(this, ExecutionCommands, null);
            AddToXmlList(list, null, ExecutionCommands.Select(c => c.ToSerializable()));
            AddToXmlList(list, "ResetCAD", CADSelectionResetCommands.Select(c => c.ToSerializable()));
            AddToXmlList(list, "CAD", CADSelectionCommands.Select(c => c.ToSerializable()));
            AddToXmlList(list, "Automation", CADSelectionAutomationCommands.Select(c => c.ToSerializable()));
            AddToXmlList(list, "AutomationInit", CADSelectionAutomationInitCommands.Select(c => c.ToSerializable()));
            AddToXmlList(list, "AutomationUpdate", CADSelectionAutomationUpdateCommands.Select(c => c.ToSerializable()));
            AddToXmlList(list, "DefineDrawCommandsInDialog", DefineDrawCommandsInDialog.Select(c => c.ToSerializable()));
            list.WriteToXml(path);
        }

        /// <summary>
        /// The group name routes a CAD selection step to its list when read.
        /// </summary>
        private static void AddToXmlList(XmlSerializationList list, string groupName, IEnumerable<XmlAddToList> items)
        {
            foreach (XmlAddToList item in items.Where(i => i != null))
            {
                item.GroupName = groupName;
                list.AddToXmlList(item);
            }
        }

        #endregion
    }
}
