/*
 * Holds the saved values of the VWDI, VWDK and VWEG groups as public read-write properties of the
 * partial XmlDialogSettings class, for XmlSerializer to write to and read from XML. Each property
 * maps to one element through XmlElement, and DataType fixes the element's XSD type. DefaultValue
 * tells the serializer to leave an element out when the property equals that value. When a file is
 * read, an absent element leaves its property at whatever the new instance already held, so the
 * declared defaults and the instance's starting state together decide what a missing element
 * yields. The members carry no logic and share no state beyond the instance, so they can be set
 * and read in any order.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Serializable Class for storing all of the data associated with the specified MetaData file
	/// </summary>
	public partial class XmlDialogSettings
	{
		#region VWDICreateSymmetricalBar

		/// <summary>
		/// DefaultValue(5) only marks the value the serializer skips; it does not assign 5. The
		/// property starts at whatever an initializer or constructor gives it, or 0 otherwise. So
		/// if it holds 5 when written, no element is emitted, and reading that file returns 5 only
		/// if a fresh instance already holds 5.
		/// </summary>
		[XmlElement(ElementName = "VWDILONGSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(5)]
		public double VWDILONGSPACER { get; set; }

		/// <summary>
		/// With IsNullable false, a null string produces no element rather than an xsi:nil one. A
		/// value equal to "M" is omitted too, so neither case appears in the file.
		/// </summary>
		[XmlElement(ElementName = "VWDIMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string VWDIMEASUREMENTTYPE { get; set; }

		/// <summary>
		/// MINUSTOL values are kept with their sign: the default here is -0.5 and the matching
		/// PLUSTOL default is 0.5. A stored -0.5 is left out of the file, while a positive 0.5
		/// placed here would be written.
		/// </summary>
		[XmlElement(ElementName = "VWDIMINUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDIMINUSTOL_L { get; set; }

		[XmlElement(ElementName = "VWDIMINUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDIMINUSTOL_RT { get; set; }

		[XmlElement(ElementName = "VWDIMINUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDIMINUSTOL_W { get; set; }

		[XmlElement(ElementName = "VWDIMINUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDIMINUSTOL_X { get; set; }

		[XmlElement(ElementName = "VWDIMINUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDIMINUSTOL_Y { get; set; }

		[XmlElement(ElementName = "VWDIMINUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDIMINUSTOL_Z { get; set; }

		/// <summary>
		/// XSD int text must parse as a 32-bit integer. Text such as "1.5" makes
		/// XmlSerializer.Deserialize throw InvalidOperationException for the whole file, not just
		/// for this property.
		/// </summary>
		[XmlElement(ElementName = "VWDINAMINGRULETYPE", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWDINAMINGRULETYPE { get; set; }

		/// <summary>
		/// The plus tolerances mirror the minus ones above with the opposite sign. The code keeps
		/// the two independent and does not check that the plus value exceeds the minus value.
		/// </summary>
		[XmlElement(ElementName = "VWDIPLUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDIPLUSTOL_L { get; set; }

		[XmlElement(ElementName = "VWDIPLUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDIPLUSTOL_RT { get; set; }

		[XmlElement(ElementName = "VWDIPLUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDIPLUSTOL_W { get; set; }

		[XmlElement(ElementName = "VWDIPLUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDIPLUSTOL_X { get; set; }

		[XmlElement(ElementName = "VWDIPLUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDIPLUSTOL_Y { get; set; }

		[XmlElement(ElementName = "VWDIPLUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDIPLUSTOL_Z { get; set; }

		/// <summary>
		/// Both null and an empty string equal the declared default here, so neither is written.
		/// After a read, the property holds the new instance's starting value, which for a string
		/// without an initializer is null rather than empty.
		/// </summary>
		[XmlElement(ElementName = "VWDIRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIRELATIVEMEASUREFEATURE { get; set; }

		[XmlElement(ElementName = "VWDIRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIRELATIVEMEASUREFEATUREX { get; set; }

		[XmlElement(ElementName = "VWDIRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIRELATIVEMEASUREFEATUREY { get; set; }

		[XmlElement(ElementName = "VWDIRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIRELATIVEMEASUREFEATUREZ { get; set; }

		/// <summary>
		/// This int sits beside VWDITHICKNESS as a separate element. Nothing here limits it to
		/// particular values, so any integer read from the file is kept.
		/// </summary>
		[XmlElement(ElementName = "VWDITHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int VWDITHICKNESSTOGGLE { get; set; }

		/// <summary>
		/// A thickness of exactly 0 matches the default and is left out. Any other value, including
		/// a negative one, is written.
		/// </summary>
		[XmlElement(ElementName = "VWDITHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0.00)]
		public double VWDITHICKNESS { get; set; }

		/// <summary>
		/// XSD boolean is written as "true" or "false". On reading, "1" and "0" are accepted as
		/// well. With a false default, only a true value produces an element.
		/// </summary>
		[XmlElement(ElementName = "VWDISYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDISYMMETRICAL { get; set; }

		/// <summary>
		/// Doubles are written in XSD lexical form, which does not depend on the current culture. A
		/// value of 9.5 therefore always appears as "9.5" and never with a comma.
		/// </summary>
		[XmlElement(ElementName = "VWDISAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(9)]
		public double VWDISAFEDISTANCE { get; set; }

		[XmlElement(ElementName = "VWDISHORTDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWDISHORTDEPTH { get; set; }

		[XmlElement(ElementName = "VWDISHORTSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(1)]
		public double VWDISHORTSPACER { get; set; }

		/// <summary>
		/// T1 to T3 are plain strings with an empty default. Only non-empty, non-null values reach
		/// the file.
		/// </summary>
		[XmlElement(ElementName = "VWDIT1", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIT1 { get; set; }

		[XmlElement(ElementName = "VWDIT2", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIT2 { get; set; }

		[XmlElement(ElementName = "VWDIT3", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDIT3 { get; set; }

		#endregion

		#region VWDICreateSymmetricalCylinder

		/// <summary>
		/// Element names must stay unique across every part of this partial class. XmlSerializer
		/// refuses a type in which two members share an element name in the same namespace, and it
		/// fails when the serializer is built, before any file is read.
		/// </summary>
		[XmlElement(ElementName = "VWDICYLINDER1", DataType = "double", IsNullable = false)]
		[DefaultValue(3.00)]
		public double VWDICYLINDER1 { get; set; }

		[XmlElement(ElementName = "VWDICYLINDER2", DataType = "double", IsNullable = false)]
		[DefaultValue(5.00)]
		public double VWDICYLINDER2 { get; set; }

		[XmlElement(ElementName = "VWDIFROMABOVE", DataType = "double", IsNullable = false)]
		[DefaultValue(2.00)]
		public double VWDIFROMABOVE { get; set; }

		[XmlElement(ElementName = "VWDIFROMBELOW", DataType = "double", IsNullable = false)]
		[DefaultValue(2.00)]
		public double VWDIFROMBELOW { get; set; }

		#endregion

		#region VWDKCreateSymmetricalBar

		/// <summary>
		/// The VWDK group repeats most VWDI suffixes under its own prefix and adds further members.
		/// Its defaults mostly match VWDI's but not all, for example SHORTSPACER is 0.3 here and 1
		/// there, so values from one group cannot stand in for the other.
		/// </summary>
		[XmlElement(ElementName = "VWDKPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKPOINTCLOUDNAME { get; set; }

		/// <summary>
		/// Only a value equal to 0.007 is omitted. Any other value, however close, is written out
		/// in full.
		/// </summary>
		[XmlElement(ElementName = "VWDKSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
		[DefaultValue(0.007)]
		public double VWDKSMOOTHINGFACTOR { get; set; }

		[XmlElement(ElementName = "VWDKMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
		[DefaultValue(1.00)]
		public double VWDKMAXDISTBETWEENPOINTS { get; set; }

		[XmlElement(ElementName = "VWDKMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWDKMAXAVGDISTANCE { get; set; }

		/// <summary>
		/// The default is false, so the element appears only when this flag is true.
		/// </summary>
		[XmlElement(ElementName = "VWDKFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKFORCECOMPUTATION { get; set; }

		/// <summary>
		/// This string defaults to "_" rather than empty. An empty string therefore differs from
		/// the default and is written as an empty element.
		/// </summary>
		[XmlElement(ElementName = "VWDKALIGNMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWDKALIGNMENTTYPE { get; set; }

		/// <summary>
		/// Stored as a plain int with default 1. Nothing in this class changes it; whatever value
		/// is set is simply saved and restored.
		/// </summary>
		[XmlElement(ElementName = "VWDKCOUNTER", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWDKCOUNTER { get; set; }

		[XmlElement(ElementName = "VWDKERULESTRING", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWDKERULESTRING { get; set; }

		[XmlElement(ElementName = "VWDKHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
		[DefaultValue(2)]
		public double VWDKHOLE_CHECKDISTANCESTAMPED { get; set; }

		/// <summary>
		/// The default is true, so the element appears only when the flag is false. A file written
		/// with true has no element, and reading it leaves the flag at the new instance's value,
		/// which for a bool auto-property without an initializer is false.
		/// </summary>
		[XmlElement(ElementName = "VWDKHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWDKHOLE_CHECKSTAMPED { get; set; }

		[XmlElement(ElementName = "VWDKHOLE_SEARCH", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWDKHOLE_SEARCH { get; set; }

		[XmlElement(ElementName = "VWDKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWDKHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

		/// <summary>
		/// Each ISDIMENSION flag is an independent bool with its own element. Their suffixes D, RT,
		/// X, Y and Z match the VWDK tolerance pairs, but no code here links a flag to its
		/// tolerances.
		/// </summary>
		[XmlElement(ElementName = "VWDKISDIMENSIOND", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKISDIMENSIOND { get; set; }

		[XmlElement(ElementName = "VWDKISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKISDIMENSIONRT { get; set; }

		[XmlElement(ElementName = "VWDKISDIMENSIONX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKISDIMENSIONX { get; set; }

		[XmlElement(ElementName = "VWDKISDIMENSIONY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKISDIMENSIONY { get; set; }

		[XmlElement(ElementName = "VWDKISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKISDIMENSIONZ { get; set; }

		/// <summary>
		/// VWDKLONGDEPTH defaults to 3.50, while VWEGLONGDEPTH defaults to 0.30. Each group keeps
		/// its own value.
		/// </summary>
		[XmlElement(ElementName = "VWDKLONGDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(3.50)]
		public double VWDKLONGDEPTH { get; set; }

		[XmlElement(ElementName = "VWDKLONGSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(5)]
		public double VWDKLONGSPACER { get; set; }

		[XmlElement(ElementName = "VWDKMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string VWDKMEASUREMENTTYPE { get; set; }

		/// <summary>
		/// VWDK tolerances use suffix D where VWDI uses L and W. The element names follow the
		/// property names exactly, so renaming a property without keeping its ElementName would
		/// stop older files from filling it.
		/// </summary>
		[XmlElement(ElementName = "VWDKMINUSTOL_D", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDKMINUSTOL_D { get; set; }

		[XmlElement(ElementName = "VWDKMINUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDKMINUSTOL_RT { get; set; }

		[XmlElement(ElementName = "VWDKMINUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDKMINUSTOL_X { get; set; }

		[XmlElement(ElementName = "VWDKMINUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDKMINUSTOL_Y { get; set; }

		[XmlElement(ElementName = "VWDKMINUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWDKMINUSTOL_Z { get; set; }

		[XmlElement(ElementName = "VWDKNAMINGRULETYPE", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWDKNAMINGRULETYPE { get; set; }

		[XmlElement(ElementName = "VWDKPLUSTOL_D", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDKPLUSTOL_D { get; set; }

		[XmlElement(ElementName = "VWDKPLUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDKPLUSTOL_RT { get; set; }

		[XmlElement(ElementName = "VWDKPLUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDKPLUSTOL_X { get; set; }

		[XmlElement(ElementName = "VWDKPLUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDKPLUSTOL_Y { get; set; }

		[XmlElement(ElementName = "VWDKPLUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWDKPLUSTOL_Z { get; set; }

		[XmlElement(ElementName = "VWDKRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKRELATIVEMEASUREFEATURE { get; set; }

		[XmlElement(ElementName = "VWDKRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKRELATIVEMEASUREFEATUREX { get; set; }

		[XmlElement(ElementName = "VWDKRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKRELATIVEMEASUREFEATUREY { get; set; }

		[XmlElement(ElementName = "VWDKRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKRELATIVEMEASUREFEATUREZ { get; set; }

		/// <summary>
		/// The toggle and the thickness below are saved separately, and this class does not make
		/// one depend on the other.
		/// </summary>
		[XmlElement(ElementName = "VWDKTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int VWDKTHICKNESSTOGGLE { get; set; }

		[XmlElement(ElementName = "VWDKTHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0.00)]
		public double VWDKTHICKNESS { get; set; }

		[XmlElement(ElementName = "VWDKSYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWDKSYMMETRICAL { get; set; }

		[XmlElement(ElementName = "VWDKSAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(9)]
		public double VWDKSAFEDISTANCE { get; set; }

		[XmlElement(ElementName = "VWDKSHORTDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWDKSHORTDEPTH { get; set; }

		/// <summary>
		/// Defaults to 0.3 here, while VWDISHORTSPACER defaults to 1.
		/// </summary>
		[XmlElement(ElementName = "VWDKSHORTSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWDKSHORTSPACER { get; set; }

		/// <summary>
		/// The angle is stored as given, with default 0 and no range or wrap-around applied in this
		/// class.
		/// </summary>
		[XmlElement(ElementName = "VWDKSTARTANGLE", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWDKSTARTANGLE { get; set; }

		[XmlElement(ElementName = "VWDKT1", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKT1 { get; set; }

		[XmlElement(ElementName = "VWDKT2", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKT2 { get; set; }

		[XmlElement(ElementName = "VWDKT3", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWDKT3 { get; set; }

		#endregion

		#region VWDKCreateSymmetricalCylinder

		/// <summary>
		/// The VWDK cylinder values use the same defaults as the VWDI ones: 3, 5, 2 and 2. Each is
		/// still a separate element that is saved only when it differs from its default.
		/// </summary>
		[XmlElement(ElementName = "VWDKCYLINDER1", DataType = "double", IsNullable = false)]
		[DefaultValue(3.00)]
		public double VWDKCYLINDER1 { get; set; }

		[XmlElement(ElementName = "VWDKCYLINDER2", DataType = "double", IsNullable = false)]
		[DefaultValue(5.00)]
		public double VWDKCYLINDER2 { get; set; }

		[XmlElement(ElementName = "VWDKFROMABOVE", DataType = "double", IsNullable = false)]
		[DefaultValue(2.00)]
		public double VWDKFROMABOVE { get; set; }

		[XmlElement(ElementName = "VWDKFROMBELOW", DataType = "double", IsNullable = false)]
		[DefaultValue(2.00)]
		public double VWDKFROMBELOW { get; set; }

		#endregion

		#region VWEGCreateSymmetricalRectangle

		/// <summary>
		/// The VWEG group has no SHORTDEPTH, SHORTSPACER or T1 to T3 members and adds
		/// DISTANCEFROMCORNER. Its remaining members follow the same suffix pattern and defaults as
		/// the groups above.
		/// </summary>
		[XmlElement(ElementName = "VWEGALIGNMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWEGALIGNMENTTYPE { get; set; }

		[XmlElement(ElementName = "VWEGCOUNTER", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWEGCOUNTER { get; set; }

		/// <summary>
		/// A double with default 1, so a distance of exactly 1 is omitted from the file.
		/// </summary>
		[XmlElement(ElementName = "VWEGDISTANCEFROMCORNER", DataType = "double", IsNullable = false)]
		[DefaultValue(1)]
		public double VWEGDISTANCEFROMCORNER { get; set; }

		[XmlElement(ElementName = "VWEGERULESTRING", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWEGERULESTRING { get; set; }

		[XmlElement(ElementName = "VWEGHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
		[DefaultValue(2)]
		public double VWEGHOLE_CHECKDISTANCESTAMPED { get; set; }

		[XmlElement(ElementName = "VWEGHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWEGHOLE_CHECKSTAMPED { get; set; }

		[XmlElement(ElementName = "VWEGHOLE_SEARCH", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWEGHOLE_SEARCH { get; set; }

		[XmlElement(ElementName = "VWEGHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWEGHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

		/// <summary>
		/// VWEG has six ISDIMENSION flags, with suffixes L, RT, W, X, Y and Z matching its six
		/// tolerance pairs below. Each flag is saved only when it is true.
		/// </summary>
		[XmlElement(ElementName = "VWEGISDIMENSIONL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGISDIMENSIONL { get; set; }

		[XmlElement(ElementName = "VWEGISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGISDIMENSIONRT { get; set; }

		[XmlElement(ElementName = "VWEGISDIMENSIONW", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGISDIMENSIONW { get; set; }

		[XmlElement(ElementName = "VWEGISDIMENSIONX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGISDIMENSIONX { get; set; }

		[XmlElement(ElementName = "VWEGISDIMENSIONY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGISDIMENSIONY { get; set; }

		[XmlElement(ElementName = "VWEGISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGISDIMENSIONZ { get; set; }

		/// <summary>
		/// This default of 0.30 differs from VWDKLONGDEPTH's 3.50.
		/// </summary>
		[XmlElement(ElementName = "VWEGLONGDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0.30)]
		public double VWEGLONGDEPTH { get; set; }

		[XmlElement(ElementName = "VWEGLONGSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(5)]
		public double VWEGLONGSPACER { get; set; }

		[XmlElement(ElementName = "VWEGMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string VWEGMEASUREMENTTYPE { get; set; }

		[XmlElement(ElementName = "VWEGMINUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWEGMINUSTOL_L { get; set; }

		[XmlElement(ElementName = "VWEGMINUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWEGMINUSTOL_RT { get; set; }

		[XmlElement(ElementName = "VWEGMINUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWEGMINUSTOL_W { get; set; }

		[XmlElement(ElementName = "VWEGMINUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWEGMINUSTOL_X { get; set; }

		[XmlElement(ElementName = "VWEGMINUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWEGMINUSTOL_Y { get; set; }

		[XmlElement(ElementName = "VWEGMINUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWEGMINUSTOL_Z { get; set; }

		/// <summary>
		/// An int with default 1, as in the other groups, and an element that is omitted at that
		/// value.
		/// </summary>
		[XmlElement(ElementName = "VWEGNAMINGRULETYPE", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWEGNAMINGRULETYPE { get; set; }

		[XmlElement(ElementName = "VWEGPLUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWEGPLUSTOL_L { get; set; }

		[XmlElement(ElementName = "VWEGPLUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWEGPLUSTOL_RT { get; set; }

		[XmlElement(ElementName = "VWEGPLUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWEGPLUSTOL_W { get; set; }

		[XmlElement(ElementName = "VWEGPLUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWEGPLUSTOL_X { get; set; }

		[XmlElement(ElementName = "VWEGPLUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWEGPLUSTOL_Y { get; set; }

		[XmlElement(ElementName = "VWEGPLUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWEGPLUSTOL_Z { get; set; }

		[XmlElement(ElementName = "VWEGRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWEGRELATIVEMEASUREFEATURE { get; set; }

		[XmlElement(ElementName = "VWEGRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWEGRELATIVEMEASUREFEATUREX { get; set; }

		[XmlElement(ElementName = "VWEGRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWEGRELATIVEMEASUREFEATUREY { get; set; }

		[XmlElement(ElementName = "VWEGRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWEGRELATIVEMEASUREFEATUREZ { get; set; }

		/// <summary>
		/// As in the other groups, the toggle is an int with default 0, kept apart from the double
		/// thickness that follows.
		/// </summary>
		[XmlElement(ElementName = "VWEGTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int VWEGTHICKNESSTOGGLE { get; set; }

		[XmlElement(ElementName = "VWEGTHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0.00)]
		public double VWEGTHICKNESS { get; set; }

		[XmlElement(ElementName = "VWEGSYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWEGSYMMETRICAL { get; set; }

		/// <summary>
		/// The last member of the VWEG group, defaulting to 9 like the other SAFEDISTANCE
		/// properties. A value of exactly 9 is not written and must be supplied by the instance's
		/// starting state when the file is read back.
		/// </summary>
		[XmlElement(ElementName = "VWEGSAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(9)]
		public double VWEGSAFEDISTANCE { get; set; }

		#endregion
	}
}
