/*
 * Binds the design line's five parameters to the command's stored values. Each property reads and
 * writes the command key of the same name. The command's change listener is routed through
 * DataChangedValidProperties with the list of those names, so changes made outside the page are
 * reported as well.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// The parameters the design line's nominal sections are computed with.
    /// </summary>
    public class ViewModel_CAD_ParametersDesignLine : ViewModel_VWMP_Base
    {
        /// <summary>
        /// This list is handed to DataChangedValidProperties and returned by ValidPropertiesList. A
        /// property whose key is missing here is left out of both.
        /// </summary>
        private List<string> ValidProperties = new List<string>
        {
            "DmlPointsDistance", "SectionDistance", "PatchWidthMultiplier", "MeshMinTriangleSize", "AccurateComputation"
        };

        public ViewModel_CAD_ParametersDesignLine(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
        }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);
        }

        public double DmlPointsDistance
        {
            get { return m_Command.Get<double>("DmlPointsDistance"); }
            // The value is written to the command before the change is raised, so a handler that
            // reads the property back gets the new value.
            set { m_Command.Set("DmlPointsDistance", value); OnPropertyChanged("DmlPointsDistance"); }
        }

        public double SectionDistance
        {
            get { return m_Command.Get<double>("SectionDistance"); }
            set { m_Command.Set("SectionDistance", value); OnPropertyChanged("SectionDistance"); }
        }

        public double PatchWidthMultiplier
        {
            get { return m_Command.Get<double>("PatchWidthMultiplier"); }
            set { m_Command.Set("PatchWidthMultiplier", value); OnPropertyChanged("PatchWidthMultiplier"); }
        }

        public double MeshMinTriangleSize
        {
            get { return m_Command.Get<double>("MeshMinTriangleSize"); }
            set { m_Command.Set("MeshMinTriangleSize", value); OnPropertyChanged("MeshMinTriangleSize"); }
        }

        public bool AccurateComputation
        {
            get { return m_Command.Get<bool>("AccurateComputation"); }
            set { m_Command.Set("AccurateComputation", value); OnPropertyChanged("AccurateComputation"); }
        }

        public override List<string> ValidPropertiesList
        {
            get { return ValidProperties; }
        }
    }
}
