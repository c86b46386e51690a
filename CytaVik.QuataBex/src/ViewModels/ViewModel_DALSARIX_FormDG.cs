/*
 * View models for measurement-feature forms. Each form view model takes the shared QuataBex
 * command, registers its DataChangedEvent with m_Command.Listener, and builds child view models
 * from point info looked up by fixed ids such as "Runout1" or "DP1FeatureID". A parent's
 * ValidPropertiesList is built from its children's lists. The CAD header keeps snap-to-grid and
 * snap-to-cut-plane mutually exclusive, and it marks "SliceCAD_Valid" false and re-runs CAD
 * selection whenever the slice angle or workplane setting changes. The cutoff-distance view keeps
 * a sorted display list in step with the command's shared VWDialog.CADCutoffDistances list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataBex;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// Wraps one double so it can be listed in the view.
    /// </summary>
    public class SafeDistanceViewModel : ViewModelBase
    {
        public double d { get; private set; }

        public SafeDistanceViewModel(double d)
        {
            this.d = d;
        }

        /// <summary>
        /// Formats with one decimal using the current culture, so 3.14159 shows as "3.1" and 12
        /// shows as "12.0".
        /// </summary>
        public override string ToString()
        {
            return d.ToString("F1");
        }
    }

    /// <summary>
    /// Form made of one round-slot child, built from the measure point info stored under
    /// "FeatureID".
    /// </summary>
    public class ViewModel_DALSARIX_FormDG : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base Slot;
        public ViewModel_DALSARIX_FormDG(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
            // The `as` cast yields null when the stored info is not a RoundSlotInfo, and that null
            // is then passed to ViewModel_RoundSlot.
            RoundSlotInfo i_RoundSlot = m_Command.GetMeasurePointInfoFromId("FeatureID") as RoundSlotInfo;

            Slot = new ViewModel_RoundSlot(Command, i_RoundSlot, AppRes.RoundSlotDG);
        }

        /// <summary>
        /// Ignores every key and value.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {}

        public ViewModel_VWMP_Base RoundSlot
        {
            get { return Slot; }
            // The string given to OnPropertyChanged must match the property name, or bindings on
            // RoundSlot will not refresh.
            set { Slot = value; OnPropertyChanged("RoundSlot"); }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Hands back the same list object the slot returns, so changes a caller makes to
                // it also change the slot's list.
                return Slot.ValidPropertiesList;
            }
        }
    }

    /// <summary>
    /// Form with a CAD header, a cutoff-distance header, two edge points built from "Runout1" and
    /// "Runout2", and a two-image picture view.
    /// </summary>
    public class ViewModel_CAD_BN : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_cutoffdistance_header;
        private ViewModel_VWMP_Base m_ep1;
        private ViewModel_VWMP_Base m_ep2;
        private ViewModelBase m_picture;

        public ViewModel_CAD_BN(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            m_header = new ViewModel_CAD_Header(Command);
            m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance(Command);
            // The first edge point gets the Runout2 info in its list argument and the flag true,
            // while the second gets an empty list and false, so the two points are not set up the
            // same way.
            m_ep1 = new ViewModel_CAD_EdgePoint(Command,
                                            m_Command.GetEdgePointInfoFromId("Runout1"),
                                            new List<BasicPointInfo> { m_Command.GetEdgePointInfoFromId("Runout2") },
                                            AppRes.EdgePoint1, true);
            m_ep2 = new ViewModel_CAD_EdgePoint(Command, m_Command.GetEdgePointInfoFromId("Runout2"), new List<BasicPointInfo>(), AppRes.EdgePoint2, false);
            // The picture view is made as the CAD-select-feature subtype and then given two image
            // resource paths before it is stored.
            ViewModel_PictureView vw = new ViewModel_PictureView_CADSelectFeature(Command);
            vw.SetPicturesSurface(new string[] {"/ESF;component/Themes/ShapePoint_BA_RP1.png",
                                                "/ESF;component/Themes/ShapePoint_BA_RP2.png"});
            m_picture = vw;
        }


        /// <summary>
        /// Ignores every key and value.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {}

        public ViewModel_VWMP_Base Header
        {
            get { return m_header; }
            set { m_header = value; OnPropertyChanged("Header"); }
        }

        public ViewModel_VWMP_Base CutoffDistanceHeader
        {
            get { return m_cutoffdistance_header; }
            set { m_cutoffdistance_header = value; OnPropertyChanged("CutoffDistanceHeader"); }
        }

        public ViewModel_VWMP_Base EdgePoint1
        {
            get { return m_ep1; }
            set { m_ep1 = value; OnPropertyChanged("EdgePoint1"); }
        }

        public ViewModel_VWMP_Base EdgePoint2
        {
            get { return m_ep2; }
            set { m_ep2 = value; OnPropertyChanged("EdgePoint2"); }
        }

        public ViewModelBase PictureView
        {
            get { return m_picture; }
            set { m_picture = value; OnPropertyChanged("PictureView"); }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Builds a new list on each read: header entries first, then cutoff entries. The
                // edge points and the picture add nothing to it.
                List<string> ret = new List<string>();

                ret.AddRange(m_header.ValidPropertiesList);
                ret.AddRange(m_cutoffdistance_header.ValidPropertiesList);

                return ret;
            }
        }
    }

    /// <summary>
    /// Form of five measure points. Each point reads its info from "DP1FeatureID" to
    /// "DP5FeatureID", and its caption comes from the matching Desc argument.
    /// </summary>
    public class ViewModel_DALSARIX_FormContour5Points : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_dp1;
        private ViewModel_VWMP_Base m_dp2;
        private ViewModel_VWMP_Base m_dp3;
        private ViewModel_VWMP_Base m_dp4;
        private ViewModel_VWMP_Base m_dp5;

        public ViewModel_DALSARIX_FormContour5Points(QuataBex Command, String Desc1, String Desc2, String Desc3, String Desc4, String Desc5)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
            MeasurePointInfo mpi1 = m_Command.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo mpi2 = m_Command.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo mpi3 = m_Command.GetMeasurePointInfoFromId("DP3FeatureID");
            MeasurePointInfo mpi4 = m_Command.GetMeasurePointInfoFromId("DP4FeatureID");
            MeasurePointInfo mpi5 = m_Command.GetMeasurePointInfoFromId("DP5FeatureID");
            m_dp1 = new ViewModel_MeasurePoint(Command, mpi1, Desc1, true);
            m_dp2 = new ViewModel_MeasurePoint(Command, mpi2, Desc2, true);
            m_dp3 = new ViewModel_MeasurePoint(Command, mpi3, Desc3, true);
            m_dp4 = new ViewModel_MeasurePoint(Command, mpi4, Desc4, true);
            m_dp5 = new ViewModel_MeasurePoint(Command, mpi5, Desc5, true);
        }

        /// <summary>
        /// Write-only switches that pass straight to each point's ShowVector. The casts throw
        /// InvalidCastException if the matching PointN setter has stored anything other than a
        /// ViewModel_MeasurePoint.
        /// </summary>
        public bool ShowVector1
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp1).ShowVector = value;
            }
        }
        public bool ShowVector2
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp2).ShowVector = value;
            }
        }
        public bool ShowVector3
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp3).ShowVector = value;
            }
        }
        public bool ShowVector4
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp4).ShowVector = value;
            }
        }
        public bool ShowVector5
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp5).ShowVector = value;
            }
        }

        /// <summary>
        /// "ID" is compared ignoring case, so "Id" or "id" raise the ID notification and return
        /// early. "NAMINGRULES" is compared exactly, so "namingrules" raises nothing.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {
            if (String.Compare(i_Key, "ID", true) == 0)
            {
                OnPropertyChanged("ID");
                return;
            }
            if (i_Key == "NAMINGRULES")
                OnPropertyChanged("IsReadonlyID");
        }

        public ViewModel_VWMP_Base Point1
        {
            get { return m_dp1; }
            set { m_dp1 = value; OnPropertyChanged("Point1"); }
        }

        public ViewModel_VWMP_Base Point2
        {
            get { return m_dp2; }
            set { m_dp2 = value; OnPropertyChanged("Point2"); }
        }

        public ViewModel_VWMP_Base Point3
        {
            get { return m_dp3; }
            set { m_dp3 = value; OnPropertyChanged("Point3"); }
        }

        public ViewModel_VWMP_Base Point4
        {
            get { return m_dp4; }
            set { m_dp4 = value; OnPropertyChanged("Point4"); }
        }

        public ViewModel_VWMP_Base Point5
        {
            get { return m_dp5; }
            set { m_dp5 = value; OnPropertyChanged("Point5"); }
        }

        /// <summary>
        /// Reads and writes the "ID" value held by the command. The setter notifies right after it
        /// stores the value.
        /// </summary>
        public String ID
        {
            get { return m_Command.Get<String>("ID"); }
            set
            {
                m_Command.Set("ID", value);
                OnPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Always true. The NAMINGRULES notification only makes bindings read it again.
        /// </summary>
        public bool IsReadonlyID
        {
            get { return true;}
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Joins the five points' lists in order 1 to 5, appending into the list object
                // returned by the first point.
                List<string> ret = m_dp1.ValidPropertiesList;
                ret.AddRange(m_dp2.ValidPropertiesList);
                ret.AddRange(m_dp3.ValidPropertiesList);
                ret.AddRange(m_dp4.ValidPropertiesList);
                ret.AddRange(m_dp5.ValidPropertiesList);

                return ret;
            }
        }
    }

    /// <summary>
    /// Built the same way as ViewModel_CAD_BN: header, cutoff distance, edge points from "Runout1"
    /// and "Runout2", and the same two images.
    /// </summary>
    public class ViewModel_CAD_BM : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_cutoffdistance_header;
        private ViewModel_VWMP_Base m_ep1;
        private ViewModel_VWMP_Base m_ep2;
        private ViewModelBase m_picture;

        public ViewModel_CAD_BM(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            m_header = new ViewModel_CAD_Header(Command);
            m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance(Command);
            // As in ViewModel_CAD_BN, only the first edge point gets Runout2 in its list, and only
            // the first gets the flag true.
            m_ep1 = new ViewModel_CAD_EdgePoint(Command,
                                            m_Command.GetEdgePointInfoFromId("Runout1"),
                                            new List<BasicPointInfo> { m_Command.GetEdgePointInfoFromId("Runout2") },
                                            AppRes.EdgePoint1, true);
            m_ep2 = new ViewModel_CAD_EdgePoint(Command, m_Command.GetEdgePointInfoFromId("Runout2"), new List<BasicPointInfo>(), AppRes.EdgePoint2, false);
            ViewModel_PictureView vw = new ViewModel_PictureView_CADSelectFeature(Command);
            vw.SetPicturesSurface(new string[] {"/ESF;component/Themes/ShapePoint_BA_RP1.png",
                                                "/ESF;component/Themes/ShapePoint_BA_RP2.png"});
            m_picture = vw;
        }


        /// <summary>
        /// Ignores every key and value.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {}

        public ViewModel_VWMP_Base Header
        {
            get { return m_header; }
            set { m_header = value; OnPropertyChanged("Header"); }
        }

        public ViewModel_VWMP_Base CutoffDistanceHeader
        {
            get { return m_cutoffdistance_header; }
            set { m_cutoffdistance_header = value; OnPropertyChanged("CutoffDistanceHeader"); }
        }

        public ViewModel_VWMP_Base EdgePoint1
        {
            get { return m_ep1; }
            set { m_ep1 = value; OnPropertyChanged("EdgePoint1"); }
        }

        public ViewModel_VWMP_Base EdgePoint2
        {
            get { return m_ep2; }
            set { m_ep2 = value; OnPropertyChanged("EdgePoint2"); }
        }

        public ViewModelBase PictureView
        {
            get { return m_picture; }
            set { m_picture = value; OnPropertyChanged("PictureView"); }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Only the two headers contribute, header entries first.
                List<string> ret = new List<string>();

                ret.AddRange(m_header.ValidPropertiesList);
                ret.AddRange(m_cutoffdistance_header.ValidPropertiesList);

                return ret;
            }
        }
    }

    /// <summary>
    /// Three-point form: the five-point form cut down to "DP1FeatureID" through "DP3FeatureID".
    /// </summary>
    public class ViewModel_DALSARIX_FormContour3Points : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_dp1;
        private ViewModel_VWMP_Base m_dp2;
        private ViewModel_VWMP_Base m_dp3;

        public ViewModel_DALSARIX_FormContour3Points(QuataBex Command, String Desc1, String Desc2, String Desc3)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
            MeasurePointInfo mpi1 = m_Command.GetMeasurePointInfoFromId("DP1FeatureID");
            MeasurePointInfo mpi2 = m_Command.GetMeasurePointInfoFromId("DP2FeatureID");
            MeasurePointInfo mpi3 = m_Command.GetMeasurePointInfoFromId("DP3FeatureID");
            m_dp1 = new ViewModel_MeasurePoint(Command, mpi1, Desc1, true);
            m_dp2 = new ViewModel_MeasurePoint(Command, mpi2, Desc2, true);
            m_dp3 = new ViewModel_MeasurePoint(Command, mpi3, Desc3, true);
        }

        /// <summary>
        /// Same casts as the five-point form, with the same InvalidCastException risk if a Point
        /// setter stored another type.
        /// </summary>
        public bool ShowVector1
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp1).ShowVector = value;
            }
        }
        public bool ShowVector2
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp2).ShowVector = value;
            }
        }
        public bool ShowVector3
        {
            set
            {
                ((ViewModel_MeasurePoint)m_dp3).ShowVector = value;
            }
        }

        /// <summary>
        /// Key "ID" is matched ignoring case and returns early. "NAMINGRULES" must match exactly.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {
            if (String.Compare(i_Key, "ID", true) == 0)
            {
                OnPropertyChanged("ID");
                return;
            }
            if (i_Key == "NAMINGRULES")
                OnPropertyChanged("IsReadonlyID");
        }

        public ViewModel_VWMP_Base Point1
        {
            get { return m_dp1; }
            set { m_dp1 = value; OnPropertyChanged("Point1"); }
        }

        public ViewModel_VWMP_Base Point2
        {
            get { return m_dp2; }
            set { m_dp2 = value; OnPropertyChanged("Point2"); }
        }

        public ViewModel_VWMP_Base Point3
        {
            get { return m_dp3; }
            set { m_dp3 = value; OnPropertyChanged("Point3"); }
        }

        public String ID
        {
            // Works on the command's "ID" value, the same one the listener reacts to.
            get { return m_Command.Get<String>("ID"); }
            set
            {
                m_Command.Set("ID", value);
                OnPropertyChanged("ID");
            }
        }

        public bool IsReadonlyID
        {
            // Always true, whatever the naming rules.
            get { return true; }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Appends the second and third points' lists into the list object returned by the
                // first.
                List<string> ret = m_dp1.ValidPropertiesList;
                ret.AddRange(m_dp2.ValidPropertiesList);
                ret.AddRange(m_dp3.ValidPropertiesList);

                return ret;
            }
        }
    }

    /// <summary>
    /// Single-point form: one edge point from "Runout1" with an empty list and the flag true, plus
    /// one picture. It does not override ValidPropertiesList.
    /// </summary>
    public class ViewModel_CAD_AC : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_cutoffdistance_header;
        private ViewModel_VWMP_Base m_Point;
        private ViewModelBase m_picture;

        public ViewModel_CAD_AC(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            m_header = new ViewModel_CAD_Header(Command);
            m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance(Command);
            m_Point = new ViewModel_CAD_EdgePoint(Command,
                                          m_Command.GetEdgePointInfoFromId("Runout1"),
                                          new List<BasicPointInfo>(),
                                          AppRes.EdgePoint, true);
            ViewModel_PictureView vw = new ViewModel_PictureView_CADSelectFeature(Command);
            vw.SetPicturesSurface(new string[] {"/ESF;component/Themes/HowToClickSelectThePoint.jpg"});
            m_picture = vw;
        }


        /// <summary>
        /// Ignores every key and value.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {}

        public ViewModel_VWMP_Base Header
        {
            get { return m_header; }
            set { m_header = value; OnPropertyChanged("Header"); }
        }

        public ViewModel_VWMP_Base CutoffDistanceHeader
        {
            get { return m_cutoffdistance_header; }
            set { m_cutoffdistance_header = value; OnPropertyChanged("CutoffDistanceHeader"); }
        }

        public ViewModel_VWMP_Base Point
        {
            get { return m_Point; }
            set { m_Point = value; OnPropertyChanged("Point"); }
        }

        public ViewModelBase PictureView
        {
            get { return m_picture; }
            set { m_picture = value; OnPropertyChanged("PictureView"); }
        }
    }

    public class ViewModel_CAD_BF : ViewModel_VWMP_Base
    {
        private ViewModel_VWMP_Base m_header;
        private ViewModel_VWMP_Base m_cutoffdistance_header;
        private ViewModel_VWMP_Base m_ep1;
        private ViewModel_VWMP_Base m_ep2;
        private ViewModelBase m_picture;

        public ViewModel_CAD_BF(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            m_header = new ViewModel_CAD_Header(Command);
            m_cutoffdistance_header = new ViewModel_CAD_CutoffDistance(Command);
            m_ep1 = new ViewModel_CAD_EdgePoint(Command,
                                            m_Command.GetEdgePointInfoFromId("Runout1"),
                                            new List<BasicPointInfo> { m_Command.GetEdgePointInfoFromId("Runout2") },
                                            AppRes.EdgePoint1, true);
            m_ep2 = new ViewModel_CAD_EdgePoint(Command, m_Command.GetEdgePointInfoFromId("Runout2"), new List<BasicPointInfo>(), AppRes.EdgePoint2, false);
            ViewModel_PictureView vw = new ViewModel_PictureView_CADSelectFeature(Command);
            vw.SetPicturesSurface(new string[] {"/ESF;component/Themes/ShapePoint_BA_RP1.png",
                                                "/ESF;component/Themes/ShapePoint_BA_RP2.png"});
            m_picture = vw;
        }


        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {}

        public ViewModel_VWMP_Base Header
        {
            get { return m_header; }
            set { m_header = value; OnPropertyChanged("Header"); }
        }

        public ViewModel_VWMP_Base CutoffDistanceHeader
        {
            get { return m_cutoffdistance_header; }
            set { m_cutoffdistance_header = value; OnPropertyChanged("CutoffDistanceHeader"); }
        }

        public ViewModel_VWMP_Base EdgePoint1
        {
            get { return m_ep1; }
            set { m_ep1 = value; OnPropertyChanged("EdgePoint1"); }
        }

        public ViewModel_VWMP_Base EdgePoint2
        {
            get { return m_ep2; }
            set { m_ep2 = value; OnPropertyChanged("EdgePoint2"); }
        }

        public ViewModelBase PictureView
        {
            get { return m_picture; }
            set { m_picture = value; OnPropertyChanged("PictureView"); }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                List<string> ret = new List<string>();

                ret.AddRange(m_header.ValidPropertiesList);
                ret.AddRange(m_cutoffdistance_header.ValidPropertiesList);

                return ret;
            }
        }
    }

    /// <summary>
    /// Lets the user pick or type a CAD cutoff distance. The chosen value is stored in the command
    /// under "CADCutoffDistance", and a sorted list of choices is built from
    /// VWDialog.CADCutoffDistances.
    /// </summary>
    public class ViewModel_CAD_CutoffDistance : ViewModel_VWMP_Base
    {
        /// <summary>
        /// The one name passed to DataChangedValidProperties and returned as ValidPropertiesList.
        /// </summary>
        private readonly List<string> ValidProperties = new List<string> {"CADCUTOFFDISTANCE"};

        public ViewModel_CAD_CutoffDistance(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);

            // Fills the choice list once at construction. After that it is rebuilt only when
            // AddCutoffDistance adds a new value.
            CADCutoffDistances = GetCutoffDistancesOC();
        }

        /// <summary>
        /// Holds one integer cutoff distance. ToString gives its plain digits, for example 25 gives
        /// "25".
        /// </summary>
        public class CADCutOffDistanceViewModel : ViewModelBase
        {
            private int _d;

            public CADCutOffDistanceViewModel(int d)
            {
                _d = d;
            }

            public override string ToString()
            {
                return _d.ToString();
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<CADCutOffDistanceViewModel> CADCutoffDistances { get; private set; }

        /// <summary>
        /// Copies the shared list before sorting, so the sort never reorders
        /// VWDialog.CADCutoffDistances itself. Shared [10, 5, 20] gives items "5", "10", "20". An
        /// empty shared list gives an empty collection.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<CADCutOffDistanceViewModel> GetCutoffDistancesOC()
        {
            List<int> cutoffs = new List<int>(m_Command.VWDialog.CADCutoffDistances);
            cutoffs.Sort();
            System.Collections.ObjectModel.ObservableCollection<CADCutOffDistanceViewModel> ret = new System.Collections.ObjectModel.ObservableCollection<CADCutOffDistanceViewModel>();

            foreach (int cutoff in cutoffs)
            {
                ret.Add(new CADCutOffDistanceViewModel(cutoff));
            }

            return ret;
        }

        /// <summary>
        /// A value already present leaves everything unchanged. With shared [5, 10], adding 7 makes
        /// it [5, 10, 7] and the display list 5, 7, 10. Adding 10 again does nothing.
        /// </summary>
        private void AddCutoffDistance(int distance)
        {
            if (m_Command.VWDialog.CADCutoffDistances.FindIndex(item => item == distance) < 0)
            {
                m_Command.VWDialog.CADCutoffDistances.Add(distance);
                // A new collection object replaces the old one. The auto-property's private setter
                // raises nothing, so the explicit CADCutoffDistances notification below is what
                // makes bindings pick up the new object.
                CADCutoffDistances = GetCutoffDistancesOC();
                OnPropertyChanged("CADCutoffDistances");
                OnPropertyChanged("CADCUTOFFDISTANCE");
            }
        }

        /// <summary>
        /// Passes every key, with this view's one-name list, to the base helper.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);
        }

        public int CADCUTOFFDISTANCE
        {
            // The stored key is "CADCutoffDistance", in mixed case, while the property and
            // ValidProperties use "CADCUTOFFDISTANCE". The value reads as 0 when the command has
            // none.
            get { return m_Command.Get<int>("CADCutoffDistance", 0); }
            set
            {
                // The command is updated before the list, so a new value is already stored when
                // AddCutoffDistance raises its notifications. A new value therefore raises
                // CADCUTOFFDISTANCE twice.
                m_Command.Set("CADCutoffDistance", value);
                AddCutoffDistance(value);
                OnPropertyChanged("CADCUTOFFDISTANCE");
            }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // Returns the field itself, not a copy.
                return ValidProperties;
            }
        }
    }

    /// <summary>
    /// Header with the snap-to-grid, snap-to-cut-plane and slice options. The two snap options
    /// exclude each other, and their Enabled flags are kept only in this object, not in the
    /// command.
    /// </summary>
    public class ViewModel_CAD_Header : ViewModel_VWMP_Base
    {
        private List<string> ValidProperties = new List<string> { "SNAPTOGRID", "SLICEROTATIONANGLE", "SNAPTOCUTPLANE" };
        /// <summary>
        /// Both Enabled flags start true. Only the snap setters change them afterwards.
        /// </summary>
        private bool _snapToGridEnabled = true;
        private bool _snapToCutPlaneEnabled = true;

        public ViewModel_CAD_Header(QuataBex Command)
            : base(Command)
        {
            m_Command.Listener.Add(DataChangedEvent);
        }

        /// <summary>
        /// After the base helper runs, the cut-plane properties are notified again, but only when
        /// the command holds "SNAPTOCUTPLANE" and the changed key equals SliceCADInfo().Valid
        /// ignoring case.
        /// </summary>
        public void DataChangedEvent(String i_Key, Object i_Obj, Guid i_Guid)
        {
            DataChangedValidProperties(i_Key, ValidProperties);
            if (m_Command.Contains("SNAPTOCUTPLANE"))
            {
                BasicPoint dcp = m_Command.SliceCADInfo();
                bool isSameProperty = (dcp != null) && String.Compare(i_Key, dcp.Valid, true) == 0;
                // The null test repeats the one already inside isSameProperty, so only
                // isSameProperty decides this branch.
                if((dcp != null) && isSameProperty)
                {
                    OnPropertyChanged("SnapToCutPlaneVisible");
                    OnPropertyChanged("SNAPTOCUTPLANE");
                }
            }
        }

        /// <summary>
        /// Stored under "SnapToGrid", read without a default.
        /// </summary>
        public bool SNAPTOGRID
        {
            get
            {
                return m_Command.Get<bool>("SnapToGrid");
            }
            set
            {
                m_Command.Set("SnapToGrid", value);
                OnPropertyChanged("SNAPTOGRID");
                // Turning grid snap on runs the SNAPTOCUTPLANE setter with false, which stores
                // false, enables grid snap again and releases surface selection. Then cut-plane
                // snap is disabled. That path never sets SNAPTOGRID back, so the two setters
                // cannot loop.
                if (value)
                {
                    SNAPTOCUTPLANE = false;
                    SnapToCutPlaneEnabled = false;
                }
                else
                    SnapToCutPlaneEnabled = true;
            }
        }

        public bool SnapToGridEnabled
        {
            get
            {
                return _snapToGridEnabled;
            }
            set
            {
                _snapToGridEnabled = value;
                OnPropertyChanged("SnapToGridEnabled");
            }
        }

        /// <summary>
        /// Reads 0 when the command has no angle stored.
        /// </summary>
        public double SLICEROTATIONANGLE
        {
            get
            {
                return m_Command.Get<double>("SliceRotationAngle", 0d);
            }
            set
            {
                m_Command.Set("SliceRotationAngle", value);
                OnPropertyChanged("SLICEROTATIONANGLE");
                // The valid flag is cleared before Refresh, so the selection commands it runs see
                // the slice marked invalid.
                m_Command.Set("SliceCAD_Valid", false);
                Refresh();
            }
        }

        /// <summary>
        /// True when the command holds the key at all, whatever its value.
        /// </summary>
        public bool UseAlignToWorkplane
        {
            get
            {
                return m_Command.Contains("SliceCADInWorkplane");
            }
        }

        /// <summary>
        /// Reads 0 when the key is absent.
        /// </summary>
        public Int32 SliceCADInWorkplane
        {
            get
            {
                return m_Command.Get<Int32>("SliceCADInWorkplane", 0);
            }
            set
            {
                m_Command.Set("SliceCADInWorkplane", value);
                OnPropertyChanged("SliceCADInWorkplane");
                // UseRotationAngle depends on this value, so it is notified here as well.
                OnPropertyChanged("UseRotationAngle");
                m_Command.Set("SliceCAD_Valid", false);
                Refresh();
            }
        }

        /// <summary>
        /// False unless "SliceRotationAngle" exists. Otherwise true when there is no workplane key,
        /// or when the workplane value is 0. For example, with both keys present, workplane 1 gives
        /// false and workplane 0 gives true.
        /// </summary>
        public Boolean UseRotationAngle
        {
            get
            {
                if (!m_Command.Contains("SliceRotationAngle"))
                    return false;
                return (!UseAlignToWorkplane) || (UseAlignToWorkplane && (SliceCADInWorkplane == 0));
            }
        }

        public bool SnapToCutPlaneEnabled
        {
            get
            {
                return _snapToCutPlaneEnabled;
            }
            set
            {
                _snapToCutPlaneEnabled = value;
                OnPropertyChanged("SnapToCutPlaneEnabled");
            }
        }

        public bool SNAPTOCUTPLANE
        {
            get
            {
                // Reads false when the key is absent.
                return m_Command.Get<bool>("SNAPTOCUTPLANE", false);
            }
            set
            {
                m_Command.Set("SNAPTOCUTPLANE", value);
                OnPropertyChanged("SNAPTOCUTPLANE");
                if (value)
                {
                    // Limit what can be selected only if the feature
                    // we are using uses points on the CAD.
                    m_Command.CADSelectionManager.SetSurfaceSelectMode(false);

                    // Clearing grid snap runs its else branch, which sets SnapToCutPlaneEnabled to
                    // true. So turning cut-plane snap on leaves its own control enabled and
                    // disables the grid control.
                    SNAPTOGRID = false;
                    SnapToGridEnabled = false;
                }
                else
                {
                    SnapToGridEnabled = true;
                    // Release the ability to let the user select any part
                    // of the CAD and not just the visible points.
                    m_Command.CADSelectionManager.SetSurfaceSelectMode(true);
                }
            }
        }

        /// <summary>
        /// Depends only on whether the command holds "SNAPTOCUTPLANE", not on its value.
        /// </summary>
        public bool SnapToCutPlaneVisible
        {
            get
            {
                if (!m_Command.Contains("SNAPTOCUTPLANE"))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Hidden when m_Command.IsFlushAndGapOpticalFeature() returns true.
        /// </summary>
        public bool SnapToCadGridVisible
        {
            get
            {
                if (m_Command.IsFlushAndGapOpticalFeature())
                    return false;
                return true;
            }
        }

        public override List<string> ValidPropertiesList
        {
            get
            {
                // A new list on each read, so callers that AddRange into it never alter
                // ValidProperties. "SliceCADInWorkplane" comes first when the command holds it.
                List<string> ret = new List<string>();
                if (m_Command.Contains("SliceCADInWorkplane"))
                    ret.Add("SliceCADInWorkplane");
                ret.AddRange(ValidProperties);
                return ret;
            }

        }

        /// <summary>
        /// Used after the slice angle or workplane setting changes. It re-executes all
        /// CADSelectionCommands with the All flag before Draw and RefreshPathLines, so both run
        /// after the selection has been redone.
        /// </summary>
        private void Refresh()
        {
            m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.All);
            m_Command.CADSelectionManager.Draw();
            m_Command.RefreshPathLines();
        }

    }
}
