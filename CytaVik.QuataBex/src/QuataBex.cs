/*
 * Translates formula text and supports commands with several small helpers. TranslateFormula finds
 * each identifier ending in "ID." followed by a member name and splices in what
 * TranslateStructMember returns for it: a string property, the Id of a nested object, or the
 * reference text unchanged. Other helpers set label parameters on queued commands in one pass,
 * swap and negate paired tolerances, and move points between part and CAD or machine coordinates
 * through an alignment. RenameProperties must be used in the order Add, Apply, then Cleanup. The
 * rest map reshaper exit codes to validity and hold run-out data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Reflection;

using CytaVik.Toolkit.MathTools;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.FeatureData;
using System.Windows.Forms;

namespace CytaVik.QuataBex
{
    using D = CytaVik.Toolkit.Command.CreationInfo.PCDMIS.D_TYPE;
    static public class FormulaUtils
    {
        /// <summary>
        /// Uses reflection to read property Member from the datatype found for ID. A string value
        /// is returned directly. An object with a string Id property returns that Id, for example
        /// "V1". Anything else falls back to the reference text "ID.Member".
        /// </summary>
        static public string TranslateStructMember(this IQuataBex Command, string ID, string Member)
        {
            BaseDatatype bd = Command.GetBaseDatatypeFromID(ID);
            object obj = bd.GetType().GetProperty(Member).GetValue(bd, null);
            // If we get a string then thats what we want.
            if (obj is string)
                return obj as string;

            // Scalar or MultiScalar datatype then lets get the property out Object
            object value = obj?.GetType().GetProperty("Id")?.GetValue(obj, null);
            // A null property value makes both ?. calls yield null, so it also ends at the
            // fallback.
            if (value != null && value is string)
            {
                // Vector or Matrix then thats the ID 
                // and we can use that to reference the member.
                return value as string;
            }

            // Must be a scalar value so write it out as a constant.
            return ID + "." + Member;
        }

        /// <summary>
        /// Example: "A1ID.X+2" gives index 2 and StructID "A1ID". StructMemberName becomes "X" and
        /// nothing precedes position 0, so the output gets the translated value. Formula becomes
        /// "+2", which has no "ID.", so "+2" is appended and the loop ends. Only the "ID." pattern
        /// is searched, so any identifier ending in ID before a dot is treated as a reference.
        /// </summary>
        static public string TranslateFormula(this IQuataBex Command, string InputFormula)
        {
            string Formula = InputFormula;
            string NewFormula = "";
            string StructID = "";
            string StructMemberName = "";
            string StructMemberValue = "";

            int index = 0;
            // index never goes negative inside the body, so the loop only ends through the break.
            while (index >= 0)
            {
                // look for the start pattern
                index = Formula.IndexOf("ID.");

                // No more IDs in the formula so we are done.
                if (index == -1)
                {
                    NewFormula += Formula;
                    break;
                }

                //==========================================
                // Get the structure ID
                //==========================================

                // Take the constant part first.
                StructID = "ID";

                // Get the ID (a struct ID need to be a constant)
                int CopyIndex = index - 1;
                // Walks left over letters, digits and underscores to collect the full identifier.
                // It stops at position 0 or at the first operator or space.
                while (CopyIndex >= 0 && (char.IsLetterOrDigit(Formula[CopyIndex]) || Formula[CopyIndex] == '_'))
                {
                    StructID = Formula[CopyIndex].ToString() + StructID;
                    CopyIndex--;
                }

                //==========================================
                // Get the structure member
                //==========================================

                // Get the Structure member variable name.
                int FirstCopyStructIndex = CopyIndex + 1;
                StructMemberName = "";
                // Skips the three characters of "ID." so the member name starts right after the
                // dot.
                CopyIndex = index + 3;
                while (CopyIndex < Formula.Length && (char.IsLetterOrDigit(Formula[CopyIndex]) || Formula[CopyIndex] == '_'))
                {
                    StructMemberName += Formula[CopyIndex].ToString();
                    CopyIndex++;
                }
                // Marks the first character after the member name, where the untranslated
                // remainder begins on the next pass.
                int FinalCopyStructIndex = CopyIndex;

                //==========================================
                // Get the structure value
                //==========================================

                StructMemberValue = TranslateStructMember(Command, StructID, StructMemberName);

                // Copy the constant chars
                NewFormula += Formula.Substring(0, FirstCopyStructIndex);

                // Copy the variable id
                NewFormula += StructMemberValue;

                // Update the formula to the remainer
                Formula = Formula.Substring(FinalCopyStructIndex);
            }

            return NewFormula;
        }
    }

    /// <summary>
    /// Pairs a command with the label it should receive once the pool is processed.
    /// </summary>
    internal class LabelInternalCommand
    {
        public LabelInternalCommand(IToolkitCommand Command, string Label)
        {
            this.Command = Command;
            this.Label = Label;
        }
        public IToolkitCommand Command { get; private set; }
        public string Label { get; private set; }
    }
    /// <summary>
    /// Collects commands so their labels can be written in one later pass instead of as each is
    /// created.
    /// </summary>
    internal class LabelPoolForInternalCommands
    {
        List<LabelInternalCommand> Pool = new List<LabelInternalCommand>();
        public LabelPoolForInternalCommands()
        {

        }

        public void AddToPool(IToolkitCommand Command, string Label )
        {
            var lic = new LabelInternalCommand(Command, Label);
            Pool.Add(lic);
        }

        /// <summary>
        /// Writes the label to D_LBL and "0" to D_ILBLN, both at index 0. The pool is not emptied
        /// here, so a second call sets the same values again unless Clear runs first.
        /// </summary>
        public void ProcessPool()
        {
            foreach (var lic in Pool)
            {
                lic.Command.SetParameter(D.D_LBL, lic.Label, 0);
                lic.Command.SetParameter(D.D_ILBLN, "0", 0);
            }
        }
        public void Clear() { Pool.Clear(); }
    }

    public static class MirrorToleranceExtension
    {
        /// <summary>
        /// Mirrors a tolerance pair around zero by swapping and negating. Example: lower -0.1 and
        /// upper 0.3 become lower -0.3 and upper 0.1. Equal values are left as they are. The cast
        /// to IDataDictionary is used because Set is called on that interface.
        /// </summary>
        public static void MirrorToleranceForAxis(this IDataDictionaryBase iDataDictionary, string lower, string upper)
        {
            double lowertol = iDataDictionary.Get<double>(lower);
            double uppertol = iDataDictionary.Get<double>(upper);

            if (lowertol != uppertol)
            {
                ((IDataDictionary)iDataDictionary).Set(lower, -1 * uppertol);
                ((IDataDictionary)iDataDictionary).Set(upper, -1 * lowertol);
            }
        }
        public static void MirrorTolerancesX(this IDataDictionaryBase iDataDictionary, MeasurePointInfo info)
        {
            MirrorToleranceForAxis(iDataDictionary, info.LowerToleranceX, info.UpperToleranceX);
        }
        public static void MirrorTolerancesY(this IDataDictionaryBase iDataDictionary, MeasurePointInfo info)
        {
            MirrorToleranceForAxis(iDataDictionary, info.LowerToleranceY, info.UpperToleranceY);
        }
        public static void MirrorTolerancesZ(this IDataDictionaryBase iDataDictionary, MeasurePointInfo info)
        {
            MirrorToleranceForAxis(iDataDictionary, info.LowerToleranceZ, info.UpperToleranceZ);
        }

        /// <summary>
        /// Same result as calling the X, Y and Z variants in turn.
        /// </summary>
        public static void MirrorTolerances( this IDataDictionaryBase iDataDictionary, MeasurePointInfo info )
        {
            MirrorToleranceForAxis(iDataDictionary, info.LowerToleranceX, info.UpperToleranceX);
            MirrorToleranceForAxis(iDataDictionary, info.LowerToleranceY, info.UpperToleranceY);
            MirrorToleranceForAxis(iDataDictionary, info.LowerToleranceZ, info.UpperToleranceZ);
        }

    }

    public static class PartCoordinateSystem
    {
        /// <summary>
        /// Maps a part-space point into CAD or machine space by applying the matching alignment
        /// transform backward. With a null alignment or any other coordinate system, the input
        /// point is returned unchanged. Angular values use NoOffset so only the rotation applies.
        /// </summary>
        public static Point3 FromPart(CytaVik.Toolkit.Command.Alignments.IAlignment align, Point3 pointValue, COORDS coordSystem, COORDTYPE coordType)
        {
            // could be null if no alignment, WP, part xyz is nominal...not valid
            if (align != null)
            {
                // Get the part -> target (Machine or CAD) transform.
                TransformOptions options = (coordType == COORDTYPE.COORDTYPE_ANGULAR) ?
                                                             TransformOptions.NoOffset :
                                                                    TransformOptions.None;

                if (coordSystem == COORDS.COORDS_CAD)
                    pointValue = align.CADToPart.TransformPointBack(options, pointValue);

                else if (coordSystem == COORDS.COORDS_MACH)
                    pointValue = align.MachineToPart.TransformPointBack(options, pointValue);
            }
            return pointValue;
        }

        /// <summary>
        /// Inverse of FromPart: applies the CAD-to-part or machine-to-part transform forward, under
        /// the same null and angular rules.
        /// </summary>
        public static Point3 ToPart(CytaVik.Toolkit.Command.Alignments.IAlignment align, Point3 pointValue, COORDS coordSystem, COORDTYPE coordType)
        {
            if (align != null)
            {
                // Angles are vectors (no offsets) so we want to handle it that way.
                TransformOptions options = (coordType == COORDTYPE.COORDTYPE_ANGULAR) ?
                                                             TransformOptions.NoOffset :
                                                                    TransformOptions.None;

                if (coordSystem == COORDS.COORDS_CAD)
                    pointValue = align.CADToPart.TransformPointForward(options, pointValue);

                else if (coordSystem == COORDS.COORDS_MACH)
                    pointValue = align.MachineToPart.TransformPointForward(options, pointValue);
            }
            return pointValue;
        }
    }

    /// <summary>
    /// Maps property names to new names on a command's data dictionary. Names it had to add are
    /// removed again afterward.
    /// </summary>
    public class RenameProperties : IRenameProperties
    {
        private IQuataBex _cmd;
        private Dictionary<string, string> _renameProperties;
        /// <summary>
        /// Created in Apply and set to null in Cleanup, so Cleanup needs a prior Apply.
        /// </summary>
        private List<string> _removeProperties;

        public RenameProperties(IQuataBex cmd)
        {
            _cmd = cmd;
            _renameProperties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate source name, so each source name can be registered
        /// only once until Clear.
        /// </summary>
        public void Add(string from, string to)
        {
            _renameProperties.Add(from, to);
        }

        public void Clear()
        {
            _renameProperties.Clear();
        }

        /// <summary>
        /// Stores obj under the mapped target name when key is registered. Unregistered keys are
        /// ignored.
        /// </summary>
        public void CheckRename(string key, object obj)
        {
            // Check to see if we need to rename the property
            if (_renameProperties.ContainsKey(key))
            {
                var indexName = _renameProperties[key];
                ((IDataDictionary)_cmd).Set(indexName, obj);
            }
        }

        /// <summary>
        /// Adds each target name the dictionary lacks and records it, so Cleanup removes only
        /// entries added here and leaves existing ones.
        /// </summary>
        public void Apply()
        {
            _removeProperties = new List<string>();

            _renameProperties.Values.ToList().ForEach((p) =>
            {
                var dictionary = (IDataDictionary)_cmd;
                // Add the new header name, but keep track!
                if (!dictionary.Contains(p))
                {
                    _removeProperties.Add(p);
                    dictionary.Add(p, (IToolkitMetaData)dictionary.Get(p));
                }
            });
        }

        /// <summary>
        /// Removes the entries Apply added, then drops the list so a stale list is not reused.
        /// </summary>
        public void Cleanup()
        {
            _removeProperties.ForEach((p) =>
            {
                ((IDataDictionary)_cmd).Remove(p);
            });

            _removeProperties = null;
        }
    }

    public static class ResharperSDK
    {
        public static String GetErrorString(ExitCode Result)
        {
            return Result.ToString();
        }
        /// <summary>
        /// Success and Info always count as valid. FailedToCompute counts only when
        /// ForceComputation is true, and every other code is invalid.
        /// </summary>
        static public bool IsResultValid(ExitCode result, bool ForceComputation)
        {
            bool Valid = ((result == ExitCode.VwmmExitCode_Success)
                        || (ForceComputation && (result == ExitCode.VwmmExitCode_FailedToCompute))
                        || (result == ExitCode.VwmmExitCode_Info) );
            return Valid;
        }

        /// <summary>
        /// Only Success is valid here. Info still returns false, and its message is a template
        /// whose {0}, {1} and {2} the caller must fill. badElement has its own message, and
        /// unlisted codes get the critical-error text.
        /// </summary>
        static public bool IsResultValidForMeasDesignLine(ExitCode result, out string ErrorMessage)
        {
            ErrorMessage = "";
            bool Valid = false;
            switch (result)
            {
                case ExitCode.VwmmExitCode_Success:
                    Valid = true;
                    break;
                case ExitCode.VwmmExitCode_Info:
                    ErrorMessage = "Failed computing {0} of {1} sections {2}";
                    break;
                case ExitCode.VwmmExitCode_badElement:
                        ErrorMessage = "Input Mesh is empty or not related to the feature";
                    break;
                case ExitCode.VwmmExitCode_badInput:
                case ExitCode.VwmmExitCode_badParams:
                    ErrorMessage = "Missing or bad input parameters";
                    break;
                default:
                    ErrorMessage = "ReshaperSDK critical error";
                    break;
            }
            return Valid;
        }

        /// <summary>
        /// Unlike the measured variant, Info counts as valid while still setting the template
        /// message. badElement has no case here and falls to the critical-error text. The incoming
        /// ErrorMessage is always overwritten.
        /// </summary>
        static public bool IsResultValidForTheoDesignLine(ExitCode result, ref string ErrorMessage)
        {
            ErrorMessage = "";
            bool Valid = false;
            switch (result)
            {
                case ExitCode.VwmmExitCode_Success:
                    Valid = true;
                    break;
                case ExitCode.VwmmExitCode_Info:
                    Valid = true;
                    ErrorMessage = "Failed computing {0} of {1} sections {2}";
                    break;
                case ExitCode.VwmmExitCode_badInput:
                case ExitCode.VwmmExitCode_badParams:
                    ErrorMessage = "Missing or bad input parameters";
                    break;
                default:
                    ErrorMessage = "ReshaperSDK critical error";
                    break;
            }
            return Valid;
        }
    }

    /// <summary>
    /// Holds a point with a direction vector and an edge vector.
    /// </summary>
    public class RunOut
    {
        public RunOut() { }

        public RunOut(Point3 point, Point3 vector, Point3 edgeVector)
        {
            Point = point;
            Vector = vector;
            EdgeVector = edgeVector;
        }

        /// <summary>
        /// Builds new Point3 instances from the source, so this copy does not share point objects
        /// with runOut.
        /// </summary>
        public RunOut(RunOut runOut)
        {
            Point = new Point3(runOut.Point);
            Vector = new Point3(runOut.Vector);
            EdgeVector = new Point3(runOut.EdgeVector);
        }

        public Point3 Point { get; set; }
        public Point3 Vector { get; set; }
        public Point3 EdgeVector { get; set; }
    }

    /// <summary>
    /// Working state for a cut section: plus and minus directions, a start point and three indices.
    /// </summary>
    public class RunOutCutSectionData
    {
        public Point3 m_MinusDir;
        public Point3 m_PlusDir;
        public Point3 m_StartPoint;
        public int m_InxdMinus;
        public int m_InxdPlus;
        public int m_MinIndexToUse;

        public RunOutCutSectionData()
        {
            Clear();
        }

        /// <summary>
        /// Resets the points to new Point3 values and the indices to -1. The constructor calls
        /// this, so a new instance and a cleared one start in the same state.
        /// </summary>
        public void Clear()
        {
            m_MinusDir = new Point3();
            m_PlusDir = new Point3();
            m_StartPoint = new Point3();
            m_InxdMinus = -1;
            m_InxdPlus = -1;
            m_MinIndexToUse = -1;
        }
    }
}
