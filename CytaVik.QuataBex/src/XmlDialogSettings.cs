/*
 * Holds dialog settings as a single object that XmlSerializer maps to and from an
 * XmlDialogSettings root element, with one child element per public property. Scalar properties
 * carry XmlElement attributes that fix the tag name and XSD type. They also carry DefaultValue
 * attributes that XmlSerializer checks when writing: a value equal to its DefaultValue is left out
 * of the output. The attribute never assigns anything itself, so an element missing from the input
 * leaves the property at whatever the freshly constructed object holds, not at the DefaultValue.
 * SetDefaults is where the list properties get their starting contents, after
 * XmlDefaultLoad.LoadXmlDefaults has been given the object.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;

namespace CytaVik.QuataBex
{
	[XmlRoot("XmlDialogSettings")]
	public partial class XmlDialogSettings
	{
		/// <summary>
		/// Resets the object in two steps whose order matters: LoadXmlDefaults(this) runs first,
		/// and the seven list assignments after it win over anything it set on those properties.
		/// Moving the call below them would let it overwrite the fixed lists. Each list is a new
		/// instance, so a list obtained from a getter before the call is no longer the one this
		/// object holds, and later edits to it do not reach the object.
		/// </summary>
		public void SetDefaults()
		{
			XmlDefaultLoad.LoadXmlDefaults(this);
			
			// Three integer cutoffs in ascending order, 0, 50 and 200. The scalar
			// ExtendedEdgePointCADCUTOFFDISTANCE and PerimeterPointCADCUTOFFDISTANCE both default
			// to 0, which is the first entry here.
			CADCutoffDistances = new ListOfInts() { 0,50,200 };
			// Three distances, 0, 1 and 2. The default of 1 for ExtendedEdgePointDP2DISTANCE and
			// PerimeterPointDP1DISTANCE is the middle entry.
			PerimeterDistances = new ListOfDoubles() { 0d,1d,2d };
			// Holds two entries, 9 and 20, unlike the three-entry lists set around it.
			SafeDistances = new ListOfDoubles() { 9d,20d };
			// Seven entries, each the negation of the TolerancesPlus entry at the same index.
			// Index 0 is 0.0 in both lists, index 5 is -0.5 against 0.5, and index 6 is -0.8
			// against 0.8. The -0.5 default of every minusTol property sits at index 5 here.
			TolerancesMinus = new ListOfDoubles() { 0.0,-0.1,-0.2,-0.3,-0.4,-0.5,-0.8 };
			// Rises from 0.0 in steps of 0.1 to 0.5, then jumps to 0.8. Adding or removing an
			// entry without the matching negated entry in TolerancesMinus breaks the
			// index-for-index mirroring between the two lists.
			TolerancesPlus = new ListOfDoubles() { 0.0,0.1,0.2,0.3,0.4,0.5,0.8 };
			// Three ints, with only the first set to 1.
			Expanders = new ListOfInts() { 1,0,0 };
			// Starts as an empty list rather than null, so code that loops over TRules after
			// SetDefaults sees zero rules instead of a null reference.
			TRules = new ListOfTRules();
		}
		/// <summary>
		/// None of the seven list properties has an XmlElement or DefaultValue attribute.
		/// XmlSerializer writes each one under an element named after the property, using its
		/// default mapping for the list type. It writes a list whenever the list is non-null, even
		/// when it is empty.
		/// </summary>
		public ListOfInts CADCutoffDistances { get; set; }
		public ListOfDoubles TolerancesMinus { get; set; }
		public ListOfDoubles TolerancesPlus { get; set; }
		public ListOfDoubles SafeDistances { get; set; }
		public ListOfDoubles PerimeterDistances { get; set; }
		public ListOfInts Expanders { get; set; }
		public ListOfTRules TRules { get; set; }

		/// <summary>
		/// Stored as xsd:int. A value of 0 equals the DefaultValue and is left out when writing.
		/// Reading a file without this element gives 0 only because that is also the int the new
		/// object starts with.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int ExtendedEdgePointCADCUTOFFDISTANCE
		{
			get;
			set;
		}

		/// <summary>
		/// ExtendedEdgePoint DP1 to DP5 each repeat one pattern: a rule string defaulting to "_",
		/// four IsDimension flags for RT, X, Y and Z, a minus and a plus tolerance per axis, and a
		/// Skip flag. Changing any ElementName changes the XML tag, so files written under the old
		/// tag would read back with that property unset. An unset string is null, and with
		/// IsNullable false a null string is omitted rather than written as xsi:nil.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP1ERuleString", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string ExtendedEdgePointDP1ERuleString
		{
			get;
			set;
		}

		/// <summary>
		/// xsd:boolean appears in the XML as the words true and false. Since false is the
		/// DefaultValue, only flags set to true show up in a written file.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP1IsDimensionRT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP1IsDimensionX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP1IsDimensionY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP1IsDimensionZ
		{
			get;
			set;
		}

		/// <summary>
		/// Lower tolerance stored as xsd:double, defaulting to -0.5. Paired with the plusTol
		/// property of the same axis at 0.5, the default range is 0.5 - (-0.5) = 1.0 wide. The
		/// auto-property stores whatever double is assigned.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP1minusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP1minusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1minusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP1minusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1minusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP1minusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1minusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP1minusTol_Z
		{
			get;
			set;
		}

		/// <summary>
		/// Exactly 0.5 matches the DefaultValue and is omitted when writing. Any other value, such
		/// as 0.4 from TolerancesPlus index 4, is written out.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP1plusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP1plusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1plusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP1plusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1plusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP1plusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP1plusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP1plusTol_Z
		{
			get;
			set;
		}

		/// <summary>
		/// A per-group flag kept apart from ExtendedEdgePointForceSkipDP1 further down. Both
		/// default to false, and each is serialized under its own element.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP1Skip", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP1Skip
		{
			get;
			set;
		}

		/// <summary>
		/// DP2 is the only ExtendedEdgePoint group with a DISTANCE value, which defaults to 1. Any
		/// other value, such as 2 from PerimeterDistances, is written out.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP2DISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(1)]
		public double ExtendedEdgePointDP2DISTANCE
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2ERuleString", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string ExtendedEdgePointDP2ERuleString
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP2IsDimensionRT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2IsDimensionX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP2IsDimensionX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2IsDimensionY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP2IsDimensionY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP2IsDimensionZ
		{
			get;
			set;
		}

		/// <summary>
		/// DP2 tolerances use the same -0.5 and 0.5 defaults as DP1, so each axis in this group
		/// also starts with a range 1.0 wide.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP2minusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP2minusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2minusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP2minusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2minusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP2minusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2minusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP2minusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2plusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP2plusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2plusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP2plusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2plusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP2plusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2plusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP2plusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP2Skip", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP2Skip
		{
			get;
			set;
		}

		/// <summary>
		/// DP3 repeats the DP1 set with DP3 in each element name and identical defaults. It has no
		/// DISTANCE value.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP3ERuleString", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string ExtendedEdgePointDP3ERuleString
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3IsDimensionRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP3IsDimensionRT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3IsDimensionX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP3IsDimensionX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3IsDimensionY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP3IsDimensionY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3IsDimensionZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP3IsDimensionZ
		{
			get;
			set;
		}

		/// <summary>
		/// As in the other groups, -0.5 here is omitted on write, and a value such as -0.3 from
		/// TolerancesMinus index 3 is written.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP3minusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP3minusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3minusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP3minusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3minusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP3minusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3minusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP3minusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3plusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP3plusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3plusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP3plusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3plusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP3plusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3plusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP3plusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP3Skip", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP3Skip
		{
			get;
			set;
		}

		/// <summary>
		/// DP4 repeats the same set and defaults. The SearchDP4ByRPEdgeVector flag further down
		/// sits outside this group and is serialized separately.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP4ERuleString", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string ExtendedEdgePointDP4ERuleString
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4IsDimensionRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP4IsDimensionRT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4IsDimensionX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP4IsDimensionX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4IsDimensionY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP4IsDimensionY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4IsDimensionZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP4IsDimensionZ
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4minusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP4minusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4minusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP4minusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4minusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP4minusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4minusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP4minusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4plusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP4plusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4plusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP4plusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4plusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP4plusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4plusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP4plusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP4Skip", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP4Skip
		{
			get;
			set;
		}

		/// <summary>
		/// DP5 follows the same pattern. SearchDP5ByRPSurfaceVector further down is its separate
		/// search flag.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointDP5ERuleString", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string ExtendedEdgePointDP5ERuleString
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5IsDimensionRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP5IsDimensionRT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5IsDimensionX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP5IsDimensionX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5IsDimensionY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP5IsDimensionY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5IsDimensionZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP5IsDimensionZ
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5minusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP5minusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5minusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP5minusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5minusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP5minusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5minusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double ExtendedEdgePointDP5minusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5plusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP5plusTol_RT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5plusTol_X", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP5plusTol_X
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5plusTol_Y", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP5plusTol_Y
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5plusTol_Z", DataType = "double", IsNullable = false)]
		[DefaultValue(0.5)]
		public double ExtendedEdgePointDP5plusTol_Z
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointDP5Skip", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointDP5Skip
		{
			get;
			set;
		}

		/// <summary>
		/// Five ForceSkip flags, one for each DP number, all defaulting to false. Each is written
		/// only when set to true.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointForceSkipDP1", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointForceSkipDP1
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointForceSkipDP2", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointForceSkipDP2
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointForceSkipDP3", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointForceSkipDP3
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointForceSkipDP4", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointForceSkipDP4
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointForceSkipDP5", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointForceSkipDP5
		{
			get;
			set;
		}

		/// <summary>
		/// Four feature-name strings default to "". Both an unset null and an exact "" are left out
		/// when writing: null because IsNullable is false, and "" because it equals the
		/// DefaultValue. Reading a file without the element therefore gives null, not "".
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointRELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string ExtendedEdgePointRELATIVEMEASUREFEATURE
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointRELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string ExtendedEdgePointRELATIVEMEASUREFEATUREX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointRELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string ExtendedEdgePointRELATIVEMEASUREFEATUREY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointRELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
		[DefaultValue("")]
		public string ExtendedEdgePointRELATIVEMEASUREFEATUREZ
		{
			get;
			set;
		}

		/// <summary>
		/// Stored as xsd:int rather than boolean, so any integer round-trips through the XML, not
		/// just 0 and 1. Only 0 is omitted on write.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointTHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int ExtendedEdgePointTHICKNESSTOGGLE
		{
			get;
			set;
		}

		/// <summary>
		/// DefaultValue is given as the double literal 0d, matching the property type, so a
		/// thickness of 0.0 is left out when writing.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointTHICKNESS", DataType = "double", IsNullable = false)]
		[DefaultValue(0d)]
		public double ExtendedEdgePointTHICKNESS
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to 2, which is not one of the SafeDistances entries 9 and 20. A value of 2 is
		/// omitted on write, while 9 or 20 would be written.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointSAFEDISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(2)]
		public double ExtendedEdgePointSAFEDISTANCE
		{
			get;
			set;
		}

		/// <summary>
		/// Search flag for DP4, default false, written only when true.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointSearchDP4ByRPEdgeVector", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointSearchDP4ByRPEdgeVector
		{
			get;
			set;
		}

		/// <summary>
		/// Search flag for DP5, default false, written only when true.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointSearchDP5ByRPSurfaceVector", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointSearchDP5ByRPSurfaceVector
		{
			get;
			set;
		}

		/// <summary>
		/// Held as xsd:int with default 0, so only nonzero values reach the XML.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointSliceCADInWorkplane", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int ExtendedEdgePointSliceCADInWorkplane
		{
			get;
			set;
		}

		/// <summary>
		/// A double with default 0. Any nonzero angle, positive or negative, is written.
		/// </summary>
		[XmlElement(ElementName = "ExtendedEdgePointSLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
		[DefaultValue(0)]
		public double ExtendedEdgePointSLICEROTATIONANGLE
		{
			get;
			set;
		}

		[XmlElement(ElementName = "ExtendedEdgePointSNAPTOGRID", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool ExtendedEdgePointSNAPTOGRID
		{
			get;
			set;
		}

		/// <summary>
		/// Stored as xsd:long. A version of 0 equals the DefaultValue and is left out, so a file
		/// with no Version element reads back with the value the new object started with.
		/// </summary>
		[XmlElement(ElementName = "Version", DataType = "long", IsNullable = false)]
		[DefaultValue(0)]
		public long Version
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to false and is written only when true.
		/// </summary>
		[XmlElement(ElementName = "AlwaysOnTop", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool AlwaysOnTop
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to false and is written only when true.
		/// </summary>
		[XmlElement(ElementName = "LoggingDefaultParametersViewModels", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool LoggingDefaultParametersViewModels
		{
			get;
			set;
		}

		/// <summary>
		/// A string whose DefaultValue is "M". Exactly "M" and null are both left out when writing.
		/// Any other text, including "", is written.
		/// </summary>
		[XmlElement(ElementName = "MeasurementType", DataType = "string", IsNullable = false)]
		[DefaultValue("M")]
		public string MeasurementType
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike the other int settings here, the default is 1. An object that has never been
		/// assigned a value holds 0, which differs from the DefaultValue and is therefore written
		/// out. An explicit 1 is omitted.
		/// </summary>
		[XmlElement(ElementName = "NamingRuleType", DataType = "int", IsNullable = false)]
		[DefaultValue(1)]
		public int NamingRuleType
		{
			get;
			set;
		}

		/// <summary>
		/// The first of three VW flags. All of them default to false and appear in the XML only
		/// when true.
		/// </summary>
		[XmlElement(ElementName = "VWSYMMETRICAL", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWSYMMETRICAL
		{
			get;
			set;
		}

		/// <summary>
		/// The second VW flag, false by default, written only when true.
		/// </summary>
		[XmlElement(ElementName = "VWIsDiminfo", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWIsDiminfo
		{
			get;
			set;
		}

		/// <summary>
		/// The third VW flag, false by default, written only when true.
		/// </summary>
		[XmlElement(ElementName = "VWGraphicalAnalisys", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool VWGraphicalAnalisys
		{
			get;
			set;
		}

		/// <summary>
		/// The PerimeterPoint settings reuse the ExtendedEdgePoint naming with PerimeterPoint in
		/// front. They start with the same int cutoff defaulting to 0.
		/// </summary>
		[XmlElement(ElementName = "PerimeterPointCADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
		[DefaultValue(0)]
		public int PerimeterPointCADCUTOFFDISTANCE
		{
			get;
			set;
		}

		/// <summary>
		/// Here DP1 carries a DISTANCE value, defaulting to 1 like ExtendedEdgePointDP2DISTANCE.
		/// </summary>
		[XmlElement(ElementName = "PerimeterPointDP1DISTANCE", DataType = "double", IsNullable = false)]
		[DefaultValue(1)]
		public double PerimeterPointDP1DISTANCE
		{
			get;
			set;
		}

		/// <summary>
		/// Same "_" default as the ExtendedEdgePoint rule strings, omitted on write when equal to
		/// it or null.
		/// </summary>
		[XmlElement(ElementName = "PerimeterPointDP1ERuleString", DataType = "string", IsNullable = false)]
		[DefaultValue("_")]
		public string PerimeterPointDP1ERuleString
		{
			get;
			set;
		}

		/// <summary>
		/// Dimension flags for PerimeterPoint DP1, each false by default and written only when
		/// true.
		/// </summary>
		[XmlElement(ElementName = "PerimeterPointDP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool PerimeterPointDP1IsDimensionRT
		{
			get;
			set;
		}

		[XmlElement(ElementName = "PerimeterPointDP1IsDimensionX", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool PerimeterPointDP1IsDimensionX
		{
			get;
			set;
		}

		[XmlElement(ElementName = "PerimeterPointDP1IsDimensionY", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool PerimeterPointDP1IsDimensionY
		{
			get;
			set;
		}

		[XmlElement(ElementName = "PerimeterPointDP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
		[DefaultValue(false)]
		public bool PerimeterPointDP1IsDimensionZ
		{
			get;
			set;
		}

		/// <summary>
		/// Lower tolerance for PerimeterPoint DP1 on RT, defaulting to -0.5 like every other
		/// minusTol property, so TolerancesMinus index 5 again matches the default.
		/// </summary>
		[XmlElement(ElementName = "PerimeterPointDP1minusTol_RT", DataType = "double", IsNullable = false)]
		[DefaultValue(-0.5)]
		public double PerimeterPointDP1minusTol_RT
		{
			get;
			set;
		}
	}
}
