/*
 * Holds part of a settings object whose public properties XmlSerializer writes to and reads from
 * XML. Each property maps to one element, grouped by the VWNA, VWOA and VWDL name prefixes. Every
 * property pairs an XmlElement attribute, which fixes the element name and XSD type, with a
 * DefaultValue attribute that the serializer compares against when writing. The properties only
 * store values: no setter checks a range or ties one property to another, so keeping related
 * values consistent is up to the code that sets them. Because the class is partial, its other
 * declarations share this object and the same XML document.
 */
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// The ElementName repeats the property name, and matching is case-sensitive. Renaming the
        /// property leaves the XML unchanged, but editing the ElementName string means elements in
        /// files already written no longer fill this property. With IsNullable false, a null string
        /// is left out instead of being written as a nil element. A value equal to the DefaultValue
        /// is also left out, so neither case produces an element.
        /// </summary>
        [XmlElement(ElementName = "VWNADP1T3", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNADP1T3 { get; set; }

        
        /// <summary>
        /// Written as XSD int text. The value 0 matches the DefaultValue and is not written. No
        /// range check happens here, so negative numbers are stored and round-trip as given.
        /// </summary>
        [XmlElement(ElementName = "VWNADP2SKIP", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWNADP2SKIP { get; set; }

        
        /// <summary>
        /// Starts a minusTol/plusTol set for X, Y, Z and RT. XSD double text uses invariant
        /// formatting, so setting 0.05 writes "0.05" regardless of the machine's culture, while 0
        /// matches the DefaultValue and produces no element.
        /// </summary>
        [XmlElement(ElementName = "VWNADP2minusTol_X", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2minusTol_X { get; set; }

       
        [XmlElement(ElementName = "VWNADP2minusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2minusTol_Y { get; set; }

        
        [XmlElement(ElementName = "VWNADP2minusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2minusTol_Z { get; set; }

        
        /// <summary>
        /// Each of the X, Y, Z and RT entries is its own property. Changing one never adjusts the
        /// others, and nothing here requires the RT value to agree with the axis values.
        /// </summary>
        [XmlElement(ElementName = "VWNADP2minusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2minusTol_RT { get; set; }

        
        /// <summary>
        /// The DefaultValue here is "_", not an empty string. A property holding "_" is left out of
        /// the XML, while one holding "" is written as an empty element. Reading a file without
        /// this element leaves the property at whatever the object held before reading, because
        /// DefaultValue does not set "_".
        /// </summary>
        [XmlElement(ElementName = "VWNADP2ERuleString", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWNADP2ERuleString { get; set; }

        
        /// <summary>
        /// The plusTol entries are stored independently of the minusTol entries above. No sign or
        /// ordering between a minusTol and plusTol pair is enforced, so both are written exactly as
        /// set.
        /// </summary>
        [XmlElement(ElementName = "VWNADP2plusTol_X", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2plusTol_X { get; set; }

        
        [XmlElement(ElementName = "VWNADP2plusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2plusTol_Y { get; set; }

        
        [XmlElement(ElementName = "VWNADP2plusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2plusTol_Z { get; set; }

        
        [XmlElement(ElementName = "VWNADP2plusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP2plusTol_RT { get; set; }

       
        /// <summary>
        /// There is one boolean per axis name used by the minusTol/plusTol entries, serialized as
        /// the XSD text true or false. Since false is the DefaultValue, only flags set to true
        /// appear in the XML. Nothing in this file links a flag to its axis values.
        /// </summary>
        [XmlElement(ElementName = "VWNADP2IsDimensionX", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNADP2IsDimensionX { get; set; }

        
        [XmlElement(ElementName = "VWNADP2IsDimensionY", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNADP2IsDimensionY { get; set; }

       
        [XmlElement(ElementName = "VWNADP2IsDimensionZ", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNADP2IsDimensionZ { get; set; }

        
        [XmlElement(ElementName = "VWNADP2IsDimensionRT", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNADP2IsDimensionRT { get; set; }

        
        /// <summary>
        /// T1, T2 and T3 are three separate free-text strings with no format check. A null or empty
        /// value is not written.
        /// </summary>
        [XmlElement(ElementName = "VWNADP2T1", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNADP2T1 { get; set; }

        
        [XmlElement(ElementName = "VWNADP2T2", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNADP2T2 { get; set; }

        
        [XmlElement(ElementName = "VWNADP2T3", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNADP2T3 { get; set; }


        
        /// <summary>
        /// This DP3 pair uses a single Distance value instead of a per-axis set. Both entries
        /// default to 0 and are written only when they differ from it.
        /// </summary>
        [XmlElement(ElementName = "VWNADP3minusTol_Distance", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP3minusTol_Distance { get; set; }

        
        [XmlElement(ElementName = "VWNADP3plusTol_Distance", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP3plusTol_Distance { get; set; }

        #region CAD Alignment

        /// <summary>
        /// This is a plain int with no enum behind it in this file, so any integer is stored and
        /// round-trips. Only the value 2 is left out on write, so a file lacking this element gives
        /// back 2 only if the object already held 2 before reading.
        /// </summary>
        [XmlElement(ElementName = "VWNAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(2)]
        public int VWNAMEASUREMENTTYPEOPTTACT { get; set; }
        
        [XmlElement(ElementName = "VWNAPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNAPOINTCLOUDNAME { get; set; }

        
        /// <summary>
        /// A diameter of exactly 2.0 matches the DefaultValue and is not written. For the value to
        /// come back as 2.0 after reading, the object must already hold 2.0, because the attribute
        /// itself assigns nothing.
        /// </summary>
        [XmlElement(ElementName = "VWNASPHEREDIAMETER", DataType = "double", IsNullable = false), DefaultValue(2.0)]
        public double VWNASPHEREDIAMETER { get; set; }

        
        /// <summary>
        /// The serializer compares against 0.007 as a double. A computed value that differs from
        /// 0.007 only in its last binary digit does not match, so it is written out even though it
        /// prints as 0.007.
        /// </summary>
        [XmlElement(ElementName = "VWNASMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007)]
        public double VWNASMOOTHINGFACTOR { get; set; }

        
        [XmlElement(ElementName = "VWNAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0)]
        public double VWNAMAXDISTBETWEENPOINTS { get; set; }

        
        [XmlElement(ElementName = "VWNAMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3)]
        public double VWNAMAXAVGDISTANCE { get; set; }

        
        /// <summary>
        /// XSD boolean. Only true is written, since false matches the DefaultValue.
        /// </summary>
        [XmlElement(ElementName = "VWNAFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNAFORCECOMPUTATION { get; set; }

        
        /// <summary>
        /// This int has no enum in this file, so its allowed values are not constrained here. The
        /// value 0 is omitted on write.
        /// </summary>
        [XmlElement(ElementName = "VWNATHICKNESSTOGGLE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWNATHICKNESSTOGGLE { get; set; }

        
        [XmlElement(ElementName = "VWNATHICKNESS", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWNATHICKNESS { get; set; }

        
        /// <summary>
        /// These double settings default to 0 and are written only when nonzero. Negative values
        /// pass through unchecked.
        /// </summary>
        [XmlElement(ElementName = "VWNASAFEDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWNASAFEDISTANCE { get; set; }

        
        [XmlElement(ElementName = "VWNAAVOIDANCEMOVE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWNAAVOIDANCEMOVE { get; set; }

        
        /// <summary>
        /// The DP1 and DP2 distance values are independent doubles. Neither is derived from the
        /// other or from the DP2 minusTol/plusTol entries.
        /// </summary>
        [XmlElement(ElementName = "VWNADP1DISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWNADP1DISTANCE { get; set; }

        
        [XmlElement(ElementName = "VWNADP2DISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWNADP2DISTANCE { get; set; }

        
        /// <summary>
        /// This string and the X, Y and Z strings below are four unrelated properties. Setting one
        /// does not fill the others, and each is omitted from the XML when null or empty.
        /// </summary>
        [XmlElement(ElementName = "VWNARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNARELATIVEMEASUREFEATURE { get; set; }

        
        [XmlElement(ElementName = "VWNARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNARELATIVEMEASUREFEATUREX { get; set; }

        
        [XmlElement(ElementName = "VWNARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNARELATIVEMEASUREFEATUREY { get; set; }

        
        [XmlElement(ElementName = "VWNARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNARELATIVEMEASUREFEATUREZ { get; set; }

        
        /// <summary>
        /// The DefaultValue is true, so only false is written. A file that lacks this element
        /// therefore relies on the value the object held before reading, which is false for a bool
        /// field unless something assigns it.
        /// </summary>
        [XmlElement(ElementName = "VWNAISMULTICLICKCOUNTER", DataType = "boolean", IsNullable = false), DefaultValue(true)]
        public bool VWNAISMULTICLICKCOUNTER { get; set; }
        
        /// <summary>
        /// This int is stored without a lower or upper bound. Only 2 is left out on write.
        /// </summary>
        [XmlElement(ElementName = "VWNAMAXIMUMMULTICLICKCOUNTER", DataType = "int", IsNullable = false), DefaultValue(2)]
        public int VWNAMAXIMUMMULTICLICKCOUNTER { get; set; }
        
        /// <summary>
        /// This is a name string that is compared with nothing in this file. A null or empty value
        /// produces no element.
        /// </summary>
        [XmlElement(ElementName = "VWNAACTIVEALIGNMENTNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWNAACTIVEALIGNMENTNAME { get; set; }
        #endregion

        /// <summary>
        /// Height and width default to 5.0 and the length below to 10.0, and each is compared
        /// against its own default when writing. Setting height to 5.0 and length to 5.0 writes
        /// only the length element.
        /// </summary>
        [XmlElement(ElementName = "VWNAHeightClipping", DataType = "double", IsNullable = false), DefaultValue(5.0)]
        public double VWNAHeightClipping { get; set; }

        [XmlElement(ElementName = "VWNAWidthClipping", DataType = "double", IsNullable = false), DefaultValue(5.0)]
        public double VWNAWidthClipping { get; set; }

        [XmlElement(ElementName = "VWNALengthClipping", DataType = "double", IsNullable = false), DefaultValue(10.0)]
        public double VWNALengthClipping { get; set; }

        [XmlElement(ElementName = "VWNAComputeActualOnMesh", DataType = "boolean", IsNullable = false), DefaultValue(true)]
        public bool VWNAComputeActualOnMesh { get; set; }

        /// <summary>
        /// This boolean is stored on its own. Nothing in this file makes it block changes to the
        /// length value above, and only false is written.
        /// </summary>
        [XmlElement(ElementName = "VWNALengthClippingLocked", DataType = "boolean", IsNullable = false), DefaultValue(true)]
        public bool VWNALengthClippingLocked { get; set; }

        /// <summary>
        /// Written as XSD int. Values are not validated, and 0 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWNAComputationStrategy", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWNAComputationStrategy { get; set; }

        [XmlElement(ElementName = "VWNAComputationDistance", DataType = "double", IsNullable = false), DefaultValue(0.0)]
        public double VWNAComputationDistance { get; set; }

        /// <summary>
        /// The element name is spelled exactly as here and matched case-sensitively, so the XML
        /// must use this spelling for the value to load.
        /// </summary>
        [XmlElement(ElementName = "VWNAGraphicalAnalisys", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNAGraphicalAnalisys { get; set; }

        /// <summary>
        /// The upper and lower DP5 values are separate doubles with no check that the upper one
        /// exceeds the lower. Each is written only when nonzero.
        /// </summary>
        [XmlElement(ElementName = "VWNADP5UpperToleranceL", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP5UpperToleranceL { get; set; }

        [XmlElement(ElementName = "VWNADP5LowerToleranceL", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWNADP5LowerToleranceL { get; set; }

        [XmlElement(ElementName = "VWNADP5IsDiminfo", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWNADP5IsDiminfo { get; set; }

        #region OPTI Alignment
        /// <summary>
        /// Begins the VWOA group, which repeats many VWNA settings under separate properties.
        /// Values set on one prefix are never copied to the other.
        /// </summary>
        [XmlElement(ElementName = "VWOASliceCADInWorkplane", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWOASliceCADInWorkplane { get; set; }

        [XmlElement(ElementName = "VWOASNAPTOGRID", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOASNAPTOGRID { get; set; }

        /// <summary>
        /// This double is stored without wrapping or range limits, so 370 stays 370 rather than
        /// being reduced to 10. It is written only when nonzero.
        /// </summary>
        [XmlElement(ElementName = "VWOASLICEROTATIONANGLE", DataType = "double", IsNullable = false), DefaultValue(0.0)]
        public double VWOASLICEROTATIONANGLE { get; set; }

        [XmlElement(ElementName = "VWOASNAPTOCUTPLANE", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOASNAPTOCUTPLANE { get; set; }

        [XmlElement(ElementName = "VWOAHorizontalOffset", DataType = "double", IsNullable = false), DefaultValue(0.0)]
        public double VWOAHorizontalOffset { get; set; }

        [XmlElement(ElementName = "VWOASINGLECLICKSELECTION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOASINGLECLICKSELECTION { get; set; }

        /// <summary>
        /// Unlike the double distances, this one is an int. Fractional values cannot be stored, and
        /// XML text such as "2.5" for this element makes deserialization throw instead of rounding.
        /// </summary>
        [XmlElement(ElementName = "VWOACADCUTOFFDISTANCE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWOACADCUTOFFDISTANCE { get; set; }
        

        
        /// <summary>
        /// This DP1 set follows the same layout as the DP2 set after it: a SKIP int, minusTol and
        /// plusTol values per axis, an ERuleString whose DefaultValue is "_", per-axis flags, and
        /// three strings.
        /// </summary>
        [XmlElement(ElementName = "VWOADP1SKIP", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWOADP1SKIP { get; set; }

        
        [XmlElement(ElementName = "VWOADP1minusTol_X", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1minusTol_X { get; set; }

        
        [XmlElement(ElementName = "VWOADP1minusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1minusTol_Y { get; set; }

        
        [XmlElement(ElementName = "VWOADP1minusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1minusTol_Z { get; set; }

        
        [XmlElement(ElementName = "VWOADP1minusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1minusTol_RT { get; set; }

        
        /// <summary>
        /// As with the other ERuleString properties, "_" is the value left out on write, while an
        /// empty string is written as an empty element.
        /// </summary>
        [XmlElement(ElementName = "VWOADP1ERuleString", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWOADP1ERuleString { get; set; }

        
        [XmlElement(ElementName = "VWOADP1plusTol_X", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1plusTol_X { get; set; }

        
        [XmlElement(ElementName = "VWOADP1plusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1plusTol_Y { get; set; }

        
        [XmlElement(ElementName = "VWOADP1plusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1plusTol_Z { get; set; }

        
        [XmlElement(ElementName = "VWOADP1plusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP1plusTol_RT { get; set; }

        
        [XmlElement(ElementName = "VWOADP1IsDimensionX", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP1IsDimensionX { get; set; }

        
        [XmlElement(ElementName = "VWOADP1IsDimensionY", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP1IsDimensionY { get; set; }

        
        [XmlElement(ElementName = "VWOADP1IsDimensionZ", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP1IsDimensionZ { get; set; }

        
        [XmlElement(ElementName = "VWOADP1IsDimensionRT", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP1IsDimensionRT { get; set; }

        
        [XmlElement(ElementName = "VWOADP1T1", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOADP1T1 { get; set; }

        
        [XmlElement(ElementName = "VWOADP1T2", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOADP1T2 { get; set; }

       
        [XmlElement(ElementName = "VWOADP1T3", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOADP1T3 { get; set; }

        
        /// <summary>
        /// The VWOA DP2 properties are distinct from the VWNA DP2 properties of the same shape.
        /// Each has its own element name, so both sets can appear in one XML document without
        /// clashing.
        /// </summary>
        [XmlElement(ElementName = "VWOADP2SKIP", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWOADP2SKIP { get; set; }

        
        [XmlElement(ElementName = "VWOADP2minusTol_X", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2minusTol_X { get; set; }

        
        [XmlElement(ElementName = "VWOADP2minusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2minusTol_Y { get; set; }
        
        [XmlElement(ElementName = "VWOADP2minusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2minusTol_Z { get; set; }

        
        [XmlElement(ElementName = "VWOADP2minusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2minusTol_RT { get; set; }

        
        [XmlElement(ElementName = "VWOADP2ERuleString", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWOADP2ERuleString { get; set; }

        
        [XmlElement(ElementName = "VWOADP2plusTol_X", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2plusTol_X { get; set; }

        
        [XmlElement(ElementName = "VWOADP2plusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2plusTol_Y { get; set; }

        
        [XmlElement(ElementName = "VWOADP2plusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2plusTol_Z { get; set; }

        
        [XmlElement(ElementName = "VWOADP2plusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP2plusTol_RT { get; set; }

        
        [XmlElement(ElementName = "VWOADP2IsDimensionX", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP2IsDimensionX { get; set; }

        
        [XmlElement(ElementName = "VWOADP2IsDimensionY", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP2IsDimensionY { get; set; }

        
        [XmlElement(ElementName = "VWOADP2IsDimensionZ", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP2IsDimensionZ { get; set; }

        
        [XmlElement(ElementName = "VWOADP2IsDimensionRT", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOADP2IsDimensionRT { get; set; }

        
        [XmlElement(ElementName = "VWOADP2T1", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOADP2T1 { get; set; }

        
        [XmlElement(ElementName = "VWOADP2T2", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOADP2T2 { get; set; }

        
        [XmlElement(ElementName = "VWOADP2T3", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOADP2T3 { get; set; }
        
        /// <summary>
        /// The DP3 pair has the same shape and defaults of 0 as the VWNA pair, written only when
        /// nonzero.
        /// </summary>
        [XmlElement(ElementName = "VWOADP3minusTol_Distance", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP3minusTol_Distance { get; set; }

        
        [XmlElement(ElementName = "VWOADP3plusTol_Distance", DataType = "double", IsNullable = false), DefaultValue(0d)]
        public double VWOADP3plusTol_Distance { get; set; }

        #region CAD Alignment

        /// <summary>
        /// The region name repeats the earlier one but is nested inside this group. Regions only
        /// fold code in the editor and have no effect on serialization or element order.
        /// </summary>
        [XmlElement(ElementName = "VWOAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(2)]
        public int VWOAMEASUREMENTTYPEOPTTACT { get; set; }

        [XmlElement(ElementName = "VWOAPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOAPOINTCLOUDNAME { get; set; }

        
        /// <summary>
        /// As in the VWNA group, the defaults are 2.0 here and 0.007 and 1.0 below, each checked by
        /// exact double comparison when writing.
        /// </summary>
        [XmlElement(ElementName = "VWOASPHEREDIAMETER", DataType = "double", IsNullable = false), DefaultValue(2.0)]
        public double VWOASPHEREDIAMETER { get; set; }

        
        [XmlElement(ElementName = "VWOASMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007)]
        public double VWOASMOOTHINGFACTOR { get; set; }

        
        [XmlElement(ElementName = "VWOAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0)]
        public double VWOAMAXDISTBETWEENPOINTS { get; set; }

        
        [XmlElement(ElementName = "VWOAMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3)]
        public double VWOAMAXAVGDISTANCE { get; set; }

        
        [XmlElement(ElementName = "VWOAFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWOAFORCECOMPUTATION { get; set; }

        
        [XmlElement(ElementName = "VWOATHICKNESSTOGGLE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWOATHICKNESSTOGGLE { get; set; }

        
        [XmlElement(ElementName = "VWOATHICKNESS", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWOATHICKNESS { get; set; }

        
        /// <summary>
        /// The element name uses this exact spelling with its own prefix, and XML matching is
        /// case-sensitive. Files must therefore contain this element name for the value to load.
        /// </summary>
        [XmlElement(ElementName = "VWQASYMMETRICAL", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWQASYMMETRICAL { get; set; }

        
        [XmlElement(ElementName = "VWOASAFEDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWOASAFEDISTANCE { get; set; }

        
        [XmlElement(ElementName = "VWOAAVOIDANCEMOVE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWOAAVOIDANCEMOVE { get; set; }

        
        [XmlElement(ElementName = "VWOADP1DISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWOADP1DISTANCE { get; set; }

        
        [XmlElement(ElementName = "VWOADP2DISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.00)]
        public double VWOADP2DISTANCE { get; set; }

        
        [XmlElement(ElementName = "VWOARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOARELATIVEMEASUREFEATURE { get; set; }

        
        [XmlElement(ElementName = "VWOARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOARELATIVEMEASUREFEATUREX { get; set; }

        
        [XmlElement(ElementName = "VWOARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOARELATIVEMEASUREFEATUREY { get; set; }

        
        [XmlElement(ElementName = "VWOARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOARELATIVEMEASUREFEATUREZ { get; set; }

        
        /// <summary>
        /// The DefaultValue is true, so only false is written, as with the VWNA counterpart.
        /// </summary>
        [XmlElement(ElementName = "VWOAISMULTICLICKCOUNTER", DataType = "boolean", IsNullable = false), DefaultValue(true)]
        public bool VWOAISMULTICLICKCOUNTER { get; set; }

        
        [XmlElement(ElementName = "VWOAMAXIMUMMULTICLICKCOUNTER", DataType = "int", IsNullable = false), DefaultValue(2)]
        public int VWOAMAXIMUMMULTICLICKCOUNTER { get; set; }

        
        [XmlElement(ElementName = "VWOAACTIVEALIGNMENTNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWOAACTIVEALIGNMENTNAME { get; set; }
        #endregion

        #endregion OPTI

        #region DML


        /// <summary>
        /// Begins the VWDL group, with defaults of 10.0 for this distance, 1 for the type and 0 for
        /// the mode. Each is omitted only when equal to its own default.
        /// </summary>
        [XmlElement(ElementName = "VWDLDmlPointsDistance", DataType = "double", IsNullable = false), DefaultValue(10.0)]
        public double VWDLDmlPointsDistance { get; set; }

        /// <summary>
        /// This property defaults to 1, whereas the same-named VWNA and VWOA properties default to
        /// 2. Each DefaultValue is per property, so the value 1 is omitted here while 2 is written.
        /// </summary>
        [XmlElement(ElementName = "VWDLMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWDLMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// Written as XSD int with no validation. A value of 0 produces no element.
        /// </summary>
        [XmlElement(ElementName = "VWDLComputationMode", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWDLComputationMode { get; set; }


        #endregion DML
    }
}
