/*
 * Stores the saved settings of the three Boundrary dialogs, marked by the prefixes VWBM, VWBN and
 * VWBP, as auto-properties on the partial XmlDialogSettings class, with one XML element per
 * property. Each property has an XmlElement attribute that fixes its tag name, its XSD data type
 * and IsNullable=false, and a DefaultValue attribute that XmlSerializer checks on write, leaving
 * out an element whose value matches it. The properties have no logic and share no state beyond
 * the object that holds them, so any checks on ranges or on how values relate are left to the code
 * that reads and writes them. On read, an element that is absent from the file leaves its property
 * as object construction set it, and that value need not match the declared default. Tag names are
 * case-sensitive, and in two places the tag differs from the property name.
 */
using System.ComponentModel;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        // Boundrary Measset Dialog

        #region [ VWBMRELATIVEMEASUREFEATUREZ ]
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string VWBMRELATIVEMEASUREFEATUREZ { get; set; }
        #endregion [VWBMRELATIVEMEASUREFEATUREZ]

        #region [ VWBMTHICKNESSTOGGLE ]
        /// <summary>
        /// Written as an xs:int. Because the DefaultValue is 0, a toggle of 0 produces no element
        /// at all, and a stored 1 produces one. A value such as "1.0" in the file fails the int
        /// parse and makes deserialization throw, so any hand-edited files must hold whole numbers
        /// only.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWBMTHICKNESSTOGGLE { get; set; }
        #endregion [VWBMTHICKNESSTOGGLE]

        #region [ VWBMTHICKNESS ]
        /// <summary>
        /// Here the default is the double literal 0.0, which matches the property type, so a
        /// thickness of exactly 0 is left out of the XML on save. XmlSerializer writes doubles in
        /// invariant culture: 1.25 becomes "1.25", and a file that holds "1,25" will not parse.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMTHICKNESS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.0)]
        public double VWBMTHICKNESS { get; set; }
        #endregion [VWBMTHICKNESS]

        #region [ VWBMSAFEDISTANCE ]
        /// <summary>
        /// The declared default is 2. On load, an absent element does not make this property 2 by
        /// itself; the value comes from however the object was constructed before deserialization
        /// filled it in.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2)]
        public double VWBMSAFEDISTANCE { get; set; }
        #endregion [VWBMSAFEDISTANCE]

        #region [ VWBMSYMMETRICAL ]
        /// <summary>
        /// Serialized as xs:boolean, so it is written as "true" or "false". On read, XmlConvert
        /// also accepts "1" and "0". With a default of false, only a true value appears in the
        /// file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBMSYMMETRICAL { get; set; }
        #endregion [VWBMSYMMETRICAL]

        #region [ VWBMSLICEROTATIONANGLE ]
        /// <summary>
        /// Stored as a double with a declared default of 0. The property does not wrap or clamp its
        /// value, so whatever number is set here is written back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public double VWBMSLICEROTATIONANGLE { get; set; }
        #endregion [VWBMSLICEROTATIONANGLE]

        #region [ VWBMSNAPTOGRID ]
        /// <summary>
        /// A plain boolean flag with a default of false. Its tag is in upper case, and since XML
        /// tag names are case-sensitive, a file that spells it "VWBMSnapToGrid" would not bind to
        /// this property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMSNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBMSNAPTOGRID { get; set; }
        #endregion [VWBMSNAPTOGRID]

        #region [ VWBMDP1T1 ]
        /// <summary>
        /// This is the first of the string pairs in this group, each named with a DP or PPP index
        /// and a T1 or T2 suffix. Every one of them defaults to the empty string and is written as
        /// xs:string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMDP1T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMDP1T1 { get; set; }
        #endregion [VWBMDP1T1]

        #region [ VWBMDP1T2 ]
        /// <summary>
        /// This property pairs with VWBMDP1T1 and has identical attributes; only the tag name tells
        /// the two apart in the file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMDP1T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMDP1T2 { get; set; }
        #endregion [VWBMDP1T2]

        #region [ VWBMDP2T1 ]
        /// <summary>
        /// It follows the same string pattern as the DP1 pair. IsNullable=false means a null value
        /// writes no element, rather than an element with xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMDP2T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMDP2T1 { get; set; }
        #endregion [VWBMDP2T1]

        #region [ VWBMDP2T2 ]
        /// <summary>
        /// This is the second string of the DP2 pair. On load it keeps whatever value the object
        /// had before if the VWBMDP2T2 element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMDP2T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMDP2T2 { get; set; }
        #endregion [VWBMDP2T2]

        #region [ VWBMDP3T1 ]
        /// <summary>
        /// This is the first string of the DP3 pair. Its element name matches the property name,
        /// unlike its partner just below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMDP3T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMDP3T1 { get; set; }
        #endregion [VWBMDP3T1]

        #region [ VWBMD3T2 ]
        /// <summary>
        /// The XML element is VWBMD3T2, not the property name VWBMDP3T2, so files must use the
        /// shorter tag for the value to load into this property. Renaming the tag would stop
        /// existing files from filling it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMD3T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMDP3T2 { get; set; }
        #endregion [VWBMD3T2]

        #region [ VWBMPPP1T1 ]
        /// <summary>
        /// This starts the PPP string pairs, which are laid out in the same T1/T2 pattern as the DP
        /// pairs above. It defaults to the empty string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMPPP1T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMPPP1T1 { get; set; }
        #endregion [VWBMPPP1T1]

        #region [ VWBMPPP1T2 ]
        /// <summary>
        /// This is the partner of VWBMPPP1T1, and is serialized as xs:string with the same
        /// attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMPPP1T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMPPP1T2 { get; set; }
        #endregion [VWBMPPP1T2]

        #region [ VWBMPPP2T1 ]
        /// <summary>
        /// This is the first string of the PPP2 pair. Its tag name alone keys the value in the
        /// file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMPPP2T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMPPP2T1 { get; set; }
        #endregion [VWBMPPP2T1]

        #region [ VWBMPPP2T2 ]
        /// <summary>
        /// This is the last VWBM property. Like the others in its group, it is independent of the
        /// rest, so its position among the properties carries no logic of its own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBMPPP2T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBMPPP2T2 { get; set; }
        #endregion [VWBMPPP2T2]




        // Boundrary Normal Dialog

        #region [ VWBNALIGNMENTTYPE ]
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBNALIGNMENTTYPE { get; set; }
        #endregion [VWBNALIGNMENTTYPE]

        #region [ VWBNCADCUTOFFDISTANCE ]
        /// <summary>
        /// Stored as an int, so any fractional value has no place in it; a file holding "1.5" here
        /// fails to parse. A value of 0 matches the default and is not written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWBNCADCUTOFFDISTANCE { get; set; }
        #endregion [VWBNCADCUTOFFDISTANCE]

        #region [ VWBNCOUNTER ]
        /// <summary>
        /// The DefaultValue is 1, so a counter of 1 is left out on save. Nothing in this class
        /// increments it; it only carries the number between the dialog and the file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNCOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWBNCOUNTER { get; set; }
        #endregion [VWBNCOUNTER]

        #region [ VWBNDP1ERuleString ]
        /// <summary>
        /// The default is the single character "_". A value equal to "_" is not written, and a null
        /// value is not written either, because IsNullable=false emits no element for null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBNDP1ERuleString { get; set; }
        #endregion [VWBNDP1ERuleString]

        #region [ VWBNDP1IsDimensionRT ]
        /// <summary>
        /// This starts the DP1 block of the VWBN group: a rule string, four IsDimension flags (RT,
        /// X, Y, Z), a minusTol and a plusTol per axis, and a Skip flag. The flags are independent
        /// booleans, and nothing here requires exactly one of them to be true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP1IsDimensionRT { get; set; }
        #endregion [VWBNDP1IsDimensionRT]

        #region [ VWBNDP1IsDimensionX ]
        /// <summary>
        /// This is the X flag of DP1. It is written as "true" only when set, because false matches
        /// the default and is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP1IsDimensionX { get; set; }
        #endregion [VWBNDP1IsDimensionX]

        #region [ VWBNDP1IsDimensionY ]
        /// <summary>
        /// This is the Y flag of DP1, with the same xs:boolean handling as the RT and X flags.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP1IsDimensionY { get; set; }
        #endregion [VWBNDP1IsDimensionY]

        #region [ VWBNDP1IsDimensionZ ]
        /// <summary>
        /// This is the Z flag of DP1, and the last of its four IsDimension booleans.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP1IsDimensionZ { get; set; }
        #endregion [VWBNDP1IsDimensionZ]

        #region [ VWBNDP1minusTol_RT ]
        /// <summary>
        /// This is the lower tolerance value for RT, with a default of -0.5. The class does not
        /// check that it stays below the matching plusTol value; both are stored as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP1minusTol_RT { get; set; }
        #endregion [VWBNDP1minusTol_RT]

        #region [ VWBNDP1minusTol_X ]
        /// <summary>
        /// With the defaults of -0.5 here and 0.5 in plusTol_X, the two values differ by 1.0. A
        /// value of exactly -0.5 is not written to the file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP1minusTol_X { get; set; }
        #endregion [VWBNDP1minusTol_X]

        #region [ VWBNDP1minusTol_Y ]
        /// <summary>
        /// This is the lower tolerance for Y of DP1, and it also defaults to -0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP1minusTol_Y { get; set; }
        #endregion [VWBNDP1minusTol_Y]

        #region [ VWBNDP1minusTol_Z ]
        /// <summary>
        /// This is the lower tolerance for Z of DP1. The sign of the value is stored as given, so
        /// "-0.5" in the file loads as -0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP1minusTol_Z { get; set; }
        #endregion [VWBNDP1minusTol_Z]

        #region [ VWBNDP1plusTol_RT ]
        /// <summary>
        /// This is the upper tolerance for RT, with a default of 0.5. It mirrors minusTol_RT and
        /// takes the same invariant-culture double format.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP1plusTol_RT { get; set; }
        #endregion [VWBNDP1plusTol_RT]

        #region [ VWBNDP1plusTol_X ]
        /// <summary>
        /// This is the upper tolerance for X of DP1. A value of 0.5 is omitted on save; a value of
        /// 0.75 is written as "0.75".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP1plusTol_X { get; set; }
        #endregion [VWBNDP1plusTol_X]

        #region [ VWBNDP1plusTol_Y ]
        /// <summary>
        /// This is the upper tolerance for Y of DP1, with a default of 0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP1plusTol_Y { get; set; }
        #endregion [VWBNDP1plusTol_Y]

        #region [ VWBNDP1plusTol_Z ]
        /// <summary>
        /// This is the upper tolerance for Z of DP1. It completes the four lower/upper pairs for
        /// this DP index.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP1plusTol_Z { get; set; }
        #endregion [VWBNDP1plusTol_Z]

        #region [ VWBNDP1Skip ]
        /// <summary>
        /// The tag is spelled "VWBNDP1Skip" in mixed case, while the VWBP group uses "VWBPDP1SKIP".
        /// Because tags are case-sensitive, each group must keep its own spelling.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1Skip", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP1Skip { get; set; }
        #endregion [VWBNDP1Skip]

        #region [ VWBNDP2ERuleString ]
        /// <summary>
        /// This starts the DP2 block, which repeats the DP1 layout with a "_" default for the rule
        /// string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBNDP2ERuleString { get; set; }
        #endregion [VWBNDP2ERuleString]

        #region [ VWBNDP2IsDimensionRT ]
        /// <summary>
        /// This is the RT flag of DP2, and is independent of the DP1 flags of the same name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP2IsDimensionRT { get; set; }
        #endregion [VWBNDP2IsDimensionRT]

        #region [ VWBNDP2IsDimensionX ]
        /// <summary>
        /// This is the X flag of DP2, with a default of false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP2IsDimensionX { get; set; }
        #endregion [VWBNDP2IsDimensionX]

        #region [ VWBNDP2IsDimensionY ]
        /// <summary>
        /// This is the Y flag of DP2, serialized as xs:boolean.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP2IsDimensionY { get; set; }
        #endregion [VWBNDP2IsDimensionY]

        #region [ VWBNDP2IsDimensionZ ]
        /// <summary>
        /// This is the Z flag of DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP2IsDimensionZ { get; set; }
        #endregion [VWBNDP2IsDimensionZ]

        #region [ VWBNDP2minusTol_RT ]
        /// <summary>
        /// This is the lower tolerance for RT of DP2, with a default of -0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP2minusTol_RT { get; set; }
        #endregion [VWBNDP2minusTol_RT]

        #region [ VWBNDP2minusTol_X ]
        /// <summary>
        /// This is the lower tolerance for X of DP2. Its element name includes an underscore, which
        /// is valid in XML names and must match exactly.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP2minusTol_X { get; set; }
        #endregion [VWBNDP2minusTol_X]

        #region [ VWBNDP2minusTol_Y ]
        /// <summary>
        /// This is the lower tolerance for Y of DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP2minusTol_Y { get; set; }
        #endregion [VWBNDP2minusTol_Y]

        #region [ VWBNDP2minusTol_Z ]
        /// <summary>
        /// This is the lower tolerance for Z of DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP2minusTol_Z { get; set; }
        #endregion [VWBNDP2minusTol_Z]

        #region [ VWBNDP2plusTol_RT ]
        /// <summary>
        /// This is the upper tolerance for RT of DP2, with a default of 0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP2plusTol_RT { get; set; }
        #endregion [VWBNDP2plusTol_RT]

        #region [ VWBNDP2plusTol_X ]
        /// <summary>
        /// This is the upper tolerance for X of DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP2plusTol_X { get; set; }
        #endregion [VWBNDP2plusTol_X]

        #region [ VWBNDP2plusTol_Y ]
        /// <summary>
        /// This is the upper tolerance for Y of DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP2plusTol_Y { get; set; }
        #endregion [VWBNDP2plusTol_Y]

        #region [ VWBNDP2plusTol_Z ]
        /// <summary>
        /// This is the upper tolerance for Z of DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP2plusTol_Z { get; set; }
        #endregion [VWBNDP2plusTol_Z]

        #region [ VWBNDP2Skip ]
        /// <summary>
        /// This is the skip flag of DP2. Any effect of a true value on the other DP2 values is left
        /// to the code that reads it, not to this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2Skip", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP2Skip { get; set; }
        #endregion [VWBNDP2Skip]

        #region [ VWBNDP3ERuleString ]
        /// <summary>
        /// This starts the DP3 block, in the same order and with the same defaults as DP1 and DP2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBNDP3ERuleString { get; set; }
        #endregion [VWBNDP3ERuleString]

        #region [ VWBNDP3IsDimensionRT ]
        /// <summary>
        /// This is the RT flag of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP3IsDimensionRT { get; set; }
        #endregion [VWBNDP3IsDimensionRT]

        #region [ VWBNDP3IsDimensionX ]
        /// <summary>
        /// This is the X flag of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP3IsDimensionX { get; set; }
        #endregion [VWBNDP3IsDimensionX]

        #region [ VWBNDP3IsDimensionY ]
        /// <summary>
        /// This is the Y flag of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP3IsDimensionY { get; set; }
        #endregion [VWBNDP3IsDimensionY]

        #region [ VWBNDP3IsDimensionZ ]
        /// <summary>
        /// This is the Z flag of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP3IsDimensionZ { get; set; }
        #endregion [VWBNDP3IsDimensionZ]

        #region [ VWBNDP3minusTol_RT ]
        /// <summary>
        /// This is the lower tolerance for RT of DP3, with a default of -0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP3minusTol_RT { get; set; }
        #endregion [VWBNDP3minusTol_RT]

        #region [ VWBNDP3minusTol_X ]
        /// <summary>
        /// This is the lower tolerance for X of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP3minusTol_X { get; set; }
        #endregion [VWBNDP3minusTol_X]

        #region [ VWBNDP3minusTol_Y ]
        /// <summary>
        /// This is the lower tolerance for Y of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP3minusTol_Y { get; set; }
        #endregion [VWBNDP3minusTol_Y]

        #region [ VWBNDP3minusTol_Z ]
        /// <summary>
        /// This is the lower tolerance for Z of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP3minusTol_Z { get; set; }
        #endregion [VWBNDP3minusTol_Z]

        #region [ VWBNDP3plusTol_RT ]
        /// <summary>
        /// This is the upper tolerance for RT of DP3, with a default of 0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP3plusTol_RT { get; set; }
        #endregion [VWBNDP3plusTol_RT]

        #region [ VWBNDP3plusTol_X ]
        /// <summary>
        /// This is the upper tolerance for X of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP3plusTol_X { get; set; }
        #endregion [VWBNDP3plusTol_X]

        #region [ VWBNDP3plusTol_Y ]
        /// <summary>
        /// This is the upper tolerance for Y of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP3plusTol_Y { get; set; }
        #endregion [VWBNDP3plusTol_Y]

        #region [ VWBNDP3plusTol_Z ]
        /// <summary>
        /// This is the upper tolerance for Z of DP3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP3plusTol_Z { get; set; }
        #endregion [VWBNDP3plusTol_Z]

        #region [ VWBNDP3Skip ]
        /// <summary>
        /// This is the skip flag of DP3, with a default of false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3Skip", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP3Skip { get; set; }
        #endregion [VWBNDP3Skip]

        #region [ VWBNDP4ERuleString ]
        /// <summary>
        /// This starts the DP4 block, the last of the four in the VWBN group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBNDP4ERuleString { get; set; }
        #endregion [VWBNDP4ERuleString]

        #region [ VWBNDP4IsDimensionRT ]
        /// <summary>
        /// This is the RT flag of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP4IsDimensionRT { get; set; }
        #endregion [VWBNDP4IsDimensionRT]

        #region [ VWBNDP4IsDimensionX ]
        /// <summary>
        /// This is the X flag of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP4IsDimensionX { get; set; }
        #endregion [VWBNDP4IsDimensionX]

        #region [ VWBNDP4IsDimensionY ]
        /// <summary>
        /// This is the Y flag of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP4IsDimensionY { get; set; }
        #endregion [VWBNDP4IsDimensionY]

        #region [ VWBNDP4IsDimensionZ ]
        /// <summary>
        /// This is the Z flag of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP4IsDimensionZ { get; set; }
        #endregion [VWBNDP4IsDimensionZ]

        #region [ VWBNDP4minusTol_RT ]
        /// <summary>
        /// This is the lower tolerance for RT of DP4, with a default of -0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP4minusTol_RT { get; set; }
        #endregion [VWBNDP4minusTol_RT]

        #region [ VWBNDP4minusTol_X ]
        /// <summary>
        /// This is the lower tolerance for X of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP4minusTol_X { get; set; }
        #endregion [VWBNDP4minusTol_X]

        #region [ VWBNDP4minusTol_Y ]
        /// <summary>
        /// This is the lower tolerance for Y of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP4minusTol_Y { get; set; }
        #endregion [VWBNDP4minusTol_Y]

        #region [ VWBNDP4minusTol_Z ]
        /// <summary>
        /// This is the lower tolerance for Z of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBNDP4minusTol_Z { get; set; }
        #endregion [VWBNDP4minusTol_Z]

        #region [ VWBNDP4plusTol_RT ]
        /// <summary>
        /// This is the upper tolerance for RT of DP4, with a default of 0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP4plusTol_RT { get; set; }
        #endregion [VWBNDP4plusTol_RT]

        #region [ VWBNDP4plusTol_X ]
        /// <summary>
        /// This is the upper tolerance for X of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP4plusTol_X { get; set; }
        #endregion [VWBNDP4plusTol_X]

        #region [ VWBNDP4plusTol_Y ]
        /// <summary>
        /// This is the upper tolerance for Y of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP4plusTol_Y { get; set; }
        #endregion [VWBNDP4plusTol_Y]

        #region [ VWBNDP4plusTol_Z ]
        /// <summary>
        /// This is the upper tolerance for Z of DP4.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBNDP4plusTol_Z { get; set; }
        #endregion [VWBNDP4plusTol_Z]

        #region [ VWBNDP4Skip ]
        /// <summary>
        /// This is the skip flag of DP4, and it closes the repeated DP blocks of the VWBN group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP4Skip", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNDP4Skip { get; set; }
        #endregion [VWBNDP4Skip]

        #region [ VWBNMEASUREMENTTYPE ]
        /// <summary>
        /// The default is the one-character string "M", so an "M" is not written on save. The
        /// property accepts any string; nothing here limits it to a fixed set of values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("M")]
        public string VWBNMEASUREMENTTYPE { get; set; }
        #endregion [VWBNMEASUREMENTTYPE]

        #region [ VWBNNAMINGRULETYPE ]
        /// <summary>
        /// This is an int with a default of 1. Like VWBNCOUNTER, a value of 1 is left out of the
        /// file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWBNNAMINGRULETYPE { get; set; }
        #endregion [VWBNNAMINGRULETYPE]

        #region [ VWBNRELATIVEMEASUREFEATURE ]
        /// <summary>
        /// This is a string with a default of empty, alongside separate X, Y and Z variants that
        /// follow it. Each variant is a separate element with no link to this one in the code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNRELATIVEMEASUREFEATURE { get; set; }
        #endregion [VWBNRELATIVEMEASUREFEATURE]

        #region [ VWBNRELATIVEMEASUREFEATUREX ]
        /// <summary>
        /// This is the X variant, serialized as its own xs:string element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNRELATIVEMEASUREFEATUREX { get; set; }
        #endregion [VWBNRELATIVEMEASUREFEATUREX]

        #region [ VWBNRELATIVEMEASUREFEATUREY ]
        /// <summary>
        /// This is the Y variant, with the same attributes as the X variant.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNRELATIVEMEASUREFEATUREY { get; set; }
        #endregion [VWBNRELATIVEMEASUREFEATUREY]

        #region [ VWBNRELATIVEMEASUREFEATUREZ ]
        /// <summary>
        /// This is the Z variant. It has the same tag pattern as VWBMRELATIVEMEASUREFEATUREZ but a
        /// different prefix, so the two groups do not share a value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNRELATIVEMEASUREFEATUREZ { get; set; }
        #endregion [VWBNRELATIVEMEASUREFEATUREZ]

        #region [ VWBNTHICKNESSTOGGLE ]
        /// <summary>
        /// This is an int toggle that mirrors VWBMTHICKNESSTOGGLE. The two are separate elements,
        /// so changing one leaves the other as it was.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWBNTHICKNESSTOGGLE { get; set; }
        #endregion [VWBNTHICKNESSTOGGLE]

        #region [ VWBNTHICKNESS ]
        /// <summary>
        /// This is the thickness as a double with a default of 0.0. It is stored apart from
        /// VWBMTHICKNESS.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNTHICKNESS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.0)]
        public double VWBNTHICKNESS { get; set; }
        #endregion [VWBNTHICKNESS]

        #region [ VWBNSYMMETRICAL ]
        /// <summary>
        /// This is a boolean with a default of false, written only when true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNSYMMETRICAL { get; set; }
        #endregion [VWBNSYMMETRICAL]

        #region [ VWBNSAFEDISTANCE ]
        /// <summary>
        /// The declared default is 2, the same as VWBMSAFEDISTANCE, but the two are stored as
        /// separate elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2)]
        public double VWBNSAFEDISTANCE { get; set; }
        #endregion [VWBNSAFEDISTANCE]

        #region [ VWBNSliceCADInWorkplane ]
        /// <summary>
        /// This is an int despite its flag-like name, so "true" in the file will not parse here;
        /// the value is expected as a number, with 0 as the default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNSliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWBNSliceCADInWorkplane { get; set; }
        #endregion [VWBNSliceCADInWorkplane]

        #region [ VWBNSLICEROTATIONANGLE ]
        /// <summary>
        /// This is the rotation angle as a double with a declared default of 0. No range is
        /// enforced on the value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public double VWBNSLICEROTATIONANGLE { get; set; }
        #endregion [VWBNSLICEROTATIONANGLE]

        #region [ VWBNSNAPTOGRID ]
        /// <summary>
        /// This is the snap flag for the VWBN group, independent of VWBMSNAPTOGRID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNSNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBNSNAPTOGRID { get; set; }
        #endregion [VWBNSNAPTOGRID]

        #region [ VWBNDP1T1 ]
        /// <summary>
        /// This starts the VWBN string pairs, which have the same T1/T2 layout and empty defaults
        /// as the VWBM pairs.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNDP1T1 { get; set; }
        #endregion [VWBNDP1T1]

        #region [ VWBNDP1T2 ]
        /// <summary>
        /// This is the partner of VWBNDP1T1.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP1T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNDP1T2 { get; set; }
        #endregion [VWBNDP1T2]

        #region [ VWBNDP2T1 ]
        /// <summary>
        /// This is the first string of the DP2 pair.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNDP2T1 { get; set; }
        #endregion [VWBNDP2T1]

        #region [ VWBNDP2T2 ]
        /// <summary>
        /// This is the second string of the DP2 pair.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP2T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNDP2T2 { get; set; }
        #endregion [VWBNDP2T2]

        #region [ VWBNDP3T1 ]
        /// <summary>
        /// This is the first string of the DP3 pair. Its tag matches its property name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBNDP3T1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNDP3T1 { get; set; }
        #endregion [VWBNDP3T1]

        #region [ VWBND3T2 ]
        /// <summary>
        /// As in the VWBM group, the tag VWBND3T2 differs from the property name VWBNDP3T2. Files
        /// must use the tag given here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBND3T2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWBNDP3T2 { get; set; }
        #endregion [VWBND3T2]




        // Boundrary Polar Dialog

        #region [ VWBPALIGNMENTTYPE ]
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBPALIGNMENTTYPE { get; set; }
        #endregion [VWBPALIGNMENTTYPE]

        #region [ VWBPCADCUTOFFDISTANCE ]
        /// <summary>
        /// This is an int with a default of 0, matching VWBNCADCUTOFFDISTANCE in type but stored
        /// under its own VWBP tag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWBPCADCUTOFFDISTANCE { get; set; }
        #endregion [VWBPCADCUTOFFDISTANCE]

        #region [ VWBPCOUNTER ]
        /// <summary>
        /// This is a counter with a default of 1, so a counter of 1 writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPCOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWBPCOUNTER { get; set; }
        #endregion [VWBPCOUNTER]

        #region [ VWBPDP1ERuleString ]
        /// <summary>
        /// This starts the DP1 block of the VWBP group, in the same layout as the VWBN blocks, with
        /// a "_" rule-string default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBPDP1ERuleString { get; set; }
        #endregion [VWBPDP1ERuleString]

        #region [ VWBPDP1IsDimensionRT ]
        /// <summary>
        /// This is the RT flag of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP1IsDimensionRT { get; set; }
        #endregion [VWBPDP1IsDimensionRT]

        #region [ VWBPDP1IsDimensionX ]
        /// <summary>
        /// This is the X flag of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP1IsDimensionX { get; set; }
        #endregion [VWBPDP1IsDimensionX]

        #region [ VWBPDP1IsDimensionY ]
        /// <summary>
        /// This is the Y flag of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP1IsDimensionY { get; set; }
        #endregion [VWBPDP1IsDimensionY]

        #region [ VWBPDP1IsDimensionZ ]
        /// <summary>
        /// This is the Z flag of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP1IsDimensionZ { get; set; }
        #endregion [VWBPDP1IsDimensionZ]

        #region [ VWBPDP1minusTol_RT ]
        /// <summary>
        /// This is the lower tolerance for RT, with a default of -0.5, as in the other groups.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP1minusTol_RT { get; set; }
        #endregion [VWBPDP1minusTol_RT]

        #region [ VWBPDP1minusTol_X ]
        /// <summary>
        /// This is the lower tolerance for X of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP1minusTol_X { get; set; }
        #endregion [VWBPDP1minusTol_X]

        #region [ VWBPDP1minusTol_Y ]
        /// <summary>
        /// This is the lower tolerance for Y of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP1minusTol_Y { get; set; }
        #endregion [VWBPDP1minusTol_Y]

        #region [ VWBPDP1minusTol_Z ]
        /// <summary>
        /// This is the lower tolerance for Z of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP1minusTol_Z { get; set; }
        #endregion [VWBPDP1minusTol_Z]

        #region [ VWBPDP1plusTol_RT ]
        /// <summary>
        /// This is the upper tolerance for RT, with a default of 0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBPDP1plusTol_RT { get; set; }
        #endregion [VWBPDP1plusTol_RT]

        #region [ VWBPDP1plusTol_X ]
        /// <summary>
        /// This is the upper tolerance for X of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1plusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBPDP1plusTol_X { get; set; }
        #endregion [VWBPDP1plusTol_X]

        #region [ VWBPDP1plusTol_Y ]
        /// <summary>
        /// This is the upper tolerance for Y of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBPDP1plusTol_Y { get; set; }
        #endregion [VWBPDP1plusTol_Y]

        #region [ VWBPDP1plusTol_Z ]
        /// <summary>
        /// This is the upper tolerance for Z of DP1 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWBPDP1plusTol_Z { get; set; }
        #endregion [VWBPDP1plusTol_Z]

        #region [ VWBPDP1SKIP ]
        /// <summary>
        /// Both the tag and the property are spelled SKIP in upper case here, unlike the mixed-case
        /// Skip of the VWBN group. A file written with "VWBPDP1Skip" would not load into this
        /// property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP1SKIP", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP1SKIP { get; set; }
        #endregion [VWBPDP1SKIP]

        #region [ VWBPDP2ERuleString ]
        /// <summary>
        /// This starts the DP2 block of the VWBP group, with a "_" default.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2ERuleString", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWBPDP2ERuleString { get; set; }
        #endregion [VWBPDP2ERuleString]

        #region [ VWBPDP2IsDimensionRT ]
        /// <summary>
        /// This is the RT flag of DP2 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP2IsDimensionRT { get; set; }
        #endregion [VWBPDP2IsDimensionRT]

        #region [ VWBPDP2IsDimensionX ]
        /// <summary>
        /// This is the X flag of DP2 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP2IsDimensionX { get; set; }
        #endregion [VWBPDP2IsDimensionX]

        #region [ VWBPDP2IsDimensionY ]
        /// <summary>
        /// This is the Y flag of DP2 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP2IsDimensionY { get; set; }
        #endregion [VWBPDP2IsDimensionY]

        #region [ VWBPDP2IsDimensionZ ]
        /// <summary>
        /// This is the Z flag of DP2 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWBPDP2IsDimensionZ { get; set; }
        #endregion [VWBPDP2IsDimensionZ]

        #region [ VWBPDP2minusTol_RT ]
        /// <summary>
        /// This is the lower tolerance for RT of DP2 in the VWBP group, with a default of -0.5.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP2minusTol_RT { get; set; }
        #endregion [VWBPDP2minusTol_RT]

        #region [ VWBPDP2minusTol_X ]
        /// <summary>
        /// This is the lower tolerance for X of DP2 in the VWBP group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2minusTol_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP2minusTol_X { get; set; }
        #endregion [VWBPDP2minusTol_X]

        #region [ VWBPDP2minusTol_Y ]
        /// <summary>
        /// This is the lower tolerance for Y of DP2 in the VWBP group, and the last property in
        /// this file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute
        (ElementName = "VWBPDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWBPDP2minusTol_Y { get; set; }
        #endregion [VWBPDP2minusTol_Y]
    }
}
