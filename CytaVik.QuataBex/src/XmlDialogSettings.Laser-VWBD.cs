/*
 * Declares part of XmlDialogSettings as a flat set of public read-write properties that
 * XmlSerializer maps one-to-one onto child elements of the same names, so the dialog values
 * round-trip through an XML document without any logic in this file. The properties fall into
 * prefixed groups (VWDH, VWIG, VWIH, VWEG, VWLD, VWLC, VWBF, VWBD), and most groups repeat the
 * same parameter pattern under their own element names. Each DefaultValue attribute tells the
 * serializer to leave out an element whose current value equals it. It does not assign that value,
 * so the property starts at 0, false or null until other code sets it. On load, elements are
 * matched by ElementName and converted by their DataType, and an element absent from the file
 * leaves the property untouched.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        /// <summary>
        /// VWDH holds only the above/below pair, unlike the VWIG, VWIH and VWEG groups that follow.
        /// Both default to 0.1, so a value of exactly 0.1 is not written, and a file without the
        /// element keeps whatever the property held before loading.
        /// </summary>
        [XmlElement(ElementName = "VWDHFROMABOVE", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWDHFROMABOVE { get; set; }

        /// <summary>
        /// Follows the same rule as VWDHFROMABOVE. The two are separate elements, so changing one
        /// never changes the other.
        /// </summary>
        [XmlElement(ElementName = "VWDHFROMBELOW", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWDHFROMBELOW { get; set; }

        /// <summary>
        /// Because IsNullable is false, XmlSerializer writes no element when this string is null.
        /// It also writes none for an empty string, which equals the "" default. In both cases
        /// loading restores the property's prior value, not "".
        /// </summary>
        [XmlElement(ElementName = "VWIGPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWIGPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// This is the first of the VWIG fitting parameters. The 0.007 default is compared as a
        /// double, so a value such as 0.0070000001 differs from it and is written out.
        /// </summary>
        [XmlElement(ElementName = "VWIGSMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007d)]
        public double VWIGSMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// The value is parsed as culture-invariant xs:double text on load. A file holding a comma
        /// decimal separator, such as "1,5", fails to deserialize rather than being read as 1.5.
        /// </summary>
        [XmlElement(ElementName = "VWIGMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0d)]
        public double VWIGMAXDISTBETWEENPOINTS { get; set; }

        /// <summary>
        /// The default 0.3 is below the 1.0 of VWIGMAXDISTBETWEENPOINTS. Nothing in this class
        /// keeps any ordering between the two, so code relying on one has to check it.
        /// </summary>
        [XmlElement(ElementName = "VWIGMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3d)]
        public double VWIGMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// The value is written as xs:boolean text "true", and false is omitted because it matches
        /// the default. On load, "1" and "0" are also accepted, while text such as "True" or "yes"
        /// makes deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "VWIGFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWIGFORCECOMPUTATION { get; set; }

        /// <summary>
        /// Stored as xs:int, so the file must hold a whole number in the 32-bit range. A fractional
        /// or larger value makes loading throw. The default is 1, not 0, so 0 is written explicitly
        /// while 1 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWIGMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWIGMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// The VWIG, VWIH and VWEG groups each carry this slot pair with the same 6.0 and 10.0
        /// defaults. The VWLD and VWLC groups carry a cylinder pair instead.
        /// </summary>
        [XmlElement(ElementName = "VWIGSLOTDISTANCE1", DataType = "double", IsNullable = false), DefaultValue(6.0d)]
        public double VWIGSLOTDISTANCE1 { get; set; }

        /// <summary>
        /// Only values other than 10.0 produce this element. A value of 6.0 here is written,
        /// because it matches the other slot's default, not this one's.
        /// </summary>
        [XmlElement(ElementName = "VWIGSLOTDISTANCE2", DataType = "double", IsNullable = false), DefaultValue(10.0d)]
        public double VWIGSLOTDISTANCE2 { get; set; }

        /// <summary>
        /// Defaults to 0.1, like the VWDH pair. The above and below values of this group are
        /// independent elements with no check between them.
        /// </summary>
        [XmlElement(ElementName = "VWIGFROMABOVE", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWIGFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWIGFROMBELOW", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWIGFROMBELOW { get; set; }

        /// <summary>
        /// The VWIH block repeats the VWIG block member for member with identical defaults. Its
        /// element names are its own, so data saved for one group is never read into the other.
        /// </summary>
        [XmlElement(ElementName = "VWIHPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWIHPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWIHSMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007d)]
        public double VWIHSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWIHMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0d)]
        public double VWIHMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWIHMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3d)]
        public double VWIHMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWIHFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWIHFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWIHMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWIHMEASUREMENTTYPEOPTTACT { get; set; }

        [XmlElement(ElementName = "VWIHSLOTDISTANCE1", DataType = "double", IsNullable = false), DefaultValue(6.0d)]
        public double VWIHSLOTDISTANCE1 { get; set; }

        [XmlElement(ElementName = "VWIHSLOTDISTANCE2", DataType = "double", IsNullable = false), DefaultValue(10.0d)]
        public double VWIHSLOTDISTANCE2 { get; set; }

        [XmlElement(ElementName = "VWIHFROMABOVE", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWIHFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWIHFROMBELOW", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWIHFROMBELOW { get; set; }

        /// <summary>
        /// VWEG is a third copy of the same parameter set. A new parameter added to these groups
        /// needs its own property and element name in every group that should carry it.
        /// </summary>
        [XmlElement(ElementName = "VWEGPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWEGPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWEGSMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007d)]
        public double VWEGSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWEGMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0d)]
        public double VWEGMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWEGMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3d)]
        public double VWEGMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWEGFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWEGFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWEGMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWEGMEASUREMENTTYPEOPTTACT { get; set; }

        [XmlElement(ElementName = "VWEGSLOTDISTANCE1", DataType = "double", IsNullable = false), DefaultValue(6.0d)]
        public double VWEGSLOTDISTANCE1 { get; set; }

        [XmlElement(ElementName = "VWEGSLOTDISTANCE2", DataType = "double", IsNullable = false), DefaultValue(10.0d)]
        public double VWEGSLOTDISTANCE2 { get; set; }

        [XmlElement(ElementName = "VWEGFROMABOVE", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWEGFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWEGFROMBELOW", DataType = "double", IsNullable = false), DefaultValue(0.1d)]
        public double VWEGFROMBELOW { get; set; }

        /// <summary>
        /// VWLD and VWLC share the smoothing, distance, force and type parameters with the earlier
        /// groups, but replace the slot pair with a cylinder pair.
        /// </summary>
        [XmlElement(ElementName = "VWLDPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWLDPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWLDSMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007d)]
        public double VWLDSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWLDMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0d)]
        public double VWLDMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWLDMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3d)]
        public double VWLDMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLDFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWLDFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWLDMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWLDMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// The first and second cylinder values default to 3.0 and 5.0. As with every double here,
        /// saving the default value makes the element disappear from the file.
        /// </summary>
        [XmlElement(ElementName = "VWLDCYLINDER1", DataType = "double", IsNullable = false), DefaultValue(3.0d)]
        public double VWLDCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWLDCYLINDER2", DataType = "double", IsNullable = false), DefaultValue(5.0d)]
        public double VWLDCYLINDER2 { get; set; }

        /// <summary>
        /// The VWLD and VWLC above/below values default to 2.0 rather than the 0.1 used by VWDH,
        /// VWIG, VWIH and VWEG. Copying 0.1 into this group therefore gets written, while copying
        /// 2.0 does not.
        /// </summary>
        [XmlElement(ElementName = "VWLDFROMABOVE", DataType = "double", IsNullable = false), DefaultValue(2.0d)]
        public double VWLDFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWLDFROMBELOW", DataType = "double", IsNullable = false), DefaultValue(2.0d)]
        public double VWLDFROMBELOW { get; set; }

        /// <summary>
        /// VWLC mirrors VWLD exactly, defaults included, under its own element names.
        /// </summary>
        [XmlElement(ElementName = "VWLCPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWLCPOINTCLOUDNAME { get; set; }

        [XmlElement(ElementName = "VWLCSMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007d)]
        public double VWLCSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWLCMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0d)]
        public double VWLCMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWLCMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3d)]
        public double VWLCMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLCFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWLCFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWLCMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWLCMEASUREMENTTYPEOPTTACT { get; set; }

        [XmlElement(ElementName = "VWLCCYLINDER1", DataType = "double", IsNullable = false), DefaultValue(3.0d)]
        public double VWLCCYLINDER1 { get; set; }

        [XmlElement(ElementName = "VWLCCYLINDER2", DataType = "double", IsNullable = false), DefaultValue(5.0d)]
        public double VWLCCYLINDER2 { get; set; }

        [XmlElement(ElementName = "VWLCFROMABOVE", DataType = "double", IsNullable = false), DefaultValue(2.0d)]
        public double VWLCFROMABOVE { get; set; }

        [XmlElement(ElementName = "VWLCFROMBELOW", DataType = "double", IsNullable = false), DefaultValue(2.0d)]
        public double VWLCFROMBELOW { get; set; }

        /// <summary>
        /// VWBF keeps the common parameter set but has no slot or cylinder pair and no above/below
        /// values. Its extra member is the sphere diameter.
        /// </summary>
        [XmlElement(ElementName = "VWBFPOINTCLOUDNAME", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWBFPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// Defaults to 2.0. Nothing here restricts the sign or range, so zero or negative values
        /// are stored and reloaded as given.
        /// </summary>
        [XmlElement(ElementName = "VWBFSPHEREDIAMETER", DataType = "double", IsNullable = false), DefaultValue(2.0d)]
        public double VWBFSPHEREDIAMETER { get; set; }

        [XmlElement(ElementName = "VWBFSMOOTHINGFACTOR", DataType = "double", IsNullable = false), DefaultValue(0.007d)]
        public double VWBFSMOOTHINGFACTOR { get; set; }

        [XmlElement(ElementName = "VWBFMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false), DefaultValue(1.0d)]
        public double VWBFMAXDISTBETWEENPOINTS { get; set; }

        [XmlElement(ElementName = "VWBFMAXAVGDISTANCE", DataType = "double", IsNullable = false), DefaultValue(0.3d)]
        public double VWBFMAXAVGDISTANCE { get; set; }

        [XmlElement(ElementName = "VWBFFORCECOMPUTATION", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBFFORCECOMPUTATION { get; set; }

        [XmlElement(ElementName = "VWBFMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWBFMEASUREMENTTYPEOPTTACT { get; set; }

        /// <summary>
        /// This starts the VWBD group. Its rule and alignment strings default to "_" rather than
        /// "", so an empty string is written as an empty element that reads back as "", while "_"
        /// is left out.
        /// </summary>
        [XmlElement(ElementName = "VWBDALIGNMENTTYPE", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWBDALIGNMENTTYPE { get; set; }

        /// <summary>
        /// Accepts whole numbers only. The default 0 is omitted, so a file without this element
        /// yields 0 only if the property already held 0 before loading.
        /// </summary>
        [XmlElement(ElementName = "VWBDCADCUTOFFDISTANCE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWBDCADCUTOFFDISTANCE { get; set; }

        /// <summary>
        /// Defaults to 1. A 0 or negative count is written and read back like any other int,
        /// because there is no range check here.
        /// </summary>
        [XmlElement(ElementName = "VWBDCOUNTER", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWBDCOUNTER { get; set; }

        /// <summary>
        /// DP1, DP2 and DP3 are identical blocks, each with a rule string, four IsDimension flags,
        /// minus and plus values for RT, X, Y and Z, and a SKIP flag. The element names keep this
        /// mixed case, and XML matching is case-sensitive, so an element spelled
        /// "VWBDDP1ERULESTRING" in a file is ignored.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP1ERuleString", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWBDDP1ERuleString { get; set; }

        /// <summary>
        /// The four IsDimension flags are separate booleans. Nothing here makes them mutually
        /// exclusive, so any combination of RT, X, Y and Z can be saved.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP1IsDimensionRT", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP1IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBDDP1IsDimensionX", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP1IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBDDP1IsDimensionY", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP1IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBDDP1IsDimensionZ", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP1IsDimensionZ { get; set; }

        /// <summary>
        /// The minus values default to -0.5 and the plus values to 0.5, so an untouched pair spans
        /// 0.5 - (-0.5) = 1.0. Each value is stored with its sign as given, and no check keeps the
        /// minus value below the plus value.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP1minusTol_RT", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP1minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBDDP1minusTol_X", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP1minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBDDP1minusTol_Y", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP1minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBDDP1minusTol_Z", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP1minusTol_Z { get; set; }

        /// <summary>
        /// The plus values mirror the minus values above with the opposite default sign. Changing
        /// one of them does not adjust its minus partner.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP1plusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP1plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBDDP1plusTol_X", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP1plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBDDP1plusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP1plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBDDP1plusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP1plusTol_Z { get; set; }

        /// <summary>
        /// Only true is ever written, since false matches the default.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP1SKIP", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP1SKIP { get; set; }

        /// <summary>
        /// Uses the same fourteen-member layout as the DP1 block, with DP2 in every element name.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP2ERuleString", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWBDDP2ERuleString { get; set; }

        [XmlElement(ElementName = "VWBDDP2IsDimensionRT", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP2IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBDDP2IsDimensionX", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP2IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBDDP2IsDimensionY", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP2IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBDDP2IsDimensionZ", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP2IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWBDDP2minusTol_RT", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP2minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBDDP2minusTol_X", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP2minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBDDP2minusTol_Y", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP2minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBDDP2minusTol_Z", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP2minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWBDDP2plusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP2plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBDDP2plusTol_X", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP2plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBDDP2plusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP2plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBDDP2plusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP2plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWBDDP2SKIP", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP2SKIP { get; set; }

        /// <summary>
        /// This is the third and last DP block. Another block would need all fourteen properties
        /// added, each with its own element name.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP3ERuleString", DataType = "string", IsNullable = false), DefaultValue("_")]
        public string VWBDDP3ERuleString { get; set; }

        [XmlElement(ElementName = "VWBDDP3IsDimensionRT", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP3IsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWBDDP3IsDimensionX", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP3IsDimensionX { get; set; }

        [XmlElement(ElementName = "VWBDDP3IsDimensionY", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP3IsDimensionY { get; set; }

        [XmlElement(ElementName = "VWBDDP3IsDimensionZ", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP3IsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWBDDP3minusTol_RT", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP3minusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBDDP3minusTol_X", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP3minusTol_X { get; set; }

        [XmlElement(ElementName = "VWBDDP3minusTol_Y", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP3minusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBDDP3minusTol_Z", DataType = "double", IsNullable = false), DefaultValue(-0.5d)]
        public double VWBDDP3minusTol_Z { get; set; }

        [XmlElement(ElementName = "VWBDDP3plusTol_RT", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP3plusTol_RT { get; set; }

        [XmlElement(ElementName = "VWBDDP3plusTol_X", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP3plusTol_X { get; set; }

        [XmlElement(ElementName = "VWBDDP3plusTol_Y", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP3plusTol_Y { get; set; }

        [XmlElement(ElementName = "VWBDDP3plusTol_Z", DataType = "double", IsNullable = false), DefaultValue(0.5d)]
        public double VWBDDP3plusTol_Z { get; set; }

        [XmlElement(ElementName = "VWBDDP3SKIP", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDDP3SKIP { get; set; }

        /// <summary>
        /// The default "M" is a one-letter string, not a char. Storing "M" omits the element, while
        /// any other text, including lowercase "m", is written.
        /// </summary>
        [XmlElement(ElementName = "VWBDMEASUREMENTTYPE", DataType = "string", IsNullable = false), DefaultValue("M")]
        public string VWBDMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// An int defaulting to 1, following the same omission and parsing rules as the other ints.
        /// </summary>
        [XmlElement(ElementName = "VWBDNAMINGRULETYPE", DataType = "int", IsNullable = false), DefaultValue(1)]
        public int VWBDNAMINGRULETYPE { get; set; }

        /// <summary>
        /// The plain feature name and its X, Y and Z variants are four independent strings, all
        /// defaulting to "".
        /// </summary>
        [XmlElement(ElementName = "VWBDRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWBDRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWBDRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWBDRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWBDRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWBDRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWBDRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWBDRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// This is an int rather than a boolean, so values other than 0 and 1 are accepted and
        /// saved. The default 0 is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBDTHICKNESSTOGGLE", DataType = "int", IsNullable = false), DefaultValue(0)]
        public int VWBDTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// Defaults to 0.0. It is a separate element from VWBDTHICKNESSTOGGLE, and this class does
        /// not link the two.
        /// </summary>
        [XmlElement(ElementName = "VWBDTHICKNESS", DataType = "double", IsNullable = false), DefaultValue(0.0)]
        public double VWBDTHICKNESS { get; set; }

        /// <summary>
        /// Written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWBDSYMMETRICAL", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDSYMMETRICAL { get; set; }

        /// <summary>
        /// Stored as a double, so fractional distances such as 2.5 keep their decimals after a save
        /// and reload.
        /// </summary>
        [XmlElement(ElementName = "VWBDSAFEDISTANCE", DataType = "double", IsNullable = false), DefaultValue(2)]
        public double VWBDSAFEDISTANCE { get; set; }

        /// <summary>
        /// Stored as a plain double with no normalization, so a value such as 370 stays 370 after a
        /// save and reload.
        /// </summary>
        [XmlElement(ElementName = "VWBDSLICEROTATIONANGLE", DataType = "double", IsNullable = false), DefaultValue(0)]
        public double VWBDSLICEROTATIONANGLE { get; set; }

        /// <summary>
        /// Written only when true. No rounding is applied here, whatever the flag's value.
        /// </summary>
        [XmlElement(ElementName = "VWBDSNAPTOGRID", DataType = "boolean", IsNullable = false), DefaultValue(false)]
        public bool VWBDSNAPTOGRID { get; set; }

        /// <summary>
        /// This is the last VWBD member. Despite the DP1 in its name, it sits outside the DP1 block
        /// and defaults to "" rather than the "_" used by VWBDDP1ERuleString.
        /// </summary>
        [XmlElement(ElementName = "VWBDDP1T1", DataType = "string", IsNullable = false), DefaultValue("")]
        public string VWBDDP1T1 { get; set; }
    }
}
