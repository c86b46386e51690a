/*
 * Holds dialog settings as public auto-properties that XmlSerializer reads and writes as child
 * elements of the XmlDialogSettings element. Every property here names its element with
 * XmlElement, using the property's own name, declares an XSD data type, sets IsNullable to false
 * and carries a DefaultValue. No property has logic, so these attributes and the XML text are the
 * whole contract. The properties form three prefix groups, VWCB, VWCD and VWCK, which repeat many
 * suffixes with mostly matching defaults. DefaultValue only decides whether a value is written: a
 * value equal to it is left out, and the attribute never assigns anything to the property.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// A bool is written as "true" or "false", and "1" or "0" are also accepted on reading. A
        /// false value equals the default and is not written at all. Reading a file without this
        /// element leaves the value the instance had after construction, which is false for an
        /// unassigned bool, so false still comes back as false.
        /// </summary>
        [XmlElement(ElementName = "VWCBISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBISDIMENSIOND { get; set; }

        /// <summary>
        /// The five VWCBISDIMENSION flags share one rule: only true values appear in saved XML. If
        /// construction leaves them false, a file listing none of them loads with all five false.
        /// </summary>
        [XmlElement(ElementName = "VWCBISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBISDIMENSIONRT { get; set; }

        /// <summary>
        /// Elements without an Order are matched by name in any sequence, and unknown ones are
        /// skipped. Changing an ElementName therefore does not make old files fail. It silently
        /// stops their value from loading, and the property keeps its construction-time value.
        /// </summary>
        [XmlElement(ElementName = "VWCBISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWCBISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWCBISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBISDIMENSIONZ { get; set; }

        /// <summary>
        /// The serializer compares the value with 0.3 exactly. So 0.3 is omitted, while
        /// 0.30000000000000004 (0.1 + 0.2) differs and is written. The attribute assigns nothing,
        /// so unless construction sets 0.3, a value of 0.3 is dropped on save and reads back as 0.
        /// Doubles pass through XmlConvert, so the text uses a dot as decimal separator under any
        /// culture.
        /// </summary>
        [XmlElement(ElementName = "VWCBLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCBLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWCBLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWCBLONGSPACER { get; set; }

        /// <summary>
        /// A string equal to "M" is skipped on save. With IsNullable false, a null string is also
        /// left out rather than written as xsi:nil. After reading a file without this element, the
        /// property holds its construction-time value, which is null if nothing assigns it, not
        /// "M".
        /// </summary>
        [XmlElement(ElementName = "VWCBMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWCBMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// By default the MINUSTOL values are -0.5 and the matching PLUSTOL values +0.5, a band
        /// symmetric around zero. Each property accepts any double independently, so a file can
        /// load with VWCBMINUSTOL_D at 1 and VWCBPLUSTOL_D at 0.2 without complaint.
        /// </summary>
        [XmlElement(ElementName = "VWCBMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCBMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWCBMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCBMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWCBMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCBMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWCBMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCBMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWCBMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCBMINUSTOL_Z { get; set; }

        /// <summary>
        /// Stored as xs:int, so the text must be a whole number in the Int32 range. Text such as
        /// "1.5", or a number past 2147483647, makes Deserialize throw an
        /// InvalidOperationException; the value is not rounded or clamped.
        /// </summary>
        [XmlElement(ElementName = "VWCBNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCBNAMINGRULETYPE { get; set; }

        /// <summary>
        /// Written only when it differs from 0.5. For example, 0.25 appears as an element with text
        /// "0.25", while 0.5 leaves no trace in the file.
        /// </summary>
        [XmlElement(ElementName = "VWCBPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCBPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWCBPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCBPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWCBPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCBPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWCBPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCBPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWCBPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCBPLUSTOL_Z { get; set; }

        /// <summary>
        /// Both "" and null are left out of the output, so the two look the same in the file. Both
        /// then read back as the same construction-time value. Code using these strings after a
        /// load has to handle null and empty alike.
        /// </summary>
        [XmlElement(ElementName = "VWCBRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWCBRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWCBRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWCBRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// 0 is also the value an unassigned int already has. Writing 0 and leaving the element out
        /// therefore read back the same, and only non-zero values show up in the XML.
        /// </summary>
        [XmlElement(ElementName = "VWCBTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWCBTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// The literal 0d makes the default a double, matching the property type. NaN never equals
        /// 0, so a NaN value is always written, as "NaN", and parsed back as NaN.
        /// </summary>
        [XmlElement(ElementName = "VWCBTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWCBTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWCBSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWCBSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWCBSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWCBSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCBSHORTDEPTH { get; set; }

        /// <summary>
        /// In the VWCB group the short spacer defaults to 3, the long spacer to 5 and both depths
        /// to 0.3. Some of these suffixes have other defaults in the VWCD and VWCK groups, so the
        /// same number can be omitted in one group and written in another.
        /// </summary>
        [XmlElement(ElementName = "VWCBSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWCBSHORTSPACER { get; set; }

        [XmlElement(ElementName = "VWCBSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWCBSTARTANGLE { get; set; }

        /// <summary>
        /// VWCBT1 to VWCBT3 behave like the other empty-default strings. Text containing &lt; or
        /// &amp; round-trips because the writer escapes it. Characters XML forbids, such as most
        /// control characters, make the write throw.
        /// </summary>
        [XmlElement(ElementName = "VWCBT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBT1 { get; set; }

        [XmlElement(ElementName = "VWCBT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBT2 { get; set; }

        [XmlElement(ElementName = "VWCBT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBT3 { get; set; }

        /// <summary>
        /// The VWCD group starts here. Its properties are stored apart from their VWCB and VWCK
        /// namesakes, so changing a VWCD value leaves those counterparts untouched.
        /// </summary>
        [XmlElement(ElementName = "VWCDPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// 0.007 has no exact binary form, but the attribute literal and the text "0.007" parse to
        /// the same double. A value entered as 0.007 is therefore still recognised as the default
        /// and omitted.
        /// </summary>
        [XmlElement(ElementName = "VWCDSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWCDSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWCDMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1d)]
        public double VWCDMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWCDMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCDMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWCDFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDFORCECOMPUTATION { get; set; }

        /// <summary>
        /// The default here is "_", not empty. An empty string differs from it and is written as an
        /// empty element, which reads back as "" rather than as the construction-time value.
        /// </summary>
        [XmlElement(ElementName = "VWCDALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCDALIGNMENTTYPE { get; set; }

        /// <summary>
        /// The multi-line accessor layout changes nothing. This is an auto-property like the rest,
        /// stored as xs:int, and the value 1 is the one that gets skipped on save.
        /// </summary>
        [XmlElement(ElementName = "VWCDCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCDCOUNTER
        {
            get;
            set;
        }

        [XmlElement(ElementName = "VWCDERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCDERULESTRING { get; set; }

        /// <summary>
        /// The integer literal 2 sits on a double property. Values are still written with
        /// XmlConvert, so 2.5 appears as "2.5".
        /// </summary>
        [XmlElement(ElementName = "VWCDHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWCDHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// With a true default the omission rule flips: only false is written. A bool starts as
        /// false, so a saved true comes back true only if construction sets the property to true.
        /// Otherwise the missing element leaves it false.
        /// </summary>
        [XmlElement(ElementName = "VWCDHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCDHOLE_CHECKSTAMPED
        {
            get; set;
        }

        [XmlElement(ElementName = "VWCDHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCDHOLE_SEARCH
        {
            get;
            set;
        }

        /// <summary>
        /// Same flipped rule as VWCDHOLE_CHECKSTAMPED: a true value leaves no element, so it
        /// depends on construction to reappear after a load.
        /// </summary>
        [XmlElement(ElementName = "VWCDHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCDHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The VWCDISDIMENSION flags follow the VWCB ones: only true is written, and they are
        /// stored separately from the VWCB and VWCK flags of the same suffix.
        /// </summary>
        [XmlElement(ElementName = "VWCDISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWCDISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWCDISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWCDISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWCDISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDISDIMENSIONZ { get; set; }

        /// <summary>
        /// Defaults to 3.5 here but 0.3 for VWCBLONGDEPTH. A saved 0.3 is therefore written for
        /// VWCD yet omitted for VWCB.
        /// </summary>
        [XmlElement(ElementName = "VWCDLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.5)]
        public double VWCDLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWCDLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWCDLONGSPACER { get; set; }

        [XmlElement(ElementName = "VWCDMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWCDMEASUREMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWCDMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCDMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWCDMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCDMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWCDMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCDMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWCDMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCDMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWCDMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCDMINUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWCDNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCDNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWCDPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCDPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWCDPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCDPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWCDPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCDPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWCDPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCDPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWCDPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCDPLUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWCDRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWCDRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWCDRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWCDRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDRELATIVEMEASUREFEATUREZ { get; set; }

        [XmlElement(ElementName = "VWCDTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWCDTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWCDTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWCDTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWCDSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCDSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWCDSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWCDSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWCDSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCDSHORTDEPTH { get; set; }

        /// <summary>
        /// Defaults to 0.3, where VWCBSHORTSPACER defaults to 3. The same number can be written in
        /// one group and skipped in the other.
        /// </summary>
        [XmlElement(ElementName = "VWCDSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCDSHORTSPACER { get; set; }

        [XmlElement(ElementName = "VWCDSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWCDSTARTANGLE { get; set; }

        [XmlElement(ElementName = "VWCDT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDT1 { get; set; }

        [XmlElement(ElementName = "VWCDT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDT2 { get; set; }

        [XmlElement(ElementName = "VWCDT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCDT3 { get; set; }

        /// <summary>
        /// VWCDCYLINDER1 and VWCDCYLINDER2, like VWCDFROMABOVE and VWCDFROMBELOW below, take any
        /// double, including zero and negatives. Only the values 3, 5, 2 and 2 respectively are
        /// omitted on save.
        /// </summary>
        [XmlElement(ElementName = "VWCDCYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3d)]
        public double VWCDCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWCDCYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5d)]
        public double VWCDCYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWCDFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(2d)]
        public double VWCDFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWCDFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(2d)]
        public double VWCDFROMBELOW { get; set; }

        /// <summary>
        /// The VWCK group starts here. For the suffixes it shares with VWCD it uses the same
        /// defaults, for example 3.5 for LONGDEPTH and 0.007 for SMOOTHINGFACTOR. Its values are
        /// kept separately from VWCD's.
        /// </summary>
        [XmlElement(ElementName = "VWCKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCKPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWCKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWCKSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWCKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1d)]
        public double VWCKMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWCKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCKMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWCKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCKFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWCKALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCKALIGNMENTTYPE { get; set; }

        /// <summary>
        /// Stored as xs:int with 1 as the skipped value. As with VWCDCOUNTER, a non-integer or
        /// out-of-range text makes the whole read fail.
        /// </summary>
        [XmlElement(ElementName = "VWCKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCKCOUNTER
        {
            get;
            set;
        }

        [XmlElement(ElementName = "VWCKERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCKERULESTRING { get; set; }

        [XmlElement(ElementName = "VWCKHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWCKHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// Only false is written, so a true value survives a load only if construction sets it.
        /// This is the same flipped rule as the VWCD hole flags.
        /// </summary>
        [XmlElement(ElementName = "VWCKHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCKHOLE_CHECKSTAMPED
        {
            get; set;
        }

        [XmlElement(ElementName = "VWCKHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCKHOLE_SEARCH
        {
            get;
            set;
        }

        [XmlElement(ElementName = "VWCKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        [XmlElement(ElementName = "VWCKISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCKISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWCKISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCKISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWCKISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCKISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWCKISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCKISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWCKISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCKISDIMENSIONZ { get; set; }

        /// <summary>
        /// Matches VWCDLONGDEPTH at 3.5 rather than VWCBLONGDEPTH at 0.3.
        /// </summary>
        [XmlElement(ElementName = "VWCKLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.5)]
        public double VWCKLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWCKLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWCKLONGSPACER { get; set; }

        [XmlElement(ElementName = "VWCKMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWCKMEASUREMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWCKMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCKMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWCKMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCKMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWCKMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCKMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWCKMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCKMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWCKMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWCKMINUSTOL_Z { get; set; }

        /// <summary>
        /// Any Int32 is accepted. With the default 1, only other values such as 0 or 2 are written.
        /// </summary>
        [XmlElement(ElementName = "VWCKNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCKNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWCKPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCKPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWCKPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCKPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWCKPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCKPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWCKPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCKPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWCKPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWCKPLUSTOL_Z { get; set; }

        /// <summary>
        /// As with the VWCB and VWCD versions, "" and null are both omitted and read back as the
        /// construction-time value.
        /// </summary>
        [XmlElement(ElementName = "VWCKRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCKRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWCKRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCKRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWCKRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCKRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWCKRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCKRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// An unassigned int is 0, the same as this default. Leaving the element out or writing 0
        /// produce the same result after a load.
        /// </summary>
        [XmlElement(ElementName = "VWCKTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWCKTHICKNESSTOGGLE { get; set; }
    }
}
