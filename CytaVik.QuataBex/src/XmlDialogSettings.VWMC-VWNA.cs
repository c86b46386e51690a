/*
 * Declares part of a settings object that XmlSerializer maps to and from XML, one element per
 * property, in three groups whose names start with VWMC, VWMD and VWNA. Each property is a plain
 * auto-property. Reading a file copies element text into it, writing copies it back out, and no
 * property checks or converts values. The XmlElement attributes fix the element names and XSD
 * types, and the DefaultValue attributes tell the serializer which values to leave out when
 * writing. Many settings recur in two or three groups with the same suffix, type and default, yet
 * each group holds its own independent copy.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        
        /// <summary>
        /// XmlSerializer compares each value with its DefaultValue before writing and omits the
        /// element when they are equal, so a stored 0.3 produces no VWMCMAXAVGDISTANCE element at
        /// all, while 0.30000000000000004 is written because the comparison is exact. The attribute
        /// never assigns the value. When a file lacks the element, the property keeps whatever the
        /// object held after construction.
        /// </summary>
        [XmlElement(ElementName = "VWMCMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWMCMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// The boolean DataType makes the serializer write xs:boolean text, "true" or "false"; on
        /// reading, the XSD forms "1" and "0" are accepted as well. With a default of false, only a
        /// true setting appears in the file.
        /// </summary>
        [XmlElement(ElementName = "VWMCFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCFORCECOMPUTATION { get; set; }

        /// <summary>
        /// Stored as a plain xs:int with no range applied here, so any integer round-trips
        /// unchanged; element text that is not a valid integer makes deserialization of the whole
        /// document fail rather than falling back to 0.
        /// </summary>
        [XmlElement(ElementName = "VWMCTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMCTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// Doubles are written and parsed in invariant XML form, with a dot as the decimal
        /// separator, whatever the machine's culture. A hand-edited value such as 0,5 is therefore
        /// rejected on reading rather than read as one half.
        /// </summary>
        [XmlElement(ElementName = "VWMCTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMCTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWMCSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMCSAFEDISTANCE { get; set; }

        /// <summary>
        /// Another xs:int with default 0, so only non-zero values are written; negative values are
        /// accepted and stored as they are.
        /// </summary>
        [XmlElement(ElementName = "VWMCAVOIDANCEMOVE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMCAVOIDANCEMOVE { get; set; }

        [XmlElement(ElementName = "VWMCDP1DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMCDP1DISTANCE { get; set; }

        [XmlElement(ElementName = "VWMCDP2DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMCDP2DISTANCE { get; set; }

        /// <summary>
        /// For strings, IsNullable = false means a null value is simply left out instead of being
        /// written with xsi:nil, and an empty string is left out too because it equals the
        /// DefaultValue. Both cases read back as whatever the property held after construction,
        /// which is not necessarily an empty string.
        /// </summary>
        [XmlElement(ElementName = "VWMCRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// The X, Y and Z variants are independent strings with the same empty default; nothing
        /// here ties them to VWMCRELATIVEMEASUREFEATURE, so code that needs them to agree must keep
        /// them in step itself.
        /// </summary>
        [XmlElement(ElementName = "VWMCRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWMCRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWMCRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// Because true is the DefaultValue, a true value is omitted when written and only false is
        /// stored. After reading, the property holds true only if construction already set it to
        /// true, since the attribute does not initialize it.
        /// </summary>
        [XmlElement(ElementName = "VWMCISMULTICLICKCOUNTER", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMCISMULTICLICKCOUNTER { get; set; }

        /// <summary>
        /// The value 2 is omitted on write; any other count, including 0 or a negative number, is
        /// stored as given because no range is enforced here.
        /// </summary>
        [XmlElement(ElementName = "VWMCMAXIMUMMULTICLICKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMCMAXIMUMMULTICLICKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWMCACTIVEALIGNMENTNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCACTIVEALIGNMENTNAME { get; set; }

        /// <summary>
        /// XML element names are matched case-sensitively, so this mixed-case name must stay
        /// exactly VWMCHeightClipping for existing files to load. Renaming the C# property alone
        /// does not affect files, because the ElementName, not the property name, is what appears
        /// in the XML.
        /// </summary>
        [XmlElement(ElementName = "VWMCHeightClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWMCHeightClipping { get; set; }

        [XmlElement(ElementName = "VWMCWidthClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWMCWidthClipping { get; set; }

        /// <summary>
        /// The length default of 10.0 differs from the 5.0 used for height and width, so each of
        /// the three is omitted on write only when it equals its own default; a length of 5.0 is
        /// written, a height of 5.0 is not.
        /// </summary>
        [XmlElement(ElementName = "VWMCLengthClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(10.0)]
        public double VWMCLengthClipping { get; set; }

        [XmlElement(ElementName = "VWMCComputeActualOnMesh", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMCComputeActualOnMesh { get; set; }

        /// <summary>
        /// Defaults to true like VWMCComputeActualOnMesh, so both flags are persisted only when
        /// they are false.
        /// </summary>
        [XmlElement(ElementName = "VWMCLengthClippingLocked", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMCLengthClippingLocked { get; set; }

        /// <summary>
        /// The element name matches the property name letter for letter; changing the spelling in
        /// the ElementName would stop files that already contain this element from setting the
        /// property.
        /// </summary>
        [XmlElement(ElementName = "VWMCGraphicalAnalisys", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCGraphicalAnalisys { get; set; }

        /// <summary>
        /// No relation between the upper and lower values is enforced: both default to 0.0, each is
        /// stored only when non-zero, and an upper value below the lower one is kept as it is.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP5UpperToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMCDP5UpperToleranceL { get; set; }

        [XmlElement(ElementName = "VWMCDP5LowerToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMCDP5LowerToleranceL { get; set; }

        [XmlElement(ElementName = "VWMCDP5IsDiminfo", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP5IsDiminfo { get; set; }

        /// <summary>
        /// The VWMD group starts here. Its settings from VWMDMAXAVGDISTANCE onward repeat the VWMC
        /// group's suffixes, types and defaults one for one, while the entries before them have no
        /// VWMC counterpart among these properties.
        /// </summary>
        [XmlElement(ElementName = "VWMDSliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMDSliceCADInWorkplane { get; set; }

        /// <summary>
        /// Boolean flags in this group default to false, so a newly written file contains their
        /// elements only where they were switched on.
        /// </summary>
        [XmlElement(ElementName = "VWMDSNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDSNAPTOGRID { get; set; }

        /// <summary>
        /// Any double is accepted; nothing here normalizes the value into a fixed range, so 370.0
        /// and 10.0 are stored as two different settings.
        /// </summary>
        [XmlElement(ElementName = "VWMDSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDSLICEROTATIONANGLE { get; set; }

        [XmlElement(ElementName = "VWMDSNAPTOCUTPLANE", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDSNAPTOCUTPLANE { get; set; }

        [XmlElement(ElementName = "VWMDHorizontalOffset ", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDHorizontalOffset { get; set; }

        [XmlElement(ElementName = "VWMDSINGLECLICKSELECTION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDSINGLECLICKSELECTION { get; set; }

        /// <summary>
        /// Unlike the double-typed settings around it, this one is an xs:int, so a file value with
        /// a fraction such as 1.5 fails to deserialize instead of being rounded.
        /// </summary>
        [XmlElement(ElementName = "VWMDCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMDCADCUTOFFDISTANCE { get; set; }

        /// <summary>
        /// Integer setting with default 0, so it is written only when non-zero; DP2 has its own
        /// separate VWMDDP2SKIP.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP1SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMDDP1SKIP { get; set; }

        /// <summary>
        /// The DP1 block holds four minus and four plus doubles under the suffixes _X, _Y, _Z and
        /// _RT, plus four IsDimension flags with the same suffixes. Each is a separate element, and
        /// none is checked against the others, so a plus value below its minus value is stored as
        /// it is.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP1minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWMDDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMDDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMDDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1minusTol_RT { get; set; }

        /// <summary>
        /// The DefaultValue here is the one-character string "_" rather than an empty string. A
        /// value of "_" is omitted when written, while an empty string is written as an empty
        /// element and reads back as an empty string.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP1ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMDDP1ERuleString { get; set; }

        [XmlElement(ElementName = "VWMDDP1plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWMDDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMDDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMDDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1plusTol_RT { get; set; }

        /// <summary>
        /// The four IsDimension flags are stored independently; setting one does not clear or
        /// require any of the others.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWMDDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWMDDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP1IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWMDDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP1IsDimensionRT { get; set; }

        /// <summary>
        /// Three free-form strings with an empty default; empty or null values are left out of the
        /// written XML, as described for the other string settings.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDDP1T1 { get; set; }

        [XmlElement(ElementName = "VWMDDP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDDP1T2 { get; set; }

        [XmlElement(ElementName = "VWMDDP1T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDDP1T3 { get; set; }

        /// <summary>
        /// The DP2 block repeats the DP1 block's suffixes, types and defaults, including the "_"
        /// rule string, but under its own element names, so a change to one block has to be made in
        /// the other separately.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP2SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMDDP2SKIP { get; set; }

        [XmlElement(ElementName = "VWMDDP2minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2minusTol_X { get; set; }

        [XmlElement(ElementName = "VWMDDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMDDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMDDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWMDDP2ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMDDP2ERuleString { get; set; }

        [XmlElement(ElementName = "VWMDDP2plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2plusTol_X { get; set; }

        [XmlElement(ElementName = "VWMDDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMDDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMDDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWMDDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP2IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWMDDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP2IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWMDDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP2IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWMDDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP2IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWMDDP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDDP2T1 { get; set; }

        [XmlElement(ElementName = "VWMDDP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDDP2T2 { get; set; }

        [XmlElement(ElementName = "VWMDDP2T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDDP2T3 { get; set; }

        /// <summary>
        /// Only a single minus and plus pair under the _Distance suffix exists for DP3, with no
        /// per-axis values or flags; both default to 0.0.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP3minusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP3minusTol_Distance { get; set; }

        [XmlElement(ElementName = "VWMDDP3plusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP3plusTol_Distance { get; set; }

        /// <summary>
        /// The default of 2 only controls omission on write: a stored 2 produces no element, and
        /// the serializer accepts any other integer without checking it.
        /// </summary>
        [XmlElement(ElementName = "VWMDMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMDMEASUREMENTTYPEOPTTACT { get; set; }

        [XmlElement(ElementName = "VWMDPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// A stored diameter of exactly 2.0 is left out on write; 0.0 or a negative number is
        /// written and read back unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWMDSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWMDSPHEREDIAMETER { get; set; }

        /// <summary>
        /// Only a value that parses to exactly the same double as 0.007 is omitted on write; any
        /// other value, however close, gets its own element.
        /// </summary>
        [XmlElement(ElementName = "VWMDSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWMDSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWMDMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWMDMAXDISTBETWEENPOINTS { get; set; }

        /// <summary>
        /// VWMDMAXAVGDISTANCE and VWMCMAXAVGDISTANCE are separate elements, so setting one to 0.5
        /// leaves the other at its own value; the same holds for every repeated suffix below.
        /// </summary>
        [XmlElement(ElementName = "VWMDMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWMDMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWMDFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWMDTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMDTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWMDTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWMDSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWMDAVOIDANCEMOVE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMDAVOIDANCEMOVE { get; set; }

        [XmlElement(ElementName = "VWMDDP1DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP1DISTANCE { get; set; }

        [XmlElement(ElementName = "VWMDDP2DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP2DISTANCE { get; set; }

        [XmlElement(ElementName = "VWMDRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWMDRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWMDRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWMDRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDRELATIVEMEASUREFEATUREZ { get; set; }

        [XmlElement(ElementName = "VWMDISMULTICLICKCOUNTER", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMDISMULTICLICKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWMDMAXIMUMMULTICLICKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMDMAXIMUMMULTICLICKCOUNTER { get; set; }

        [XmlElement(ElementName = "VWMDACTIVEALIGNMENTNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMDACTIVEALIGNMENTNAME { get; set; }

        /// <summary>
        /// Same 5.0, 5.0 and 10.0 clipping defaults as the VWMC group, each compared against its
        /// own default when deciding whether to write the element.
        /// </summary>
        [XmlElement(ElementName = "VWMDHeightClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWMDHeightClipping { get; set; }

        [XmlElement(ElementName = "VWMDWidthClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWMDWidthClipping { get; set; }

        [XmlElement(ElementName = "VWMDLengthClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(10.0)]
        public double VWMDLengthClipping { get; set; }

        [XmlElement(ElementName = "VWMDComputeActualOnMesh", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMDComputeActualOnMesh { get; set; }

        [XmlElement(ElementName = "VWMDLengthClippingLocked", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMDLengthClippingLocked { get; set; }

        [XmlElement(ElementName = "VWMDGraphicalAnalisys", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDGraphicalAnalisys { get; set; }

        /// <summary>
        /// Last of the VWMD settings that mirror VWMC; VWMDDP5IsDiminfo defaults to false and is
        /// written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWMDDP5UpperToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP5UpperToleranceL { get; set; }

        [XmlElement(ElementName = "VWMDDP5LowerToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMDDP5LowerToleranceL { get; set; }

        [XmlElement(ElementName = "VWMDDP5IsDiminfo", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMDDP5IsDiminfo { get; set; }

        /// <summary>
        /// The VWNA group repeats the VWMD group's leading entries, from SliceCADInWorkplane
        /// through DP1T2, in the same order and with the same types and defaults, and ends with
        /// VWNADP1T2.
        /// </summary>
        [XmlElement(ElementName = "VWNASliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWNASliceCADInWorkplane { get; set; }

        [XmlElement(ElementName = "VWNASNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNASNAPTOGRID { get; set; }

        [XmlElement(ElementName = "VWNASLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNASLICEROTATIONANGLE { get; set; }

        [XmlElement(ElementName = "VWNASNAPTOCUTPLANE", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNASNAPTOCUTPLANE { get; set; }

        [XmlElement(ElementName = "VWNAHorizontalOffset", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNAHorizontalOffset { get; set; }

        [XmlElement(ElementName = "VWNASINGLECLICKSELECTION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNASINGLECLICKSELECTION { get; set; }

        /// <summary>
        /// Integer-typed like its VWMD counterpart, so fractional text in a file makes loading
        /// fail.
        /// </summary>
        [XmlElement(ElementName = "VWNACADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWNACADCUTOFFDISTANCE { get; set; }

        [XmlElement(ElementName = "VWNADP1SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWNADP1SKIP { get; set; }

        /// <summary>
        /// Same minus and plus layout as the VWMD DP1 block, with independent elements and no
        /// checks between them.
        /// </summary>
        [XmlElement(ElementName = "VWNADP1minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWNADP1minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWNADP1minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWNADP1minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1minusTol_RT { get; set; }

        /// <summary>
        /// The "_" default means an empty string is written as an empty element, while "_" itself
        /// is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWNADP1ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWNADP1ERuleString { get; set; }

        [XmlElement(ElementName = "VWNADP1plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWNADP1plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWNADP1plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWNADP1plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWNADP1plusTol_RT { get; set; }

        /// <summary>
        /// The four VWNA IsDimension flags default to false and are stored independently of each
        /// other.
        /// </summary>
        [XmlElement(ElementName = "VWNADP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNADP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWNADP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNADP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWNADP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNADP1IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWNADP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWNADP1IsDimensionRT { get; set; }

        /// <summary>
        /// VWNADP1T1 and VWNADP1T2 are the last VWNA settings; both default to empty, so empty or
        /// null values are not written.
        /// </summary>
        [XmlElement(ElementName = "VWNADP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWNADP1T1 { get; set; }

        [XmlElement(ElementName = "VWNADP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWNADP1T2 { get; set; }
    }
}
