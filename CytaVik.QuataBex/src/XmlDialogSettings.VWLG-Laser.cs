/*
 * Holds dialog settings as plain auto-properties that XmlSerializer maps one-to-one onto XML
 * elements named exactly like the properties. A VWLG block comes first. Then come repeated blocks
 * prefixed VWAA, VWCA, VWCB, VWBH, VWBA, VWHA, VWBK, VWGA, VWDG and VWDH. Every one of these later
 * blocks has the same six core members with the same defaults, plus either a sphere diameter, a
 * cylinder pair with above/below values, or a slot-distance pair. No logic runs here: values
 * change only through the setters or through deserialization. The DefaultValue attributes only
 * decide which values are left out when writing; they never give a property its starting value.
 */
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// First of four flags with the suffixes RT, X, Y and Z. The same suffixes recur in the
        /// MinusTol_, PlusTol_ and RELATIVEMEASUREFEATURE properties below. Because false is the
        /// declared default, only a true flag produces an element when the object is written. A
        /// file without the element leaves the flag at false, the starting value of a bool
        /// auto-property.
        /// </summary>
        [XmlElement(ElementName = "VWLGIsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLGIsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWLGIsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLGIsDimensionX { get; set; }

        [XmlElement(ElementName = "VWLGIsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLGIsDimensionY { get; set; }

        [XmlElement(ElementName = "VWLGIsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLGIsDimensionZ { get; set; }

        /// <summary>
        /// A value equal to 10 is not written. When a file lacks this element, reading leaves the
        /// property at whatever it held after construction, which is 0 for a double unless
        /// something assigns it. A saved 10 therefore comes back as 10 only if construction also
        /// sets 10.
        /// </summary>
        [XmlElement(ElementName = "VWLGLENGTH", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLGLENGTH { get; set; }

        /// <summary>
        /// IsNullable = false means a null string is written as no element at all, not as an
        /// xsi:nil element. Both null and exactly "M" leave the element out, and the comparison
        /// with "M" is case-sensitive. After a load without this element, the property holds its
        /// constructed value, which is null unless assigned.
        /// </summary>
        [XmlElement(ElementName = "VWLGMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWLGMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// The minus tolerances are stored as signed negative numbers, not as magnitudes. The
        /// omitted value is therefore -0.5. Entering 0.5 here would be written out and kept as a
        /// positive number.
        /// </summary>
        [XmlElement(ElementName = "VWLGMinusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLGMinusTol_RT { get; set; }

        /// <summary>
        /// Same rule as the RT minus tolerance: -0.5 is not written, and a missing element leaves
        /// the constructed value in place.
        /// </summary>
        [XmlElement(ElementName = "VWLGMinusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLGMinusTol_X { get; set; }

        [XmlElement(ElementName = "VWLGMinusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLGMinusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLGMinusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLGMinusTol_Z { get; set; }

        /// <summary>
        /// An integer whose omitted value is 1, while a fresh int auto-property starts at 0. A file
        /// saved with 1 and read into an object that nothing initialises yields 0.
        /// </summary>
        [XmlElement(ElementName = "VWLGNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLGNAMINGRULETYPE { get; set; }

        /// <summary>
        /// Zero matches the starting value of a double auto-property. Omitting it on write and
        /// finding no element on read therefore give the same result without any extra
        /// initialisation.
        /// </summary>
        [XmlElement(ElementName = "VWLGPITCH", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLGPITCH { get; set; }

        /// <summary>
        /// The plus tolerances mirror the minus ones with +0.5 as the omitted value. With both at
        /// their defaults, the pair spans 1.0 from -0.5 to +0.5. No code here checks that the minus
        /// value stays below the plus value.
        /// </summary>
        [XmlElement(ElementName = "VWLGPlusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLGPlusTol_RT { get; set; }

        /// <summary>
        /// Same rule as the RT plus tolerance: exactly 0.5 is not written.
        /// </summary>
        [XmlElement(ElementName = "VWLGPlusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLGPlusTol_X { get; set; }

        [XmlElement(ElementName = "VWLGPlusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLGPlusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLGPlusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLGPlusTol_Z { get; set; }

        /// <summary>
        /// The relative-feature strings default to "", with a plain one and X, Y and Z variants. A
        /// null value and a value equal to the default both leave the element out. On reading,
        /// either case comes back as the constructed value.
        /// </summary>
        [XmlElement(ElementName = "VWLGRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLGRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// Same omission rule as the unsuffixed feature string.
        /// </summary>
        [XmlElement(ElementName = "VWLGRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLGRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWLGRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLGRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWLGRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLGRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// An int and a double with related names are stored independently. Nothing here keeps them
        /// consistent, so code that reads the toggle must decide how to treat the double.
        /// </summary>
        [XmlElement(ElementName = "VWLGTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWLGTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// A zero default, so an unset thickness and a saved 0.0 are indistinguishable in the XML.
        /// </summary>
        [XmlElement(ElementName = "VWLGTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWLGTHICKNESS { get; set; }

        /// <summary>
        /// Only true is written; false is both the default and a bool's starting value.
        /// </summary>
        [XmlElement(ElementName = "VWLGSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLGSYMMETRICAL { get; set; }

        /// <summary>
        /// A value of exactly 9 is not written. Like VWLGLENGTH, it returns as 9 after a load only
        /// if construction assigns 9.
        /// </summary>
        [XmlElement(ElementName = "VWLGSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWLGSAFEDISTANCE { get; set; }


        /// <summary>
        /// Same handling as VWLGLENGTH: the omitted value is 10, and reading depends on the
        /// constructed value when the element is absent.
        /// </summary>
        [XmlElement(ElementName = "VWLGSHANKOFFSET", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLGSHANKOFFSET { get; set; }

        /// <summary>
        /// Only true produces an element.
        /// </summary>
        [XmlElement(ElementName = "VWLGSkip", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLGSkip { get; set; }

        /// <summary>
        /// Stored as a raw double with no range check or unit conversion. 140 is simply the value
        /// left out on write.
        /// </summary>
        [XmlElement(ElementName = "VWLGSPANANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(140)]
        public double VWLGSPANANGLE { get; set; }

        /// <summary>
        /// Stored as a raw double with no range check. The omitted value 70 is half the 140 span
        /// default, but nothing here ties the two together.
        /// </summary>
        [XmlElement(ElementName = "VWLGSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(70)]
        public double VWLGSTARTANGLE { get; set; }

        /// <summary>
        /// A zero default, so it agrees with a fresh double auto-property.
        /// </summary>
        [XmlElement(ElementName = "VWLGTHEODIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLGTHEODIAMETER { get; set; }

        /// <summary>
        /// A value of exactly 1 is not written.
        /// </summary>
        [XmlElement(ElementName = "VWLGTOPCLEARANCEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWLGTOPCLEARANCEDISTANCE { get; set; }

        /// <summary>
        /// The default is negative. A stored -2 is omitted, while +2 is written and kept with its
        /// sign.
        /// </summary>
        [XmlElement(ElementName = "VWLGTOPPLANESPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(-2)]
        public double VWLGTOPPLANESPACER { get; set; }


        /// <summary>
        /// Start of the VWAA block. Its six core members, point-cloud name, smoothing factor, max
        /// distance between points, max average distance, force flag and MEASUREMENTTYPEOPTTACT,
        /// recur with identical defaults in every later block. Only the prefix in the property and
        /// element names keeps them apart. Changing an ElementName makes older files unreadable for
        /// that value: the old element is no longer matched, and the property keeps its constructed
        /// value.
        /// </summary>
        [XmlElement(ElementName = "VWAAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWAAPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// The sphere-diameter variant, with an omitted value of 2.0. It also appears in the VWBH,
        /// VWBA and VWBK blocks.
        /// </summary>
        [XmlElement(ElementName = "VWAASPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWAASPHEREDIAMETER { get; set; }

        /// <summary>
        /// The default comparison is exact. A smoothing factor computed to something merely close
        /// to 0.007 is still written out.
        /// </summary>
        [XmlElement(ElementName = "VWAASMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWAASMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// Exactly 1.0 is omitted. This and the next property are independent doubles, and nothing
        /// here checks their relative size.
        /// </summary>
        [XmlElement(ElementName = "VWAAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWAAMAXDISTBETWEENPOINTS { get; set; }

        /// <summary>
        /// Exactly 0.3 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWAAMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWAAMAXAVGDISTANCE { get; set; } 

        /// <summary>
        /// Only true is written.
        /// </summary>
        [XmlElement(ElementName = "VWAAFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWAAFORCECOMPUTATION { get; set; }

        /// <summary>
        /// An integer whose omitted value is 1, while an int auto-property starts at 0. The same
        /// mismatch holds for every MEASUREMENTTYPEOPTTACT below.
        /// </summary>
        [XmlElement(ElementName = "VWAAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWAAMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Start of the VWCA block: the six core members plus CYLINDER1, CYLINDER2, FROMABOVE and
        /// FROMBELOW. VWCB, VWHA and VWGA repeat this shape with the same defaults.
        /// </summary>
        [XmlElement(ElementName = "VWCAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCAPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWCASMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWCASMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWCAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWCAMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWCAMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCAMAXAVGDISTANCE { get; set; }
 
        [XmlElement(ElementName = "VWCAFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCAFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWCAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCAMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// The two cylinder values default to 3.0 and 5.0. Each is compared with its own default on
        /// write, so changing only one writes only that one.
        /// </summary>
        [XmlElement(ElementName = "VWCACYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.0)]
        public double VWCACYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWCACYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWCACYLINDER2 { get; set; }

        /// <summary>
        /// The above and below values each default to 0.1 and are omitted only when exactly equal
        /// to it.
        /// </summary>
        [XmlElement(ElementName = "VWCAFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWCAFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWCAFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWCAFROMBELOW { get; set; }

        /// <summary>
        /// Start of the VWCB block, identical in shape and defaults to VWCA. Copying members
        /// between the two blocks must change both the property name and the ElementName, or two
        /// members would claim one element.
        /// </summary>
        [XmlElement(ElementName = "VWCBPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCBPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWCBSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWCBSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWCBMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWCBMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWCBMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCBMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWCBFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCBFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWCBMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCBMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Same cylinder defaults as VWCA: 3.0, and 5.0 for the second.
        /// </summary>
        [XmlElement(ElementName = "VWCBCYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.0)]
        public double VWCBCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWCBCYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWCBCYLINDER2 { get; set; }

        /// <summary>
        /// 0.1 above and below, as in VWCA.
        /// </summary>
        [XmlElement(ElementName = "VWCBFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWCBFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWCBFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWCBFROMBELOW { get; set; }

        /// <summary>
        /// Start of the VWBH block: the six core members plus a sphere diameter defaulting to 2.0,
        /// the same shape as VWAA.
        /// </summary>
        [XmlElement(ElementName = "VWBHPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBHPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWBHSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBHSPHEREDIAMETER { get; set; }

        [XmlElement(ElementName = "VWBHSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBHSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWBHMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBHMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWBHMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBHMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWBHFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBHFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWBHMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBHMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Start of the VWBA block, the same sphere-variant shape and defaults as VWAA and VWBH.
        /// </summary>
        [XmlElement(ElementName = "VWBAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBAPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWBASPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBASPHEREDIAMETER { get; set; }

        [XmlElement(ElementName = "VWBASMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBASMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWBAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBAMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWBAMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBAMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWBAFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBAFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWBAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBAMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Start of the VWHA block, the cylinder variant with the same defaults as VWCA.
        /// </summary>
        [XmlElement(ElementName = "VWHAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWHAPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWHASMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWHASMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWHAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWHAMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWHAMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWHAMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWHAFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWHAFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWHAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWHAMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Cylinder defaults 3.0 and 5.0, compared exactly on write.
        /// </summary>
        [XmlElement(ElementName = "VWHACYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.0)]
        public double VWHACYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWHACYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWHACYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWHAFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWHAFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWHAFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWHAFROMBELOW { get; set; }

        /// <summary>
        /// Start of the VWBK block, the sphere variant again with a 2.0 diameter default.
        /// </summary>
        [XmlElement(ElementName = "VWBKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBKPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWBKSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBKSPHEREDIAMETER { get; set; }

        [XmlElement(ElementName = "VWBKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBKSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWBKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBKMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWBKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBKMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWBKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBKFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWBKMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBKMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Start of the VWGA block, the cylinder variant with the same defaults as VWCA.
        /// </summary>
        [XmlElement(ElementName = "VWGAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWGAPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWGASMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWGASMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWGAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWGAMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWGAMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWGAMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWGAFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWGAFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWGAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWGAMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Cylinder defaults 3.0 and 5.0.
        /// </summary>
        [XmlElement(ElementName = "VWGACYLINDER1", DataType = "double", IsNullable = false)]
        [DefaultValue(3.0)]
        public double VWGACYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWGACYLINDER2", DataType = "double", IsNullable = false)]
        [DefaultValue(5.0)]
        public double VWGACYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWGAFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWGAFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWGAFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWGAFROMBELOW { get; set; }

        /// <summary>
        /// Start of the VWDG block: the six core members plus SLOTDISTANCE1, SLOTDISTANCE2,
        /// FROMABOVE and FROMBELOW.
        /// </summary>
        [XmlElement(ElementName = "VWDGPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWDGPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWDGSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWDGSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWDGMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWDGMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWDGMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWDGMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWDGFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWDGFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWDGMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWDGMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Slot distances default to 6.0 and 10.0 and are separate doubles. Nothing here requires
        /// the second to exceed the first.
        /// </summary>
        [XmlElement(ElementName = "VWDGSLOTDISTANCE1", DataType = "double", IsNullable = false)]
        [DefaultValue(6.0)]
        public double VWDGSLOTDISTANCE1 { get; set; }

        [XmlElement(ElementName = "VWDGSLOTDISTANCE2", DataType = "double", IsNullable = false)]
        [DefaultValue(10.0)]
        public double VWDGSLOTDISTANCE2 { get; set; }

        /// <summary>
        /// 0.1 above and below, omitted only on an exact match.
        /// </summary>
        [XmlElement(ElementName = "VWDGFROMABOVE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWDGFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWDGFROMBELOW", DataType = "double", IsNullable = false)]
        [DefaultValue(0.1)]
        public double VWDGFROMBELOW { get; set; }

        /// <summary>
        /// Start of the VWDH block: the six core members plus two slot distances. Unlike VWDG, this
        /// block has no FROMABOVE or FROMBELOW properties, so code treating the two blocks alike
        /// cannot read those values here.
        /// </summary>
        [XmlElement(ElementName = "VWDHPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWDHPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWDHSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWDHSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWDHMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWDHMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWDHMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWDHMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWDHFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWDHFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWDHMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWDHMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Same slot defaults as VWDG: 6.0, and 10.0 for the second. A value is omitted only when
        /// it matches exactly.
        /// </summary>
        [XmlElement(ElementName = "VWDHSLOTDISTANCE1", DataType = "double", IsNullable = false)]
        [DefaultValue(6.0)]
        public double VWDHSLOTDISTANCE1 { get; set; }

        [XmlElement(ElementName = "VWDHSLOTDISTANCE2", DataType = "double", IsNullable = false)]
        [DefaultValue(10.0)]
        public double VWDHSLOTDISTANCE2 { get; set; }
    }
}
