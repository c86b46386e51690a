/*
 * Declares the VWEG, VWEH, VWEI and VWEK dialog settings as plain auto-properties that
 * XmlSerializer maps onto XML elements with the same names. Each property's XmlElement attribute
 * fixes its element name and XSD type. Its DefaultValue attribute is what XmlSerializer compares
 * against when writing: any element whose value equals it is left out of the output. The attribute
 * does not assign that value itself, so what a new instance holds depends on code outside these
 * declarations. No property here validates, converts or updates another, so every value
 * round-trips exactly as a caller set it.
 */
namespace CytaVik.QuataBex
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;

    public partial class XmlDialogSettings
    {
        /// <summary>
        /// ElementName is given explicitly, so renaming the C# property leaves stored XML readable.
        /// Changing the ElementName string does not: XmlSerializer skips the old element as
        /// unknown, and the property keeps whatever value it held before the load.
        /// </summary>
        [XmlElement(ElementName = "VWEGSHORTDEPTH", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.3)]
        public double VWEGSHORTDEPTH { get; set; }

        /// <summary>
        /// DataType "double" makes XmlSerializer write and parse the value in XSD form with the
        /// invariant culture, so a stored 3.5 reads back as 3.5 whatever the machine's decimal
        /// separator is.
        /// </summary>
        [XmlElement(ElementName = "VWEGSHORTSPACER", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(3)]
        public double VWEGSHORTSPACER { get; set; }

        /// <summary>
        /// An empty VWEGT1 matches DefaultValue("") and is not written. With IsNullable=false, a
        /// null string is also omitted rather than written as xsi:nil. After a reload, both cases
        /// leave the property at its pre-deserialization value.
        /// </summary>
        [XmlElement(ElementName = "VWEGT1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEGT1 { get; set; }

        /// <summary>
        /// Follows the same write and read rules as VWEGT1. The three VWEG T-strings are stored
        /// independently, and nothing here requires them to be set together or in order.
        /// </summary>
        [XmlElement(ElementName = "VWEGT2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEGT2 { get; set; }

        [XmlElement(ElementName = "VWEGT3", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEGT3 { get; set; }


        /// <summary>
        /// Starts the VWEH block. It repeats the VWEG depth, spacer and T-string members under its
        /// own prefix and adds alignment, hole, per-axis flag and tolerance settings. Each value is
        /// stored in its own element, even where a VWEI or VWEK member has the same suffix and
        /// default.
        /// </summary>
        [XmlElement(ElementName = "VWEHPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// The default is the single character "_", not an empty string. An empty VWEHALIGNMENTTYPE
        /// therefore differs from the default and is written out; only exactly "_" is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWEHALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWEHALIGNMENTTYPE { get; set; }

        /// <summary>
        /// Stored as an XSD int; the value 1 is omitted on save. No bound is enforced, so zero or
        /// negative counts round-trip unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWEHCOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEHCOUNTER { get; set; }

        /// <summary>
        /// A plain double with no range check, so a negative or zero distance is saved and restored
        /// as is. The VWEI block stores VWEIDISTANCEFROMCORNER at the matching place instead.
        /// </summary>
        [XmlElement(ElementName = "VWEHDISTANCEFROMRADIALRUNOUT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public double VWEHDISTANCEFROMRADIALRUNOUT { get; set; }

        /// <summary>
        /// Shares the "_" default rule with VWEHALIGNMENTTYPE. Comparison with the default is an
        /// ordinal string match, so "_ " or an empty string is still written.
        /// </summary>
        [XmlElement(ElementName = "VWEHERULESTRING", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWEHERULESTRING { get; set; }

        /// <summary>
        /// Stored separately from VWEHHOLE_CHECKSTAMPED. The distance is kept while that flag is
        /// false, so setting the flag back to true brings back the earlier distance rather than 2.
        /// </summary>
        [XmlElement(ElementName = "VWEHHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2)]
        public double VWEHHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// The default is true, so XmlSerializer writes this element only when the value is false.
        /// DataType "boolean" accepts "true", "false", "1" or "0" on read.
        /// </summary>
        [XmlElement(ElementName = "VWEHHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool VWEHHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 survive a save and load; none
        /// are rejected here.
        /// </summary>
        [XmlElement(ElementName = "VWEHHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEHHOLE_SEARCH { get; set; }

        /// <summary>
        /// Defaults to true like VWEHHOLE_CHECKSTAMPED and is stored independently of it. Setting
        /// one does not change the other.
        /// </summary>
        [XmlElement(ElementName = "VWEHHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool VWEHHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The six VWEHISDIMENSION flags (L, RT, W, X, Y, Z) share their suffixes with the
        /// VWEHMINUSTOL_ and VWEHPLUSTOL_ values below. A flag that is false is never written, and
        /// clearing one does not reset its tolerances.
        /// </summary>
        [XmlElement(ElementName = "VWEHISDIMENSIONL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHISDIMENSIONL { get; set; }

        [XmlElement(ElementName = "VWEHISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWEHISDIMENSIONW", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHISDIMENSIONW { get; set; }

        [XmlElement(ElementName = "VWEHISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWEHISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWEHISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHISDIMENSIONZ { get; set; }

        /// <summary>
        /// The default of 0.3 equals VWEHSHORTDEPTH, whereas VWEILONGDEPTH and VWEKLONGDEPTH
        /// default to 3.5. Editing one attribute's default changes only that element's omission
        /// rule.
        /// </summary>
        [XmlElement(ElementName = "VWEHLONGDEPTH", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.3)]
        public double VWEHLONGDEPTH { get; set; }

        /// <summary>
        /// Defaults to 5 against VWEHSHORTSPACER's 3. No check here keeps the long spacer larger
        /// than the short one.
        /// </summary>
        [XmlElement(ElementName = "VWEHLONGSPACER", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(5)]
        public double VWEHLONGSPACER { get; set; }

        /// <summary>
        /// A free string. Only the exact, case-sensitive text "M" matches the default and is
        /// omitted; "m" is written out.
        /// </summary>
        [XmlElement(ElementName = "VWEHMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("M")]
        public string VWEHMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// Defaults to -0.5, the negation of VWEHPLUSTOL_L's 0.5. Nothing here keeps the minus
        /// value at or below the plus value, or ties either value to VWEHISDIMENSIONL.
        /// </summary>
        [XmlElement(ElementName = "VWEHMINUSTOL_L", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEHMINUSTOL_L { get; set; }

        [XmlElement(ElementName = "VWEHMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEHMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWEHMINUSTOL_W", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEHMINUSTOL_W { get; set; }

        [XmlElement(ElementName = "VWEHMINUSTOL_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEHMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWEHMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEHMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWEHMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEHMINUSTOL_Z { get; set; }

        /// <summary>
        /// An int with default 1. Any integer is stored and restored, because no set of allowed
        /// values is checked here.
        /// </summary>
        [XmlElement(ElementName = "VWEHNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEHNAMINGRULETYPE { get; set; }

        /// <summary>
        /// The positive partner of VWEHMINUSTOL_L, defaulting to 0.5. The two are written and read
        /// independently, so a saved file may hold only one of them if the other is at its default.
        /// </summary>
        [XmlElement(ElementName = "VWEHPLUSTOL_L", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEHPLUSTOL_L { get; set; }

        [XmlElement(ElementName = "VWEHPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEHPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWEHPLUSTOL_W", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEHPLUSTOL_W { get; set; }

        [XmlElement(ElementName = "VWEHPLUSTOL_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEHPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWEHPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEHPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWEHPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEHPLUSTOL_Z { get; set; }

        /// <summary>
        /// The unsuffixed string and its X, Y and Z variants are four separate elements. Setting
        /// one does not fill the others, and each empty one is omitted on its own.
        /// </summary>
        [XmlElement(ElementName = "VWEHRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWEHRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWEHRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWEHRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// An int defaulting to 0, so a zero toggle never appears in the XML. Any other integer is
        /// kept as is.
        /// </summary>
        [XmlElement(ElementName = "VWEHTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWEHTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// Kept even while VWEHTHICKNESSTOGGLE is 0. With both at zero, neither element is written,
        /// and a reload leaves both at their pre-load values.
        /// </summary>
        [XmlElement(ElementName = "VWEHTHICKNESS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.0)]
        public double VWEHTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWEHSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEHSYMMETRICAL { get; set; }

        /// <summary>
        /// Default 9, shared with VWEISAFEDISTANCE. Each element is separate, so changing one does
        /// not move the other.
        /// </summary>
        [XmlElement(ElementName = "VWEHSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(9)]
        public double VWEHSAFEDISTANCE { get; set; }


        /// <summary>
        /// Same default (0.3) as VWEGSHORTDEPTH, but stored under its own element name, so the two
        /// never overwrite each other.
        /// </summary>
        [XmlElement(ElementName = "VWEHSHORTDEPTH", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.3)]
        public double VWEHSHORTDEPTH { get; set; }

        [XmlElement(ElementName = "VWEHSHORTSPACER", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(3)]
        public double VWEHSHORTSPACER { get; set; }

        /// <summary>
        /// Like the VWEG T-strings, the VWEH ones are omitted when empty and are not linked to each
        /// other.
        /// </summary>
        [XmlElement(ElementName = "VWEHT1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHT1 { get; set; }

        [XmlElement(ElementName = "VWEHT2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHT2 { get; set; }

        [XmlElement(ElementName = "VWEHT3", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEHT3 { get; set; }


        /// <summary>
        /// Starts the VWEI block. It carries the VWEH members under its own prefix, except that
        /// VWEIDISTANCEFROMCORNER stands where VWEH has VWEHDISTANCEFROMRADIALRUNOUT. It adds
        /// smoothing, point-distance, force-computation, cylinder and above/below settings.
        /// </summary>
        [XmlElement(ElementName = "VWEIPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// XmlConvert writes doubles in round-trip form, so 0.007 reads back equal to the default
        /// and stays omitted on the next save.
        /// </summary>
        [XmlElement(ElementName = "VWEISMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.007)]
        public double VWEISMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// Stored independently of VWEIMAXAVGDISTANCE. Nothing here orders the two values, so an
        /// average limit above this one is accepted.
        /// </summary>
        [XmlElement(ElementName = "VWEIMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1.0)]
        public double VWEIMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWEIMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.3)]
        public double VWEIMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// Defaults to false and is written only when true, so files saved with it cleared carry no
        /// element for it.
        /// </summary>
        [XmlElement(ElementName = "VWEIFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWEIALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWEIALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWEICOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEICOUNTER { get; set; }

        /// <summary>
        /// A plain double defaulting to 1 with no range check. It shares nothing with the VWEH
        /// radial-runout distance.
        /// </summary>
        [XmlElement(ElementName = "VWEIDISTANCEFROMCORNER", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public double VWEIDISTANCEFROMCORNER { get; set; }

        [XmlElement(ElementName = "VWEIERULESTRING", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWEIERULESTRING { get; set; }

        [XmlElement(ElementName = "VWEIHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2)]
        public double VWEIHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// Has the same default-true write rule as VWEHHOLE_CHECKSTAMPED, applied to this block's
        /// own element.
        /// </summary>
        [XmlElement(ElementName = "VWEIHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool VWEIHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWEIHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEIHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWEIHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool VWEIHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// VWEI has the same six flags as VWEH (L, RT, W, X, Y, Z), each paired by suffix with a
        /// VWEIMINUSTOL_ and VWEIPLUSTOL_ value below.
        /// </summary>
        [XmlElement(ElementName = "VWEIISDIMENSIONL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIISDIMENSIONL { get; set; }

        [XmlElement(ElementName = "VWEIISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWEIISDIMENSIONW", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIISDIMENSIONW { get; set; }

        [XmlElement(ElementName = "VWEIISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWEIISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWEIISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEIISDIMENSIONZ { get; set; }

        /// <summary>
        /// Defaults to 3.5, not the 0.3 used by VWEHLONGDEPTH. Code that copies values between
        /// blocks cannot assume the defaults match.
        /// </summary>
        [XmlElement(ElementName = "VWEILONGDEPTH", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(3.5)]
        public double VWEILONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWEILONGSPACER", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(5)]
        public double VWEILONGSPACER { get; set; }

        [XmlElement(ElementName = "VWEIMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("M")]
        public string VWEIMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// Defaults to -0.5, as in VWEH. The sign is not enforced, so a positive minus value is
        /// stored unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWEIMINUSTOL_L", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEIMINUSTOL_L { get; set; }

        [XmlElement(ElementName = "VWEIMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEIMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWEIMINUSTOL_W", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEIMINUSTOL_W { get; set; }

        [XmlElement(ElementName = "VWEIMINUSTOL_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEIMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWEIMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEIMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWEIMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(-0.5)]
        public double VWEIMINUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWEINAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEINAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWEIPLUSTOL_L", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEIPLUSTOL_L { get; set; }

        [XmlElement(ElementName = "VWEIPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEIPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWEIPLUSTOL_W", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEIPLUSTOL_W { get; set; }

        [XmlElement(ElementName = "VWEIPLUSTOL_X", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEIPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWEIPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEIPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWEIPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.5)]
        public double VWEIPLUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWEIRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWEIRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWEIRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWEIRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// An int toggle paired by name with VWEITHICKNESS. Both default to zero and are omitted
        /// together when zero.
        /// </summary>
        [XmlElement(ElementName = "VWEITHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0)]
        public int VWEITHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWEITHICKNESS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.0)]
        public double VWEITHICKNESS { get; set; }

        [XmlElement(ElementName = "VWEISYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEISYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWEISAFEDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(9)]
        public double VWEISAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWEISHORTDEPTH", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.3)]
        public double VWEISHORTDEPTH { get; set; }

        /// <summary>
        /// Defaults to 1, whereas VWEHSHORTSPACER and VWEGSHORTSPACER default to 3.
        /// </summary>
        [XmlElement(ElementName = "VWEISHORTSPACER", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public double VWEISHORTSPACER { get; set; }

        [XmlElement(ElementName = "VWEIT1", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIT1 { get; set; }

        [XmlElement(ElementName = "VWEIT2", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIT2 { get; set; }

        [XmlElement(ElementName = "VWEIT3", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEIT3 { get; set; }


        /// <summary>
        /// VWEICYLINDER1 and VWEICYLINDER2 are separate doubles defaulting to 3.0 and 5.0. No check
        /// here keeps the first below the second.
        /// </summary>
        [XmlElement(ElementName = "VWEICYLINDER1", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(3.0)]
        public double VWEICYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWEICYLINDER2", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(5.0)]
        public double VWEICYLINDER2 { get; set; }

        /// <summary>
        /// VWEIFROMABOVE and VWEIFROMBELOW both default to 2.0 and are written only when they
        /// differ from it. Setting one leaves the other untouched.
        /// </summary>
        [XmlElement(ElementName = "VWEIFROMABOVE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2.0)]
        public double VWEIFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWEIFROMBELOW", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2.0)]
        public double VWEIFROMBELOW { get; set; }


        /// <summary>
        /// Starts the VWEK block. Its point-cloud, smoothing, point-distance and force-computation
        /// members have the same defaults as in VWEI but are kept in their own elements.
        /// </summary>
        [XmlElement(ElementName = "VWEKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("")]
        public string VWEKPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWEKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.007)]
        public double VWEKSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWEKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1.0)]
        public double VWEKMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWEKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(0.3)]
        public double VWEKMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWEKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEKFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWEKALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWEKALIGNMENTTYPE { get; set; }

        /// <summary>
        /// An int counter defaulting to 1, separate from VWEHCOUNTER and VWEICOUNTER. Each block's
        /// count is saved on its own.
        /// </summary>
        [XmlElement(ElementName = "VWEKCOUNTER", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWEKERULESTRING", DataType = "string", IsNullable = false)]
        [System.ComponentModel.DefaultValue("_")]
        public string VWEKERULESTRING { get; set; }

        /// <summary>
        /// Defaults to 2, as in the other blocks, and is kept even when VWEKHOLE_CHECKSTAMPED is
        /// false.
        /// </summary>
        [XmlElement(ElementName = "VWEKHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(2)]
        public double VWEKHOLE_CHECKDISTANCESTAMPED { get; set; }

        [XmlElement(ElementName = "VWEKHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool VWEKHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWEKHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [System.ComponentModel.DefaultValue(1)]
        public int VWEKHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWEKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool VWEKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The VWEK flags in this block are D, RT, X, Y and Z. The D flag has no counterpart in the
        /// VWEH or VWEI blocks, so code that walks flag suffixes per prefix must handle each set
        /// separately.
        /// </summary>
        [XmlElement(ElementName = "VWEKISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEKISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWEKISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEKISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWEKISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEKISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWEKISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEKISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWEKISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [System.ComponentModel.DefaultValue(false)]
        public bool VWEKISDIMENSIONZ { get; set; }

        /// <summary>
        /// Defaults to 3.5, matching VWEILONGDEPTH rather than VWEHLONGDEPTH. It is written only
        /// when it differs from 3.5.
        /// </summary>
        [XmlElement(ElementName = "VWEKLONGDEPTH", DataType = "double", IsNullable = false)]
        [System.ComponentModel.DefaultValue(3.5)]
        public double VWEKLONGDEPTH { get; set; }
    }
}
