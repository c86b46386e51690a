/*
 * Sorts feature-code strings into fixed groups held in static arrays and answers questions about
 * what each code supports. GetFeatureGroup maps a code to a group, GroupList maps a group back to
 * its array, and Default and GroupName build a representative code and a display name from that.
 * Every lookup is an exact, case-sensitive match through LINQ Contains, so "vwca" or null falls
 * into no group. The capability checks build on each other: SupportsStandardParts and
 * RequiresArtifact both start from IsStandardPart, and SupportsFindArtifact narrows
 * RequiresArtifact further.
 */
using System;
using System.Linq;

namespace CytaVik.QuataBex
{
    public class FeatureGroups
    {
        /// <summary>
        /// Default uses the first entry here, "RALBERO", as its fallback for groups with no array.
        /// </summary>
        static string[] _Points       = new[] { "RALBERO", "ZENLANOR" };
        static string[] _Contours     = new[] { "VWBA", "VWBD", "VWBF",
                                                "VWBH", "VWBK", "VWBM",
                                                "VWBN", "VWBP" };
        static string[] _ValviviaPoints   = new[] { "PerimeterPoint", "ExtendedEdgePoint" };

        // GreenHoles fits to color "segments", using:     value_of_Color+"Hole" like: GreenHole for stringing VWCA
        static string[] _GreenHoles   = new[] { "VWCA", "VWDG", "VWEG", "VWGA", "VWHA", "VWIG" };
        static string[] _BlueHoles    = new[] { "VWCB", "VWHB", "VWDH", "VWEH", "VWIH", "VWGB" };
        /// <summary>
        /// Twelve codes, unlike the six in each of the other hole colours.
        /// </summary>
        static string[] _PinkHoles    = new[] { "VWCD", "VWEI", "VWGD", "VWHD", "VWDI", "VWII",
                                                "VWCK", "VWEK", "VWGK", "VWHK", "VWDK", "VWIK"};
        /// <summary>
        /// Order matters: Default returns the first entry, VWLA, for the StdPart group.
        /// </summary>
        static string[] _StdParts     = new[] { "VWLA",         // Std Pt
                                                "VWLB",         // Std Slot
                                                "VWLC",         // Std Cyl
                                                "VWLD",         // Std Cone
                                                "VWLE",         // Std Sph
                                                "VWLF",         // Std Plane
                                                "VWLG" };       // Std Lookup

        /// <summary>
        /// Default returns index 1 for this group, so the array must keep at least two entries.
        /// </summary>
        static string[] _FlushAndGap  = new[] { "VWMA",
                                                "VWMB",
                                                "VWMC",   
                                                "VWMD",
                                                "VWNA",
                                                "VWOA"  };

        static string[] _DesignLine   = new[] { "VWDL" };
        

        /// <summary>
        /// True only for the seven codes VWLA through VWLG.
        /// </summary>
        public static bool IsStandardPart(string Feature)
        {
            // Is this the "gauge block", "artifact", "part"?
            return _StdParts.Contains(Feature);
        }

        /// <summary>
        /// True for standard parts and for every green, blue or pink hole code; points, contours,
        /// flush-and-gap and design-line codes give false.
        /// </summary>
        public static bool SupportsStandardParts(string Feature)
        {
            // Can this feature be measure against a Std Pt/Slot/etc
            return IsStandardPart(Feature)      
                || _GreenHoles.Contains(Feature)
                || _BlueHoles.Contains(Feature)
                || _PinkHoles.Contains(Feature);
        }

        /// <summary>
        /// RequiresArtifact already drops VWLE, so dropping VWLC as well leaves VWLA, VWLB, VWLD,
        /// VWLF and VWLG.
        /// </summary>
        public static bool SupportsFindArtifact(string Feature)
        {
            return RequiresArtifact(Feature)
                && (Feature != "VWLC");
        }
        
        /// <summary>
        /// Six of the seven standard-part codes qualify; VWLE is the only one left out.
        /// </summary>
        public static bool RequiresArtifact(string Feature)
        {
            // Is this allowed to broadcast MT_REQUEST_SN
            return IsStandardPart(Feature)
                && (Feature != "VWLE");     // Std Sphere should not broadcast std part manager
        }

