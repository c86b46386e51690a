using System.Collections.ObjectModel;
using CytaVik.Toolkit.MathTools;
using QuataBex.Utils;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// The details window of one design line section: its fitted points with their deviations,
    /// and whether those points are shown in the CAD view. The section is drawn highlighted
    /// while the window shows it.
    /// </summary>
    public class ViewModel_DesignLineSectionDetails : ViewModelBase
    {
        private QuataBex m_Command;
        private int m_Index;

        public struct SectionPoint
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            public double Deviation { get; set; }
        }

        public ObservableCollection<SectionPoint> Points { get; } = new ObservableCollection<SectionPoint>();

        public ViewModel_DesignLineSectionDetails(QuataBex Command, int Index)
        {
            m_Command = Command;
            UpdateValues(Index);
        }

        /// <summary>
        /// Moves the window to another section: the old one loses its highlight, the new one is
        /// drawn highlighted and its points are listed in part coordinates.
        /// </summary>
        public void UpdateValues(int Index)
        {
            ClearDrawing();
            m_Index = Index;
            Points.Clear();
            var sections = m_Command.DesignLine?.SectionResultsTheo;
            if (sections != null && m_Index >= 0 && m_Index < sections.Count)
            {
                SectionResult section = sections[m_Index];
                var fitted = m_Command.CADSelectionManager.TransformMachineToPart(section.Fitted, Transform.TransformOptions.None);
                for (int i = 0; i < fitted.Count; i++)
                {
                    double deviation = i < section.Deviations.Count ? section.Deviations[i] : 0;
                    Points.Add(new SectionPoint { X = fitted[i].X, Y = fitted[i].Y, Z = fitted[i].Z, Deviation = deviation });
                }
            }
            DrawDesignLineSection.Draw(m_Command, "ALL", m_Index, true);
            OnPropertyChanged("SectionName");
            OnPropertyChanged("SHOWSECTIONPTS");
        }

        /// <summary>
        /// Draws the shown section again without its highlight.
        /// </summary>
        public void ClearDrawing()
        {
            DrawDesignLineSection.Draw(m_Command, "ALL", m_Index, false);
        }

        public string SectionName
        {
            get { return "DLP" + (m_Index + 1).ToString(); }
        }

        /// <summary>
        /// Whether the execution marks this section's points in the CAD view.
        /// </summary>
        public bool SHOWSECTIONPTS
        {
            get
            {
                var sections = m_Command.DesignLine?.SectionResultsMeas;
                return sections != null && m_Index < sections.Count && sections[m_Index].showSectionPts;
            }
            set
            {
                var sections = m_Command.DesignLine?.SectionResultsMeas;
                if (sections != null && m_Index < sections.Count)
                    sections[m_Index].showSectionPts = value;
                OnPropertyChanged("SHOWSECTIONPTS");
            }
        }
    }
}
