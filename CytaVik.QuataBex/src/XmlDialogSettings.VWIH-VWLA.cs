/*
 * Holds dialog settings as public properties that XmlSerializer writes and reads as child elements
 * of the element for this object, one element per property. The properties fall into blocks by the
 * name prefixes VWIH, VWII, VWIK and VWLA. Each property pairs an XmlElement attribute, which
 * fixes the exact element name and XSD type, with a DefaultValue attribute that the serializer
 * compares against when writing. A value equal to its DefaultValue is left out of the output, and
 * a missing element leaves the property untouched on read. So the attributes shape the XML file
 * but never assign values themselves. The properties carry no logic, and callers or the
 * deserializer may set them in any order.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// VWIHT3 is the only VWIH property in this part. With IsNullable false, a null value
        /// produces no element, and an empty string equals the default and is also skipped. Either
        /// way the file then holds nothing for it.
        /// </summary>
        [XmlElement(ElementName = "VWIHT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIHT3 { get; set; }

        /// <summary>
        /// A string left out on write is not assigned on read. After a round trip, null or "" comes
        /// back as whatever the property held after construction, which for an auto-property is
        /// null unless something else initializes it.
        /// </summary>
        [XmlElement(ElementName = "VWIIPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// Doubles pass through XmlConvert in invariant form, so 0.007 is written as "0.007"
        /// whatever the machine culture. The default check is exact equality: 0.007 is omitted,
        /// while 0.0071 is written as
        /// &lt;VWIISMOOTHINGFACTOR&gt;0.0071&lt;/VWIISMOOTHINGFACTOR&gt;.
        /// </summary>
        [XmlElement(ElementName = "VWIISMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWIISMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// The VWII and VWIK blocks repeat most property suffixes with matching defaults. Each is a
        /// separate element, so changing a default or value in one block never affects the other.
        /// </summary>
        [XmlElement(ElementName = "VWIIMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWIIMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWIIMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWIIMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// Booleans use xs:boolean, so they are written as "true" or "false"; on reading, "1" and
        /// "0" are also accepted. With a false default, only a true value ever appears in the file.
        /// </summary>
        [XmlElement(ElementName = "VWIIFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIFORCECOMPUTATION { get; set; }

        /// <summary>
        /// The default "_" is a one-character string, not an empty one. An empty string here
        /// differs from the default and is written as an empty element, while "_" itself is
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "VWIIALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWIIALIGNMENTTYPE { get; set; }

        /// <summary>
        /// Values use xs:int. Element text that is fractional or outside the Int32 range makes
        /// Deserialize throw for the whole object, not just for this property.
        /// </summary>
        [XmlElement(ElementName = "VWIICOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWIICOUNTER { get; set; }

        [XmlElement(ElementName = "VWIIDISTANCEFROMRADIALRUNOUT", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWIIDISTANCEFROMRADIALRUNOUT { get; set; }

        /// <summary>
        /// Compared against "_" like the alignment type above. The element name is all capitals
        /// here, unlike the mixed-case VWLAERuleString in the VWLA block.
        /// </summary>
        [XmlElement(ElementName = "VWIIERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWIIERULESTRING { get; set; }

        [XmlElement(ElementName = "VWIIHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWIIHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// The default is true, so only false is written. A file lacking this element therefore
        /// leaves the property at its value before reading, which for a fresh object is false
        /// unless set elsewhere, not the true named in the attribute.
        /// </summary>
        [XmlElement(ElementName = "VWIIHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWIIHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// An int with a default of 1, so a value of 1 is omitted and 0 or any other Int32 is
        /// written. Nothing in this class limits the range.
        /// </summary>
        [XmlElement(ElementName = "VWIIHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWIIHOLE_SEARCH { get; set; }

        /// <summary>
        /// Same true-default behaviour as VWIIHOLE_CHECKSTAMPED: an absent element does not turn
        /// the flag on when the file is read.
        /// </summary>
        [XmlElement(ElementName = "VWIIHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWIIHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The six VWII dimension flags (L, RT, W, X, Y, Z) are independent booleans. No code here
        /// links a flag to the MINUSTOL_ or PLUSTOL_ property with the same suffix.
        /// </summary>
        [XmlElement(ElementName = "VWIIISDIMENSIONL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIISDIMENSIONL { get; set; }

        [XmlElement(ElementName = "VWIIISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWIIISDIMENSIONW", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIISDIMENSIONW { get; set; }

        [XmlElement(ElementName = "VWIIISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWIIISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWIIISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIIISDIMENSIONZ { get; set; }

        /// <summary>
        /// LONGDEPTH and LONGSPACER have defaults of 3.5 and 5, and SHORTDEPTH and SHORTSPACER
        /// further down have 0.3 and 1. Each is compared separately, so writing one never depends
        /// on another.
        /// </summary>
        [XmlElement(ElementName = "VWIILONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.5)]
        public double VWIILONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWIILONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWIILONGSPACER { get; set; }

        [XmlElement(ElementName = "VWIIMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWIIMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// Minus tolerances default to -0.5 and plus tolerances to 0.5, with the sign stored in the
        /// value. No code here checks the sign, so a minus value of 0.5 or a plus value of -0.5
        /// round-trips unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWIIMINUSTOL_L", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIIMINUSTOL_L { get; set; }

        [XmlElement(ElementName = "VWIIMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIIMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWIIMINUSTOL_W", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIIMINUSTOL_W { get; set; }

        [XmlElement(ElementName = "VWIIMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIIMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWIIMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIIMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWIIMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIIMINUSTOL_Z { get; set; }

        /// <summary>
        /// An int with a default of 1. A value of 1 produces no element, and any other Int32 is
        /// written as plain digits.
        /// </summary>
        [XmlElement(ElementName = "VWIINAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWIINAMINGRULETYPE { get; set; }

        /// <summary>
        /// Each plus tolerance is compared to 0.5 by exact equality, so 0.5 is omitted and 0.50001
        /// is written.
        /// </summary>
        [XmlElement(ElementName = "VWIIPLUSTOL_L", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIIPLUSTOL_L { get; set; }

        [XmlElement(ElementName = "VWIIPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIIPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWIIPLUSTOL_W", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIIPLUSTOL_W { get; set; }

        [XmlElement(ElementName = "VWIIPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIIPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWIIPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIIPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWIIPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIIPLUSTOL_Z { get; set; }

        /// <summary>
        /// The base feature string and its X, Y and Z variants are four unrelated elements.
        /// Clearing one to "" drops only that element from the file.
        /// </summary>
        [XmlElement(ElementName = "VWIIRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWIIRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWIIRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWIIRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// The toggle is an int, not a bool, so values such as 2 or -1 also round-trip. Only 0, the
        /// default, is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWIITHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWIITHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// A thickness of exactly 0.0 matches the default and is not written. Since an unset double
        /// is also 0, a fresh object and a file without this element agree.
        /// </summary>
        [XmlElement(ElementName = "VWIITHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWIITHICKNESS { get; set; }

        [XmlElement(ElementName = "VWIISYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIISYMMETRICAL { get; set; }

        /// <summary>
        /// A double default of 9. The value is written whenever it differs from 9, including
        /// negative values, which nothing here rejects.
        /// </summary>
        [XmlElement(ElementName = "VWIISAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWIISAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWIISHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWIISHORTDEPTH { get; set; }

        [XmlElement(ElementName = "VWIISHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWIISHORTSPACER { get; set; }

        /// <summary>
        /// T1, T2 and T3 are separate strings with an empty default. Each is omitted when null or
        /// "".
        /// </summary>
        [XmlElement(ElementName = "VWIIT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIT1 { get; set; }

        [XmlElement(ElementName = "VWIIT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIT2 { get; set; }

        /// <summary>
        /// VWIIT3 is a distinct element from VWIHT3 at the top. Despite the shared suffix, the two
        /// never share a value.
        /// </summary>
        [XmlElement(ElementName = "VWIIT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIIT3 { get; set; }

        /// <summary>
        /// The cylinder defaults are 3.0 and 5.0. Any other value is written, and nothing here
        /// orders the two.
        /// </summary>
        [XmlElement(ElementName = "VWIICYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.0)]
        public double VWIICYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWIICYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWIICYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWIIFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWIIFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWIIFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWIIFROMBELOW { get; set; }

        /// <summary>
        /// The VWIK block repeats the VWII settings, with D in place of the L and W dimensions, and
        /// adds VWIKSTARTANGLE. Its elements are independent of the VWII ones.
        /// </summary>
        [XmlElement(ElementName = "VWIKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWIKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWIKSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWIKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWIKMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWIKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWIKMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWIKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWIKALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWIKALIGNMENTTYPE { get; set; }

        /// <summary>
        /// The VWIK counter is separate from VWIICOUNTER and VWLACOUNTER. All three default to 1
        /// and are written only when they differ from it.
        /// </summary>
        [XmlElement(ElementName = "VWIKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWIKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWIKERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWIKERULESTRING { get; set; }

        [XmlElement(ElementName = "VWIKHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWIKHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// As with the VWII flag, the attribute's true default is never applied on read; an absent
        /// element leaves the property unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWIKHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWIKHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWIKHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWIKHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWIKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWIKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The VWIK block has five dimension flags (D, RT, X, Y, Z), one fewer than VWII.
        /// </summary>
        [XmlElement(ElementName = "VWIKISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWIKISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWIKISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWIKISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWIKISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKISDIMENSIONZ { get; set; }

        [XmlElement(ElementName = "VWIKLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.5)]
        public double VWIKLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWIKLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWIKLONGSPACER { get; set; }

        [XmlElement(ElementName = "VWIKMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWIKMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// The VWIK minus tolerances use the same -0.5 default as VWII. Editing VWIIMINUSTOL_X, for
        /// example, leaves VWIKMINUSTOL_X untouched.
        /// </summary>
        [XmlElement(ElementName = "VWIKMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIKMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWIKMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIKMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWIKMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIKMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWIKMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIKMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWIKMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWIKMINUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWIKNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWIKNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWIKPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIKPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWIKPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIKPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWIKPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIKPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWIKPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIKPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWIKPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWIKPLUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWIKRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWIKRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWIKRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWIKRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// An int toggle like VWIITHICKNESSTOGGLE, with a default of 0, so only non-zero values
        /// reach the file.
        /// </summary>
        [XmlElement(ElementName = "VWIKTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWIKTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWIKTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWIKTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWIKSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWIKSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWIKSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWIKSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWIKSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWIKSHORTDEPTH { get; set; }

        /// <summary>
        /// The default here is 0.3, while VWIISHORTSPACER's is 1. A VWIK value of 1 is therefore
        /// written, but the same value in VWII is not.
        /// </summary>
        [XmlElement(ElementName = "VWIKSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWIKSHORTSPACER { get; set; }

        /// <summary>
        /// Present only in the VWIK block. A start angle of 0 is omitted, and other values,
        /// including negative ones, are written as stored.
        /// </summary>
        [XmlElement(ElementName = "VWIKSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWIKSTARTANGLE { get; set; }

        [XmlElement(ElementName = "VWIKT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKT1 { get; set; }

        [XmlElement(ElementName = "VWIKT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKT2 { get; set; }

        [XmlElement(ElementName = "VWIKT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWIKT3 { get; set; }

        /// <summary>
        /// The defaults match VWIICYLINDER1 and VWIICYLINDER2, but the element names differ, so
        /// each block reads and writes its own pair.
        /// </summary>
        [XmlElement(ElementName = "VWIKCYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.0)]
        public double VWIKCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWIKCYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWIKCYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWIKFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWIKFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWIKFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWIKFROMBELOW { get; set; }

        /// <summary>
        /// The VWLA block uses a smaller set of settings. Some of its element names are mixed case,
        /// and XML names are case-sensitive, so the exact spelling in ElementName must match the
        /// file.
        /// </summary>
        [XmlElement(ElementName = "VWLAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLAPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWLAALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLAALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWLAARTIFACT", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLAARTIFACT { get; set; }

        /// <summary>
        /// Spacer and clearance defaults are 3 and 1. Both are doubles and are compared exactly
        /// when deciding whether to write them.
        /// </summary>
        [XmlElement(ElementName = "VWLABASEPLANESPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWLABASEPLANESPACER { get; set; }

        [XmlElement(ElementName = "VWLABOTTOMCLEARANCEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWLABOTTOMCLEARANCEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLACOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLACOUNTER { get; set; }

        /// <summary>
        /// DIAMETER and DIAMETER2 both default to 10. When they are equal at 10 neither is written,
        /// and changing one writes only that element.
        /// </summary>
        [XmlElement(ElementName = "VWLADIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLADIAMETER { get; set; }

        [XmlElement(ElementName = "VWLADIAMETER2", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLADIAMETER2 { get; set; }

        /// <summary>
        /// The element name is mixed case. A file element spelled VWLAERULESTRING does not match it
        /// and is treated as unknown, leaving this property unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWLAERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLAERuleString { get; set; }

        [XmlElement(ElementName = "VWLAFINDSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWLAFINDSPACER { get; set; }

        /// <summary>
        /// The VWLA dimension flags use mixed-case element names ending in RT, X, Y and Z. Each
        /// must appear exactly so in the file to be read.
        /// </summary>
        [XmlElement(ElementName = "VWLAIsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLAIsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWLAIsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLAIsDimensionX { get; set; }

        [XmlElement(ElementName = "VWLAIsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLAIsDimensionY { get; set; }

        [XmlElement(ElementName = "VWLAIsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLAIsDimensionZ { get; set; }

        /// <summary>
        /// A length default of 10. Like the diameters, it is omitted only when it equals 10
        /// exactly.
        /// </summary>
        [XmlElement(ElementName = "VWLALENGTH", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLALENGTH { get; set; }

        [XmlElement(ElementName = "VWLAMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWLAMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// The VWLA minus tolerances keep the -0.5 default of the other blocks but use mixed-case
        /// names such as VWLAMinusTol_RT. An upper-case spelling in the file does not match.
        /// </summary>
        [XmlElement(ElementName = "VWLAMinusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLAMinusTol_RT { get; set; }

        /// <summary>
        /// VWLAMinusTol_X is written only when it differs from -0.5. On read, a missing element
        /// leaves its current value in place.
        /// </summary>
        [XmlElement(ElementName = "VWLAMinusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLAMinusTol_X { get; set; }
    }
}