        /// <summary>
        /// None comes first and so is the enum's default value, 0.
        /// </summary>
        public enum FeatureGroup { None, Point, Contour, ValviviaPoint, GreenHole, BlueHole, PinkHole, StdPart, FlushAndGap, DesignLine };
        /// <summary>
        /// Tests the arrays in a fixed order and returns the first match. The shown arrays share no
        /// codes, so the order only matters if a code is added to two of them. For example, "VWCA"
        /// gives GreenHole and "XYZ" gives None.
        /// </summary>
        public static FeatureGroup GetFeatureGroup(string Feature)
        {
            if (_Points.Contains(Feature))
                return FeatureGroup.Point;
            if (_Contours.Contains(Feature))
                return FeatureGroup.Contour;
            if (_GreenHoles.Contains(Feature))
                return FeatureGroup.GreenHole;
            if (_BlueHoles.Contains(Feature))
                return FeatureGroup.BlueHole;
            if (_PinkHoles.Contains(Feature))
                return FeatureGroup.PinkHole;
            if (_StdParts.Contains(Feature))
                return FeatureGroup.StdPart;
            if (_ValviviaPoints.Contains(Feature))
                return FeatureGroup.ValviviaPoint;
            if (_FlushAndGap.Contains(Feature))
                return FeatureGroup.FlushAndGap;
            if (_DesignLine.Contains(Feature))
                return FeatureGroup.DesignLine;
            return FeatureGroup.None;
        }

        /// <summary>
        /// Returns null for None and for any integer cast to FeatureGroup that names no member;
        /// Default depends on this null.
        /// </summary>
        private static string[] GroupList(FeatureGroup TypeGroup)
        {
            string[] Group = null;

            switch (TypeGroup)
            {
                case FeatureGroup.Point:      Group = _Points; break;
                case FeatureGroup.Contour:    Group = _Contours; break;
                case FeatureGroup.GreenHole:  Group = _GreenHoles; break;
                case FeatureGroup.BlueHole:   Group = _BlueHoles; break;
                case FeatureGroup.PinkHole:   Group = _PinkHoles; break;
                case FeatureGroup.StdPart:    Group = _StdParts; break;
                case FeatureGroup.ValviviaPoint:  Group = _ValviviaPoints; break;

                case FeatureGroup.FlushAndGap: Group = _FlushAndGap; break;
                case FeatureGroup.DesignLine: Group = _DesignLine; break;
                case FeatureGroup.None: break;
            }
            return Group;
        }

        /// <summary>
        /// Unknown or None groups fall back to "RALBERO". FlushAndGap deliberately returns its second
        /// entry rather than the first.
        /// </summary>
        public static string Default(FeatureGroup TypeGroup)
        {
            string[] Group = GroupList(TypeGroup);
            // Covers None and undefined group values.
            if(Group == null)
                return "RALBERO";
            if (TypeGroup == FeatureGroup.FlushAndGap)
            	return Group[1];   // VWMB
            return Group[0];
        }

        /// <summary>
        /// The names match the enum identifiers; None and undefined values give an empty string,
        /// not null.
        /// </summary>
        public static string GroupName(FeatureGroup TypeGroup)
        {
            string edGroup = "";

            switch (TypeGroup)
            {
                case FeatureGroup.Point:     edGroup = "Point"; break;
                case FeatureGroup.Contour:   edGroup = "Contour"; break;
                case FeatureGroup.ValviviaPoint: edGroup = "ValviviaPoint"; break;
                case FeatureGroup.GreenHole: edGroup = "GreenHole"; break;
                case FeatureGroup.BlueHole:  edGroup = "BlueHole"; break;
                case FeatureGroup.PinkHole:  edGroup = "PinkHole"; break;
                case FeatureGroup.StdPart:   edGroup = "StdPart"; break;

                case FeatureGroup.FlushAndGap: edGroup = "FlushAndGap"; break;
                case FeatureGroup.DesignLine: edGroup = "DesignLine"; break;
                case FeatureGroup.None: break;
            }
            return edGroup;
        }
    }
}
