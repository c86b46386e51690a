/*
 * Holds persisted dialog settings as plain auto-properties that XmlSerializer reads and writes as
 * child elements of the enclosing settings object. Every property carries an XmlElement attribute,
 * which fixes the element name and XML Schema type, and a DefaultValue attribute. When writing,
 * the serializer leaves out any element whose value equals its DefaultValue. When reading, a
 * missing element leaves the property at whatever the instance already held, because the
 * serializer does not assign the DefaultValue. The VWMB and VWMC groups mirror each other in their
 * general, DP1, DP2, DP3 and ProbeAlignment blocks. The remaining blocks exist only under VWMB,
 * and VWMCSliceCADInWorkplane exists only under VWMC.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        #region VWMB 

        /// <summary>
        /// The serializer compares the value with DefaultValue(false), so false is omitted from the
        /// output and only true is written. A file that lacks the element then reads back as the
        /// bool's initial value.
        /// </summary>
        [XmlElement(ElementName = "VWMBSNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBSNAPTOGRID { get; set; }

        /// <summary>
        /// Because DataType is "double", the serializer formats the value through XmlConvert
        /// instead of the current culture. 12.5 is therefore always written as "12.5", never
        /// "12,5", and files move between machines with different regional settings.
        /// </summary>
        [XmlElement(ElementName = "VWMBSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBSLICEROTATIONANGLE { get; set; }

        /// <summary>
        /// Boolean schema text is written as "true" or "false". On reading, "1" and "0" are
        /// accepted as well, and any other text makes Deserialize throw InvalidOperationException.
        /// </summary>
        [XmlElement(ElementName = "VWMBSNAPTOCUTPLANE", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBSNAPTOCUTPLANE { get; set; }

        /// <summary>
        /// Nothing checks the range. A negative offset or NaN is stored and written as given, for
        /// example "NaN" for double.NaN.
        /// </summary>
        [XmlElement(ElementName = "VWMBHorizontalOffset", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBHorizontalOffset { get; set; }
        
        /// <summary>
        /// Like the other bool flags in this block, it is written only when set to true.
        /// </summary>
        [XmlElement(ElementName = "VWMBSINGLECLICKSELECTION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBSINGLECLICKSELECTION { get; set; }

        /// <summary>
        /// Read as a 32-bit int, so a file containing a value above 2147483647 fails to deserialize
        /// with InvalidOperationException instead of being clamped.
        /// </summary>
        [XmlElement(ElementName = "VWMBCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMBCADCUTOFFDISTANCE { get; set; }
        #endregion

        #region DP1 VWMB
        /// <summary>
        /// Like every int here, a value of 0 equals the default and is left out of the file. A
        /// reader therefore cannot tell a stored 0 from a missing element.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMBDP1SKIP { get; set; }

        /// <summary>
        /// The minus and plus tolerances for each axis are separate doubles. Nothing here requires
        /// a sign or an order between them, so minusTol_X = 0.2 with plusTol_X = 0.1 is stored as
        /// given.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWMBDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMBDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMBDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1minusTol_RT { get; set; }

        /// <summary>
        /// The default is "_" rather than empty, so only "_" is omitted. An empty string differs
        /// from "_" and is written as an empty element. A null string is not written at all,
        /// because the element is not nillable.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMBDP1ERuleString { get; set; }

        /// <summary>
        /// This is the counterpart of VWMBDP1minusTol_X. Its element name must stay paired with
        /// that one's naming so that saved files keep mapping both values.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWMBDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMBDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMBDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1plusTol_RT { get; set; }

        /// <summary>
        /// The four IsDimension flags are independent booleans. Any combination, including all true
        /// or all false, can be stored, and no code here enforces a single choice.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWMBDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWMBDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP1IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWMBDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP1IsDimensionRT { get; set; }

        /// <summary>
        /// Both null and "" are left out of the output: "" because it equals the default, and null
        /// because a non-nillable element is skipped. After a round trip the property therefore
        /// holds its pre-read value, not necessarily "".
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBDP1T1 { get; set; }

        [XmlElement(ElementName = "VWMBDP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBDP1T2 { get; set; }

        [XmlElement(ElementName = "VWMBDP1T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBDP1T3 { get; set; }
        #endregion

        #region DP2 VWMB
        /// <summary>
        /// The DP2 block repeats the DP1 element set with DP2 in each name. Each property binds to
        /// its own element, so editing one block's attributes has no effect on the other.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP2SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMBDP2SKIP { get; set; }

        [XmlElement(ElementName = "VWMBDP2minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2minusTol_X { get; set; }

        [XmlElement(ElementName = "VWMBDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMBDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMBDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2minusTol_RT { get; set; }

        /// <summary>
        /// Same "_" default rule as VWMBDP1ERuleString: "_" is omitted, "" is written as an empty
        /// element, and null is skipped.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP2ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMBDP2ERuleString { get; set; }

        [XmlElement(ElementName = "VWMBDP2plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2plusTol_X { get; set; }

        [XmlElement(ElementName = "VWMBDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMBDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMBDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2plusTol_RT { get; set; }

        /// <summary>
        /// These flags are stored separately from the DP1 flags, so DP1 and DP2 can select
        /// different axes.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP2IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWMBDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP2IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWMBDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP2IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWMBDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP2IsDimensionRT { get; set; }

        /// <summary>
        /// The three DP2 strings follow the same null and empty omission rules as the DP1 T
        /// strings.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBDP2T1 { get; set; }

        [XmlElement(ElementName = "VWMBDP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBDP2T2 { get; set; }

        [XmlElement(ElementName = "VWMBDP2T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBDP2T3 { get; set; }
        #endregion

        #region DP3 VWMB
        /// <summary>
        /// DP3 keeps only a single distance tolerance pair and no per-axis values or flags.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP3minusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP3minusTol_Distance { get; set; }

        [XmlElement(ElementName = "VWMBDP3plusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP3plusTol_Distance { get; set; }
        #endregion

        #region ProbeAlignment VWMB
        /// <summary>
        /// The default of 2 means a stored 2 is omitted. If a file without this element is read
        /// into a fresh instance that nothing has initialized, the result is 0, not 2, because
        /// DefaultValue does not set the property.
        /// </summary>
        [XmlElement(ElementName = "VWMBMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMBMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// A non-nillable string, so an empty or null name produces no element in the output.
        /// </summary>
        [XmlElement(ElementName = "VWMBPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// Worked example: setting 2.0 writes nothing, while 2.5 writes "2.5". Reading the first
        /// file back yields the instance's prior value, which is 0 for an auto-property with
        /// nothing assigned.
        /// </summary>
        [XmlElement(ElementName = "VWMBSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWMBSPHEREDIAMETER { get; set; }

        /// <summary>
        /// The attribute holds the double literal 0.007. Only a value exactly equal to it after
        /// binary rounding is treated as the default and left out, so 0.0070000001 is written.
        /// </summary>
        [XmlElement(ElementName = "VWMBSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWMBSMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// The default is 1, so 1.0 is omitted. Zero or negative values are not rejected here.
        /// </summary>
        [XmlElement(ElementName = "VWMBMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1d)]
        public double VWMBMAXDISTBETWEENPOINTS { get; set; }
        #endregion

        #region AvoidanceSetup VWMB
        /// <summary>
        /// Equality with 0.3 is exact double comparison, so a value computed as 0.1 + 0.2 is not
        /// equal to 0.3 and is still written.
        /// </summary>
        [XmlElement(ElementName = "VWMBMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWMBMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// Written only when true, like the other flags.
        /// </summary>
        [XmlElement(ElementName = "VWMBFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBFORCECOMPUTATION { get; set; }

        /// <summary>
        /// Although it sits beside a boolean, this value is a full int. Any Int32, not just 0 and
        /// 1, is accepted and saved.
        /// </summary>
        [XmlElement(ElementName = "VWMBTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMBTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// Stored independently of VWMBTHICKNESSTOGGLE. Nothing here ties the two together or
        /// clears one when the other changes.
        /// </summary>
        [XmlElement(ElementName = "VWMBTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWMBSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBSAFEDISTANCE { get; set; }

        /// <summary>
        /// Any int is stored. A value of 0 matches the default and is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWMBAVOIDANCEMOVE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMBAVOIDANCEMOVE { get; set; }
        #endregion

        #region SphereRadius VWMB
        /// <summary>
        /// This is a separate setting from the DP1 tolerances above, with its own element name, so
        /// changing one leaves the other untouched.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP1DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP1DISTANCE { get; set; }

        [XmlElement(ElementName = "VWMBDP2DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP2DISTANCE { get; set; }
        #endregion

        #region RelatiiveMeasurements VWMB

        /// <summary>
        /// The feature name and its X, Y and Z companions are four free strings. None is required,
        /// and each empty or null one is left out of the file on its own.
        /// </summary>
        [XmlElement(ElementName = "VWMBRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWMBRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWMBRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWMBRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBRELATIVEMEASUREFEATUREZ { get; set; }
        #endregion

        #region MultiClickCounter VWMB
        /// <summary>
        /// The default is true here, so only false is written out. A file missing the element
        /// leaves the property at its pre-read value, which is false for a bool that nothing
        /// initializes, the opposite of the declared default.
        /// </summary>
        [XmlElement(ElementName = "VWMBISMULTICLICKCOUNTER", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMBISMULTICLICKCOUNTER { get; set; }

        /// <summary>
        /// Nothing enforces a relation with VWMBISMULTICLICKCOUNTER. The count is kept even while
        /// the flag is false, and 2 is omitted as the default.
        /// </summary>
        [XmlElement(ElementName = "VWMBMAXIMUMMULTICLICKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMBMAXIMUMMULTICLICKCOUNTER { get; set; }
        #endregion

        #region AlignmentDialog VWMB

        /// <summary>
        /// Omitted when empty or null, under the same rules as the other strings.
        /// </summary>
        [XmlElement(ElementName = "VWMBACTIVEALIGNMENTNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMBACTIVEALIGNMENTNAME { get; set; }

        /// <summary>
        /// Values of 5 for height and width and 10 for length are the defaults. Such values are
        /// omitted on write, while any other value, including 0, is written.
        /// </summary>
        [XmlElement(ElementName = "VWMBHeightClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(5d)]
        public double VWMBHeightClipping { get; set; }

        [XmlElement(ElementName = "VWMBWidthClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(5d)]
        public double VWMBWidthClipping { get; set; }

        [XmlElement(ElementName = "VWMBLengthClipping", DataType = "double", IsNullable = false)]
        [DefaultValue(10d)]
        public double VWMBLengthClipping { get; set; }

        /// <summary>
        /// Written only when false, because the declared default is true.
        /// </summary>
        [XmlElement(ElementName = "VWMBComputeActualOnMesh", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMBComputeActualOnMesh { get; set; }

        /// <summary>
        /// Also defaults to true, so a stored true is omitted and only false appears in the file.
        /// </summary>
        [XmlElement(ElementName = "VWMBLengthClippingLocked", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMBLengthClippingLocked { get; set; }

        /// <summary>
        /// The element name repeats the property name's spelling exactly. Saved files depend on
        /// that exact text, not on the C# identifier.
        /// </summary>
        [XmlElement(ElementName = "VWMBGraphicalAnalisys", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBGraphicalAnalisys { get; set; }
        #endregion

        #region DP5 VWMB
        /// <summary>
        /// The upper and lower values are independent doubles, and no ordering between them is
        /// checked.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP5UpperToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP5UpperToleranceL { get; set; }

        [XmlElement(ElementName = "VWMBDP5LowerToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMBDP5LowerToleranceL { get; set; }

        /// <summary>
        /// Written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWMBDP5IsDiminfo", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMBDP5IsDiminfo { get; set; }
        #endregion

        #region VWMC

        /// <summary>
        /// Present only in the VWMC group, with no VWMB counterpart. Any int is stored, and 0 is
        /// omitted as the default.
        /// </summary>
        [XmlElement(ElementName = "VWMCSliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMCSliceCADInWorkplane { get; set; }

        /// <summary>
        /// From here the VWMC properties mirror the VWMB general block element for element, with
        /// VWMC replacing VWMB in each name.
        /// </summary>
        [XmlElement(ElementName = "VWMCSNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCSNAPTOGRID { get; set; }

        [XmlElement(ElementName = "VWMCSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCSLICEROTATIONANGLE { get; set; }

        [XmlElement(ElementName = "VWMCSNAPTOCUTPLANE", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCSNAPTOCUTPLANE { get; set; }

        /// <summary>
        /// The serializer matches this ElementName text exactly, character for character, when
        /// reading. Renaming the C# property does not change which element it binds to, but editing
        /// the string does.
        /// </summary>
        [XmlElement(ElementName = "VWMCHorizontalOffset ", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCHorizontalOffset { get; set; }

        [XmlElement(ElementName = "VWMCSINGLECLICKSELECTION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCSINGLECLICKSELECTION { get; set; }

        /// <summary>
        /// Read as Int32, so out-of-range text fails the whole deserialization, as with
        /// VWMBCADCUTOFFDISTANCE.
        /// </summary>
        [XmlElement(ElementName = "VWMCCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMCCADCUTOFFDISTANCE { get; set; }
        #endregion

        #region DP1 VWMC
        /// <summary>
        /// The VWMC DP1 block repeats the VWMB DP1 set with VWMC in each element name, so the two
        /// groups never share stored values.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP1SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMCDP1SKIP { get; set; }

        [XmlElement(ElementName = "VWMCDP1minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWMCDP1minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMCDP1minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMCDP1minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1minusTol_RT { get; set; }

        /// <summary>
        /// The default is "_", with the same behaviour as the VWMB rule strings: "_" is omitted, ""
        /// is written, and null is skipped.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP1ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMCDP1ERuleString { get; set; }

        [XmlElement(ElementName = "VWMCDP1plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWMCDP1plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMCDP1plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMCDP1plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP1plusTol_RT { get; set; }

        /// <summary>
        /// Four independent flags, as under VWMB. Each is written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWMCDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWMCDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP1IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWMCDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP1IsDimensionRT { get; set; }

        /// <summary>
        /// Null and empty strings are both omitted, so they read back as the pre-read value.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCDP1T1 { get; set; }

        [XmlElement(ElementName = "VWMCDP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCDP1T2 { get; set; }

        [XmlElement(ElementName = "VWMCDP1T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCDP1T3 { get; set; }
        #endregion

        #region DP2 VWMC
        /// <summary>
        /// The VWMC DP2 block has the same element set as the VWMC DP1 block, but with DP2 names.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP2SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMCDP2SKIP { get; set; }

        [XmlElement(ElementName = "VWMCDP2minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2minusTol_X { get; set; }

        [XmlElement(ElementName = "VWMCDP2minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMCDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMCDP2minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2minusTol_RT { get; set; }

        /// <summary>
        /// Same "_" default rule as the other ERuleString properties.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP2ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMCDP2ERuleString { get; set; }

        [XmlElement(ElementName = "VWMCDP2plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2plusTol_X { get; set; }

        [XmlElement(ElementName = "VWMCDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWMCDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWMCDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP2plusTol_RT { get; set; }

        /// <summary>
        /// These are stored separately from the VWMC DP1 flags, so each block keeps its own axis
        /// selection.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP2IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWMCDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP2IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWMCDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP2IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWMCDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMCDP2IsDimensionRT { get; set; }

        /// <summary>
        /// These follow the same omission rules as the other T strings.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCDP2T1 { get; set; }

        [XmlElement(ElementName = "VWMCDP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCDP2T2 { get; set; }

        [XmlElement(ElementName = "VWMCDP2T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCDP2T3 { get; set; }
        #endregion

        #region DP3 VWMC
        /// <summary>
        /// As under VWMB, DP3 keeps only a distance tolerance pair.
        /// </summary>
        [XmlElement(ElementName = "VWMCDP3minusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP3minusTol_Distance { get; set; }

        [XmlElement(ElementName = "VWMCDP3plusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0d)]
        public double VWMCDP3plusTol_Distance { get; set; }
        #endregion

        #region ProbeAlignment VWMC
        /// <summary>
        /// A default of 2 means a stored 2 is omitted. A missing element does not restore 2 on
        /// read.
        /// </summary>
        [XmlElement(ElementName = "VWMCMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMCMEASUREMENTTYPEOPTTACT { get; set; }

        [XmlElement(ElementName = "VWMCPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMCPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// 2.0 is omitted on write. A missing element leaves the instance's existing value in
        /// place.
        /// </summary>
        [XmlElement(ElementName = "VWMCSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWMCSPHEREDIAMETER { get; set; }

        /// <summary>
        /// Exact comparison with the double literal 0.007 decides whether the element is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWMCSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWMCSMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// The default is 1, so 1.0 is not written. No lower bound is enforced, so 0 or negative
        /// distances are saved as given.
        /// </summary>
        [XmlElement(ElementName = "VWMCMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1d)]
        public double VWMCMAXDISTBETWEENPOINTS { get; set; }
        #endregion
    }
}
