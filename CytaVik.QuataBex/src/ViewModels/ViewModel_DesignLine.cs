/*
 * Shows one design line's per-section results as rows pairing theoretical values with measured
 * values and their deviation. Rows are built from the command's theoretical section results, and
 * measured results are then written onto the same rows by index. Changes from the command arrive
 * through DataChangedEvent, which rebuilds or updates the rows and raises property notifications.
 * SELECTED_INDEX picks the row that every THEO, MEAS and DEV property reads, redraws the
 * highlighted section and refreshes an open details window. The theoretical pass must run before
 * the measured pass, because the measured pass only edits rows that already exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using QuataBex.Utils;



namespace CytaVik.QuataBex.ViewModels
{
    public class ViewModel_DesignLine : ViewModel_VWMP_Base
    {
        private string m_Description;
        private string selectedPointID;
        /// <summary>
        /// Index into _designLinePoints that every value property reads. It is only assigned in the
        /// SELECTED_INDEX setter, which accepts only values from 0 to Count - 1, so it never holds
        /// a negative value.
        /// </summary>
        private int selectedPointIndex;
        private CADSelectionManager cadSelectionManager;
        /// <summary>
        /// Starts as the info for "StartPointFeatureID" and is replaced when SELECTED_POINT is set;
        /// UpdateID passes whichever point it holds at the time.
        /// </summary>
        private MeasurePointInfo m_Point;
        /// <summary>
        /// The getters of ShowAdvanced, ShowDML and DML_COLUMN_SIZE reassign these fields each time
        /// they run.
        /// </summary>
        private bool _enableShowSectionDetails;
        private bool _showAdvanced;
        private bool _showDML;
        private int _dml_column_size;

        public IQuataBex Command { get { return m_Command; } }

        /// <summary>
        /// Because this is a struct, reading a row from the collection gives a copy. Changing a row
        /// means copying it, editing the copy and assigning it back by index.
        /// </summary>
        public struct DesignLinePoint
        {
            public string Id { get; set; }
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            public double DMLTheo { get; set; }
            public double DMLMeas { get; set; }
            public double RadiusTheo { get; set; }
            public double RadiusMeas { get; set; }
            public double MaxRadiusTheo { get; set; }
            public double MaxRadiusMeas { get; set; }
            public double AngleTheo { get; set; }
            public double AngleMeas { get; set; }
            public double ArcLenTheo { get; set; }
            public double ArcLenMeas { get; set; }
            public double ChordLenTheo { get; set; }
            public double ChordLenMeas { get; set; }
        }

        /// <summary>
        /// The reference is only exposed read-only. Rows change through Clear, Add and index
        /// assignment, and each of these raises collection notifications for the bound view.
        /// </summary>
        private ObservableCollection<DesignLinePoint> _designLinePoints = new ObservableCollection<DesignLinePoint>();
        public ObservableCollection<DesignLinePoint> DesignLinePoints { get { return _designLinePoints; } }

        /// <summary>
        /// Steps run in a set order. m_Point is fetched before UpdateID uses it. The listener is
        /// added so later data changes reach this view model. cadSelectionManager is created before
        /// the theoretical fill, which needs it to transform points.
        /// </summary>
        public ViewModel_DesignLine(QuataBex Command, string Description)
            : base(Command)
        {
            m_Point = m_Command.GetMeasurePointInfoFromId("StartPointFeatureID");
            m_Command.Listener.Add(DataChangedEvent);
            m_Description = Description;
            // The feature ID is only updated when the command is in insert mode.
            if (m_Command.IsInsertMode) UpdateID();
            cadSelectionManager = new CADSelectionManager(m_Command, m_Command.CommandManager);

            // The details button is enabled at construction only when measured section results
            // already exist.
            if (m_Command.DesignLine != null && m_Command.DesignLine.SectionResultsMeas.Count > 0)
            {
                EnableShowSectionDetails = true;
            }

            // The theoretical pass clears and rebuilds every row, and the measured pass then
            // overwrites the measured fields. Reversing the two calls would lose the measured
            // values.
            FillDesignLinePointCollection(true);
            FillDesignLinePointCollection(false);
        }

        /// <summary>
        /// Scans all windows of the current application and returns true only if a window of type T
        /// is visible. A hidden instance counts as not open.
        /// </summary>
        private bool IsWindowOpen<T>() where T : Window
        {
            foreach (Window window in Application.Current.Windows)
            {
                if (window is T && window.IsVisible) return true;
            }
            return false;
        }

        /// <summary>
        /// With theo true, the rows are rebuilt. Each section's MaxPoint is transformed from
        /// machine to part coordinates, and the measured fields are seeded with the theoretical
        /// values, so each DEV property reads 0 until measured data arrives. With theo false, only
        /// the measured fields of existing rows are updated.
        /// </summary>
        private void FillDesignLinePointCollection(bool theo)
        {
            // With no design line, the rows are left as they are and the selection does not
            // change.
            if (m_Command.DesignLine == null) return;
            if (theo)
            {
                _designLinePoints.Clear();
                int count = m_Command.DesignLine.SectionResultsTheo.Count;
                for (int i = 0; i < count; i++)
                {
                    SectionResult section = m_Command.DesignLine.SectionResultsTheo[i];
                    var point = section.MaxPoint;
                    Point3 cadPoint = cadSelectionManager.TransformMachineToPart(point);
                    
                    // Ids are 1-based. Five sections give rows DLP1 through DLP5.
                    var designLinePoint = new DesignLinePoint
                    {
                        Id = "DLP" + (i + 1).ToString(),
                        X = cadPoint.X,
                        Y = cadPoint.Y,
                        Z = cadPoint.Z,
                        DMLTheo = section.DLM,
                        RadiusTheo = section.VirtRadius,
                        AngleTheo = section.Angle,
                        ArcLenTheo = section.ArcLength,
                        ChordLenTheo = section.ChordLength,
                        MaxRadiusTheo = section.MaxRadius,
                        DMLMeas = section.DLM,
                        RadiusMeas = section.VirtRadius,
                        AngleMeas = section.Angle,
                        ArcLenMeas = section.ArcLength,
                        ChordLenMeas = section.ChordLength,
                        MaxRadiusMeas = section.MaxRadius,

                    };
                    
                    _designLinePoints.Add(designLinePoint);
                }
                // Selects the middle row. Seven sections give index 3, and four give index 2. With
                // zero sections, the setter is passed 0 and rejects it, because the collection is
                // empty.
                SELECTED_INDEX = count / 2;
            }
            else
            {
                // Measured sections past the last theoretical row are ignored. If there are fewer
                // measured sections, the remaining rows keep their seeded theoretical values.
                int count = m_Command.DesignLine.SectionResultsMeas.Count;
                for (int i = 0; i < count; i++)
                {
                    SectionResult section = m_Command.DesignLine.SectionResultsMeas[i];
                    
                    if (i < _designLinePoints.Count)
                    {
                        var designLinePoint = _designLinePoints[i];
                        designLinePoint.DMLMeas = section.DLM;
                        designLinePoint.RadiusMeas = section.VirtRadius;
                        designLinePoint.AngleMeas = section.Angle;
                        designLinePoint.ArcLenMeas = section.ArcLength;
                        designLinePoint.ChordLenMeas = section.ChordLength;
                        designLinePoint.MaxRadiusMeas = section.MaxRadius;
                        _designLinePoints[i] = designLinePoint;
                    }
                }
                // The middle is taken from the measured count, so the selection can move away from
                // the index that the theoretical pass chose.
                SELECTED_INDEX = count / 2;
            }
        }

        /// <summary>
        /// Each key is upper-cased and also compared with ignoreCase true, so matching is
        /// case-insensitive. The four checks are independent ifs, and i_Obj and i_Guid are not
        /// read.
        /// </summary>
        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            if (string.Compare(i_Key.ToUpper(), "COMPUTATIONMODE", true) == 0)
            {
                OnPropertyChanged("ShowAdvanced");
            }
            // Rebuilding from nominal points also resets the measured fields to the theoretical
            // values. SELECTED_INDEX, set inside the fill, raises the full set of notifications
            // when the new index is valid.
            if (string.Compare(i_Key.ToUpper(), "DLNOMINALPOINTS", true) == 0)
            {
                FillDesignLinePointCollection(true);
                OnPropertyChanged("THEOCENTER");
                OnPropertyChanged("DML_T_THEO");
                OnPropertyChanged("RADIUS_R_THEO");
                OnPropertyChanged("ANGLE_A_THEO");
                OnPropertyChanged("MAXRAD_RT_THEO"); 
                OnPropertyChanged("ARCLEN_L_THEO");
                OnPropertyChanged("CHORDLEN_S_THEO");
            }
            // The DEV properties are notified here as well, because each is computed as the
            // measured value minus the theoretical value.
            if (string.Compare(i_Key.ToUpper(), "DLMEASUREDPOINTS", true) == 0)
            {
                FillDesignLinePointCollection(false); 
                OnPropertyChanged("DML_T_MEAS");
                OnPropertyChanged("RADIUS_R_MEAS");
                OnPropertyChanged("ANGLE_A_MEAS");
                OnPropertyChanged("MAXRAD_RT_MEAS");
                OnPropertyChanged("ARCLEN_L_MEAS");
                OnPropertyChanged("CHORDLEN_S_MEAS");


                OnPropertyChanged("DML_T_DEV");
                OnPropertyChanged("RADIUS_R_DEV");
                OnPropertyChanged("ANGLE_A_DEV");
                OnPropertyChanged("MAXRAD_RT_DEV");
                OnPropertyChanged("ARCLEN_L_DEV");
                OnPropertyChanged("CHORDLEN_S_DEV");
            }

            // This only switches the flag on, never off. The notification is raised here because
            // the EnableShowSectionDetails setter raises none.
            if (string.Compare(i_Key.ToUpper(), "ENABLESHOWSECTIONDETAILS", true) == 0)
            {
                EnableShowSectionDetails = true;
                OnPropertyChanged("EnableShowSectionDetails");
            }
        }

        private void UpdateID()
        {
            m_Command.UpdateFeatureID(m_Point, false);
        }

        public ICommand ShowSectionDetails
        {
            get
            {
                // A new RelayCommand is created on each get. The lambda reads SELECTED_INDEX when
                // the command runs, so the dialog opens on the row selected at that moment.
                return new RelayCommand(p => DesignLineSectionDetailsExtensions.ShowDesignLineSectionDetailsDlg(m_Command, SELECTED_INDEX));
            }
        }

        /// <summary>
        /// The setter does not notify, so any caller that changes this after binding must raise
        /// "EnableShowSectionDetails" itself.
        /// </summary>
        public bool EnableShowSectionDetails
        {
            get
            {
                return _enableShowSectionDetails;
            }
            set
            {
                _enableShowSectionDetails = value;
            }
        }

        public bool ShowAdvanced
        {
            get
            {
                // Reads the "ComputationMode" int, where any nonzero value gives true. The
                // COMPUTATIONMODE event refreshes it by notifying "ShowAdvanced".
                _showAdvanced = Convert.ToBoolean(m_Command.Get<int>("ComputationMode"));
                return _showAdvanced;
            }
        }

        public bool ShowDML
        {
            get
            {
                // Queries the command on every read; no value is cached for later use.
                _showDML = Command.ShowDML();
                return _showDML;
            }
        }

        /// <summary>
        /// THEOCENTER reads 0 as X, 1 as Y and any other value as Z. The setter also notifies
        /// THEOCENTER because that property depends on the axis.
        /// </summary>
        public int DML_AXIS
        {
            get
            {
                return m_Command.Get<int>("DMLAxis");
            }
            set
            {
                m_Command.Set("DMLAxis", value);
                OnPropertyChanged("DML_AXIS");
                OnPropertyChanged("THEOCENTER");
            }
        }

        public string SELECTED_POINT
        {
            get
            {
                return selectedPointID;
            }
            set
            {
                // A null value is ignored, so the previous id and m_Point are kept.
                if (value != null)
                {
                    selectedPointID = value;
                    m_Point = m_Command.GetMeasurePointInfoFromId(selectedPointID);
                }
            }
        }

        public int SELECTED_INDEX
        {
            get
            {
                return selectedPointIndex;
            }
            set
            {
                // The row that was selected before is drawn with false before the range check. If
                // value is out of range, for example 5 with five rows, the index stays the same
                // and only this call has run.
                DrawDesignLineSection.Draw(Command, "ALL", selectedPointIndex, false);
                if (value >= 0 && value < _designLinePoints.Count)
                {
                    // After the index is stored, every property that reads the selected row is
                    // notified, the section is drawn with true, and an open details dialog is
                    // refreshed.
                    selectedPointIndex = value;

                    OnPropertyChanged("THEOCENTER");

                    OnPropertyChanged("DML_T_THEO");
                    OnPropertyChanged("RADIUS_R_THEO");
                    OnPropertyChanged("ANGLE_A_THEO");
                    OnPropertyChanged("MAXRAD_RT_THEO");
                    OnPropertyChanged("ARCLEN_L_THEO");
                    OnPropertyChanged("CHORDLEN_S_THEO");

                    OnPropertyChanged("DML_T_MEAS");
                    OnPropertyChanged("RADIUS_R_MEAS");
                    OnPropertyChanged("ANGLE_A_MEAS");
                    OnPropertyChanged("MAXRAD_RT_MEAS");
                    OnPropertyChanged("ARCLEN_L_MEAS");
                    OnPropertyChanged("CHORDLEN_S_MEAS");

                    OnPropertyChanged("DML_T_DEV");
                    OnPropertyChanged("RADIUS_R_DEV");
                    OnPropertyChanged("ANGLE_A_DEV");
                    OnPropertyChanged("MAXRAD_RT_DEV");
                    OnPropertyChanged("ARCLEN_L_DEV");
                    OnPropertyChanged("CHORDLEN_S_DEV");

                    DrawDesignLineSection.Draw(Command, "ALL", selectedPointIndex, true);

                    // The shared details dialog is only updated while a window of that type is
                    // visible.
                    if (IsWindowOpen<CytaVik.QuataBex.UserControls.DesignLineSectionDetails>())
                    {
                        DesignLineSectionDetailsExtensions.dlg.UpdateValues(selectedPointIndex);
                    }

                }
            }
        }

      
        /// <summary>
        /// Returns the selected row's part-coordinate X, Y or Z, chosen by DML_AXIS. It returns 0
        /// when there is no design line or no theoretical sections.
        /// </summary>
        public double THEOCENTER
        {
            get
            {
                if (m_Command.DesignLine != null && m_Command.DesignLine.SectionResultsTheo != null && m_Command.DesignLine.SectionResultsTheo.Count > 0)
                {
                    var point = DesignLinePoints[selectedPointIndex];
                    {
                        if (DML_AXIS == 0) return point.X;
                        else if (DML_AXIS == 1) return point.Y;
                        else return point.Z;
                    }
                }
                else return 0;
            }
        }

        public int DML_COLUMN_SIZE
        {
            get
            {
                // The column is 60 wide when the command shows DML and 5 wide otherwise.
                _dml_column_size = Command.ShowDML() ? 60 : 5;

                return _dml_column_size;
            }
        }

        public double DML_T_THEO
        {
            get
            {
                // Only the upper bound is checked here; the SELECTED_INDEX setter keeps the index
                // from going negative. Past the last row, or with no rows, this returns 0. The
                // other value properties use the same guard.
                if(DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].DMLTheo;
                return 0;
            }

        }

        public double DML_T_MEAS
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].DMLMeas; 
                return 0;
            }
  
        }

        /// <summary>
        /// Deviation is measured minus theoretical. For example, a measured value of 12.35 against
        /// a theoretical value of 12.30 gives 0.05, and a row with no measured data gives 0.
        /// </summary>
        public double DML_T_DEV
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].DMLMeas - DesignLinePoints[selectedPointIndex].DMLTheo;
                return 0;
            }
           
           
        }

        /// <summary>
        /// The radius, angle, max radius, arc length and chord length groups below each follow the
        /// same pattern: a theoretical value, a measured value and their difference for the
        /// selected row.
        /// </summary>
        public double RADIUS_R_THEO
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].RadiusTheo;
                return 0;
            }
            
        }

        public double RADIUS_R_MEAS
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].RadiusMeas;
                return 0;
            }
            
        }

        /// <summary>
        /// Positive when the measured radius is larger than the theoretical radius.
        /// </summary>
        public double RADIUS_R_DEV
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].RadiusMeas - DesignLinePoints[selectedPointIndex].RadiusTheo;
                return 0;
            }
            
        }

        public double ANGLE_A_THEO
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].AngleTheo;
                return 0;
            }
            
        }

        public double ANGLE_A_MEAS
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].AngleMeas;
                return 0;
            }
           
        }

        public double ANGLE_A_DEV
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].AngleMeas - DesignLinePoints[selectedPointIndex].AngleTheo;
                return 0;
            }
            
        }

        public double MAXRAD_RT_THEO
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].MaxRadiusTheo;
                return 0;
            }
           
        }

        public double MAXRAD_RT_MEAS
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].MaxRadiusMeas;
                    return 0;
            }
           
        }


        /// <summary>
        /// Max radius deviation, computed as the measured max radius minus the theoretical max
        /// radius.
        /// </summary>
        public double MAXRAD_RT_DEV
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].MaxRadiusMeas - DesignLinePoints[selectedPointIndex].MaxRadiusTheo;
                else
                    return 0;
            }
           
            
        }

        public double ARCLEN_L_THEO
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].ArcLenTheo;
                else
                    return 0;
            }
            
        }

        public double ARCLEN_L_MEAS
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].ArcLenMeas;
                else
                    return 0;
            }
           
        }

        /// <summary>
        /// Arc length deviation, computed as the measured arc length minus the theoretical arc
        /// length.
        /// </summary>
        public double ARCLEN_L_DEV
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].ArcLenMeas - DesignLinePoints[selectedPointIndex].ArcLenTheo;
                else
                    return 0;
            }
            
        }

        public double CHORDLEN_S_THEO
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].ChordLenTheo;
                else
                    return 0;
            }
            
        }

        public double CHORDLEN_S_MEAS
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].ChordLenMeas;
                else
                    return 0;
            }
            
        }

        /// <summary>
        /// Chord length deviation, computed as the measured chord length minus the theoretical
        /// chord length.
        /// </summary>
        public double CHORDLEN_S_DEV
        {
            get
            {
                if (DesignLinePoints != null && selectedPointIndex < DesignLinePoints.Count)
                    return DesignLinePoints[selectedPointIndex].ChordLenMeas - DesignLinePoints[selectedPointIndex].ChordLenTheo;
                else
                    return 0;
            }
            
        }

        /// <summary>
        /// Holds the text passed to the constructor, which nothing in this view model changes.
        /// </summary>
        public string Description { get { return m_Description; } }


        /// <summary>
        /// Both decimal place counts are read from the command each time, so the view follows the
        /// command's current settings.
        /// </summary>
        public int NumberOfDecimalPlaces { get { return m_Command.NumberOfDecimalPlaces; } }
        public int NumberOfDecimalPlaces2 { get { return m_Command.NumberOfDecimalPlaces2; } }

        /// <summary>
        /// Returns a new, empty list on every read.
        /// </summary>
        public override List<string> ValidPropertiesList
        {
            get
            {
                return new List<string>();
            }
        }
    }
}
