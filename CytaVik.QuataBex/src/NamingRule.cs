/*
 * Builds and reads feature identifiers in one of three layouts chosen by Type: VW, with fixed
 * character positions; None, which is MP followed by the counter; and Custom, which is a prefix,
 * the counter and a postfix joined by underscores. Parse fills the properties from an existing
 * identifier. Compute and ComputeDistance assemble a new name from those properties and a given
 * counter, so a rule parsed from one name can name further features. Static helpers turn a vector
 * into a probing-direction letter and swap left/right letters in a VW identifier.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class NamingRule
    {
        // Naming rule type
        public const int NamingRuleType_None = 0;
        public const int NamingRuleType_VW = 1;
        public const int NamingRuleType_Custom = 2;

        // Naming rule Length
        public const int NamingRuleLength_None = 2;
        /// <summary>
        /// Parse tests lengths against these constants plus an offset: a VW identifier must have
        /// exactly 14 characters (12 + 2), and a None identifier 3 or 4 (2 + 1 or 2 + 2).
        /// </summary>
        public const int NamingRuleLength_VW = 12;
        public const int NamingRuleLength_Custom = 20;

        // RegularExpression for Naming Rule
        private const string RegExpNamingRule = "[AHMFQBEN][LR][A-Z][A-Z][A-Z][0-9][0-9][0-9][0-9][A-Z_][LRVHOU_][A-Z_0-9][A-Z][A-Z]";

        //Probing Direction
        public static string GetProbingDirection(Point3 FeatureVector, bool isComputed = false, int axisIndex = -1)
        {
            // once found, and added to the alignment,  
            // we don't need this any more. Assume it came from physical device.

            // Now in transition, let's not break QuataBex
            // we need to be able to switch between this view and the correct view.
            if (isComputed)
                return("_");

            Point3 unity_vector = FeatureVector;
            
            unity_vector.Normalize();

            int idx = VectorMath.GetMajorAxisIndex(unity_vector, axisIndex);
            // _probing_direction holds a negative/positive letter pair for each axis, so index 0
            // gives V or H, 1 gives L or R, and 2 gives U or O. Example: (0, 0, -3) normalizes to
            // (0, 0, -1); if the major axis index is 2, bin is 4 and the component is not
            // positive, so the result is 'U'. (0, 0, 3) gives bin 5, which is 'O'.
            int bin = idx * 2;
            if (unity_vector[idx] > 0.0)
                bin++;

            return _probing_direction[bin].ToString();
        }

        private static char FlipProbingDirection(char d)
        {
            int idx = _probing_direction.IndexOf(d);
            if (idx < 0)
                return d;

            if ((idx % 2) != 0)
                return _probing_direction[idx - 1];
            else
                return _probing_direction[idx + 1];
        }
        private static char Mirror(char s)
        {
            char rv = s;

            if (s == 'L')
                rv = 'R';
            else if (s == 'R')
                rv = 'L';

            return rv;
        }
        private static string MirrorProbingDirection(string id)
        {
            // Position 10 of a VW identifier holds the probing-direction letter; only L and R are
            // swapped there, so V, H, U, O and '_' stay as they are.
            return StringExtensions.ReplaceAt(id, 10, Mirror(id[10]));
        }
        private static string MirrorVehicleSide(string id)
        {
            return StringExtensions.ReplaceAt(id, 1, Mirror(id[1]));
        }
        public static string MirrorID(string id)
        {
            // If NameWithoutItem returns "MLABC0042_R1PT" unchanged, the result is
            // "MRABC0042_L1PT": both the side letter at position 1 and a left/right direction
            // letter at position 10 flip.
            return MirrorProbingDirection(MirrorVehicleSide(StringExtensions.NameWithoutItem(id)));
        }

        public static int DirectionAxisIndex(string id)
        {
            // Gives the axis index used by GetProbingDirection: 'R' sits at index 3 of the table,
            // so 3 / 2 = 1; a letter missing from the table, such as '_', gives -1 / 2, which C#
            // truncates to 0.
            char d = id[10];
            return _probing_direction.IndexOf(d) / 2;
        }

        public NamingRule()
        {
            // These defaults describe a VW rule. MP stays null, and string concatenation treats
            // null as empty, so Compute appends nothing for MP until it is set.
            AssemblyID = "XYZ";
            Counter = 1;
            MeasurementType = "M";
            AlignmentType = "_";
            AreaCode = "_";
            Prefix = "";
            Postfix = "";
            Type = NamingRuleType_VW;
        }
        public NamingRule(NamingRule from)
        {
            Copy(from);
        }
        public void Copy(NamingRule from)
        {
            Type = from.Type;
            MP = from.MP;
            MeasurementType = from.MeasurementType;
            AssemblyID = from.AssemblyID;
            Counter = from.Counter;
            AlignmentType = from.AlignmentType;
            AreaCode = from.AreaCode;
            Prefix = from.Prefix;
            Postfix = from.Postfix;
    }

        public int Type { get; set; }
        public string MP { get; set; }
        public string MeasurementType { get; set; }
        public string AssemblyID { get; set; }
        public int Counter { get; set; }
        public string AlignmentType { get; set; }
        public string AreaCode { get; set; }
        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public Boolean IsNewMeasurementType
        {
            get { return MeasurementType == "N"; }
        }

        public void Parse(string i_ID)
        {
            // A null identifier only resets Counter to 0; every other property keeps its value.
            if (i_ID == null)
            {
                Counter = 0;
                return;
            }
            if ((i_ID.Length >= NamingRuleLength_None + 1) && (i_ID.Length <= NamingRuleLength_None + 2))
            {
                // Any 3- or 4-character identifier lands here, whatever its letters are. The
                // counter is read after the first two characters, so "PT12" gives 12 and "PTx"
                // gives 0; MP is not taken from the name.
                Type = NamingRuleType_None;
                int iCounter;
                if (int.TryParse(i_ID.Substring(NamingRuleLength_None), out iCounter))
                {
                    Counter = iCounter;
                }
                else
                {
                    Counter = 0;
                }
            }
            else if ((i_ID.Length == NamingRuleLength_VW + 2) && Regex.IsMatch(i_ID, RegExpNamingRule))
            {
                // Reaching this point needs exactly 14 characters and a match of RegExpNamingRule.
                // The pattern is unanchored, but with the length fixed its 14 character classes
                // must cover the whole identifier.
                Type = NamingRuleType_VW;
                if (i_ID[0] != 'N')
                {
                    //0-10 digit is common
                    //0 11 : probing type
                    MeasurementType = i_ID.Substring(0, 1);
                    // Positions read: 0 measurement type, 2 to 4 assembly ID, 5 to 8 counter, 9
                    // alignment type. "MLABC0042_R1PT" gives M, ABC, 42 and '_'. The 'N' branch
                    // differs only in also reading the area code at position 11.
                    AssemblyID = i_ID.Substring(2, 3);
                    int iCounter;
                    if (int.TryParse(i_ID.Substring(5, 4), out iCounter))
                    {
                        Counter = iCounter;
                    }
                    else
                    {
                        Counter = 0;
                    }
                    AlignmentType = i_ID.Substring(9, 1);
                }
                else
                {
                    //0-10 digit is common
                    //11: area code
                    MeasurementType = i_ID.Substring(0, 1);
                    AssemblyID = i_ID.Substring(2, 3);
                    int iCounter;
                    if (int.TryParse(i_ID.Substring(5, 4), out iCounter))
                    {
                        Counter = iCounter;
                    }
                    else
                    {
                        Counter = 0;
                    }
                    AlignmentType = i_ID.Substring(9, 1);
                    AreaCode = i_ID.Substring(11, 1);
                }
            }
            else
            {
                // Every other identifier is split on '_', including an empty string and a
                // 14-character name that fails the pattern. "AB_7_X" gives Prefix AB, Counter 7
                // and Postfix X; "AB" gives Counter 0 and an empty Postfix. Segments after the
                // third are dropped.
                Type = NamingRuleType_Custom;
                char[] splitter = { '_' };
                string[] ss = i_ID.Split(splitter);
                Prefix = ss[0];

                int iCounter;
                if (ss.Length > 1 && int.TryParse(ss[1], out iCounter))
                {
                    Counter = iCounter;
                }
                else
                {
                    Counter = 0;
                }
                Postfix = (ss.Length > 2) ? ss[2] : "";
            }
        }

        public string Compute(Point3 centroid, Point3 normalVector, Point3 reportVector, string eRule, int counter, bool isComputed = false, int axisIndex = -1)
        {

            string name = "";
            if (Type == NamingRuleType_VW)
            {
                name = MeasurementType;
                //1 character - left(L)/right side(R)
                String topBot = (centroid.Y <= 0) ? "L" : "R";
                // A centroid Y of exactly 0 gives L. The counter that follows is padded to four
                // digits, so 42 becomes "0042"; a counter above 9999 adds a fifth digit, and Parse
                // no longer reads the name as VW.
                name += topBot;
                //2-4 character - part ID:
                name += AssemblyID;
                //5-8 digit - sequential number from 0001 ~ 9999
                name += counter.ToString("D4");
                //9 character - Alignment Type
                name += AlignmentType;
                //0-10 digit is common
                if (!IsNewMeasurementType)
                {
                    // E character - Artifical target's tolerance position(for ex : 0: outside, 1 : center, 2 : inside tolerance feature)
                    // H character - Human/ Auto measurement type; 'A' to indicate automatic and 'H' to indicate human measurement(probing)
                    //only normVec for core
                    Point3 cplus = ((normalVector.Dot(reportVector) < 0.0) ? reportVector : normalVector );

                    // The direction comes from the normal unless the normal points against the
                    // report vector. For example, normal (0,0,1) and report (0,0,-1) have a dot
                    // product of -1, so the report vector is used.
                    name += GetProbingDirection(cplus, isComputed, axisIndex);
                    name += eRule;
                }
                else
                {
                    //11: area code
                    name += GetProbingDirection(reportVector, isComputed, axisIndex);
                    // The new layout takes the direction from the report vector alone and puts the
                    // area code at position 11 in place of eRule.
                    name += AreaCode;
                }
                //12-E character - measurement feature type
                name += MP;
            }

            // This chain is separate from the VW test above. A VW rule matches neither branch, so
            // its name is kept, and a Type outside the three constants returns an empty string.
            if (Type == NamingRuleType_None)
            {
                // There is no padding here: MP "PT" with counter 7 gives "PT7", which Parse reads
                // back as None. Counter 100 gives "PT100", which has five characters, so Parse
                // treats it as Custom.
                name = MP;
                name += counter.ToString();
            }
            else if ( Type == NamingRuleType_Custom) 
            {
                //'_' splitter should not be used in user defined prefix and postfix 
                name = Prefix;
                name += "_";
                name += counter.ToString();
                name += "_";
                name += Postfix;
            }
            return name;
        }
        public string ComputeDistance(int counter)
        {
            string name = "";
            // Same layout as Compute, except that the side is always L and position 10 is always
            // '_'. Position 11 is 'H' for the older type and the area code for the new type.
            if (Type == NamingRuleType_VW)
            {
                name = MeasurementType;
                //1 character - left(L)/right side(R)
                name += "L";
                //2-4 character - part ID:
                name += AssemblyID;
                //5-8 digit - sequential number from 0001 ~ 9999
                name += counter.ToString("D4");
                //9 character - Alignment Type
                name += AlignmentType;
                //0-10 digit is common
                if (!IsNewMeasurementType)
                {
                    name += '_';
                    name += 'H';
                }
                else
                {
                    //11: area code
                    name += '_';
                    name += AreaCode;
                }
                //12-E character - measurement feature type
                name += MP;
            }

            if (Type == NamingRuleType_None)
            {
                name = MP;
                name += counter.ToString();
            }

            else if (Type == NamingRuleType_Custom)
            {
                //'_' splitter should not be used in user defined prefix and postfix 
                name = Prefix;
                name += "_";
                name += counter.ToString();
                name += "_";
                name += Postfix;
            }
            return name;
        }
        // Members
        private static string _probing_direction = "VHLRUO";
    }
}
