/*
 * Declares XML-serializable settings values in four parallel groups, prefixed VWLA to VWLD.
 * XmlSerializer reads and writes each property under the element name fixed in its XmlElement
 * attribute. The groups share one shape: signed tolerance pairs, angles, spacers, diameters, flags
 * and strings, though some members and defaults differ between groups. No member holds logic. All
 * behavior comes from the attributes, which set the XML element name and type and tell the
 * serializer which values it may leave out when writing.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        #region Getter / Setter Definitions

        /// <summary>
        /// ElementName pins the XML tag separately from the C# name. A property can therefore be
        /// renamed without breaking saved files. Editing ElementName has the opposite effect: the
        /// old tag in existing files no longer matches. By default XmlSerializer skips unknown
        /// elements without throwing, so the value silently stays at whatever it held after
        /// construction.
        /// </summary>
        [XmlElement(ElementName = "VWLAMinusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLAMinusTol_Y { get; set; }

        /// <summary>
        /// Minus tolerances are stored as signed negative numbers. At defaults this Z pair reads
        /// -0.5 here and 0.5 in VWLAPlusTol_Z, a difference of 1.0. A positive number placed here
        /// is kept as a positive number, because nothing in this class negates it.
        /// </summary>
        [XmlElement(ElementName = "VWLAMinusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLAMinusTol_Z { get; set; }

        /// <summary>
        /// DataType int writes the value as a plain integer. At 1 the element is omitted, while 0
        /// or 2 would be written out. On read, text that is not a valid integer makes
        /// deserialization fail rather than falling back to the default.
        /// </summary>
        [XmlElement(ElementName = "VWLANAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLANAMINGRULETYPE { get; set; }

        /// <summary>
        /// Doubles are converted through XmlConvert, so formatting is culture-invariant. For
        /// example, -0.5 is always written as "-0.5", even on a machine whose locale uses a decimal
        /// comma. Because this default is 0, an omitted element and an uninitialized property
        /// agree, so a saved 0 reads back as 0.
        /// </summary>
        [XmlElement(ElementName = "VWLAPITCH", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLAPITCH { get; set; }

        /// <summary>
        /// This default of 0.5 differs from the CLR default of 0. A saved 0.5 is therefore omitted
        /// and reloads as whatever the property held after construction. The round trip of 0.5 is
        /// exact only if construction sets it to 0.5.
        /// </summary>
        [XmlElement(ElementName = "VWLAPlusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLAPlusTol_RT { get; set; }

        [XmlElement(ElementName = "VWLAPlusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLAPlusTol_X { get; set; }

        [XmlElement(ElementName = "VWLAPlusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLAPlusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLAPlusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLAPlusTol_Z { get; set; }

        /// <summary>
        /// For strings, IsNullable = false means a null value produces no element instead of an
        /// xsi:nil one. The empty-string default also suppresses output. So null and "" both leave
        /// nothing in the file, and the two cannot be told apart after reloading.
        /// </summary>
        [XmlElement(ElementName = "VWLARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLARELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWLARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLARELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWLARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLARELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWLARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLARELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// Although called a toggle, this is an int, so the XML may carry values other than 0 and
        /// 1, and any integer read is kept as is. Only 0 is left out on write, since it matches the
        /// default.
        /// </summary>
        [XmlElement(ElementName = "VWLATHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWLATHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWLATHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWLATHICKNESS { get; set; }

        /// <summary>
        /// DataType boolean writes "true" or "false". With a false default, only true ever reaches
        /// the file. On read, the XML boolean forms "1" and "0" are accepted as well as the words.
        /// </summary>
        [XmlElement(ElementName = "VWLASYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLASYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWLASAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWLASAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLASHANKOFFSET", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLASHANKOFFSET { get; set; }

        [XmlElement(ElementName = "VWLASkip", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLASkip { get; set; }

        /// <summary>
        /// The A group's angle defaults are start 70 and span 140. Group C uses 0 and 360 instead.
        /// Code that copies settings between groups cannot assume the same values are omitted in
        /// each.
        /// </summary>
        [XmlElement(ElementName = "VWLASPANANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(140)]
        public double VWLASPANANGLE { get; set; }

        [XmlElement(ElementName = "VWLASTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(70)]
        public double VWLASTARTANGLE { get; set; }

        [XmlElement(ElementName = "VWLATHEODIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLATHEODIAMETER { get; set; }

        [XmlElement(ElementName = "VWLATOPCLEARANCEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWLATOPCLEARANCEDISTANCE { get; set; }

        /// <summary>
        /// The negative default -2 is compared exactly. Only -2 itself is omitted on write, and +2
        /// or -2.0001 would be written. As with the tolerances, the sign is part of the stored
        /// value.
        /// </summary>
        [XmlElement(ElementName = "VWLATOPPLANESPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(-2)]
        public double VWLATOPPLANESPACER { get; set; }

        [XmlElement(ElementName = "VWLBPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLBPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// The default here is the one-character string "_", not an empty string. A value of "_" is
        /// omitted on write. An empty string differs from the default, so it is written as an empty
        /// element and reads back as "".
        /// </summary>
        [XmlElement(ElementName = "VWLBALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLBALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWLBARTIFACT", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLBARTIFACT { get; set; }

        [XmlElement(ElementName = "VWLBBASEPLANESPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWLBBASEPLANESPACER { get; set; }

        [XmlElement(ElementName = "VWLBBOTTOMCLEARANCEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWLBBOTTOMCLEARANCEDISTANCE { get; set; }

        /// <summary>
        /// Counters are ints with default 1. An element containing 1 never appears in output, while
        /// 0 does appear. The counter is stored only; nothing in this class increments or bounds
        /// it.
        /// </summary>
        [XmlElement(ElementName = "VWLBCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLBCOUNTER { get; set; }

        [XmlElement(ElementName = "VWLBDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLBDIAMETER { get; set; }

        [XmlElement(ElementName = "VWLBDIAMETER2", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLBDIAMETER2 { get; set; }

        [XmlElement(ElementName = "VWLBERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLBERuleString { get; set; }

        [XmlElement(ElementName = "VWLBFINDSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWLBFINDSPACER { get; set; }

        /// <summary>
        /// The four IsDimension flags per group are independent booleans. Nothing here stops
        /// several of them from being true at once, and each is written only when true.
        /// </summary>
        [XmlElement(ElementName = "VWLBIsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLBIsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWLBIsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLBIsDimensionX { get; set; }

        [XmlElement(ElementName = "VWLBIsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLBIsDimensionY { get; set; }

        [XmlElement(ElementName = "VWLBIsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLBIsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWLBLENGTH", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLBLENGTH { get; set; }

        /// <summary>
        /// The comparison with the default is exact and case-sensitive. "M" is omitted, but "m" or
        /// "M " is written and later read back unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWLBMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWLBMEASUREMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWLBMinusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLBMinusTol_RT { get; set; }

        [XmlElement(ElementName = "VWLBMinusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLBMinusTol_X { get; set; }

        [XmlElement(ElementName = "VWLBMinusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLBMinusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLBMinusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLBMinusTol_Z { get; set; }

        [XmlElement(ElementName = "VWLBNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLBNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWLBPITCH", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLBPITCH { get; set; }

        [XmlElement(ElementName = "VWLBPlusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLBPlusTol_RT { get; set; }

        [XmlElement(ElementName = "VWLBPlusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLBPlusTol_X { get; set; }

        [XmlElement(ElementName = "VWLBPlusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLBPlusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLBPlusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLBPlusTol_Z { get; set; }

        [XmlElement(ElementName = "VWLBRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLBRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWLBRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLBRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWLBRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLBRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWLBRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLBRELATIVEMEASUREFEATUREZ { get; set; }

        [XmlElement(ElementName = "VWLBTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWLBTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWLBTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWLBTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWLBSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLBSYMMETRICAL { get; set; }

        /// <summary>
        /// The B group repeats the A defaults for safe distance, shank offset, span and start
        /// angles. A maintainer changing one group's default has to decide separately whether the
        /// matching member in another group should follow.
        /// </summary>
        [XmlElement(ElementName = "VWLBSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWLBSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLBSHANKOFFSET", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLBSHANKOFFSET { get; set; }

        [XmlElement(ElementName = "VWLBSkip", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLBSkip { get; set; }

        [XmlElement(ElementName = "VWLBSPANANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(140)]
        public double VWLBSPANANGLE { get; set; }

        [XmlElement(ElementName = "VWLBSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(70)]
        public double VWLBSTARTANGLE { get; set; }

        [XmlElement(ElementName = "VWLBTHEODIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLBTHEODIAMETER { get; set; }

        [XmlElement(ElementName = "VWLBTOPCLEARANCEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(1)]
        public double VWLBTOPCLEARANCEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLBTOPPLANESPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(-2)]
        public double VWLBTOPPLANESPACER { get; set; }

        /// <summary>
        /// Group C begins here with the same alignment, artifact and counter defaults as B. Its
        /// element names differ only in the group letter, so a misspelled letter in ElementName
        /// would silently read another group's tag.
        /// </summary>
        [XmlElement(ElementName = "VWLCALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLCALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWLCARTIFACT", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLCARTIFACT { get; set; }

        [XmlElement(ElementName = "VWLCCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLCCOUNTER { get; set; }

        [XmlElement(ElementName = "VWLCDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLCDIAMETER { get; set; }

        [XmlElement(ElementName = "VWLCDIAMETER2", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLCDIAMETER2 { get; set; }

        [XmlElement(ElementName = "VWLCERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLCERuleString { get; set; }

        [XmlElement(ElementName = "VWLCIsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLCIsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWLCIsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLCIsDimensionX { get; set; }

        [XmlElement(ElementName = "VWLCIsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLCIsDimensionY { get; set; }

        [XmlElement(ElementName = "VWLCIsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLCIsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWLCLENGTH", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLCLENGTH { get; set; }

        [XmlElement(ElementName = "VWLCMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWLCMEASUREMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWLCMinusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLCMinusTol_RT { get; set; }

        [XmlElement(ElementName = "VWLCMinusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLCMinusTol_X { get; set; }

        [XmlElement(ElementName = "VWLCMinusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLCMinusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLCMinusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLCMinusTol_Z { get; set; }

        [XmlElement(ElementName = "VWLCNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLCNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWLCPITCH", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLCPITCH { get; set; }

        [XmlElement(ElementName = "VWLCPlusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLCPlusTol_RT { get; set; }

        [XmlElement(ElementName = "VWLCPlusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLCPlusTol_X { get; set; }

        [XmlElement(ElementName = "VWLCPlusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLCPlusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLCPlusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLCPlusTol_Z { get; set; }

        [XmlElement(ElementName = "VWLCRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLCRELATIVEMEASUREFEATURE { get; set; }

        [XmlElement(ElementName = "VWLCRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLCRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(ElementName = "VWLCRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLCRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(ElementName = "VWLCRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLCRELATIVEMEASUREFEATUREZ { get; set; }

        [XmlElement(ElementName = "VWLCTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWLCTHICKNESSTOGGLE { get; set; }

        [XmlElement(ElementName = "VWLCTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWLCTHICKNESS { get; set; }

        [XmlElement(ElementName = "VWLCSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLCSYMMETRICAL { get; set; }

        [XmlElement(ElementName = "VWLCSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWLCSAFEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLCSHANKOFFSET", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLCSHANKOFFSET { get; set; }

        [XmlElement(ElementName = "VWLCSkip", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLCSkip { get; set; }

        /// <summary>
        /// A span default of 360 is the one angle default in this class that differs from 140.
        /// Together with VWLCSTARTANGLE defaulting to 0, group C is set apart from the 70/140 pairs
        /// of groups A and B.
        /// </summary>
        [XmlElement(ElementName = "VWLCSPANANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(360)]
        public double VWLCSPANANGLE { get; set; }

        [XmlElement(ElementName = "VWLCSTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLCSTARTANGLE { get; set; }

        /// <summary>
        /// This is an independent second start value with its own default of 50. Nothing in this
        /// class links it to VWLCSTARTANGLE or keeps the two in any particular order.
        /// </summary>
        [XmlElement(ElementName = "VWLCSTARTANGLE2", DataType = "double", IsNullable = false)]
        [DefaultValue(50)]
        public double VWLCSTARTANGLE2 { get; set; }

        [XmlElement(ElementName = "VWLCTHEODIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLCTHEODIAMETER { get; set; }

        [XmlElement(ElementName = "VWLDALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLDALIGNMENTTYPE { get; set; }

        [XmlElement(ElementName = "VWLDARTIFACT", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWLDARTIFACT { get; set; }

        [XmlElement(ElementName = "VWLDBASEPLANESPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWLDBASEPLANESPACER { get; set; }

        /// <summary>
        /// The default here is 3, whereas VWLBBOTTOMCLEARANCEDISTANCE defaults to 1. A value of 1
        /// is therefore written for group D but omitted for group B, and 3 the other way round.
        /// </summary>
        [XmlElement(ElementName = "VWLDBOTTOMCLEARANCEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWLDBOTTOMCLEARANCEDISTANCE { get; set; }

        [XmlElement(ElementName = "VWLDCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLDCOUNTER { get; set; }

        [XmlElement(ElementName = "VWLDDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLDDIAMETER { get; set; }

        [XmlElement(ElementName = "VWLDDIAMETER2", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLDDIAMETER2 { get; set; }

        /// <summary>
        /// As with the other rule strings, the default is "_". An empty string is written
        /// explicitly, and "_" leaves no element behind.
        /// </summary>
        [XmlElement(ElementName = "VWLDERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWLDERuleString { get; set; }

        [XmlElement(ElementName = "VWLDFINDSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWLDFINDSPACER { get; set; }

        [XmlElement(ElementName = "VWLDIsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLDIsDimensionRT { get; set; }

        [XmlElement(ElementName = "VWLDIsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLDIsDimensionX { get; set; }

        [XmlElement(ElementName = "VWLDIsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLDIsDimensionY { get; set; }

        [XmlElement(ElementName = "VWLDIsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWLDIsDimensionZ { get; set; }

        [XmlElement(ElementName = "VWLDLENGTH", DataType = "double", IsNullable = false)]
        [DefaultValue(10)]
        public double VWLDLENGTH { get; set; }

        [XmlElement(ElementName = "VWLDMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWLDMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// Group D repeats the signed -0.5 minus tolerances. Each axis is read and written
        /// independently, so a file may hold some axes and omit others that equal -0.5.
        /// </summary>
        [XmlElement(ElementName = "VWLDMinusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLDMinusTol_RT { get; set; }

        [XmlElement(ElementName = "VWLDMinusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLDMinusTol_X { get; set; }

        [XmlElement(ElementName = "VWLDMinusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLDMinusTol_Y { get; set; }

        [XmlElement(ElementName = "VWLDMinusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWLDMinusTol_Z { get; set; }

        [XmlElement(ElementName = "VWLDNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWLDNAMINGRULETYPE { get; set; }

        [XmlElement(ElementName = "VWLDPITCH", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWLDPITCH { get; set; }

        /// <summary>
        /// Changing any DefaultValue, such as this 0.5, changes which values are omitted. A file
        /// written while the default was different, and which left this element out, reloads with
        /// the post-construction value rather than the new default.
        /// </summary>
        [XmlElement(ElementName = "VWLDPlusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWLDPlusTol_RT { get; set; }

        #endregion
    }
}
