/*
 * Declares the XML-bound settings for the PerimeterPoint, VWAA, VWAC and VWBA groups, along with
 * their RALBERO and ZENLANOR tolerance and dimension fields, as public auto-properties on one part
 * of the partial XmlDialogSettings class. There is no logic here: each property is a plain value
 * that XmlSerializer writes to, and reads from, an element whose name matches the property name.
 * The attributes only steer that round trip. DataType fixes the XSD type used for text conversion,
 * IsNullable = false leaves null references out instead of marking them nil, and DefaultValue lets
 * the serializer skip any value equal to it. DefaultValue assigns nothing, so each property starts
 * with whatever the instance the serializer or caller creates holds, not with the attribute value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        #region XmlElement Attribute simple type property declarations

        /// <summary>
        /// XmlSerializer leaves this element out whenever the property equals its DefaultValue, so
        /// a tolerance of exactly -0.5 does not appear in the saved file. When that file is read
        /// back, the missing element leaves the property as the new instance had it. An untouched
        /// double auto-property holds 0, so -0.5 survives the round trip only if the instance
        /// already holds -0.5 before the reader fills it.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointDP1minusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double PerimeterPointDP1minusTol_X { get; set; }

        /// <summary>
        /// Minus tolerances are stored with their sign. The default is -0.5, not 0.5, so code that
        /// reads this property gets a negative number while the default is in force.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointDP1minusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double PerimeterPointDP1minusTol_Y { get; set; }

        /// <summary>
        /// DataType double maps to xs:double, which XmlSerializer converts through XmlConvert with
        /// invariant formatting. A value of 0.25 is therefore written as 0.25 with a dot whatever
        /// the regional settings are, and a hand-edited file holding 0,25 fails to load.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointDP1minusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double PerimeterPointDP1minusTol_Z { get; set; }

        /// <summary>
        /// Plus tolerances for this group cover RT, X, Y and Z, each defaulting to +0.5, which
        /// mirrors the -0.5 used for the minus values above.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointDP1plusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double PerimeterPointDP1plusTol_RT { get; set; }

        /// <summary>
        /// ElementName repeats the property name, so renaming the C# property alone would leave the
        /// file format as it is. Changing the ElementName string is different: existing files would
        /// no longer fill this property, because XmlSerializer skips elements it does not recognise
        /// and the property keeps the value it had before reading.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointDP1plusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double PerimeterPointDP1plusTol_X { get; set; }

        [XmlElement(
            ElementName = "PerimeterPointDP1plusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double PerimeterPointDP1plusTol_Y { get; set; }

        [XmlElement(
            ElementName = "PerimeterPointDP1plusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double PerimeterPointDP1plusTol_Z { get; set; }

        /// <summary>
        /// xs:boolean is written as true or false, and on reading XmlConvert also accepts 1 and 0.
        /// With DefaultValue(false), only true produces an element, so a file without one reads
        /// back as whatever the new instance holds, which is false for an untouched auto-property.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointDP1Skip",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool PerimeterPointDP1Skip { get; set; }

        /// <summary>
        /// IsNullable = false means a null string is left out rather than written with xsi:nil, and
        /// DefaultValue("") leaves out an empty string as well. Null and empty therefore look the
        /// same in the file, and after reading, a property whose element was absent is null unless
        /// the new instance set it to something.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointRELATIVEMEASUREFEATURE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string PerimeterPointRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// The X, Y and Z variants are separate strings from the unsuffixed feature above. Nothing
        /// in this class ties them together, so each one is saved and loaded on its own.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointRELATIVEMEASUREFEATUREX",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string PerimeterPointRELATIVEMEASUREFEATUREX { get; set; }

        [XmlElement(
            ElementName = "PerimeterPointRELATIVEMEASUREFEATUREY",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string PerimeterPointRELATIVEMEASUREFEATUREY { get; set; }

        [XmlElement(
            ElementName = "PerimeterPointRELATIVEMEASUREFEATUREZ",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string PerimeterPointRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// The toggle is a plain xs:int with default 0. The class enforces no range, so values such
        /// as -1 or 7 load unchanged, and whatever meaning a number carries is decided by the code
        /// that reads it.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointTHICKNESSTOGGLE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int PerimeterPointTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// The default is written as the double literal 0d, so the attribute holds a double that
        /// matches the property type. A thickness of 0 is then left out of the file.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointTHICKNESS",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0d)]
        public double PerimeterPointTHICKNESS { get; set; }

        /// <summary>
        /// Like the other numeric settings here, the safe distance has no range check. A negative
        /// or zero value in the file loads exactly as written.
        /// </summary>
        [XmlElement(
        ElementName = "PerimeterPointSAFEDISTANCE",
        DataType = "double",
        IsNullable = false)]
        [DefaultValue(2)]

        public double PerimeterPointSAFEDISTANCE { get; set; }

        /// <summary>
        /// This setting is declared as int rather than bool, unlike SNAPTOGRID below. The file
        /// therefore holds a number such as 0 or 1, and a reader must compare it numerically; text
        /// like true fails to parse as xs:int.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointSliceCADInWorkplane",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int PerimeterPointSliceCADInWorkplane{ get; set; }

        /// <summary>
        /// The angle is kept as a raw double and the class does not normalise it, so 370 stays 370
        /// and does not become 10.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointSLICEROTATIONANGLE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0)]
        public double PerimeterPointSLICEROTATIONANGLE { get; set; }

        /// <summary>
        /// Like the other bool flags with a false default, this element appears in the file only
        /// when the grid setting is on.
        /// </summary>
        [XmlElement(
            ElementName = "PerimeterPointSNAPTOGRID",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool PerimeterPointSNAPTOGRID { get; set; }



        /// <summary>
        /// The VWAA group starts here. Its alignment type defaults to the one-character string _
        /// rather than empty, so an underscore is left out of the file, while an empty string is
        /// written as an empty element and reads back as an empty string.
        /// </summary>
        [XmlElement(
            ElementName = "VWAAALIGNMENTTYPE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWAAALIGNMENTTYPE { get; set; }


        /// <summary>
        /// This distance is an int, so it cannot hold a fraction, unlike the double
        /// VWAASAFEDISTANCE in the same group. A file value of 1.5 fails xs:int parsing and stops
        /// the load.
        /// </summary>
        [XmlElement(
            ElementName = "VWAACADCUTOFFDISTANCE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int VWAACADCUTOFFDISTANCE { get; set; }

        /// <summary>
        /// The counter defaults to 1, so an instance holding 1 writes no element. Nothing in this
        /// class increments it or checks that it stays positive.
        /// </summary>
        [XmlElement(
            ElementName = "VWAACOUNTER",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(1)]
        public int VWAACOUNTER { get; set; }

        /// <summary>
        /// The rule string shares the _ default of the alignment type. Its text is stored verbatim,
        /// with no parsing or validation at this level.
        /// </summary>
        [XmlElement(
            ElementName = "VWAAERuleString",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWAAERuleString { get; set; }


        /// <summary>
        /// The RALBERO-prefixed fields are interleaved with the VWAA ones and are written as
        /// sibling elements of the same parent. The four IsDimension flags are independent
        /// booleans, so any mix of RT, X, Y and Z can be set together, including none or all four.
        /// </summary>
        [XmlElement(
            ElementName = "RALBEROIsDimensionRT",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool RALBEROIsDimensionRT { get; set; }


        [XmlElement(
            ElementName = "RALBEROIsDimensionX",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool RALBEROIsDimensionX { get; set; }


        [XmlElement(
            ElementName = "RALBEROIsDimensionY",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool RALBEROIsDimensionY { get; set; }


        [XmlElement(
            ElementName = "RALBEROIsDimensionZ",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool RALBEROIsDimensionZ { get; set; }


        /// <summary>
        /// The default is the one-letter string M. An instance holding M writes nothing for this
        /// element; any other value, including an empty string, is written out.
        /// </summary>
        [XmlElement(
            ElementName = "VWAAMEASUREMENTTYPE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("M")]
        public string VWAAMEASUREMENTTYPE { get; set; }


        /// <summary>
        /// Unlike the PerimeterPoint minus set, this one includes RT. All four default to -0.5 and
        /// pair with the +0.5 RALBEROPlusTol values declared further down.
        /// </summary>
        [XmlElement(
            ElementName = "RALBEROMinusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double RALBEROMinusTol_RT { get; set; }


        [XmlElement(
            ElementName = "RALBEROMinusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double RALBEROMinusTol_X { get; set; }


        [XmlElement(
            ElementName = "RALBEROMinusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double RALBEROMinusTol_Y { get; set; }


        [XmlElement(
            ElementName = "RALBEROMinusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double RALBEROMinusTol_Z { get; set; }


        /// <summary>
        /// The naming rule type is an int defaulting to 1, the same as the counter. Any other
        /// integer, including 0 or a negative number, is written and read back without checks.
        /// </summary>
        [XmlElement(
            ElementName = "VWAANAMINGRULETYPE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(1)]
        public int VWAANAMINGRULETYPE { get; set; }


        /// <summary>
        /// The plus tolerances mirror the minus ones axis for axis. With defaults in force, each
        /// RT, X, Y and Z pair holds -0.5 and +0.5.
        /// </summary>
        [XmlElement(
            ElementName = "RALBEROPlusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double RALBEROPlusTol_RT { get; set; }


        [XmlElement(
            ElementName = "RALBEROPlusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double RALBEROPlusTol_X { get; set; }


        [XmlElement(
            ElementName = "RALBEROPlusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double RALBEROPlusTol_Y { get; set; }


        [XmlElement(
            ElementName = "RALBEROPlusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double RALBEROPlusTol_Z { get; set; }


        /// <summary>
        /// T1 and T2 are two independent strings with empty defaults. They follow the same rule as
        /// the feature strings: null and empty are both left out of the file.
        /// </summary>
        [XmlElement(
            ElementName = "VWAAT1",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWAAT1 { get; set; }


        [XmlElement(
            ElementName = "VWAAT2",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWAAT2 { get; set; }


        /// <summary>
        /// These VWAA relative-feature strings are separate properties from the PerimeterPoint ones
        /// of the same shape. Changing one group's feature has no effect on the other's.
        /// </summary>
        [XmlElement(
            ElementName = "VWAARELATIVEMEASUREFEATURE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWAARELATIVEMEASUREFEATURE { get; set; }


        [XmlElement(
            ElementName = "VWAARELATIVEMEASUREFEATUREX",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWAARELATIVEMEASUREFEATUREX { get; set; }


        [XmlElement(
            ElementName = "VWAARELATIVEMEASUREFEATUREY",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWAARELATIVEMEASUREFEATUREY { get; set; }


        [XmlElement(
            ElementName = "VWAARELATIVEMEASUREFEATUREZ",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWAARELATIVEMEASUREFEATUREZ { get; set; }


        /// <summary>
        /// This toggle is an int defaulting to 0, just like the PerimeterPoint toggle, but it is
        /// stored independently of it.
        /// </summary>
        [XmlElement(
            ElementName = "VWAATHICKNESSTOGGLE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int VWAATHICKNESSTOGGLE { get; set; }


        [XmlElement(
            ElementName = "VWAATHICKNESS",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0d)]
        public double VWAATHICKNESS { get; set; }


        /// <summary>
        /// The symmetry flag is written only when it is true. A file without it reads back as the
        /// new instance's value.
        /// </summary>
        [XmlElement(
            ElementName = "VWAASYMMETRICAL",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWAASYMMETRICAL { get; set; }


        /// <summary>
        /// This double pairs with the int VWAACADCUTOFFDISTANCE above. Only this one can carry
        /// fractional distances such as 2.5.
        /// </summary>
        [XmlElement(
            ElementName = "VWAASAFEDISTANCE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(2)]
        public double VWAASAFEDISTANCE { get; set; }


        /// <summary>
        /// The skip flag for the whole VWAA group follows the usual rule: it is written only when
        /// true.
        /// </summary>
        [XmlElement(
            ElementName = "VWAASKIP",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWAASKIP { get; set; }


        /// <summary>
        /// The VWAA rotation angle is another raw double that the class does not wrap into any
        /// range.
        /// </summary>
        [XmlElement(
            ElementName = "VWAASLICEROTATIONANGLE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0)]
        public double VWAASLICEROTATIONANGLE { get; set; }


        /// <summary>
        /// The ZENLANOR group mirrors the RALBERO group field for field, and adds the shank settings.
        /// </summary>
        [XmlElement(
            ElementName = "VWACALIGNMENTTYPE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWACALIGNMENTTYPE { get; set; }


        /// <summary>
        /// Apart from its prefixes, this cutoff mirrors VWAACADCUTOFFDISTANCE: an int with default
        /// 0, so fractional text in the file fails to parse.
        /// </summary>
        [XmlElement(
            ElementName = "VWACCADCUTOFFDISTANCE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int VWACCADCUTOFFDISTANCE { get; set; }


        [XmlElement(
            ElementName = "VWACCOUNTER",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(1)]
        public int VWACCOUNTER { get; set; }


        [XmlElement(
            ElementName = "VWACERuleString",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWACERuleString { get; set; }


        /// <summary>
        /// The ZENLANOR dimension flags are independent of the RALBERO ones. Setting
        /// RALBEROIsDimensionX leaves ZENLANORIsDimensionX unchanged.
        /// </summary>
        [XmlElement(
            ElementName = "ZENLANORIsDimensionRT",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool ZENLANORIsDimensionRT { get; set; }


        [XmlElement(
            ElementName = "ZENLANORIsDimensionX",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool ZENLANORIsDimensionX { get; set; }


        [XmlElement(
            ElementName = "ZENLANORIsDimensionY",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool ZENLANORIsDimensionY { get; set; }


        [XmlElement(
            ElementName = "ZENLANORIsDimensionZ",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool ZENLANORIsDimensionZ { get; set; }


        [XmlElement(
            ElementName = "VWACMEASUREMENTTYPE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("M")]
        public string VWACMEASUREMENTTYPE { get; set; }


        /// <summary>
        /// The ZENLANOR minus tolerances default to -0.5 per axis, matching the RALBERO set value
        /// for value.
        /// </summary>
        [XmlElement(
            ElementName = "ZENLANORMinusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double ZENLANORMinusTol_RT { get; set; }


        [XmlElement(
            ElementName = "ZENLANORMinusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double ZENLANORMinusTol_X { get; set; }


        [XmlElement(
            ElementName = "ZENLANORMinusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double ZENLANORMinusTol_Y { get; set; }


        [XmlElement(
            ElementName = "ZENLANORMinusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double ZENLANORMinusTol_Z { get; set; }


        [XmlElement(
            ElementName = "VWACNAMINGRULETYPE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(1)]
        public int VWACNAMINGRULETYPE { get; set; }


        [XmlElement(
            ElementName = "ZENLANORPlusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double ZENLANORPlusTol_RT { get; set; }


        [XmlElement(
            ElementName = "ZENLANORPlusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double ZENLANORPlusTol_X { get; set; }


        [XmlElement(
            ElementName = "ZENLANORPlusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double ZENLANORPlusTol_Y { get; set; }


        [XmlElement(
            ElementName = "ZENLANORPlusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double ZENLANORPlusTol_Z { get; set; }


        /// <summary>
        /// VWACT1 and VWACT2 are independent empty-default strings, stored apart from the VWAA pair
        /// of the same name pattern.
        /// </summary>
        [XmlElement(
            ElementName = "VWACT1",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWACT1 { get; set; }


        [XmlElement(
            ElementName = "VWACT2",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWACT2 { get; set; }


        [XmlElement(
            ElementName = "VWACRELATIVEMEASUREFEATURE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWACRELATIVEMEASUREFEATURE { get; set; }


        [XmlElement(
            ElementName = "VWACRELATIVEMEASUREFEATUREX",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWACRELATIVEMEASUREFEATUREX { get; set; }


        [XmlElement(
            ElementName = "VWACRELATIVEMEASUREFEATUREY",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWACRELATIVEMEASUREFEATUREY { get; set; }


        [XmlElement(
            ElementName = "VWACRELATIVEMEASUREFEATUREZ",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWACRELATIVEMEASUREFEATUREZ { get; set; }


        [XmlElement(
            ElementName = "VWACTHICKNESSTOGGLE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int VWACTHICKNESSTOGGLE { get; set; }


        [XmlElement(
            ElementName = "VWACTHICKNESS",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0d)]
        public double VWACTHICKNESS { get; set; }


        [XmlElement(
            ElementName = "VWACSYMMETRICAL",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWACSYMMETRICAL { get; set; }


        [XmlElement(
            ElementName = "VWACSAFEDISTANCE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(2)]
        public double VWACSAFEDISTANCE { get; set; }


        /// <summary>
        /// The shank distance defaults to 0 and, like the other doubles here, is written with
        /// invariant formatting and has no range check.
        /// </summary>
        [XmlElement(
            ElementName = "VWACSHANKDISTANCE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0)]
        public double VWACSHANKDISTANCE { get; set; }


        /// <summary>
        /// This is the only bool in this file whose DefaultValue is true. Its element is written
        /// only when the flag is false, and a file without the element reads back as false unless
        /// the new instance sets true beforehand, because an untouched bool auto-property starts as
        /// false.
        /// </summary>
        [XmlElement(
            ElementName = "VWACSHANKMEASUREMENTBYOFFSET",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(true)]
        public bool VWACSHANKMEASUREMENTBYOFFSET { get; set; }


        [XmlElement(
            ElementName = "VWACSKIP",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWACSKIP { get; set; }


        [XmlElement(
            ElementName = "VWACSLICEROTATIONANGLE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0)]
        public double VWACSLICEROTATIONANGLE { get; set; }


        /// <summary>
        /// The VWBA group has two parallel blocks, DP1 and DP2. Each block has its own distance,
        /// rule string, dimension flags, tolerances, skip flag and T1/T2 strings, so editing one
        /// block leaves the other unchanged. Alignment, cutoff and counter are declared once for
        /// the group.
        /// </summary>
        [XmlElement(
            ElementName = "VWBAALIGNMENTTYPE",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWBAALIGNMENTTYPE { get; set; }


        [XmlElement(
            ElementName = "VWBACADCUTOFFDISTANCE",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(0)]
        public int VWBACADCUTOFFDISTANCE { get; set; }


        [XmlElement(
            ElementName = "VWBACOUNTER",
            DataType = "int",
            IsNullable = false)]
        [DefaultValue(1)]
        public int VWBACOUNTER { get; set; }


        /// <summary>
        /// The DP1 distance defaults to 1, so a distance of 1 is left out of the file while 0 is
        /// written explicitly.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP1DISTANCE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(1)]
        public double VWBADP1DISTANCE { get; set; }


        /// <summary>
        /// Each DP block has its own rule string, defaulting to _ like the other ERuleString
        /// settings.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP1ERuleString",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWBADP1ERuleString { get; set; }


        /// <summary>
        /// DP1 keeps its own four dimension flags, which are separate from DP2's flags further
        /// down.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP1IsDimensionRT",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP1IsDimensionRT { get; set; }


        [XmlElement(
            ElementName = "VWBADP1IsDimensionX",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP1IsDimensionX { get; set; }


        [XmlElement(
            ElementName = "VWBADP1IsDimensionY",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP1IsDimensionY { get; set; }


        [XmlElement(
            ElementName = "VWBADP1IsDimensionZ",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP1IsDimensionZ { get; set; }


        /// <summary>
        /// The DP1 tolerances follow the signed convention used throughout: minus values default to
        /// -0.5 and plus values to +0.5, across RT, X, Y and Z.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP1minusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP1minusTol_RT { get; set; }


        [XmlElement(
            ElementName = "VWBADP1minusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP1minusTol_X { get; set; }


        [XmlElement(
            ElementName = "VWBADP1minusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP1minusTol_Y { get; set; }


        [XmlElement(
            ElementName = "VWBADP1minusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP1minusTol_Z { get; set; }


        [XmlElement(
            ElementName = "VWBADP1plusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP1plusTol_RT { get; set; }


        [XmlElement(
            ElementName = "VWBADP1plusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP1plusTol_X { get; set; }


        [XmlElement(
            ElementName = "VWBADP1plusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP1plusTol_Y { get; set; }


        [XmlElement(
            ElementName = "VWBADP1plusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP1plusTol_Z { get; set; }


        /// <summary>
        /// Skipping is set per block. VWBADP1SKIP and VWBADP2SKIP are distinct flags, and setting
        /// one does not change the other.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP1SKIP",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP1SKIP { get; set; }


        /// <summary>
        /// DP1 and DP2 each have a T1/T2 pair of strings. Null and empty both produce no element.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP1T1",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBADP1T1 { get; set; }


        [XmlElement(
            ElementName = "VWBADP1T2",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBADP1T2 { get; set; }


        [XmlElement(
            ElementName = "VWBADP2T1",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBADP2T1 { get; set; }


        [XmlElement(
            ElementName = "VWBADP2T2",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBADP2T2 { get; set; }


        /// <summary>
        /// The PPP1 and PPP2 pairs consist only of T1 and T2 strings, with no tolerances, flags or
        /// distances declared beside them here.
        /// </summary>
        [XmlElement(
            ElementName = "VWBAPPP1T1",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBAPPP1T1 { get; set; }


        [XmlElement(
            ElementName = "VWBAPPP1T2",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBAPPP1T2 { get; set; }


        [XmlElement(
            ElementName = "VWBAPPP2T1",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBAPPP2T1 { get; set; }


        [XmlElement(
            ElementName = "VWBAPPP2T2",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("")]
        public string VWBAPPP2T2 { get; set; }


        /// <summary>
        /// The DP2 distance mirrors DP1's: a double with default 1 and no range check.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP2DISTANCE",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(1)]
        public double VWBADP2DISTANCE { get; set; }


        [XmlElement(
            ElementName = "VWBADP2ERuleString",
            DataType = "string",
            IsNullable = false)]
        [DefaultValue("_")]
        public string VWBADP2ERuleString { get; set; }


        /// <summary>
        /// The DP2 dimension flags mirror DP1's and are all false by default, so only the ones set
        /// to true appear in the file.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP2IsDimensionRT",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP2IsDimensionRT { get; set; }


        [XmlElement(
            ElementName = "VWBADP2IsDimensionX",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP2IsDimensionX { get; set; }


        [XmlElement(
            ElementName = "VWBADP2IsDimensionY",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP2IsDimensionY { get; set; }


        [XmlElement(
            ElementName = "VWBADP2IsDimensionZ",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP2IsDimensionZ { get; set; }


        /// <summary>
        /// The DP2 minus tolerances keep the negative -0.5 default of every other minus tolerance
        /// in this class.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP2minusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP2minusTol_RT { get; set; }


        [XmlElement(
            ElementName = "VWBADP2minusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP2minusTol_X { get; set; }


        [XmlElement(
            ElementName = "VWBADP2minusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP2minusTol_Y { get; set; }


        [XmlElement(
            ElementName = "VWBADP2minusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(-0.5)]
        public double VWBADP2minusTol_Z { get; set; }


        /// <summary>
        /// The DP2 plus tolerances default to +0.5. Together with the minus set above, each axis
        /// pair matches DP1's defaults.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP2plusTol_RT",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP2plusTol_RT { get; set; }


        [XmlElement(
            ElementName = "VWBADP2plusTol_X",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP2plusTol_X { get; set; }


        [XmlElement(
            ElementName = "VWBADP2plusTol_Y",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP2plusTol_Y { get; set; }


        [XmlElement(
            ElementName = "VWBADP2plusTol_Z",
            DataType = "double",
            IsNullable = false)]
        [DefaultValue(0.5)]
        public double VWBADP2plusTol_Z { get; set; }


        /// <summary>
        /// The DP2 skip flag is written only when true, the same as DP1's, and it closes the VWBA
        /// settings.
        /// </summary>
        [XmlElement(
            ElementName = "VWBADP2SKIP",
            DataType = "boolean",
            IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBADP2SKIP { get; set; }
        #endregion

    }
}
