/*
 * Declares part of XmlDialogSettings as a flat set of read/write properties, one per XML element,
 * that XmlSerializer maps to and from a settings document. The properties fall into blocks by name
 * prefix: VWHA, VWHB, VWHD and VWHK. The VWHB, VWHD and VWHK blocks repeat largely the same field
 * pattern and defaults. Each property pairs an XmlElement mapping with a DefaultValue. When
 * writing, XmlSerializer skips an element whose value equals that default. When reading, a missing
 * element leaves the property as it was after construction, because DefaultValue never assigns
 * anything. No property here has an initializer.
 */
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// The element name is spelled out, so renaming the property keeps existing files readable.
        /// IsNullable = false means a null string is written as no element rather than an xsi:nil
        /// one. An empty string equals the default, so it is also left out. Reading either case
        /// back yields whatever the property held after construction, so callers cannot tell null
        /// from empty after a round trip.
        /// </summary>
        [XmlElement(ElementName = "VWHARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHARELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWHARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHARELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWHARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHARELATIVEMEASUREFEATUREZ { get; set; }


        /// <summary>
        /// The int is written in XSD int form. A stored 0 matches DefaultValue(0) and is dropped
        /// from the output. Reading a file without this element leaves the property at the int
        /// default, 0, unless other construction code sets it.
        /// </summary>
        [XmlElement(ElementName = "VWHATHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWHATHICKNESSTOGGLE { get; set; }


        /// <summary>
        /// The 0d literal makes the default a double, matching the property type, so the serializer
        /// compares like with like. A value of exactly 0.0 is omitted and any other value, such as
        /// 1.5, is written.
        /// </summary>
        [XmlElement(ElementName = "VWHATHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWHATHICKNESS { get; set; }

        /// <summary>
        /// A boolean element carries the XSD text true or false. Since the default is false, only a
        /// true value produces an element in the saved document.
        /// </summary>
        [XmlElement(ElementName = "VWHASYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHASYMMETRICAL { get; set; }


        /// <summary>
        /// The four numeric defaults that follow are 9, 0.5, 3 and 360. Each value is compared
        /// exactly as a double, so a computed 0.50000000000000011 for VWHASHORTDEPTH differs from
        /// 0.5 and is written out.
        /// </summary>
        [XmlElement(ElementName = "VWHASAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWHASAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWHASHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHASHORTDEPTH { get; set; }

        [XmlElement(ElementName = "VWHASHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWHASHORTSPACER { get; set; }

        /// <summary>
        /// In this file, VWHASPANANGLE is the one span-angle property. It pairs with VWHASTARTANGLE
        /// below, whose default is 0. The pair's defaults are 360 and 0, so saving those exact
        /// values writes neither element.
        /// </summary>
        [XmlElement(ElementName = "VWHASPANANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(360)]
        public double VWHASPANANGLE { get; set; }

        [XmlElement(ElementName = "VWHASTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWHASTARTANGLE { get; set; }


        /// <summary>
        /// VWHAT1, VWHAT2 and VWHAT3 are three independent strings with the same empty default.
        /// Each is omitted on save when empty or null, and left untouched on load when absent.
        /// </summary>
        [XmlElement(ElementName = "VWHAT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHAT1 { get; set; }

        [XmlElement(ElementName = "VWHAT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHAT2 { get; set; }

        [XmlElement(ElementName = "VWHAT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHAT3 { get; set; }



        /// <summary>
        /// The VWHB block starts here. Its point-cloud name uses the same empty-string default as
        /// the VWHA string fields. A document saved without it leaves this property unset on load
        /// rather than setting it to an empty string.
        /// </summary>
        [XmlElement(ElementName = "VWHBPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// The default here is "_" rather than empty. A value of "_" is left out of the file, while
        /// an empty string differs from the default and is written as an empty element. Reading
        /// that empty element back gives "", not "_".
        /// </summary>
        [XmlElement(ElementName = "VWHBALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHBALIGNMENTTYPE { get; set; }

        /// <summary>
        /// The counter's default is 1, so a stored 1 disappears from the XML and a stored 0 is
        /// written. After loading a file that lacks the element, the property is 0 unless other
        /// code has set it, not 1.
        /// </summary>
        [XmlElement(ElementName = "VWHBCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHBCOUNTER { get; set; }

        /// <summary>
        /// VWHBERULESTRING shares the "_" default with VWHBALIGNMENTTYPE. The same rule applies:
        /// only values other than "_" reach the saved file, including the empty string.
        /// </summary>
        [XmlElement(ElementName = "VWHBERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHBERULESTRING { get; set; }

        /// <summary>
        /// The four VWHBHOLE_ settings mix types: a double distance with default 2, two booleans
        /// with default true, and an int with default 1. For a boolean defaulting to true, only a
        /// false value is written.
        /// </summary>
        [XmlElement(ElementName = "VWHBHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWHBHOLE_CHECKDISTANCESTAMPED { get; set; }

        [XmlElement(ElementName = "VWHBHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWHBHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWHBHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHBHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWHBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWHBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// Five ISDIMENSION flags use the suffixes D, RT, X, Y and Z. These match the suffixes of
        /// the MINUSTOL_ and PLUSTOL_ doubles below. All five flags default to false and are
        /// written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWHBISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHBISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWHBISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHBISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWHBISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHBISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWHBISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHBISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWHBISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHBISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWHBLONGDEPTH defaults to 0.3 and VWHBLONGSPACER to 5. Their short counterparts below
        /// default to 0.3 and 3. VWHBLONGDEPTH's 0.3 differs from VWHDLONGDEPTH's 3.5.
        /// </summary>
        [XmlElement(ElementName = "VWHBLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWHBLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWHBLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWHBLONGSPACER { get; set; }

        /// <summary>
        /// The measurement type is a one-character string default, "M". As with the other strings,
        /// null or "M" produces no element.
        /// </summary>
        [XmlElement(ElementName = "VWHBMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWHBMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// Each MINUSTOL_ default is the negative number -0.5, matching in size the +0.5 default of
        /// the PLUSTOL_ property with the same suffix. Saving -0.4 writes an element, while saving
        /// -0.5 writes none.
        /// </summary>
        [XmlElement(ElementName = "VWHBMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHBMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWHBMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHBMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWHBMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHBMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWHBMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHBMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWHBMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHBMINUSTOL_Z { get; set; }

        /// <summary>
        /// The naming rule type is an int that defaults to 1. It is serialized as XSD int text, and
        /// the value 1 is dropped from the output.
        /// </summary>
        [XmlElement(ElementName = "VWHBNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHBNAMINGRULETYPE { get; set; }

        /// <summary>
        /// The five PLUSTOL_ doubles mirror the MINUSTOL_ set, using the same suffixes and a +0.5
        /// default. A pair left at -0.5 and +0.5 contributes no elements to the file.
        /// </summary>
        [XmlElement(ElementName = "VWHBPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHBPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWHBPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHBPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWHBPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHBPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWHBPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHBPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWHBPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHBPLUSTOL_Z { get; set; }

        /// <summary>
        /// The VWHB block has both a plain relative-measure feature string and X, Y and Z variants.
        /// The VWHA block has only the X, Y and Z variants. All four default to empty and follow
        /// the null-or-empty omission rule.
        /// </summary>
        [XmlElement(ElementName = "VWHBRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWHBRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWHBRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWHBRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// The int toggle and double thickness follow the same pattern as their VWHA counterparts.
        /// Both default to zero, so zero values never reach the file.
        /// </summary>
        [XmlElement(ElementName = "VWHBTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWHBTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWHBTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWHBTHICKNESS { get; set; }

        /// <summary>
        /// VWHBSYMMETRICAL defaults to false and VWHBSAFEDISTANCE to 9, the same as the VWHA
        /// equivalents.
        /// </summary>
        [XmlElement(ElementName = "VWHBSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHBSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWHBSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWHBSAFEDISTANCE { get; set; }

        /// <summary>
        /// VWHBSHORTDEPTH defaults to 0.3, while VWHASHORTDEPTH defaults to 0.5. A value of 0.5
        /// here is therefore written out, because it does not match this property's default.
        /// </summary>
        [XmlElement(ElementName = "VWHBSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWHBSHORTDEPTH { get; set; }

        [XmlElement(ElementName = "VWHBSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWHBSHORTSPACER { get; set; }

        /// <summary>
        /// The VWHB block has a start angle with default 0 but no span angle. Only values other
        /// than 0.0 appear in the saved XML.
        /// </summary>
        [XmlElement(ElementName = "VWHBSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWHBSTARTANGLE { get; set; }

        /// <summary>
        /// VWHBT1, VWHBT2 and VWHBT3 repeat the three empty-default string slots of VWHA.
        /// </summary>
        [XmlElement(ElementName = "VWHBT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBT1 { get; set; }

        [XmlElement(ElementName = "VWHBT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBT2 { get; set; }

        [XmlElement(ElementName = "VWHBT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHBT3 { get; set; }



        /// <summary>
        /// The VWHD block starts here, with a point-cloud name like VWHB's. The four properties
        /// that follow add smoothing and distance settings.
        /// </summary>
        [XmlElement(ElementName = "VWHDPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDPOINTCLOUDNAME { get; set; }


        /// <summary>
        /// This property and the next three serialize under element names with the VWGD prefix,
        /// while the properties themselves are named VWHD. A file must use the VWGD... element
        /// names for these values to load. Changing the ElementName strings would stop existing
        /// files from supplying them.
        /// </summary>
        [XmlElement(ElementName = "VWGDSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWHDSMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// VWHDMAXDISTBETWEENPOINTS defaults to 1d and VWHDMAXAVGDISTANCE to 0.3. Both are compared
        /// exactly as doubles when the serializer decides whether to write them.
        /// </summary>
        [XmlElement(ElementName = "VWGDMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1d)]
        public double VWHDMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWGDMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWHDMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// VWHDFORCECOMPUTATION is written only when true, under the element name
        /// VWGDFORCECOMPUTATION.
        /// </summary>
        [XmlElement(ElementName = "VWGDFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDFORCECOMPUTATION { get; set; }


        /// <summary>
        /// From here, VWHD repeats the VWHB field set and defaults in the same order. The two "_"
        /// strings, the counter at 1, the HOLE_ group, the five ISDIMENSION flags and the ±0.5
        /// tolerance pairs all match. The long depth is the one difference.
        /// </summary>
        [XmlElement(ElementName = "VWHDALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHDALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWHDCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHDCOUNTER { get; set; }

        [XmlElement(ElementName = "VWHDERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHDERULESTRING { get; set; }

        /// <summary>
        /// The HOLE_ settings here use the same defaults as VWHB's: distance 2, both booleans true
        /// and search 1. A false boolean or a search value other than 1 produces an element.
        /// </summary>
        [XmlElement(ElementName = "VWHDHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWHDHOLE_CHECKDISTANCESTAMPED { get; set; }

        [XmlElement(ElementName = "VWHDHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWHDHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWHDHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHDHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWHDHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWHDHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// These five ISDIMENSION flags, with suffixes D, RT, X, Y and Z, pair by suffix with the
        /// VWHD tolerance doubles below. All default to false.
        /// </summary>
        [XmlElement(ElementName = "VWHDISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWHDISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWHDISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDISDIMENSIONX { get; set; }

        [XmlElement(ElementName = "VWHDISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDISDIMENSIONY { get; set; }

        [XmlElement(ElementName = "VWHDISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWHDLONGDEPTH defaults to 3.5, compared with 0.3 for VWHBLONGDEPTH. Copying a value
        /// between the two blocks therefore changes whether it is written. A value of 0.3 is
        /// omitted under VWHB but written under VWHD.
        /// </summary>
        [XmlElement(ElementName = "VWHDLONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.5)]
        public double VWHDLONGDEPTH { get; set; }

        [XmlElement(ElementName = "VWHDLONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWHDLONGSPACER { get; set; }

        /// <summary>
        /// As in VWHB, the measurement type defaults to "M" and naming rule type defaults to 1.
        /// </summary>
        [XmlElement(ElementName = "VWHDMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWHDMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// The VWHD minus tolerances default to -0.5 and the plus tolerances to +0.5, matching
        /// VWHB's. Each is written only when it differs from that exact value.
        /// </summary>
        [XmlElement(ElementName = "VWHDMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHDMINUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWHDMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHDMINUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWHDMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHDMINUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWHDMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHDMINUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWHDMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWHDMINUSTOL_Z { get; set; }

        [XmlElement(ElementName = "VWHDNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHDNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWHDPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHDPLUSTOL_D { get; set; }

        [XmlElement(ElementName = "VWHDPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHDPLUSTOL_RT { get; set; }

        [XmlElement(ElementName = "VWHDPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHDPLUSTOL_X { get; set; }

        [XmlElement(ElementName = "VWHDPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHDPLUSTOL_Y { get; set; }

        [XmlElement(ElementName = "VWHDPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWHDPLUSTOL_Z { get; set; }

        /// <summary>
        /// The relative-measure strings here mirror VWHB's set of four, all with empty defaults.
        /// </summary>
        [XmlElement(ElementName = "VWHDRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWHDRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWHDRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWHDRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// The thickness, symmetry, safe-distance, short-depth, short-spacer and start-angle
        /// defaults here match VWHB's: 0, 0, false, 9, 0.3, 3 and 0.
        /// </summary>
        [XmlElement(ElementName = "VWHDTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWHDTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWHDTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWHDTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWHDSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHDSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWHDSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWHDSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWHDSHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWHDSHORTDEPTH { get; set; }

        [XmlElement(ElementName = "VWHDSHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWHDSHORTSPACER { get; set; }

        [XmlElement(ElementName = "VWHDSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWHDSTARTANGLE { get; set; }

        /// <summary>
        /// VWHDT1, VWHDT2 and VWHDT3 follow the VWHB string-slot pattern.
        /// </summary>
        [XmlElement(ElementName = "VWHDT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDT1 { get; set; }

        [XmlElement(ElementName = "VWHDT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDT2 { get; set; }

        [XmlElement(ElementName = "VWHDT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHDT3 { get; set; }



        /// <summary>
        /// These four doubles appear only in the VWHD block. Their defaults, 3d, 5d, 2d and 2d, are
        /// written as double literals so they match the property type exactly. A value of 3.0 for
        /// VWHDCYLINDER1 is omitted, while 3.5 is written.
        /// </summary>
        [XmlElement(ElementName = "VWHDCYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3d)]
        public double VWHDCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWHDCYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5d)]
        public double VWHDCYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWHDFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(2d)]
        public double VWHDFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWHDFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(2d)]
        public double VWHDFROMBELOW { get; set; }


        /// <summary>
        /// The VWHK block starts with the same point-cloud name and smoothing group as VWHD. Here
        /// the element names keep the VWHK prefix, so XML names and property names match.
        /// </summary>
        [XmlElement(ElementName = "VWHKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHKPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// VWHKSMOOTHINGFACTOR defaults to 0.007, the same as VWHD's. Exact comparison means that a
        /// computed value slightly off 0.007 is written to the file.
        /// </summary>
        [XmlElement(ElementName = "VWHKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWHKSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWHKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1d)]
        public double VWHKMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWHKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWHKMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWHKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHKFORCECOMPUTATION { get; set; }


        /// <summary>
        /// VWHK repeats the VWHB and VWHD alignment, counter and rule-string defaults: "_", 1 and
        /// "_".
        /// </summary>
        [XmlElement(ElementName = "VWHKALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHKALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWHKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWHKERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWHKERULESTRING { get; set; }

        /// <summary>
        /// VWHK's HOLE_ settings match the other blocks: distance 2, both booleans true and search
        /// 1.
        /// </summary>
        [XmlElement(ElementName = "VWHKHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWHKHOLE_CHECKDISTANCESTAMPED { get; set; }

        [XmlElement(ElementName = "VWHKHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWHKHOLE_CHECKSTAMPED { get; set; }

        [XmlElement(ElementName = "VWHKHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHKHOLE_SEARCH { get; set; }

        [XmlElement(ElementName = "VWHKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWHKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// The VWHK dimension flags default to false. Each is written only when set to true.
        /// </summary>
        [XmlElement(ElementName = "VWHKISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHKISDIMENSIOND { get; set; }

        [XmlElement(ElementName = "VWHKISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHKISDIMENSIONRT { get; set; }

        [XmlElement(ElementName = "VWHKISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHKISDIMENSIONX { get; set; }
    }
}
