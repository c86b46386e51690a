/*
 * Declares one block of persisted settings on the partial XmlDialogSettings class as plain
 * auto-properties that XmlSerializer writes and reads as child elements. The properties fall into
 * three prefixed sets, VWHK, VWIG and VWIH, each holding tolerances, dimension flags, depth and
 * spacer values, measure-feature strings and text fields. There is no logic: each property only
 * stores a value, and its attributes fix the element name, the XSD type used for its text, and
 * which value counts as the default. Because every ElementName is spelled out, a property can be
 * renamed without changing the XML, but changing an ElementName stops files already saved from
 * filling that property.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
	public partial class XmlDialogSettings
	{
		/// <summary>
		/// ElementName fixes the tag, and DataType boolean makes the text xsd:boolean, so it is
		/// written as true or false; on reading, the XSD rules also accept 1 and 0.
		/// </summary>
		[XmlElement(ElementName = "VWHKISDIMENSIONY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWHKISDIMENSIONY
		{
			// An auto-property with no initializer holds false before any constructor body runs,
			// which here matches its DefaultValue, so a missing element and an omitted default
			// agree.
			get; set;
		}

		[XmlElement(ElementName = "VWHKISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWHKISDIMENSIONZ
		{
			get; set;
		}

		/// <summary>
		/// DefaultValue(3.5) assigns nothing. XmlSerializer compares the current value with it when
		/// writing: at 3.5 the VWHKLONGDEPTH element is left out, and at 4 it writes
		/// &lt;VWHKLONGDEPTH&gt;4&lt;/VWHKLONGDEPTH&gt;. When a file lacks the element, reading
		/// leaves the property as construction set it, and for a double auto-property with no
		/// initializer that is 0, not 3.5.
		/// </summary>
		[XmlElement(ElementName = "VWHKLONGDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(3.5)]
		public double VWHKLONGDEPTH
		{
			// Doubles go through XmlConvert with invariant formatting, so 3.5 is written as 3.5
			// whatever the machine's culture, and a file written under one culture reads back
			// under another.
			get; set;
		}

		[XmlElement(ElementName = "VWHKLONGSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(5)]
		public double VWHKLONGSPACER
		{
			get; set;
		}

		/// <summary>
		/// With IsNullable=false, a null string produces no element at all rather than an xsi:nil
		/// element. After reading a file without this element, the property keeps its construction
		/// value, which for a string auto-property with no initializer is null, not "M".
		/// </summary>
		[XmlElement(ElementName = "VWHKMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string VWHKMEASUREMENTTYPE
		{
			get; set;
		}

		/// <summary>
		/// Minus tolerances default to negative numbers and plus tolerances to positive ones, so
		/// the sign lives in the stored value. With these defaults each pair is -0.5 and 0.5.
		/// </summary>
		[XmlElement(ElementName = "VWHKMINUSTOL_D", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWHKMINUSTOL_D
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKMINUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWHKMINUSTOL_RT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKMINUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWHKMINUSTOL_X
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKMINUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWHKMINUSTOL_Y
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKMINUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWHKMINUSTOL_Z
		{
			get; set;
		}

		/// <summary>
		/// Stored as xsd:int and not limited to any set of values, so any Int32 in the file is
		/// taken as is. Text that is not an integer makes deserialization throw instead of falling
		/// back to 1.
		/// </summary>
		[XmlElement(ElementName = "VWHKNAMINGRULETYPE", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWHKNAMINGRULETYPE
		{
			get; set;
		}

		/// <summary>
		/// Plus counterpart of VWHKMINUSTOL_D. The two are separate properties, so nothing here
		/// keeps them symmetric once either is changed.
		/// </summary>
		[XmlElement(ElementName = "VWHKPLUSTOL_D", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWHKPLUSTOL_D
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKPLUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWHKPLUSTOL_RT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKPLUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWHKPLUSTOL_X
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKPLUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWHKPLUSTOL_Y
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKPLUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWHKPLUSTOL_Z
		{
			get; set;
		}

		/// <summary>
		/// Like every property here, a value equal to its DefaultValue is omitted when writing. A
		/// saved value equal to the default therefore reads back only if construction gives the
		/// property that same value.
		/// </summary>
		[XmlElement(ElementName = "VWHKRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKRELATIVEMEASUREFEATURE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKRELATIVEMEASUREFEATUREX
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKRELATIVEMEASUREFEATUREY
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKRELATIVEMEASUREFEATUREZ
		{
			get; set;
		}

		/// <summary>
		/// The toggle is an int rather than a bool, so it can carry more than two states. Its
		/// default 0 is omitted when writing.
		/// </summary>
		[XmlElement(ElementName = "VWHKTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int VWHKTHICKNESSTOGGLE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKTHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0.0)]
		public double VWHKTHICKNESS
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKSYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWHKSYMMETRICAL
		{
			get; set;
		}

		/// <summary>
		/// Changing a DefaultValue changes which values get omitted. Files saved earlier that left
		/// out the old default still read back as the construction value, not as the new default.
		/// </summary>
		[XmlElement(ElementName = "VWHKSAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(9)]
		public double VWHKSAFEDISTANCE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKSHORTDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWHKSHORTDEPTH
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKSHORTSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWHKSHORTSPACER
		{
			get; set;
		}

		/// <summary>
		/// A plain double with no range check, so negative angles or values past a full turn are
		/// written and read unchanged.
		/// </summary>
		[XmlElement(ElementName = "VWHKSTARTANGLE", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWHKSTARTANGLE
		{
			get; set;
		}

		/// <summary>
		/// T1, T2 and T3 are independent strings. Nothing here ties them together or limits their
		/// length or content.
		/// </summary>
		[XmlElement(ElementName = "VWHKT1", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKT1
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKT2", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKT2
		{
			get; set;
		}

		[XmlElement(ElementName = "VWHKT3", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWHKT3
		{
			get; set;
		}

		/// <summary>
		/// 3d and 5d are double literals, so these defaults have exactly the property's type.
		/// </summary>
		[XmlElement(ElementName = "VWHKCYLINDER1", DataType = "double", IsNullable = false)]
		[DefaultValue(3d)]
		public double VWHKCYLINDER1
		{
			get; set;
		}
		
		[XmlElement(ElementName = "VWHKCYLINDER2", DataType = "double", IsNullable = false)]
		[DefaultValue(5d)]
		public double VWHKCYLINDER2
		{
			get; set;
		}
		
		[XmlElement(ElementName = "VWHKFROMABOVE", DataType = "double", IsNullable = false)]
		[DefaultValue(2d)]
		public double VWHKFROMABOVE
		{
			get; set;
		}
		
		[XmlElement(ElementName = "VWHKFROMBELOW", DataType = "double", IsNullable = false)]
		[DefaultValue(2d)]
		public double VWHKFROMBELOW
		{
			get; set;
		}

		/// <summary>
		/// The VWIG set begins here. It repeats the VWHK kinds of values and adds an alignment
		/// type, a counter, a rule string and hole-check settings.
		/// </summary>
		[XmlElement(ElementName = "VWIGALIGNMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWIGALIGNMENTTYPE
		{
			get; set;
		}

		/// <summary>
		/// xsd:int holds values up to 2147483647. A larger number in the file makes reading fail
		/// rather than wrap around.
		/// </summary>
		[XmlElement(ElementName = "VWIGCOUNTER", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWIGCOUNTER
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGDISTANCEFROMRADIALRUNOUT", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWIGDISTANCEFROMRADIALRUNOUT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGERULESTRING", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWIGERULESTRING
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
		[DefaultValue(2)]
		public double VWIGHOLE_CHECKDISTANCESTAMPED
		{
			get; set;
		}

		/// <summary>
		/// A bool defaulting to true is written only when it is false. When the element is missing
		/// on reading, the property keeps its construction value, which for a bool auto-property
		/// with no initializer is false, the opposite of this default.
		/// </summary>
		[XmlElement(ElementName = "VWIGHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWIGHOLE_CHECKSTAMPED
		{
			get; set;
		}

		/// <summary>
		/// An int rather than a bool, so it can select among more than two search modes. It is read
		/// and written as is, with no range check.
		/// </summary>
		[XmlElement(ElementName = "VWIGHOLE_SEARCH", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWIGHOLE_SEARCH
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWIGHOLE_SHOWERRORMESSAGEIFNOTSTAMPED
		{
			get; set;
		}

		/// <summary>
		/// VWIG adds L, RT and W dimension flags beside X, Y and Z, and each of the six has its own
		/// MINUSTOL and PLUSTOL pair below.
		/// </summary>
		[XmlElement(ElementName = "VWIGISDIMENSIONL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGISDIMENSIONL
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGISDIMENSIONRT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGISDIMENSIONW", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGISDIMENSIONW
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGISDIMENSIONX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGISDIMENSIONX
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGISDIMENSIONY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGISDIMENSIONY
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGISDIMENSIONZ
		{
			get; set;
		}

		/// <summary>
		/// Several VWIG numbers default to 0 where the other sets use other values. For example,
		/// LONGDEPTH is 0 here, 3.5 in VWHK and 0.3 in VWIH.
		/// </summary>
		[XmlElement(ElementName = "VWIGLONGDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWIGLONGDEPTH
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGLONGSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWIGLONGSPACER
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string VWIGMEASUREMENTTYPE
		{
			get; set;
		}

		/// <summary>
		/// L, RT and W tolerances follow the same sign rule as X, Y and Z: minus values are stored
		/// negative, defaulting to -0.5.
		/// </summary>
		[XmlElement(ElementName = "VWIGMINUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIGMINUSTOL_L
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGMINUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIGMINUSTOL_RT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGMINUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIGMINUSTOL_W
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGMINUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIGMINUSTOL_X
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGMINUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIGMINUSTOL_Y
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGMINUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIGMINUSTOL_Z
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGNAMINGRULETYPE", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWIGNAMINGRULETYPE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGPLUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIGPLUSTOL_L
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGPLUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIGPLUSTOL_RT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGPLUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIGPLUSTOL_W
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGPLUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIGPLUSTOL_X
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGPLUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIGPLUSTOL_Y
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGPLUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIGPLUSTOL_Z
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGRELATIVEMEASUREFEATURE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGRELATIVEMEASUREFEATUREX
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGRELATIVEMEASUREFEATUREY
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGRELATIVEMEASUREFEATUREZ
		{
			get; set;
		}

		/// <summary>
		/// Same int toggle as in VWHK, with its default 0 omitted on writing.
		/// </summary>
		[XmlElement(ElementName = "VWIGTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int VWIGTHICKNESSTOGGLE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGTHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0d)]
		public double VWIGTHICKNESS
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGSYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIGSYMMETRICAL
		{
			get; set;
		}

		/// <summary>
		/// SAFEDISTANCE defaults differ by set: 0 here and 9 in both VWHK and VWIH. The value
		/// written to a file therefore depends on which set a property belongs to.
		/// </summary>
		[XmlElement(ElementName = "VWIGSAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWIGSAFEDISTANCE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGSHORTDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWIGSHORTDEPTH
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGSHORTSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double VWIGSHORTSPACER
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGT1", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGT1
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGT2", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGT2
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIGT3", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIGT3
		{
			get; set;
		}

		/// <summary>
		/// The VWIH set begins here and follows the VWIG layout through VWIHT2. Its distance,
		/// depth, spacer and safe-distance values have non-zero defaults.
		/// </summary>
		[XmlElement(ElementName = "VWIHALIGNMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWIHALIGNMENTTYPE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHCOUNTER", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWIHCOUNTER
		{
			get; set;
		}

		/// <summary>
		/// The default here is 1, so a value of 1 is omitted when writing, while 0, the VWIG
		/// default, is written out.
		/// </summary>
		[XmlElement(ElementName = "VWIHDISTANCEFROMRADIALRUNOUT", DataType = "double", IsNullable = false)]
		[DefaultValue(1)]
		public double VWIHDISTANCEFROMRADIALRUNOUT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHERULESTRING", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string VWIHERULESTRING
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHHOLE_CHECKDISTANCESTAMPED", DataType = "double", IsNullable = false)]
		[DefaultValue(2)]
		public double VWIHHOLE_CHECKDISTANCESTAMPED
		{
			get; set;
		}

		/// <summary>
		/// As in VWIG, this flag defaults to true, so only false appears in the XML.
		/// </summary>
		[XmlElement(ElementName = "VWIHHOLE_CHECKSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWIHHOLE_CHECKSTAMPED
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHHOLE_SEARCH", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWIHHOLE_SEARCH
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean", IsNullable = false)]
		[DefaultValue(true)]
		public bool VWIHHOLE_SHOWERRORMESSAGEIFNOTSTAMPED
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHISDIMENSIONL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHISDIMENSIONL
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHISDIMENSIONRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHISDIMENSIONRT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHISDIMENSIONW", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHISDIMENSIONW
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHISDIMENSIONX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHISDIMENSIONX
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHISDIMENSIONY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHISDIMENSIONY
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHISDIMENSIONZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHISDIMENSIONZ
		{
			get; set;
		}

		/// <summary>
		/// LONGDEPTH defaults to 0.3 in VWIH, so with these defaults it equals SHORTDEPTH.
		/// </summary>
		[XmlElement(ElementName = "VWIHLONGDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWIHLONGDEPTH
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHLONGSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(5)]
		public double VWIHLONGSPACER
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMEASUREMENTTYPE", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string VWIHMEASUREMENTTYPE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMINUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIHMINUSTOL_L
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMINUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIHMINUSTOL_RT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMINUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIHMINUSTOL_W
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMINUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIHMINUSTOL_X
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMINUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIHMINUSTOL_Y
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHMINUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double VWIHMINUSTOL_Z
		{
			get; set;
		}

		/// <summary>
		/// Same naming-rule int as the other sets, defaulting to 1 and read back unvalidated.
		/// </summary>
		[XmlElement(ElementName = "VWIHNAMINGRULETYPE", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int VWIHNAMINGRULETYPE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHPLUSTOL_L", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIHPLUSTOL_L
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHPLUSTOL_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIHPLUSTOL_RT
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHPLUSTOL_W", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIHPLUSTOL_W
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHPLUSTOL_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIHPLUSTOL_X
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHPLUSTOL_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIHPLUSTOL_Y
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHPLUSTOL_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double VWIHPLUSTOL_Z
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIHRELATIVEMEASUREFEATURE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIHRELATIVEMEASUREFEATUREX
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIHRELATIVEMEASUREFEATUREY
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIHRELATIVEMEASUREFEATUREZ
		{
			get; set;
		}

		/// <summary>
		/// Thickness is kept beside its toggle. The two are stored independently, so a non-zero
		/// VWIHTHICKNESS is still written when the toggle is 0.
		/// </summary>
		[XmlElement(ElementName = "VWIHTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int VWIHTHICKNESSTOGGLE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHTHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0d)]
		public double VWIHTHICKNESS
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHSYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIHSYMMETRICAL
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHSAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(9)]
		public double VWIHSAFEDISTANCE
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHSHORTDEPTH", DataType = "double", IsNullable = false)]
		[DefaultValue(0.3)]
		public double VWIHSHORTDEPTH
		{
			get; set;
		}

		/// <summary>
		/// SHORTSPACER defaults to 3 here, 0.3 in VWHK and 0 in VWIG.
		/// </summary>
		[XmlElement(ElementName = "VWIHSHORTSPACER", DataType = "double", IsNullable = false)]
		[DefaultValue(3)]
		public double VWIHSHORTSPACER
		{
			get; set;
		}

		[XmlElement(ElementName = "VWIHT1", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIHT1
		{
			get; set;
		}

		/// <summary>
		/// A new setting follows this same pattern: a public property with both getter and setter,
		/// since XmlSerializer maps only public read-write members, plus its own ElementName and a
		/// DefaultValue of the property's type.
		/// </summary>
		[XmlElement(ElementName = "VWIHT2", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string VWIHT2
		{
			get; set;
		}
	}
}
