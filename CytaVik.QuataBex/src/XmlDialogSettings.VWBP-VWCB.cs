/*
 * Declares part of XmlDialogSettings as public read/write auto-properties, each bound by
 * XmlElement to one named element of the settings XML so that XmlSerializer can write and read it.
 * The properties fall into prefixed groups: numbered VWBPDP blocks of rule strings, IsDimension
 * flags, minusTol/plusTol values and SKIP flags, then VWBP text and number settings, a VWCA set,
 * and the start of a VWCB set. No method here orders calls or shares state, and each value is read
 * and written on its own. DefaultValue only decides whether XmlSerializer leaves an element out on
 * writing; it does not set the value a new object starts with.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        #region VWBPDP2minusTol_Z

        /// <summary>
        /// ElementName fixes the XML name apart from the property name, and XML names are
        /// case-sensitive, so a file must spell VWBPDP2minusTol_Z exactly. Renaming the property
        /// keeps old files readable only while this string stays the same. With DefaultValue -0.5,
        /// XmlSerializer writes no element when the value is -0.5, and writes
        /// &lt;VWBPDP2minusTol_Z&gt;-0.25&lt;/VWBPDP2minusTol_Z&gt; for -0.25.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP2minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP2minusTol_Z
        {
            // XmlSerializer handles only public properties that have both a getter and a setter,
            // so removing either accessor silently drops this value from both writing and reading.
            get;
            // On reading, the setter runs only when the element is present. A file without the
            // element leaves the property at whatever the object held after construction, and
            // DefaultValue plays no part in that value.
            set;
        }

        #endregion

        #region VWBPDP2plusTol_RT

        /// <summary>
        /// DataType double makes the serializer format and parse the number with XmlConvert, which
        /// is culture-invariant: 0.5 is written and read as 0.5, never as 0,5, whatever the
        /// machine's regional settings are.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP2plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP2plusTol_RT
        {
            // Element text that is not a valid xs:double, such as abc, makes
            // XmlSerializer.Deserialize throw an InvalidOperationException for the whole document
            // instead of skipping this one value.
            get;
            set;
        }

        #endregion

        #region VWBPDP2plusTol_X

        /// <summary>
        /// Omitting defaults affects round trips: a value of 0.5 is not written, so reading that
        /// file back yields the constructed object's value. If an object starts at 0, a saved 0.5
        /// reads back as 0, not 0.5.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP2plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP2plusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP2plusTol_Y

        /// <summary>
        /// The plusTol and minusTol values are separate doubles with no link between them. A
        /// plusTol of 0.1 paired with a minusTol of 0.3, or a positive minusTol, is stored and
        /// serialized exactly as given.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP2plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP2plusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP2plusTol_Z

        [XmlElement(ElementName = "VWBPDP2plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP2plusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP2SKIP

        /// <summary>
        /// DataType boolean writes true or false. On reading, XmlConvert also accepts 1 and 0, so a
        /// hand-edited &lt;VWBPDP2SKIP&gt;1&lt;/VWBPDP2SKIP&gt; sets the flag to true. A false
        /// value equals the default and is not written.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP2SKIP", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP2SKIP
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3ERuleString

        /// <summary>
        /// With IsNullable false, a null string is left out rather than written as xsi:nil, so
        /// after a round trip a null comes back as whatever the new object holds. The value "_" is
        /// also left out, because it equals the DefaultValue.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP3ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWBPDP3ERuleString
        {
            // No validation runs in this accessor pair, so any string is stored and written
            // unchanged.
            get;
            set;
        }

        #endregion

        #region VWBPDP3IsDimensionRT

        /// <summary>
        /// The DP3, DP4 and DP5 blocks share one layout of fourteen independent properties: an
        /// ERuleString, IsDimension flags for RT, X, Y and Z, a minusTol and a plusTol for each of
        /// those four, and a SKIP flag.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP3IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP3IsDimensionRT
        {
            // Setting this flag does not change VWBPDP3minusTol_RT or VWBPDP3plusTol_RT; the
            // tolerances keep their stored values whether the flag is true or false.
            get;
            set;
        }

        #endregion

        #region VWBPDP3IsDimensionX

        [XmlElement(ElementName = "VWBPDP3IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP3IsDimensionX
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3IsDimensionY

        [XmlElement(ElementName = "VWBPDP3IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP3IsDimensionY
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3IsDimensionZ

        [XmlElement(ElementName = "VWBPDP3IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP3IsDimensionZ
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3minusTol_RT

        /// <summary>
        /// The minusTol defaults are negative and the plusTol defaults positive, so a value of -0.5
        /// is left out here while +0.5 is written. The sign is part of the comparison with the
        /// default.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP3minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP3minusTol_RT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3minusTol_X

        [XmlElement(ElementName = "VWBPDP3minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP3minusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3minusTol_Y

        [XmlElement(ElementName = "VWBPDP3minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP3minusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3minusTol_Z

        /// <summary>
        /// A value of -0.5000001 is not equal to -0.5, so it is written in full; only an exact
        /// match with the default is omitted.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP3minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP3minusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3plusTol_RT

        [XmlElement(ElementName = "VWBPDP3plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP3plusTol_RT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3plusTol_X

        [XmlElement(ElementName = "VWBPDP3plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP3plusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3plusTol_Y

        [XmlElement(ElementName = "VWBPDP3plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP3plusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3plusTol_Z

        [XmlElement(ElementName = "VWBPDP3plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP3plusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3SKIP

        /// <summary>
        /// Each DP block has its own SKIP flag, stored apart from the other blocks, so setting
        /// VWBPDP3SKIP leaves VWBPDP2SKIP to VWBPDP5SKIP unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP3SKIP", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP3SKIP
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4ERuleString

        /// <summary>
        /// The DP4 rule string has the same "_" default and null handling as the DP3 one. The
        /// blocks share no storage, so editing one block's string never alters another's.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP4ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWBPDP4ERuleString
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4IsDimensionRT

        [XmlElement(ElementName = "VWBPDP4IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP4IsDimensionRT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4IsDimensionX

        [XmlElement(ElementName = "VWBPDP4IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP4IsDimensionX
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4IsDimensionY

        [XmlElement(ElementName = "VWBPDP4IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP4IsDimensionY
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4IsDimensionZ

        [XmlElement(ElementName = "VWBPDP4IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP4IsDimensionZ
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4minusTol_RT

        /// <summary>
        /// The DP4 tolerances repeat the ±0.5 defaults of DP3. Copying DP3 values into DP4 writes
        /// the same elements under the DP4 names and omits the same ones.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP4minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP4minusTol_RT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4minusTol_X

        [XmlElement(ElementName = "VWBPDP4minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP4minusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4minusTol_Y

        [XmlElement(ElementName = "VWBPDP4minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP4minusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4minusTol_Z

        [XmlElement(ElementName = "VWBPDP4minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP4minusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4plusTol_RT

        [XmlElement(ElementName = "VWBPDP4plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP4plusTol_RT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4plusTol_X

        [XmlElement(ElementName = "VWBPDP4plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP4plusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4plusTol_Y

        [XmlElement(ElementName = "VWBPDP4plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP4plusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4plusTol_Z

        [XmlElement(ElementName = "VWBPDP4plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP4plusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4SKIP

        [XmlElement(ElementName = "VWBPDP4SKIP", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP4SKIP
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5ERuleString

        /// <summary>
        /// This is the last numbered rule string in the file, with the same "_" default and
        /// IsNullable false handling as DP3 and DP4.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP5ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWBPDP5ERuleString
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5IsDimensionRT

        [XmlElement(ElementName = "VWBPDP5IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP5IsDimensionRT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5IsDimensionX

        [XmlElement(ElementName = "VWBPDP5IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP5IsDimensionX
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5IsDimensionY

        [XmlElement(ElementName = "VWBPDP5IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP5IsDimensionY
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5IsDimensionZ

        [XmlElement(ElementName = "VWBPDP5IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP5IsDimensionZ
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5minusTol_RT

        [XmlElement(ElementName = "VWBPDP5minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP5minusTol_RT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5minusTol_X

        [XmlElement(ElementName = "VWBPDP5minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP5minusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5minusTol_Y

        [XmlElement(ElementName = "VWBPDP5minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP5minusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5minusTol_Z

        [XmlElement(ElementName = "VWBPDP5minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWBPDP5minusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5plusTol_RT

        [XmlElement(ElementName = "VWBPDP5plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP5plusTol_RT
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5plusTol_X

        [XmlElement(ElementName = "VWBPDP5plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP5plusTol_X
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5plusTol_Y

        [XmlElement(ElementName = "VWBPDP5plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP5plusTol_Y
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5plusTol_Z

        [XmlElement(ElementName = "VWBPDP5plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWBPDP5plusTol_Z
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5SKIP

        /// <summary>
        /// Like the other SKIP flags, a true value here is written as
        /// &lt;VWBPDP5SKIP&gt;true&lt;/VWBPDP5SKIP&gt;, and false is left out.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP5SKIP", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPDP5SKIP
        {
            get;
            set;
        }

        #endregion

        #region VWBPMEASUREMENTTYPE

        /// <summary>
        /// The default comparison uses exact string equality, so "M" is omitted on writing while
        /// "m", being a different string, is written.
        /// </summary>
        [XmlElement(ElementName = "VWBPMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWBPMEASUREMENTTYPE
        {
            get;
            set;
        }

        #endregion

        #region VWBPNAMINGRULETYPE

        /// <summary>
        /// DataType int maps to xs:int, so the element text must fit a 32-bit signed integer. Text
        /// such as 3000000000 fails to parse, and Deserialize throws. A value of 1 equals the
        /// default and is not written.
        /// </summary>
        [XmlElement(ElementName = "VWBPNAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBPNAMINGRULETYPE
        {
            get;
            set;
        }

        #endregion

        #region VWBPRELATIVEMEASUREFEATURE

        /// <summary>
        /// The plain, X, Y and Z relative-feature strings are four separate properties; setting one
        /// does not fill or clear the others.
        /// </summary>
        [XmlElement(ElementName = "VWBPRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPRELATIVEMEASUREFEATURE
        {
            get;
            set;
        }

        #endregion

        #region VWBPRELATIVEMEASUREFEATUREX

        [XmlElement(ElementName = "VWBPRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPRELATIVEMEASUREFEATUREX
        {
            get;
            set;
        }

        #endregion

        #region VWBPRELATIVEMEASUREFEATUREY

        [XmlElement(ElementName = "VWBPRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPRELATIVEMEASUREFEATUREY
        {
            get;
            set;
        }

        #endregion

        #region VWBPRELATIVEMEASUREFEATUREZ

        [XmlElement(ElementName = "VWBPRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPRELATIVEMEASUREFEATUREZ
        {
            get;
            set;
        }

        #endregion

        #region VWBPTHICKNESSTOGGLE

        /// <summary>
        /// This is held as an int, not a bool, so values such as 2 or -1 survive a round trip
        /// unchanged. Only 0 matches the default and is left out.
        /// </summary>
        [XmlElement(ElementName = "VWBPTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWBPTHICKNESSTOGGLE
        {
            get;
            set;
        }

        #endregion

        #region VWBPTHICKNESS

        /// <summary>
        /// This is stored apart from VWBPTHICKNESSTOGGLE, and nothing here clears it when the
        /// toggle is 0, so a thickness of 1.5 stays set and is written whatever the toggle holds.
        /// </summary>
        [XmlElement(ElementName = "VWBPTHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0D)]
        public double VWBPTHICKNESS
        {
            get;
            set;
        }

        #endregion

        #region VWBPSYMMETRICAL

        [XmlElement(ElementName = "VWBPSYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPSYMMETRICAL
        {
            get;
            set;
        }

        #endregion

        #region VWBPSAFEDISTANCE

        /// <summary>
        /// The default here is 2, while VWCASAFEDISTANCE uses 9, so each one omits its element only
        /// at its own default. Moving a value of 9 into this property causes it to be written.
        /// </summary>
        [XmlElement(ElementName = "VWBPSAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWBPSAFEDISTANCE
        {
            get;
            set;
        }

        #endregion

        #region VWBPSliceCADInWorkplane

        /// <summary>
        /// The XML element keeps the mixed-case name VWBPSliceCADInWorkplane, so a file with
        /// VWBPSLICECADINWORKPLANE in capitals does not set this property.
        /// </summary>
        [XmlElement(ElementName = "VWBPSliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWBPSliceCADInWorkplane
        {
            get;
            set;
        }

        #endregion

        #region VWBPSLICEROTATIONANGLE

        /// <summary>
        /// No range is enforced: an angle of 450 or -90 is stored and written as given, with no
        /// wrapping.
        /// </summary>
        [XmlElement(ElementName = "VWBPSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWBPSLICEROTATIONANGLE
        {
            get;
            set;
        }

        #endregion

        #region VWBPSNAPTOGRID

        [XmlElement(ElementName = "VWBPSNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPSNAPTOGRID
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP1T1

        /// <summary>
        /// The T1 and T2 text fields for DP1 to DP5 are independent strings with empty defaults.
        /// They follow the same IsNullable false rule as the rule strings, so a null value writes
        /// no element.
        /// </summary>
        [XmlElement(ElementName = "VWBPDP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP1T1
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP1T2

        [XmlElement(ElementName = "VWBPDP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP1T2
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP2T1

        [XmlElement(ElementName = "VWBPDP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP2T1
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP2T2

        [XmlElement(ElementName = "VWBPDP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP2T2
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP3T1

        [XmlElement(ElementName = "VWBPDP3T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP3T1
        {
            get;
            set;
        }

        #endregion

        #region VWBPD3T2

        /// <summary>
        /// The XML element is named VWBPD3T2 while the property is VWBPDP3T2. Files carry the
        /// element name, so code that searches raw XML for VWBPDP3T2 finds nothing. The second
        /// fields of DP4 and DP5 use the same VWBPD-prefixed element names.
        /// </summary>
        [XmlElement(ElementName = "VWBPD3T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP3T2
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP4T1

        [XmlElement(ElementName = "VWBPDP4T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP4T1
        {
            get;
            set;
        }

        #endregion

        #region VWBPD4T2

        /// <summary>
        /// The region label and element name both read VWBPD4T2 while the property is VWBPDP4T2.
        /// Keep the ElementName string as it is so that stored files still map to this property.
        /// </summary>
        [XmlElement(ElementName = "VWBPD4T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP4T2
        {
            get;
            set;
        }

        #endregion

        #region VWBPDP5T1

        [XmlElement(ElementName = "VWBPDP5T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP5T1
        {
            get;
            set;
        }

        #endregion

        #region VWBPD5T2

        /// <summary>
        /// As with DP3 and DP4, the element written for VWBPDP5T2 is VWBPD5T2.
        /// </summary>
        [XmlElement(ElementName = "VWBPD5T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPDP5T2
        {
            get;
            set;
        }

        #endregion

        #region VWCAALIGNMENTTYPE

        /// <summary>
        /// The VWCA properties use all-capital element names such as VWCAISDIMENSIONX. A name built
        /// from VWBPDP3IsDimensionX by swapping the prefix would not match, because XML names are
        /// case-sensitive.
        /// </summary>
        [XmlElement(ElementName = "VWCAALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCAALIGNMENTTYPE
        {
            get;
            set;
        }

        #endregion

        #region VWCACOUNTER

        /// <summary>
        /// Default 1 means a counter of 1 is not written. 0 and negative numbers are accepted
        /// unchanged, since the setter does no checking.
        /// </summary>
        [XmlElement(ElementName = "VWCACOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCACOUNTER
        {
            get;
            set;
        }

        #endregion

        #region VWCAERULESTRING

        [XmlElement(ElementName = "VWCAERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCAERULESTRING
        {
            get;
            set;
        }

        #endregion

        #region VWCAHOLE_CHECKDISTANCESTAMPED

        /// <summary>
        /// This double defaults to 2 and is independent of VWCAHOLE_CHECKSTAMPED, so it keeps its
        /// value and is still written when the check flag is false.
        /// </summary>
        [XmlElement(ElementName = "VWCAHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWCAHOLE_CHECKDISTANCESTAMPED
        {
            get;
            set;
        }

        #endregion

        #region VWCAHOLE_CHECKSTAMPED

        /// <summary>
        /// The default is true, so XmlSerializer leaves out this element when the flag is true and
        /// writes it only for false. If a new object starts as false, a file saved with true reads
        /// back as false.
        /// </summary>
        [XmlElement(ElementName = "VWCAHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCAHOLE_CHECKSTAMPED
        {
            get;
            set;
        }

        #endregion

        #region VWCAHOLE_SEARCH

        [XmlElement(ElementName = "VWCAHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCAHOLE_SEARCH
        {
            get;
            set;
        }

        #endregion

        #region VWCAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED

        /// <summary>
        /// The default is true here as well, so the same round-trip rule as VWCAHOLE_CHECKSTAMPED
        /// applies: a true value rests on the constructed object's value when it is read back.
        /// </summary>
        [XmlElement(ElementName = "VWCAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED
        {
            get;
            set;
        }

        #endregion

        #region VWCAISDIMENSIOND

        /// <summary>
        /// The VWCA group has a D entry alongside RT, X, Y and Z, paired with VWCAMINUSTOL_D and
        /// VWCAPLUSTOL_D. The VWBPDP properties in this file have no D.
        /// </summary>
        [XmlElement(ElementName = "VWCAISDIMENSIOND", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCAISDIMENSIOND
        {
            get;
            set;
        }

        #endregion

        #region VWCAISDIMENSIONRT

        [XmlElement(ElementName = "VWCAISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCAISDIMENSIONRT
        {
            get;
            set;
        }

        #endregion

        #region VWCAISDIMENSIONX

        [XmlElement(ElementName = "VWCAISDIMENSIONX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCAISDIMENSIONX
        {
            get;
            set;
        }

        #endregion

        #region VWCAISDIMENSIONY

        [XmlElement(ElementName = "VWCAISDIMENSIONY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCAISDIMENSIONY
        {
            get;
            set;
        }

        #endregion

        #region VWCAISDIMENSIONZ

        [XmlElement(ElementName = "VWCAISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCAISDIMENSIONZ
        {
            get;
            set;
        }

        #endregion

        #region VWCALONGDEPTH

        /// <summary>
        /// The long and short depths and spacers are four independent doubles, with defaults 3.5,
        /// 5, 0.3 and 3. Nothing keeps the short values below the long ones, so a short depth of 4
        /// next to a long depth of 3.5 is stored as given.
        /// </summary>
        [XmlElement(ElementName = "VWCALONGDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(3.5)]
        public double VWCALONGDEPTH
        {
            get;
            set;
        }

        #endregion

        #region VWCALONGSPACER

        [XmlElement(ElementName = "VWCALONGSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(5)]
        public double VWCALONGSPACER
        {
            get;
            set;
        }

        #endregion

        #region VWCAMEASUREMENTTYPE

        [XmlElement(ElementName = "VWCAMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("M")]
        public string VWCAMEASUREMENTTYPE
        {
            get;
            set;
        }

        #endregion

        #region VWCAMINUSTOL_D

        /// <summary>
        /// The VWCA tolerances follow the same ±0.5 defaults as the VWBPDP blocks, but under
        /// capital MINUSTOL/PLUSTOL element names, so neither set's XML names can be read as the
        /// other's.
        /// </summary>
        [XmlElement(ElementName = "VWCAMINUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWCAMINUSTOL_D
        {
            get;
            set;
        }

        #endregion

        #region VWCAMINUSTOL_RT

        [XmlElement(ElementName = "VWCAMINUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWCAMINUSTOL_RT
        {
            get;
            set;
        }

        #endregion

        #region VWCAMINUSTOL_X

        [XmlElement(ElementName = "VWCAMINUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWCAMINUSTOL_X
        {
            get;
            set;
        }

        #endregion

        #region VWCAMINUSTOL_Y

        [XmlElement(ElementName = "VWCAMINUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWCAMINUSTOL_Y
        {
            get;
            set;
        }

        #endregion

        #region VWCAMINUSTOL_Z

        [XmlElement(ElementName = "VWCAMINUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(-0.5D)]
        public double VWCAMINUSTOL_Z
        {
            get;
            set;
        }

        #endregion

        #region VWCANAMINGRULETYPE

        /// <summary>
        /// This is an int with default 1, matching VWBPNAMINGRULETYPE; the two are stored apart,
        /// and changing one leaves the other unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWCANAMINGRULETYPE", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCANAMINGRULETYPE
        {
            get;
            set;
        }

        #endregion

        #region VWCAPLUSTOL_D

        [XmlElement(ElementName = "VWCAPLUSTOL_D", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWCAPLUSTOL_D
        {
            get;
            set;
        }

        #endregion

        #region VWCAPLUSTOL_RT

        [XmlElement(ElementName = "VWCAPLUSTOL_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWCAPLUSTOL_RT
        {
            get;
            set;
        }

        #endregion

        #region VWCAPLUSTOL_X

        [XmlElement(ElementName = "VWCAPLUSTOL_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWCAPLUSTOL_X
        {
            get;
            set;
        }

        #endregion

        #region VWCAPLUSTOL_Y

        [XmlElement(ElementName = "VWCAPLUSTOL_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWCAPLUSTOL_Y
        {
            get;
            set;
        }

        #endregion

        #region VWCAPLUSTOL_Z

        [XmlElement(ElementName = "VWCAPLUSTOL_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.5D)]
        public double VWCAPLUSTOL_Z
        {
            get;
            set;
        }

        #endregion

        #region VWCARELATIVEMEASUREFEATURE

        [XmlElement(ElementName = "VWCARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCARELATIVEMEASUREFEATURE
        {
            get;
            set;
        }

        #endregion

        #region VWCARELATIVEMEASUREFEATUREX

        [XmlElement(ElementName = "VWCARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCARELATIVEMEASUREFEATUREX
        {
            get;
            set;
        }

        #endregion

        #region VWCARELATIVEMEASUREFEATUREY

        [XmlElement(ElementName = "VWCARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCARELATIVEMEASUREFEATUREY
        {
            get;
            set;
        }

        #endregion

        #region VWCARELATIVEMEASUREFEATUREZ

        [XmlElement(ElementName = "VWCARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCARELATIVEMEASUREFEATUREZ
        {
            get;
            set;
        }

        #endregion

        #region VWCATHICKNESSTOGGLE

        /// <summary>
        /// As with VWBPTHICKNESSTOGGLE, any int value round-trips, and only 0 is omitted;
        /// VWCATHICKNESS is not tied to it.
        /// </summary>
        [XmlElement(ElementName = "VWCATHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWCATHICKNESSTOGGLE
        {
            get;
            set;
        }

        #endregion

        #region VWCATHICKNESS

        [XmlElement(ElementName = "VWCATHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0D)]
        public double VWCATHICKNESS
        {
            get;
            set;
        }

        #endregion

        #region VWCASYMMETRICAL

        [XmlElement(ElementName = "VWCASYMMETRICAL", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWCASYMMETRICAL
        {
            get;
            set;
        }

        #endregion

        #region VWCASAFEDISTANCE

        /// <summary>
        /// With a default of 9, a safe distance of 9 is not written, while the VWBP default of 2
        /// would be written here.
        /// </summary>
        [XmlElement(ElementName = "VWCASAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(9)]
        public double VWCASAFEDISTANCE
        {
            get;
            set;
        }

        #endregion

        #region VWCASHORTDEPTH

        [XmlElement(ElementName = "VWCASHORTDEPTH", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWCASHORTDEPTH
        {
            get;
            set;
        }

        #endregion

        #region VWCASHORTSPACER

        [XmlElement(ElementName = "VWCASHORTSPACER", DataType = "double", IsNullable = false)]
        [DefaultValue(3)]
        public double VWCASHORTSPACER
        {
            get;
            set;
        }

        #endregion

        #region VWCASPANANGLE

        /// <summary>
        /// With a span of 360 and a start of 0, both values equal their defaults and neither is
        /// written. A span of 720 or a negative start is stored unchanged, because no range check
        /// exists.
        /// </summary>
        [XmlElement(ElementName = "VWCASPANANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(360)]
        public double VWCASPANANGLE
        {
            get;
            set;
        }

        #endregion

        #region VWCASTARTANGLE

        [XmlElement(ElementName = "VWCASTARTANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0)]
        public double VWCASTARTANGLE
        {
            get;
            set;
        }

        #endregion

        #region VWCAT1

        /// <summary>
        /// VWCA has three text fields, T1 to T3, where each VWBPDP block has two. All three default
        /// to an empty string and are written only when they differ from it.
        /// </summary>
        [XmlElement(ElementName = "VWCAT1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCAT1
        {
            get;
            set;
        }

        #endregion

        #region VWCAT2

        [XmlElement(ElementName = "VWCAT2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCAT2
        {
            get;
            set;
        }

        #endregion

        #region VWCAT3

        [XmlElement(ElementName = "VWCAT3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWCAT3
        {
            get;
            set;
        }

        #endregion

        #region VWCBALIGNMENTTYPE

        /// <summary>
        /// The VWCB properties repeat the VWCA alignment, counter, rule string and hole settings,
        /// with the same capitalised element style and the same defaults: "_", 1, "_", 2, true, 1
        /// and true.
        /// </summary>
        [XmlElement(ElementName = "VWCBALIGNMENTTYPE", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCBALIGNMENTTYPE
        {
            get;
            set;
        }

        #endregion

        #region VWCBCOUNTER

        [XmlElement(ElementName = "VWCBCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCBCOUNTER
        {
            get;
            set;
        }

        #endregion

        #region VWCBERULESTRING

        [XmlElement(ElementName = "VWCBERULESTRING", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWCBERULESTRING
        {
            get;
            set;
        }

        #endregion

        #region VWCBHOLE_CHECKDISTANCESTAMPED

        /// <summary>
        /// This is stored apart from VWCAHOLE_CHECKDISTANCESTAMPED even though both default to 2;
        /// changing one leaves the other unchanged.
        /// </summary>
        [XmlElement(ElementName = "VWCBHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
        [DefaultValue(2)]
        public double VWCBHOLE_CHECKDISTANCESTAMPED
        {
            get;
            set;
        }

        #endregion

        #region VWCBHOLE_CHECKSTAMPED

        /// <summary>
        /// As with VWCAHOLE_CHECKSTAMPED, true is the default, so only false is written. A true
        /// value therefore rests on the constructed object's value when the file is read back.
        /// </summary>
        [XmlElement(ElementName = "VWCBHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCBHOLE_CHECKSTAMPED
        {
            get;
            set;
        }

        #endregion

        #region VWCBHOLE_SEARCH

        /// <summary>
        /// This is an int with default 1, so 1 is omitted and any other Int32 is written unchanged.
        /// Text in the file that is not an integer makes Deserialize throw.
        /// </summary>
        [XmlElement(ElementName = "VWCBHOLE_SEARCH", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWCBHOLE_SEARCH
        {
            get;
            set;
        }

        #endregion

        #region VWCBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED

        /// <summary>
        /// This is the last property in the block. It also defaults to true and follows the same
        /// omit-on-true rule as the other VWCA and VWCB hole flags.
        /// </summary>
        [XmlElement(ElementName = "VWCBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWCBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED
        {
            get;
            set;
        }

        #endregion
    }
}
