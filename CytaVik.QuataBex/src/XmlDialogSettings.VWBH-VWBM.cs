/*
 * Holds dialog settings for three option groups, prefixed VWBH, VWBK and VWBM, as public
 * auto-properties that XmlSerializer maps onto XML elements named after each property. The class
 * has no logic of its own. Values are set by whatever fills the dialog, then written out or read
 * back by XmlSerializer through the public getters and setters. Each property has a DefaultValue
 * attribute, which XmlSerializer uses only to decide whether to write the element; the attribute
 * never assigns that value to the property. The VWBK group repeats one block (rule string,
 * dimension flags, minus and plus tolerances, skip flag) for two numbered entries, and the VWBM
 * group repeats it for three.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
namespace CytaVik.QuataBex;

public partial class XmlDialogSettings
{
    /// <summary>
    /// A new instance holds 0 here, not 1, because DefaultValue does not initialise the property.
    /// When the value equals 1, XmlSerializer leaves the element out. Reading a document that lacks
    /// the element leaves the property at whatever the constructor produced, so with no explicit
    /// initialiser it reads back as 0.
    /// </summary>
    [XmlElement(ElementName = "VWBHNAMINGRULETYPE", DataType = "int")]
    [DefaultValue(1)]
    public int VWBHNAMINGRULETYPE { get; set; }

    /// <summary>
    /// For string properties XmlSerializer writes no element when the value is null, and none when
    /// it equals the DefaultValue of "". A null value and an empty value therefore produce the same
    /// output, and on reading, an absent element leaves the property null.
    /// </summary>
    [XmlElement(ElementName = "VWBHRELATIVEMEASUREFEATURE")]
    [DefaultValue("")]
    public string? VWBHRELATIVEMEASUREFEATURE { get; set; }

    /// <summary>
    /// The X, Y and Z variants follow the same rule as the plain feature string above. Each is
    /// written only when it is neither null nor "", and each is read independently, so any subset
    /// of the four may be present in a file.
    /// </summary>
    [XmlElement(ElementName = "VWBHRELATIVEMEASUREFEATUREX")]
    [DefaultValue("")]
    public string? VWBHRELATIVEMEASUREFEATUREX { get; set; }

    [XmlElement(ElementName = "VWBHRELATIVEMEASUREFEATUREY")]
    [DefaultValue("")]
    public string? VWBHRELATIVEMEASUREFEATUREY { get; set; }

    [XmlElement(ElementName = "VWBHRELATIVEMEASUREFEATUREZ")]
    [DefaultValue("")]
    public string? VWBHRELATIVEMEASUREFEATUREZ { get; set; }

    /// <summary>
    /// DataType "int" means the element text must parse as an xs:int. A file holding text such as
    /// "1.0" or "on" here makes Deserialize throw InvalidOperationException rather than fall back
    /// to a default.
    /// </summary>
    [XmlElement(ElementName = "VWBHTHICKNESSTOGGLE", DataType = "int")]
    [DefaultValue(0)]
    public int VWBHTHICKNESSTOGGLE { get; set; }

    /// <summary>
    /// XmlSerializer writes double values in culture-invariant form, so the decimal separator is
    /// always a point whatever the machine locale. A hand-edited file that uses a comma fails to
    /// deserialize.
    /// </summary>
    [XmlElement(ElementName = "VWBHTHICKNESS", DataType = "double")]
    [DefaultValue(0.0)]
    public double VWBHTHICKNESS { get; set; }

    /// <summary>
    /// Booleans are written as "true" or "false". Because the DefaultValue is false, only a true
    /// value produces an element.
    /// </summary>
    [XmlElement(ElementName = "VWBHSYMMETRICAL", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBHSYMMETRICAL { get; set; }

    [XmlElement(ElementName = "VWBHSAFEDISTANCE", DataType = "double")]
    [DefaultValue(2)]
    public double VWBHSAFEDISTANCE { get; set; }

    [XmlElement(ElementName = "VWBHSLICEROTATIONANGLE", DataType = "double")]
    [DefaultValue(0)]
    public double VWBHSLICEROTATIONANGLE { get; set; }

    /// <summary>
    /// ElementName fixes the XML name apart from the C# identifier, so renaming the property keeps
    /// existing files readable. Changing the ElementName string makes elements in older files
    /// unknown, and XmlSerializer skips unknown elements by default without raising an error.
    /// </summary>
    [XmlElement(ElementName = "VWBHDP1T1")]
    [DefaultValue("")]
    public string? VWBHDP1T1 { get; set; }

    [XmlElement(ElementName = "VWBHDP1T2")]
    [DefaultValue("")]
    public string? VWBHDP1T2 { get; set; }

    [XmlElement(ElementName = "VWBHDP2T1")]
    [DefaultValue("")]
    public string? VWBHDP2T1 { get; set; }

    [XmlElement(ElementName = "VWBHDP2T2")]
    [DefaultValue("")]
    public string? VWBHDP2T2 { get; set; }

    [XmlElement(ElementName = "VWBHPPP1T1")]
    [DefaultValue("")]
    public string? VWBHPPP1T1 { get; set; }

    [XmlElement(ElementName = "VWBHPPP1T2")]
    [DefaultValue("")]
    public string? VWBHPPP1T2 { get; set; }

    [XmlElement(ElementName = "VWBHPPP2T1")]
    [DefaultValue("")]
    public string? VWBHPPP2T1 { get; set; }

    [XmlElement(ElementName = "VWBHPPP2T2")]
    [DefaultValue("")]
    public string? VWBHPPP2T2 { get; set; }

    /// <summary>
    /// "_" is the DefaultValue, so a value of exactly "_" is not written, and null is not written
    /// either. After a write and a read through XmlSerializer, both come back as null, since
    /// nothing assigns "_" at construction.
    /// </summary>
    [XmlElement(ElementName = "VWBKALIGNMENTTYPE")]
    [DefaultValue("_")]
    public string? VWBKALIGNMENTTYPE { get; set; }

    [XmlElement(ElementName = "VWBKCADCUTOFFDISTANCE", DataType = "int")]
    [DefaultValue(0)]
    public int VWBKCADCUTOFFDISTANCE { get; set; }

    /// <summary>
    /// As with the naming rule type, the DefaultValue of 1 differs from the int's constructed value
    /// of 0. A value of 1 is omitted on write and becomes 0 when read back, while 0 is always
    /// written.
    /// </summary>
    [XmlElement(ElementName = "VWBKCOUNTER", DataType = "int")]
    [DefaultValue(1)]
    public int VWBKCOUNTER { get; set; }

    [XmlElement(ElementName = "VWBKDP1ERuleString")]
    [DefaultValue("_")]
    public string? VWBKDP1ERuleString { get; set; }

    /// <summary>
    /// The four IsDimension flags (RT, X, Y, Z) are stored independently, so any combination,
    /// including all false or all true, serializes and deserializes without checks here.
    /// </summary>
    [XmlElement(ElementName = "VWBKDP1IsDimensionRT", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP1IsDimensionRT { get; set; }

    [XmlElement(ElementName = "VWBKDP1IsDimensionX", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP1IsDimensionX { get; set; }

    [XmlElement(ElementName = "VWBKDP1IsDimensionY", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP1IsDimensionY { get; set; }

    [XmlElement(ElementName = "VWBKDP1IsDimensionZ", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP1IsDimensionZ { get; set; }

    /// <summary>
    /// Minus tolerances are stored with their sign. The default band is -0.5 to +0.5, held as -0.5
    /// here and 0.5 in the matching plus property, not as two positive magnitudes. A value of -0.5
    /// is omitted on write, whereas 0.5 stored in a minus property is written.
    /// </summary>
    [XmlElement(ElementName = "VWBKDP1minusTol_RT", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP1minusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBKDP1minusTol_X", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP1minusTol_X { get; set; }

    [XmlElement(ElementName = "VWBKDP1minusTol_Y", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP1minusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBKDP1minusTol_Z", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP1minusTol_Z { get; set; }

    /// <summary>
    /// Nothing here ties a plus tolerance to its minus partner. Values such as minus 0.2 and plus
    /// -0.1 are accepted as they are; any ordering between the two has to be kept by the code that
    /// reads them.
    /// </summary>
    [XmlElement(ElementName = "VWBKDP1plusTol_RT", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP1plusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBKDP1plusTol_X", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP1plusTol_X { get; set; }

    [XmlElement(ElementName = "VWBKDP1plusTol_Y", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP1plusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBKDP1plusTol_Z", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP1plusTol_Z { get; set; }

    /// <summary>
    /// The skip flag is written only when true, so files saved with every entry active contain none
    /// of the SKIP elements.
    /// </summary>
    [XmlElement(ElementName = "VWBKDP1SKIP", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP1SKIP { get; set; }

    [XmlElement(ElementName = "VWBKDP1T1")]
    [DefaultValue("")]
    public string? VWBKDP1T1 { get; set; }

    [XmlElement(ElementName = "VWBKDP1T2")]
    [DefaultValue("")]
    public string? VWBKDP1T2 { get; set; }

    [XmlElement(ElementName = "VWBKDP2T1")]
    [DefaultValue("")]
    public string? VWBKDP2T1 { get; set; }

    [XmlElement(ElementName = "VWBKDP2T2")]
    [DefaultValue("")]
    public string? VWBKDP2T2 { get; set; }

    /// <summary>
    /// The three distances carry separate defaults: 4.0 for PPP1, 2.0 for DP1 and 0.3 for DP2. Each
    /// is omitted only when it equals its own default.
    /// </summary>
    [XmlElement(ElementName = "VWBKPPP1DISTANCE", DataType = "double")]
    [DefaultValue(4.0)]
    public double VWBKPPP1DISTANCE { get; set; }

    [XmlElement(ElementName = "VWBKDP1DISTANCE", DataType = "double")]
    [DefaultValue(2.0)]
    public double VWBKDP1DISTANCE { get; set; }

    [XmlElement(ElementName = "VWBKDP2DISTANCE", DataType = "double")]
    [DefaultValue(0.3)]
    public double VWBKDP2DISTANCE { get; set; }

    /// <summary>
    /// The DP2 block repeats the DP1 block with identical defaults but as separate properties.
    /// Changing a DP1 default does not carry over to DP2 or to the VWBM blocks.
    /// </summary>
    [XmlElement(ElementName = "VWBKDP2ERuleString")]
    [DefaultValue("_")]
    public string? VWBKDP2ERuleString { get; set; }

    [XmlElement(ElementName = "VWBKDP2IsDimensionRT", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP2IsDimensionRT { get; set; }

    [XmlElement(ElementName = "VWBKDP2IsDimensionX", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP2IsDimensionX { get; set; }

    [XmlElement(ElementName = "VWBKDP2IsDimensionY", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP2IsDimensionY { get; set; }

    [XmlElement(ElementName = "VWBKDP2IsDimensionZ", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP2IsDimensionZ { get; set; }

    [XmlElement(ElementName = "VWBKDP2minusTol_RT", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP2minusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBKDP2minusTol_X", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP2minusTol_X { get; set; }

    [XmlElement(ElementName = "VWBKDP2minusTol_Y", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP2minusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBKDP2minusTol_Z", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBKDP2minusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBKDP2plusTol_RT", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP2plusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBKDP2plusTol_X", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP2plusTol_X { get; set; }

    [XmlElement(ElementName = "VWBKDP2plusTol_Y", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP2plusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBKDP2plusTol_Z", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBKDP2plusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBKDP2SKIP", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKDP2SKIP { get; set; }

    /// <summary>
    /// "M" is the DefaultValue. Like "_" elsewhere, it is omitted on write, and the property reads
    /// back as null when the element is absent.
    /// </summary>
    [XmlElement(ElementName = "VWBKMEASUREMENTTYPE")]
    [DefaultValue("M")]
    public string? VWBKMEASUREMENTTYPE { get; set; }

    [XmlElement(ElementName = "VWBKNAMINGRULETYPE", DataType = "int")]
    [DefaultValue(1)]
    public int VWBKNAMINGRULETYPE { get; set; }

    [XmlElement(ElementName = "VWBKPPP2DISTANCE", DataType = "double")]
    [DefaultValue(4)]
    public double VWBKPPP2DISTANCE { get; set; }

    [XmlElement(ElementName = "VWBKRELATIVEMEASUREFEATURE")]
    [DefaultValue("")]
    public string? VWBKRELATIVEMEASUREFEATURE { get; set; }

    [XmlElement(ElementName = "VWBKRELATIVEMEASUREFEATUREX")]
    [DefaultValue("")]
    public string? VWBKRELATIVEMEASUREFEATUREX { get; set; }

    [XmlElement(ElementName = "VWBKRELATIVEMEASUREFEATUREY")]
    [DefaultValue("")]
    public string? VWBKRELATIVEMEASUREFEATUREY { get; set; }

    [XmlElement(ElementName = "VWBKRELATIVEMEASUREFEATUREZ")]
    [DefaultValue("")]
    public string? VWBKRELATIVEMEASUREFEATUREZ { get; set; }

    /// <summary>
    /// The thickness toggle is an int with DefaultValue 0, which matches the constructed value, so
    /// a fresh instance writes no element until the toggle is set to something other than 0.
    /// </summary>
    [XmlElement(ElementName = "VWBKTHICKNESSTOGGLE", DataType = "int")]
    [DefaultValue(0)]
    public int VWBKTHICKNESSTOGGLE { get; set; }

    [XmlElement(ElementName = "VWBKTHICKNESS", DataType = "double")]
    [DefaultValue(0.0)]
    public double VWBKTHICKNESS { get; set; }

    [XmlElement(ElementName = "VWBKSYMMETRICAL", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKSYMMETRICAL { get; set; }

    [XmlElement(ElementName = "VWBKSAFEDISTANCE", DataType = "double")]
    [DefaultValue(2)]
    public double VWBKSAFEDISTANCE { get; set; }

    [XmlElement(ElementName = "VWBKSLICEROTATIONANGLE", DataType = "double")]
    [DefaultValue(0)]
    public double VWBKSLICEROTATIONANGLE { get; set; }

    /// <summary>
    /// This is the only property in the file with an explicit initialiser. It matches the
    /// DefaultValue of false, so a new instance and a file without the element both yield false,
    /// and only true is written.
    /// </summary>
    [XmlElement(ElementName = "VWBKSNAPTOGRID", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBKSNAPTOGRID { get; set; } = false;

    /// <summary>
    /// The VWBM group starts here. It reuses the VWBK element layout for alignment, cutoff
    /// distance, counter and the numbered DP blocks, with its own element names, so the two groups
    /// are stored and read independently.
    /// </summary>
    [XmlElement(ElementName = "VWBMALIGNMENTTYPE")]
    [DefaultValue("_")]
    public string? VWBMALIGNMENTTYPE { get; set; }

    [XmlElement(ElementName = "VWBMCADCUTOFFDISTANCE", DataType = "int")]
    [DefaultValue(0)]
    public int VWBMCADCUTOFFDISTANCE { get; set; }

    /// <summary>
    /// Same constructed-versus-default split as the VWBK counter: a stored value of 1 is not
    /// written and reads back as 0.
    /// </summary>
    [XmlElement(ElementName = "VWBMCOUNTER", DataType = "int")]
    [DefaultValue(1)]
    public int VWBMCOUNTER { get; set; }

    [XmlElement(ElementName = "VWBMDP1ERuleString")]
    [DefaultValue("_")]
    public string? VWBMDP1ERuleString { get; set; }

    [XmlElement(ElementName = "VWBMDP1IsDimensionRT", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP1IsDimensionRT { get; set; }

    [XmlElement(ElementName = "VWBMDP1IsDimensionX", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP1IsDimensionX { get; set; }

    [XmlElement(ElementName = "VWBMDP1IsDimensionY", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP1IsDimensionY { get; set; }

    [XmlElement(ElementName = "VWBMDP1IsDimensionZ", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP1IsDimensionZ { get; set; }

    [XmlElement(ElementName = "VWBMDP1minusTol_RT", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP1minusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBMDP1minusTol_X", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP1minusTol_X { get; set; }

    [XmlElement(ElementName = "VWBMDP1minusTol_Y", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP1minusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBMDP1minusTol_Z", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP1minusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBMDP1plusTol_RT", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP1plusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBMDP1plusTol_X", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP1plusTol_X { get; set; }

    [XmlElement(ElementName = "VWBMDP1plusTol_Y", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP1plusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBMDP1plusTol_Z", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP1plusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBMDP1SKIP", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP1SKIP { get; set; }

    [XmlElement(ElementName = "VWBMDP2ERuleString")]
    [DefaultValue("_")]
    public string? VWBMDP2ERuleString { get; set; }

    [XmlElement(ElementName = "VWBMDP2IsDimensionRT", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP2IsDimensionRT { get; set; }

    [XmlElement(ElementName = "VWBMDP2IsDimensionX", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP2IsDimensionX { get; set; }

    [XmlElement(ElementName = "VWBMDP2IsDimensionY", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP2IsDimensionY { get; set; }

    [XmlElement(ElementName = "VWBMDP2IsDimensionZ", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP2IsDimensionZ { get; set; }

    [XmlElement(ElementName = "VWBMDP2minusTol_RT", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP2minusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBMDP2minusTol_X", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP2minusTol_X { get; set; }

    [XmlElement(ElementName = "VWBMDP2minusTol_Y", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP2minusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBMDP2minusTol_Z", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP2minusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBMDP2plusTol_RT", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP2plusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBMDP2plusTol_X", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP2plusTol_X { get; set; }

    [XmlElement(ElementName = "VWBMDP2plusTol_Y", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP2plusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBMDP2plusTol_Z", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP2plusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBMDP2SKIP", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP2SKIP { get; set; }

    /// <summary>
    /// A third numbered block, present only in the VWBM group, with the same default tolerances of
    /// -0.5 and 0.5 and the same "_" rule string.
    /// </summary>
    [XmlElement(ElementName = "VWBMDP3ERuleString")]
    [DefaultValue("_")]
    public string? VWBMDP3ERuleString { get; set; }

    [XmlElement(ElementName = "VWBMDP3IsDimensionRT", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP3IsDimensionRT { get; set; }

    [XmlElement(ElementName = "VWBMDP3IsDimensionX", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP3IsDimensionX { get; set; }

    [XmlElement(ElementName = "VWBMDP3IsDimensionY", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP3IsDimensionY { get; set; }

    [XmlElement(ElementName = "VWBMDP3IsDimensionZ", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP3IsDimensionZ { get; set; }

    [XmlElement(ElementName = "VWBMDP3minusTol_RT", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP3minusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBMDP3minusTol_X", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP3minusTol_X { get; set; }

    [XmlElement(ElementName = "VWBMDP3minusTol_Y", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP3minusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBMDP3minusTol_Z", DataType = "double")]
    [DefaultValue(-.5)]
    public double VWBMDP3minusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBMDP3plusTol_RT", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP3plusTol_RT { get; set; }

    [XmlElement(ElementName = "VWBMDP3plusTol_X", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP3plusTol_X { get; set; }

    [XmlElement(ElementName = "VWBMDP3plusTol_Y", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP3plusTol_Y { get; set; }

    [XmlElement(ElementName = "VWBMDP3plusTol_Z", DataType = "double")]
    [DefaultValue(.5)]
    public double VWBMDP3plusTol_Z { get; set; }

    [XmlElement(ElementName = "VWBMDP3SKIP", DataType = "boolean")]
    [DefaultValue(false)]
    public bool VWBMDP3SKIP { get; set; }

    /// <summary>
    /// Written only when it differs from "M" and is not null. An absent element leaves the property
    /// null, not "M".
    /// </summary>
    [XmlElement(ElementName = "VWBMMEASUREMENTTYPE")]
    [DefaultValue("M")]
    public string? VWBMMEASUREMENTTYPE { get; set; }

    [XmlElement(ElementName = "VWBMNAMINGRULETYPE", DataType = "int")]
    [DefaultValue(1)]
    public int VWBMNAMINGRULETYPE { get; set; }

    /// <summary>
    /// The relative measure feature strings close the VWBM group and follow the same null-or-empty
    /// omission rule as their VWBH and VWBK counterparts.
    /// </summary>
    [XmlElement(ElementName = "VWBMRELATIVEMEASUREFEATURE")]
    [DefaultValue("")]
    public string? VWBMRELATIVEMEASUREFEATURE { get; set; }

    [XmlElement(ElementName = "VWBMRELATIVEMEASUREFEATUREX")]
    [DefaultValue("")]
    public string? VWBMRELATIVEMEASUREFEATUREX { get; set; }

    [XmlElement(ElementName = "VWBMRELATIVEMEASUREFEATUREY")]
    [DefaultValue("")]
    public string? VWBMRELATIVEMEASUREFEATUREY { get; set; }
}
