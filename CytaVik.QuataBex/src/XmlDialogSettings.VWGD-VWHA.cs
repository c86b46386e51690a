/*
 * Holds dialog settings as public auto-properties that XmlSerializer maps one to one onto child
 * elements of the same name. The properties fall into three runs by prefix: VWGD, VWGK and VWHA.
 * The runs repeat much the same suffixes, such as the MINUSTOL/PLUSTOL pairs and the ISDIMENSION
 * flags for D, RT, X, Y and Z, but their defaults are not uniform. Each property carries an XSD
 * DataType that sets how its text is formatted. Each also has IsNullable = false, so a null string
 * is left out rather than written as nil, and a DefaultValue. The serializer skips writing a value
 * equal to its DefaultValue, but the attribute does not assign that value, so an omitted element
 * reads back as whatever the instance held after construction.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// The element name matches the property name. The serializer matches elements by the
        /// ElementName string, not by the property name, so a property can be renamed as long as
        /// ElementName stays the same. Changing ElementName means elements in existing files no
        /// longer match, and the property keeps its constructed value. For example, a value of "_"
        /// is not written, and reading the file into a new instance leaves this string null rather
        /// than "_" unless something assigns it.
        /// </summary>
        [XmlElement(ElementName = "VWGDERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWGDERULESTRING { get; set; }

        /// <summary>
        /// DataType "double" makes the serializer write the number in invariant XSD form. For
        /// example, 2.5 is written as 2.5 whatever decimal separator the current culture uses, so
        /// files read the same on any machine.
        /// </summary>
        [XmlElement(ElementName = "VWGDHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWGDHOLE_CHECKDISTANCESTAMPED { get; set; }
        
        /// <summary>
        /// The default is true, but a new bool starts false. So a stored true is omitted on write
        /// and comes back false on read unless the instance is set to true first. A stored false is
        /// written out as the text false.
        /// </summary>
        [XmlElement(ElementName = "VWGDHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWGDHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// This is a plain int with XSD int formatting, and nothing here limits its range. Any
        /// Int32 the dialog assigns is written and read back unchanged, except the value 1, which
        /// equals the default and is left out.
        /// </summary>
        [XmlElement(ElementName = "VWGDHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWGDHOLE_SEARCH { get; set; }

        /// <summary>
        /// This flag shares the true default of VWGDHOLE_CHECKSTAMPED, so when both are left at
        /// their defaults neither appears in the file.
        /// </summary>
        [XmlElement(ElementName = "VWGDHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWGDHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The five ISDIMENSION flags of this run (D, RT, X, Y, Z) all default to false, which is
        /// also the value of a new bool. For these flags, an omitted element and a stored false
        /// read back the same way.
        /// </summary>
        [XmlElement(ElementName = "VWGDISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGDISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWGDISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGDISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWGDISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGDISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWGDISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGDISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWGDISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGDISDIMENSIONZ { get; set; }

        /// <summary>
        /// The literal 3.500 is the double 3.5. A value of exactly 3.5 is not written, while any
        /// other value, such as 3.25, is written to its own element.
        /// </summary>
        [XmlElement(ElementName = "VWGDLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.500)]
        public double VWGDLONGDEPTH { get; set; }

        /// <summary>
        /// In this run the long values default to 3.5 for depth and 5 for spacer, against 0.3 and 1
        /// for the short values. Each of these four values is stored on its own, and nothing here
        /// ties one to another.
        /// </summary>
        [XmlElement(ElementName = "VWGDLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWGDLONGSPACER { get; set; }

        /// <summary>
        /// This is stored as free text, and nothing here restricts it to one letter. Any string the
        /// dialog assigns is written, except "M", which equals the default and is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWGDMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWGDMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// The MINUSTOL defaults are negative and the matching PLUSTOL defaults positive. Each of
        /// D, RT, X, Y and Z therefore starts with a band from -0.5 to +0.5, which is 1.0 wide. The
        /// sign is kept in the stored value itself.
        /// </summary>
        [XmlElement(ElementName = "VWGDMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGDMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWGDMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGDMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWGDMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGDMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWGDMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGDMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWGDMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGDMINUSTOL_Z { get; set; }

        /// <summary>
        /// This is an int, defaulting to 1 in all three runs. Because a new int is 0, a stored 1
        /// that was omitted reads back as 0 unless the instance is set first.
        /// </summary>
        [XmlElement(ElementName = "VWGDNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWGDNAMINGRULETYPE { get; set; }

        /// <summary>
        /// This pairs with VWGDMINUSTOL_D. Nothing here checks how the two relate, so whatever pair
        /// a setter stores, for example -1 and 0.5, is written exactly as given.
        /// </summary>
        [XmlElement(ElementName = "VWGDPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGDPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWGDPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGDPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWGDPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGDPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWGDPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGDPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWGDPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGDPLUSTOL_Z { get; set; }

        /// <summary>
        /// The four RELATIVEMEASUREFEATURE strings (plain, X, Y, Z) default to empty. A null value
        /// is omitted too, because IsNullable is false, so only a non-empty name ends up in the
        /// file.
        /// </summary>
        [XmlElement(ElementName = "VWGDRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWGDRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWGDRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWGDRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// The default of 0 equals a new int's value. So an omitted toggle and a stored 0 give the
        /// same result on read, and only non-zero values appear in the file.
        /// </summary>
        [XmlElement(ElementName = "VWGDTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWGDTHICKNESSTOGGLE { get; set; }
    
        /// <summary>
        /// As with the toggle, 0.000 is the double 0.0, the same as a new double. A zero thickness
        /// round-trips identically whether or not its element is written.
        /// </summary>
        [XmlElement(ElementName = "VWGDTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.000)]
        public double VWGDTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWGDSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGDSYMMETRICAL { get; set; }

        /// <summary>
        /// Defaults to 9 in both the VWGD and VWGK runs. When copying a value between runs, compare
        /// the defaults, because several other suffixes differ.
        /// </summary>
        [XmlElement(ElementName = "VWGDSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWGDSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWGDSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWGDSHORTDEPTH { get; set; }

        [XmlElement(ElementName = "VWGDSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWGDSHORTSPACER { get; set; }

        /// <summary>
        /// Defaults to 0, so an angle of 0 is never written and reads back as 0 from a new
        /// instance. Nothing here converts or normalises the angle.
        /// </summary>
        [XmlElement(ElementName = "VWGDSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWGDSTARTANGLE { get; set; }

        /// <summary>
        /// The three T strings default to empty and are written only when they hold text. A null
        /// value is omitted the same way.
        /// </summary>
        [XmlElement(ElementName = "VWGDT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDT1 { get; set; }

        [XmlElement(ElementName = "VWGDT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDT2 { get; set; }

        [XmlElement(ElementName = "VWGDT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGDT3 { get; set; }

        /// <summary>
        /// CYLINDER1 and CYLINDER2 default to 3.0 and 5.0 and are stored separately. Nothing here
        /// enforces any order between them.
        /// </summary>
        [XmlElement(ElementName = "VWGDCYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.000)]
        public double VWGDCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWGDCYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.000)]
        public double VWGDCYLINDER2 { get; set; }

        /// <summary>
        /// FROMABOVE and FROMBELOW both default to 2.0. A value equal to 2.0 is omitted on write
        /// and reads back as 0.0 from a new instance unless it is assigned.
        /// </summary>
        [XmlElement(ElementName = "VWGDFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(2.000)]
        public double VWGDFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWGDFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(2.000)]
        public double VWGDFROMBELOW { get; set; }

        /// <summary>
        /// This starts the VWGK run. Of the three runs, only VWGK has the point-cloud name,
        /// smoothing factor, distance limits and force flag; after those it repeats the suffixes
        /// used by VWGD.
        /// </summary>
        [XmlElement(ElementName = "VWGKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// The small default of 0.007 is written in full precision using XSD double text. Any value
        /// other than 0.007 appears in the file.
        /// </summary>
        [XmlElement(ElementName = "VWGKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWGKSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWGKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.000)]
        public double VWGKMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWGKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWGKMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// Defaults to false like a new bool, so only a true value needs to be in the file for the
        /// flag to take effect on read.
        /// </summary>
        [XmlElement(ElementName = "VWGKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKFORCECOMPUTATION { get; set; }

        /// <summary>
        /// The ALIGNMENTTYPE and ERULESTRING strings in the VWGK and VWHA runs default to "_", so
        /// an omitted element reads back null rather than "_" from a new instance.
        /// </summary>
        [XmlElement(ElementName = "VWGKALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWGKALIGNMENTTYPE { get; set; }

        /// <summary>
        /// COUNTER is an int that defaults to 1, in both VWGK and VWHA. Nothing here increments it
        /// or bounds it; it is stored as whatever value the dialog assigns.
        /// </summary>
        [XmlElement(ElementName = "VWGKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWGKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWGKERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWGKERULESTRING { get; set; }

        [XmlElement(ElementName = "VWGKHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWGKHOLE_CHECKDISTANCESTAMPED { get; set; }

        [XmlElement(ElementName = "VWGKHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWGKHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWGKHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWGKHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWGKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWGKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        [XmlElement(ElementName = "VWGKISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWGKISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWGKISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWGKISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWGKISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKISDIMENSIONZ { get; set; }

        [XmlElement(ElementName = "VWGKLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.500)]
        public double VWGKLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWGKLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWGKLONGSPACER { get; set; }

        [XmlElement(ElementName = "VWGKMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWGKMEASUREMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWGKMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGKMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWGKMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGKMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWGKMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGKMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWGKMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGKMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWGKMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWGKMINUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWGKNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWGKNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWGKPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGKPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWGKPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGKPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWGKPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGKPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWGKPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGKPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWGKPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWGKPLUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWGKRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWGKRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWGKRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWGKRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKRELATIVEMEASUREFEATUREZ { get; set; }

        [XmlElement(ElementName = "VWGKTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWGKTHICKNESSTOGGLE { get; set; }
    
        [XmlElement(ElementName = "VWGKTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.000)]
        public double VWGKTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWGKSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGKSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWGKSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWGKSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWGKSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWGKSHORTDEPTH { get; set; }

        /// <summary>
        /// Unlike VWGDSHORTSPACER, which defaults to 1, this defaults to 0.3, the same as
        /// VWGKSHORTDEPTH. So the same short spacer value may be written for one run and omitted
        /// for the other.
        /// </summary>
        [XmlElement(ElementName = "VWGKSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWGKSHORTSPACER { get; set; }

        [XmlElement(ElementName = "VWGKSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWGKSTARTANGLE { get; set; }

        [XmlElement(ElementName = "VWGKT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKT1 { get; set; }

        [XmlElement(ElementName = "VWGKT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKT2 { get; set; }

        [XmlElement(ElementName = "VWGKT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGKT3 { get; set; }

        [XmlElement(ElementName = "VWGKCYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.000)]
        public double VWGKCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWGKCYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.000)]
        public double VWGKCYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWGKFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(2.000)]
        public double VWGKFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWGKFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(2.000)]
        public double VWGKFROMBELOW { get; set; }

        /// <summary>
        /// This starts the VWHA run. It shares the alignment, counter and rule-string defaults of
        /// VWGK, but its hole settings use different defaults.
        /// </summary>
        [XmlElement(ElementName = "VWHAALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHAALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWHACOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHACOUNTER { get; set; }

        [XmlElement(ElementName = "VWHAERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHAERULESTRING { get; set; }

        /// <summary>
        /// Here the hole distance defaults to 0 instead of the 2 used by VWGD and VWGK. A 0 is
        /// therefore omitted for VWHA but written for the other two runs.
        /// </summary>
        [XmlElement(ElementName = "VWHAHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWHAHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// The VWHA hole flags default to false, the reverse of the true used by VWGD and VWGK.
        /// They match a new bool, so omitted and stored false read back the same way.
        /// </summary>
        [XmlElement(ElementName = "VWHAHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWHAHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWHAHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWHAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        [XmlElement(ElementName = "VWHAISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWHAISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWHAISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWHAISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWHAISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWHALONGDEPTH defaults to 1, whereas VWGD and VWGK use 3.5; the spacer keeps the shared
        /// default of 5. Any value other than 1 is written.
        /// </summary>
        [XmlElement(ElementName = "VWHALONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWHALONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWHALONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWHALONGSPACER { get; set; }

        [XmlElement(ElementName = "VWHAMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWHAMEASUREMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWHAMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHAMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWHAMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHAMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWHAMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHAMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWHAMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHAMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWHAMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHAMINUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWHANAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHANAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWHAPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHAPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWHAPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHAPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWHAPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHAPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWHAPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHAPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWHAPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHAPLUSTOL_Z { get; set; }

        /// <summary>
        /// The VWHA run here declares only this plain RELATIVEMEASUREFEATURE string, with no X, Y
        /// or Z variants like those in VWGD and VWGK. It defaults to empty and is left out when it
        /// is empty or null.
        /// </summary>
        [XmlElement(ElementName = "VWHARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHARELATIVEMEASUREFEATURE { get; set; }
    }
}
