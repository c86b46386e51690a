using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.PCDMIS;
using CytaVik.QuataBex.ViewModels;
using QuataBex.Properties;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// The open edit dialog of a command. Its option lists are the dialog settings' lists, so what
    /// the pages add to them stays in the settings. The command exposes this class, so it names
    /// no WPF type: the window is built in ShowDialog and known here only by its Close.
    /// </summary>
    public class VWDialog
    {
        /// <summary>
        /// The form and CAD pages of a feature are the view models named after its code or its
        /// group, e.g. for VWDH ViewModel_DALSARIX_FormDH and ViewModel_CAD_DH, for VWDL
        /// ViewModel_VWMP_FormDesignLine.
        /// </summary>
        private static readonly string[] FormPrefixes = { "ViewModel_Form", "ViewModel_VWMP_Form", "ViewModel_DALSARIX_Form" };

        /// <summary>
        /// Codes whose pages carry another code: the point and the shank point are AA and AC, and
        /// a K hole has the pages of the hole it is built from.
        /// </summary>
        private static readonly Dictionary<string, string> PageCodes = new Dictionary<string, string>
        {
            { "RALBERO", "AA" }, { "ZENLANOR", "AC" },
            { "VWCK", "CD" }, { "VWDK", "DI" }, { "VWEK", "EI" }, { "VWGK", "GD" }, { "VWHK", "HD" }, { "VWIK", "II" }
        };

        /// <summary>
        /// Contact parameter pages not named after the code, as in CopiableParameters.
        /// </summary>
        private static readonly Dictionary<string, string> ParameterCodes = new Dictionary<string, string>
        {
            { "VWBA", "Distances2" }, { "VWBD", "Distances2" }, { "VWBN", "Distances2" }, { "VWBM", "Distances2" },
            { "VWBP", "Distances1" }, { "VWBH", "Distances1" }, { "VWBF", "AC" },
            { "VWEI", "EG" }, { "VWEK", "EG" }, { "VWGD", "GA" }, { "VWGK", "GA" }
        };

        private readonly QuataBex m_Command;
        private readonly XmlDialogSettings m_Settings;
        private Action m_CloseWindow;

        public VWDialog(QuataBex command, XmlDialogSettings settings)
        {
            m_Command = command;
            m_Settings = settings;
            Pages = new List<ViewModelBase>();
        }

        public List<TRule> TRules { get { return m_Settings.TRules; } }
        public List<double> TolerancesPlus { get { return m_Settings.TolerancesPlus; } }
        public List<double> TolerancesMinus { get { return m_Settings.TolerancesMinus; } }
        public List<double> SafeDistances { get { return m_Settings.SafeDistances; } }
        public List<double> PerimeterDistances { get { return m_Settings.PerimeterDistances; } }
        public List<int> CADCutoffDistances { get { return m_Settings.CADCutoffDistances; } }

        public string Title { get { return m_Command.VWMP + " " + m_Command.ID; } }

        /// <summary>
        /// The view models the window shows, one view each.
        /// </summary>
        public List<ViewModelBase> Pages { get; private set; }

        /// <summary>
        /// Builds the pages of the command's feature: its form, CAD and parameter pages, the pages
        /// its data asks for, then the relative measurement, other and naming pages every feature
        /// has.
        /// </summary>
        public void CreatePages()
        {
            Pages.Clear();
            // A command the host created without a feature type starts as the saved default one.
            if (m_Command.VWMP == null)
                m_Command.VWMP = m_Command.DefaultMP;
            string vwmp = m_Command.VWMP;
            string code;
            if (!PageCodes.TryGetValue(vwmp, out code))
                code = vwmp.StartsWith("VW") ? vwmp.Substring(2) : vwmp;
            string group = FeatureGroups.GroupName(FeatureGroups.GetFeatureGroup(vwmp));
            bool form = false;
            foreach (var prefix in FormPrefixes)
                form |= AddPage(prefix + code, prefix + group);
            // A form of the measured points DP1..DPn where the feature has no form of its own.
            int points = 0;
            while (points < 5 && m_Command.GetBaseDatatypeFromID("DP" + (points + 1) + "FeatureID") is MeasurePointInfo)
                points++;
            if (!form && points >= 2)
                Pages.Add(CreateContourForm(points));
            AddPage("ViewModel_CAD_" + code, "ViewModel_CAD_" + group);
            foreach (var gap in m_Command.InternalDatatypes.OfType<FlushAndGapInfo>())
                Pages.Add(new ViewModel_FlushAndGap(m_Command, gap, AppRes.GAP));
            if (m_Command.Contains("HorizontalOffset"))
                Pages.Add(new ViewModel_CAD_HorizontalOffset(m_Command));
            // The parameter pages of the probe, as CopiableParameters picks them.
            if (m_Command.CommandManager.PartProgramManager.CurrentSettings.ProbeType == PCDMISProbeTypes.PT_NONCONTACT_LASER_STRIPE)
            {
                if (m_Command.IsFlushAndGapOpticalFeature())
                    Pages.Add(new ViewModel_DALSARIX_OpticalParameterCOP_FG(m_Command));
                else
                {
                    Pages.Add(new ViewModel_DALSARIX_OpticalParameterDistance(m_Command));
                    Pages.Add(new ViewModel_DALSARIX_OpticalParameterCOP(m_Command));
                }
            }
            else
            {
                string parameters;
                if (!ParameterCodes.TryGetValue(vwmp, out parameters))
                    parameters = code;
                AddPage("ViewModel_VWMP_Parameters" + parameters, "ViewModel_DALSARIX_Parameters" + parameters);
            }
            if (m_Command.Contains("HOLE_SEARCH"))
                Pages.Add(new ViewModel_FindHole(m_Command));
            if (FeatureGroups.SupportsStandardParts(vwmp))
                Pages.Add(new ViewModel_VWMP_StandardPart(m_Command));
            Pages.Add(new ViewModel_VWMP_RelativeMeasurement(m_Command));
            // Without one thickness for the feature, each measured point carries its own.
            Pages.Add(m_Command.Contains("ActlThickness") ? new ViewModel_VWMP_Others(m_Command) : new ViewModel_VWMP_Others_OneSheetMetal(m_Command));
            Pages.Add(new ViewModel_VWMP_NamingRules(m_Command));
        }

        /// <summary>
        /// Adds the first view model of these names that exists; false when none does.
        /// </summary>
        private bool AddPage(params string[] names)
        {
            foreach (var name in names)
            {
                Type page = typeof(ViewModelBase).Assembly.GetType(typeof(ViewModelBase).Namespace + "." + name);
                if (page != null)
                {
                    Pages.Add((ViewModelBase)Activator.CreateInstance(page, m_Command));
                    return true;
                }
            }
            return false;
        }

        private ViewModelBase CreateContourForm(int points)
        {
            switch (points)
            {
                case 2: return new ViewModel_VWMP_FormContour2Points(m_Command, AppRes.DesiredPoint1, AppRes.DesiredPoint2);
                case 3: return new ViewModel_DALSARIX_FormContour3Points(m_Command, AppRes.DesiredPoint1, AppRes.DesiredPoint2, AppRes.DesiredPoint3);
                case 4: return new ViewModel_VWMP_FormContour4Points(m_Command, AppRes.DesiredPoint1, AppRes.DesiredPoint2, AppRes.DesiredPoint3, AppRes.DesiredPoint4);
                default: return new ViewModel_DALSARIX_FormContour5Points(m_Command, AppRes.DesiredPoint1, AppRes.DesiredPoint2, AppRes.DesiredPoint3, AppRes.DesiredPoint4, AppRes.DesiredPoint5);
            }
        }

        /// <summary>
        /// Shows the dialog over the command's pages until OK, Cancel or CloseDialog; true on OK.
        /// The command must expose this dialog before the pages are built, as they read its lists.
        /// </summary>
        public bool? ShowDialog()
        {
            CreatePages();
            // A new feature starts with the parameters last used for its type; OK keeps its own.
            if (m_Command.IsInsertMode)
                ForEachParameterPage(DefaultParametersViewModels.RestoreLastParameter);
            var window = new UserControls.VWDialogWindow { DataContext = this, Topmost = true };
            m_CloseWindow = window.Close;
            try
            {
                bool? ok = window.ShowDialog();
                if (ok == true)
                    ForEachParameterPage(DefaultParametersViewModels.SaveLastParameter);
                return ok;
            }
            finally
            {
                m_CloseWindow = null;
            }
        }

        /// <summary>
        /// The settings hold a point's values under its page code (VWAA, VWAC), its tolerances and
        /// dimensions under its own code (RALBERO, ZENLANOR).
        /// </summary>
        private void ForEachParameterPage(Action<IQuataBex, string, ViewModel_VWMP_Base> copy)
        {
            string code;
            foreach (var page in Pages.OfType<ViewModel_VWMP_Base>())
            {
                copy(m_Command, m_Command.VWMP, page);
                if (!m_Command.VWMP.StartsWith("VW") && PageCodes.TryGetValue(m_Command.VWMP, out code))
                    copy(m_Command, "VW" + code, page);
            }
        }

        public void CloseDialog()
        {
            m_CloseWindow?.Invoke();
        }
    }
}
