/*
 * Persists dialog settings for three groups of fields, VWBA, VWBF and VWBH, as auto-properties on
 * a partial class that XmlSerializer writes to and reads from XML, each mapped to an element named
 * the same as the property. Every property declares an XSD DataType that matches its C# type, sets
 * IsNullable to false, and carries a DefaultValueAttribute. On save, XmlSerializer leaves out any
 * element whose value equals that default, and it leaves out a null string instead of writing it
 * as nil. On load, an absent element leaves its property untouched, so the result depends on what
 * the object held before reading. The VWBF and VWBH groups each add numbered blocks of fourteen
 * properties: a rule string, four axis flags, four lower and four upper tolerances, and a skip
 * flag.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace CytaVik.QuataBex
{
    // All public members must be serializable in order 
    // for the settings to be saved correctly
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// The VWBA group starts here. When this holds "M" on save, no element is written. The
        /// auto-property has no initializer, so the attribute alone never puts "M" into it: a newly
        /// constructed instance holds null until something assigns it.
        /// </summary>
        [XmlElement(ElementName = "VWBAMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("M")]
        public string VWBAMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// ElementName is spelled out, so renaming the C# property leaves the XML unchanged.
        /// Changing the ElementName string is different: existing files then carry an element that
        /// no longer matches, which XmlSerializer skips, and the property keeps its prior value. A
        /// value of 1 is omitted on save; any other int, negatives included, is written, because
        /// nothing here limits the range.
        /// </summary>
        [XmlElement(ElementName = "VWBANAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int VWBANAMINGRULETYPE { get; set; }

        /// <summary>
        /// PPP1 and PPP2 keep separate distances that share a default of 3. The attribute's
        /// argument is an int literal, while the property is a double.
        /// </summary>
        [XmlElement(ElementName = "VWBAPPP1DISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(3)]
        public double VWBAPPP1DISTANCE { get; set; }

        /// <summary>
        /// Independent of PPP1. Changing one distance never changes the other, and each is written
        /// only when it differs from 3.
        /// </summary>
        [XmlElement(ElementName = "VWBAPPP2DISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(3)]
        public double VWBAPPP2DISTANCE { get; set; }

        /// <summary>
        /// Together with the X, Y and Z variants below, this forms one set of four relative-feature
        /// strings. The default is the empty string, so "" is not written. An instance that has not
        /// been assigned holds null, not "", and null is also omitted because IsNullable is false.
        /// So both "" and null save to the same absent element, and a load from such a file leaves
        /// the string as it was.
        /// </summary>
        [XmlElement(ElementName = "VWBARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBARELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// Treated separately from the base feature string and from Y and Z. Each of the four is
        /// saved or omitted on its own, using the same empty-string default.
        /// </summary>
        [XmlElement(ElementName = "VWBARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBARELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWBARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBARELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWBARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBARELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// This toggle is stored as an int, not a bool. Values such as 2 or -1 are therefore
        /// written and read back unchanged, and only 0 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBATHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int VWBATHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// A thickness of exactly 0.0 is omitted. Any other value, for example 0.25, is written as
        /// an xs:double element.
        /// </summary>
        [XmlElement(ElementName = "VWBATHICKNESS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.0)]
        public double VWBATHICKNESS { get; set; }

        /// <summary>
        /// The XSD "boolean" type serializes as true or false. Because the default is false, only
        /// true ever appears in the file.
        /// </summary>
        [XmlElement(ElementName = "VWBASYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBASYMMETRICAL { get; set; }

        /// <summary>
        /// The default is 2, so a stored safe distance of 2 leaves no element. A value of 2.5 is
        /// written in full, because the property is a double.
        /// </summary>
        [XmlElement(ElementName = "VWBASAFEDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(2)]
        public double VWBASAFEDISTANCE { get; set; }

        /// <summary>
        /// Written only when true. When the element is missing, the loaded object keeps whatever
        /// flag it held before reading.
        /// </summary>
        [XmlElement(ElementName = "VWBASINGLECLICKSELECTION", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBASINGLECLICKSELECTION { get; set; }

        /// <summary>
        /// The angle is a double with a default of 0. Nothing here limits it, so negative values or
        /// values above a full turn are saved as given.
        /// </summary>
        [XmlElement(ElementName = "VWBASLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double VWBASLICEROTATIONANGLE { get; set; }

        /// <summary>
        /// This is the last VWBA property. Like the other bools, it appears in the file only when
        /// it is true.
        /// </summary>
        [XmlElement(ElementName = "VWBASNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBASNAPTOGRID { get; set; }

        /// <summary>
        /// The VWBF group starts here. The alignment default is the one-character string "_", not
        /// the empty string. An empty string "" therefore differs from the default and is written
        /// as an empty element, while "_" is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBFALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBFALIGNMENTTYPE { get; set; }

        /// <summary>
        /// This cutoff is an int, unlike the double safe distances, so it can hold only whole
        /// numbers. A value of 0 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBFCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int VWBFCADCUTOFFDISTANCE { get; set; }

        /// <summary>
        /// The counter defaults to 1 and is saved as a plain int. Nothing here increments it or
        /// checks it against other values.
        /// </summary>
        [XmlElement(ElementName = "VWBFCOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int VWBFCOUNTER { get; set; }

        /// <summary>
        /// This begins the DP1 block of fourteen properties: this rule string, four IsDimension
        /// flags for RT, X, Y and Z, four minus tolerances, four plus tolerances, and a skip flag.
        /// The rule string defaults to "_", with the same omit-on-equal behaviour as the alignment
        /// type.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP1ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBFDP1ERuleString { get; set; }

        /// <summary>
        /// The four IsDimension flags are independent bools. Any combination of RT, X, Y and Z can
        /// be true at once, and each is written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP1IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBFDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBFDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBFDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP1IsDimensionZ { get; set; }

        /// <summary>
        /// Each lower tolerance is stored with its sign and defaults to -0.5. A positive 0.5 placed
        /// here differs from that default and is written to the file, while -0.5 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP1minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBFDP1minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBFDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBFDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP1minusTol_Z { get; set; }

        /// <summary>
        /// Upper tolerances default to 0.5 and pair by axis suffix with the minus values above.
        /// Nothing here enforces minus ≤ plus, so a pair such as 0.3 and -0.2 saves as given.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP1plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBFDP1plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBFDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBFDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP1plusTol_Z { get; set; }

        /// <summary>
        /// The skip flag closes the DP1 block and is written only when it is true.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP1SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP1SKIP { get; set; }

        /// <summary>
        /// The DP2 block mirrors DP1 property for property, with the same defaults. Element names
        /// differ only in the digit, so copying a line without changing that digit would give two
        /// members the same element name.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP2ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBFDP2ERuleString { get; set; }

        [XmlElement(ElementName = "VWBFDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP2IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBFDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP2IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBFDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP2IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBFDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP2IsDimensionZ { get; set; }

        /// <summary>
        /// DP2 lower tolerances are held apart from DP1. Editing DP1minusTol_X leaves DP2minusTol_X
        /// at its own value.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP2minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBFDP2minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP2minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBFDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP2minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBFDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBFDP2minusTol_Z { get; set; }

        /// <summary>
        /// The DP2 upper tolerances follow the same rules: 0.5 is omitted, and every axis is stored
        /// separately.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP2plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBFDP2plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP2plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBFDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP2plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBFDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBFDP2plusTol_Z { get; set; }

        /// <summary>
        /// The DP2 skip flag is independent of DP1SKIP, so either block can be skipped alone.
        /// </summary>
        [XmlElement(ElementName = "VWBFDP2SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFDP2SKIP { get; set; }

        /// <summary>
        /// The VWBF measurement type is stored apart from the VWBA and VWBH types, although all
        /// three share the "M" default.
        /// </summary>
        [XmlElement(ElementName = "VWBFMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("M")]
        public string VWBFMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// The naming rule defaults to 1, as VWBANAMINGRULETYPE does, but the two are saved
        /// separately.
        /// </summary>
        [XmlElement(ElementName = "VWBFNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int VWBFNAMINGRULETYPE { get; set; }

        /// <summary>
        /// These four VWBF relative-feature strings copy the VWBA set, with empty-string defaults
        /// and the same null-or-empty handling.
        /// </summary>
        [XmlElement(ElementName = "VWBFRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBFRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWBFRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBFRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWBFRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBFRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWBFRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBFRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// As with VWBA, the toggle is an int. Values other than 0 and 1 round-trip unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWBFTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int VWBFTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// The VWBF thickness is kept separate from VWBATHICKNESS. A value of exactly 0.0 is
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBFTHICKNESS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.0)]
        public double VWBFTHICKNESS { get; set; }

        /// <summary>
        /// The safe distance defaults to 2. VWBA and VWBF each keep their own value.
        /// </summary>
        [XmlElement(ElementName = "VWBFSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(2)]
        public double VWBFSAFEDISTANCE { get; set; }

        /// <summary>
        /// Written only when true. This flag is separate from VWBASYMMETRICAL.
        /// </summary>
        [XmlElement(ElementName = "VWBFSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBFSYMMETRICAL { get; set; }

        /// <summary>
        /// A shank distance of 0 is omitted. Any other double, negatives included, is written.
        /// </summary>
        [XmlElement(ElementName = "VWBFSHANKDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double VWBFSHANKDISTANCE { get; set; }

        /// <summary>
        /// This default is true, while every other bool in this file defaults to false. Saving true
        /// therefore writes no element, and loading then leaves the property unassigned. The bool
        /// starts as false, so true survives a save-and-load only if the object being filled
        /// already holds true. False, by contrast, is always written, since it differs from the
        /// default.
        /// </summary>
        [XmlElement(ElementName = "VWBFSHANKMEASUREMENTBYOFFSET", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWBFSHANKMEASUREMENTBYOFFSET { get; set; }

        /// <summary>
        /// The VWBH group starts here. Its alignment type uses the same "_" default as VWBF, but it
        /// is a separate setting.
        /// </summary>
        [XmlElement(ElementName = "VWBHALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBHALIGNMENTTYPE { get; set; }

        /// <summary>
        /// This is an int cutoff, as in VWBF, so only whole numbers are kept. A value of 0 is
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBHCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int VWBHCADCUTOFFDISTANCE { get; set; }

        /// <summary>
        /// The VWBH counter is independent of VWBFCOUNTER and defaults to 1.
        /// </summary>
        [XmlElement(ElementName = "VWBHCOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int VWBHCOUNTER { get; set; }

        /// <summary>
        /// VWBH has four numbered blocks, DP1 through DP4, each with the same fourteen-property
        /// shape and defaults as the VWBF blocks. This rule string opens DP1.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP1ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBHDP1ERuleString { get; set; }

        [XmlElement(ElementName = "VWBHDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP1IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBHDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBHDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBHDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP1IsDimensionZ { get; set; }

        /// <summary>
        /// DP1 lower tolerances are stored with their sign and default to -0.5, one per axis.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP1minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP1minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP1minusTol_Z { get; set; }

        /// <summary>
        /// DP1 upper tolerances default to 0.5. Nothing ties them to the matching lower values.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP1plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP1plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP1plusTol_Z { get; set; }

        /// <summary>
        /// The skip flag for VWBH DP1 is written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP1SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP1SKIP { get; set; }

        /// <summary>
        /// The VWBH DP2 block starts here, a copy of DP1 with a different digit in every element
        /// name.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP2ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBHDP2ERuleString { get; set; }

        [XmlElement(ElementName = "VWBHDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP2IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBHDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP2IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBHDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP2IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBHDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP2IsDimensionZ { get; set; }

        /// <summary>
        /// The DP2 lower tolerances keep their own values apart from DP1, with the same -0.5
        /// default.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP2minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP2minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP2minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP2minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP2minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWBHDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP2plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP2plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP2plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP2plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP2plusTol_Z { get; set; }

        /// <summary>
        /// The DP2 skip flag closes the second block.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP2SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP2SKIP { get; set; }

        /// <summary>
        /// The VWBH DP3 block starts here, with the same fourteen-property layout and defaults as
        /// DP1 and DP2.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP3ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBHDP3ERuleString { get; set; }

        [XmlElement(ElementName = "VWBHDP3IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP3IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBHDP3IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP3IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBHDP3IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP3IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBHDP3IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP3IsDimensionZ { get; set; }

        /// <summary>
        /// The DP3 lower tolerances default to -0.5. Each axis is saved only when it differs from
        /// that.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP3minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP3minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP3minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP3minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP3minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP3minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP3minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP3minusTol_Z { get; set; }

        /// <summary>
        /// The DP3 upper tolerances default to 0.5, stored per axis.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP3plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP3plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP3plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP3plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP3plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP3plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP3plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP3plusTol_Z { get; set; }

        /// <summary>
        /// The DP3 skip flag is separate from the flags of the other blocks.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP3SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP3SKIP { get; set; }

        /// <summary>
        /// The VWBH DP4 block starts here, the last numbered block in the file.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP4ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("_")]
        public string VWBHDP4ERuleString { get; set; }

        [XmlElement(ElementName = "VWBHDP4IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP4IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBHDP4IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP4IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBHDP4IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP4IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBHDP4IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP4IsDimensionZ { get; set; }

        /// <summary>
        /// The DP4 lower tolerances follow the same signed -0.5 default.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP4minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP4minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP4minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP4minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP4minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP4minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP4minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWBHDP4minusTol_Z { get; set; }

        /// <summary>
        /// The DP4 upper tolerances default to 0.5, with no ordering check against the lower
        /// values.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP4plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP4plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBHDP4plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP4plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBHDP4plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP4plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBHDP4plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWBHDP4plusTol_Z { get; set; }

        /// <summary>
        /// The DP4 skip flag closes the numbered blocks and is written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWBHDP4SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWBHDP4SKIP { get; set; }

        /// <summary>
        /// The VWBH measurement type is the final property. Like the VWBA and VWBF types it
        /// defaults to "M", and it is held as a separate string that starts as null until assigned.
        /// </summary>
        [XmlElement(ElementName = "VWBHMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("M")]
        public string VWBHMEASUREMENTTYPE { get; set; }

    }
}
