/*
 * Static helpers for probe geometry and tip naming used by QuataBex commands. GetShankDiameter
 * reads a newline-separated probe component description to find the shank diameter at the hotspot
 * depth. ExtractTipNumber and ReplaceTipNumber parse and rewrite tip names of the forms TIP<n> and
 * T<n>A<a>B<b>. GetShankTipForCurrentTip and GetBallTipForCurrentTip combine these with
 * GetCurrentTip to switch between paired tip numbers. CalculateZeroAngleVector projects the active
 * tip's orientation onto the plane normal to a feature vector, after GetTipOrientationInPartCoords
 * has expressed that orientation in part coordinates.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Sensors;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Command.Alignments;
using System.Globalization;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public class ProbeUtilities
    {
        private const string HOTSPOT = "hotspot";
        private const string CYLINDER = "cylinder";
        private const string CONE = "cone";

        /// <summary>
        /// Lines are split on single spaces and parsed with Double.Parse in the current culture, so
        /// a short or non-numeric line throws. If no line starts with "hotspot", the distance stays
        /// 0 and the immersion depth is not added; if several lines do, the last one wins. The
        /// first cylinder or cone whose distance range holds the hotspot distance sets the
        /// diameter.
        /// </summary>
        public static bool GetShankDiameter(string activeProbeComponent, double immersionDepth, ref double shankDiameter)
        {
            bool found = false;
            shankDiameter = 0.0;
            char[] delimiterChars = { ' ' };
            double hotspotDistance = 0.0;

            string[] probeComponents = activeProbeComponent.Split('\n');

            foreach (string probeComponent in probeComponents)
            {
                // StartsWith is case-sensitive here, so lines such as "Hotspot" or "CYLINDER" are
                // not recognized.
                if (probeComponent.StartsWith(HOTSPOT, false, CultureInfo.CurrentCulture))
                {
                    hotspotDistance = Double.Parse(probeComponent.Split(new char[]{' '})[3]) + immersionDepth; // Added Immersion Depth
                }
            }

            foreach (string probeComponent in probeComponents)
            {
                if (probeComponent.StartsWith(CYLINDER, false, CultureInfo.CurrentCulture))
                {
                    string[] words = probeComponent.Split(delimiterChars);
                    double maxDistance = Double.Parse(words[3]);
                    double minDistance = Double.Parse(words[6]);
                    if (hotspotDistance >= minDistance && hotspotDistance <= maxDistance)
                    {
                        shankDiameter = Double.Parse(words[7]);
                        found = true;
                        break;
                    }
                }
                else
                    if (probeComponent.StartsWith(CONE, false, CultureInfo.CurrentCulture))
                    {
                        string[] words = probeComponent.Split(delimiterChars);
                        double maxDistance = Double.Parse(words[3]);
                        double minDistance = Double.Parse(words[7]);
                        double maxDiameter = Double.Parse(words[4]);
                        double minDiameter = Double.Parse(words[8]);
                        if (hotspotDistance >= minDistance && hotspotDistance <= maxDistance)
                        {
                            // Linear interpolation along the cone: with min distance 10, max
                            // distance 20, min diameter 2, max diameter 4 and the hotspot at 15,
                            // the factor is (10-15)/(10-20)=0.5 and the diameter is 2+2*0.5=3.
                            shankDiameter = minDiameter + (maxDiameter - minDiameter) * ((minDistance - hotspotDistance) / (minDistance - maxDistance));
                            found = true;
                            break;
                        }
                    }
            }

            return found;
        }

        /// <summary>
        /// Returns the number that follows the leading T or TIP, so TIP7 gives 7 and T12A-90B180
        /// gives 12; a name of any other form throws a plain Exception.
        /// </summary>
        public static int ExtractTipNumber(string tipName)
        {
            // string tipName is in either TipNN format or TtTN... format
            const string tip = @"^TIP\d+$";
            const string ttt = @"^T\d+A\-?\d+\.?\d*?B\-?\d+\.?\d*?.?\-?\d*?\.?\d*?$";

            var regexTip = new Regex(tip, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            if (regexTip.IsMatch(tipName))
                return int.Parse(tipName.Substring("TIP".Length));

            var regexTtt = new Regex(ttt, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            if (regexTtt.IsMatch(tipName))
            {
                string num = tipName.Substring("T".Length);
                // The tip number is the text between the leading T and the first A, matched
                // case-insensitively.
                num = num.Substring(0, num.IndexOf("A", StringComparison.OrdinalIgnoreCase));
                return int.Parse(num);
            }

            throw new Exception(string.Format("Expecting tipname in format T1A0B1 or TIP1 (current tip is {0})", tipName));
        }

        /// <summary>
        /// Keeps everything from the first A onward, so T1A0B1 with tipNum 6 becomes T6A0B1. TIP3
        /// becomes TIP6, and the TIP prefix is written in upper case whatever case the input used;
        /// any other form throws.
        /// </summary>
        public static string ReplaceTipNumber(string tipName, int tipNum)
        {
            // string tipName is in either TipNN format or TtTN... format
            const string tip = @"^TIP\d+$";
            const string ttt = @"^T\d+A\-?\d+\.?\d*?B\-?\d+\.?\d*?.?\-?\d*?\.?\d*?$";

            var regexTip = new Regex(tip, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            if (regexTip.IsMatch(tipName))
                return "TIP" + tipNum.ToString();

            var regexTtt = new Regex(ttt, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            if (regexTtt.IsMatch(tipName))
                return "T" + tipNum.ToString() + tipName.Substring(tipName.IndexOf("A", StringComparison.OrdinalIgnoreCase));

            throw new Exception("Expecting tipname in format T1A0B1 or TIP1");
        }

        public static string GetCurrentTip(IQuataBex Command)
        {
            if (Command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip != null)
                return (Command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip.ID);
            else
                // Without a settings tip, fall back to the last used tip.
                return Command.Get<string>("LastUsedTipId");
        }

        /// <summary>
        /// Compares IDs with case-sensitive string equality against every tip of the command's
        /// sensor.
        /// </summary>
        public static bool TipExists(IQuataBex Command, string tip)
        {
            return Command.CommandManager.PartProgramManager.GetSensor(Command).Tips.Any(T => T.ID == tip);
        }

        /// <summary>
        /// Numbers below 6 are raised by 5 and others are kept, so T3A0B0 maps to T8A0B0 while
        /// T8A0B0 stays unchanged; GetBallTipForCurrentTip does the reverse for numbers above 5.
        /// </summary>
        public static string GetShankTipForCurrentTip(IQuataBex Command)
        {
            string currentTip = GetCurrentTip(Command);
            int tipNum = ExtractTipNumber(currentTip);
            if (tipNum < 6)
                tipNum += 5;
            return ReplaceTipNumber(currentTip, tipNum);
        }

        public static string GetBallTipForCurrentTip(IQuataBex Command)
        {
            string currentTip = GetCurrentTip(Command);
            int tipNum = ExtractTipNumber(currentTip);
            if (tipNum > 5)
                tipNum -= 5;
            return ReplaceTipNumber(currentTip, tipNum);
        }

        public static Point3 CalculateZeroAngleVector(IQuataBex command, Point3 featureVector)
        {
            var tipOrientation = GetTipOrientationInPartCoords(command.CommandManager.PartProgramManager.CurrentSettings.SettingsTip, command);

            // Create Reference Frame based on featureVector
            var referenceFrame =
                new Transform(featureVector, new Point3(), Transform.WorkPlanes.Top);

            // A dot product above 0.999 in magnitude means the tip is nearly parallel or
            // antiparallel to the feature vector, so its projection would be almost zero; the
            // frame's X axis is used instead.
            Point3 ptAngle;

            // Project shankVector onto Plane defined by ReferenceFrame, this will be our angleOfZero for the contact points

            if (Math.Abs(tipOrientation.Dot(featureVector)) > 0.999)
            {
                // featureVector and -tipOrientation are in same direction, which is parallel to the Z-Axis in the feature's reference frame. 
                ptAngle = new Point3(1.0, 0.0, 0.0);
                ptAngle = referenceFrame.TransformPointBack((Transform.TransformOptions.Permanent), ptAngle);  // Transform returned point back into PartCoords.
            }
            else
            {
                ptAngle = referenceFrame.TransformPointForward((Transform.TransformOptions.Permanent), tipOrientation);   // Transform TheoEvalVec into Feature's reference frame.
                ptAngle.Z = 0.0;    // Project into plane defined by feature's Reference Frame.
                ptAngle = referenceFrame.TransformPointBack((Transform.TransformOptions.Permanent), ptAngle);  // Transform returned point back into PartCoords.
            }

            // Dropping the Z component shortens the vector, so it is normalized to unit length
            // before it is returned.
            ptAngle.Normalize();

            return ptAngle;
        }
        /// <summary>
        /// Without a tip the result is (0,0,1); with a tip but no active alignment, the machine
        /// orientation is returned untransformed.
        /// </summary>
        public static Point3 GetTipOrientationInPartCoords(ISensorTip tip, IToolkitCommand command)
        {
            Point3 ptAngle = new Point3(0.0, 0.0, 1.0);
            if (tip != null)
            {
                ptAngle = tip.TipOrientation;
                IAlignment activeAlignment = AlignmentUtilities.CurrentAlignment(command);

                if (activeAlignment != null)
                    activeAlignment.TransformMachineToPart(Transform.TransformOptions.Permanent, ptAngle, out ptAngle, Transform.WorkPlanes.Top);
            }

            return ptAngle;
        }
    }
}
