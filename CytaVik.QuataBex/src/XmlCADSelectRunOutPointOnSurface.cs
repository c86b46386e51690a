/*
 * Serializes run-out steps that search for a point on a surface; all of them share one attribute
 * set: a run-out ID, an error message and two colours stored as HTML strings. The base class
 * builds a CADSelectRunOutPointOnSurface command. Three subclasses reuse its attributes and
 * constructor and override GetCommand to build a flush-and-gap, a two-run-out or a gauge-side
 * command. Each GetCommand resolves its IDs through IQuataBex only at the moment it is called.
 */
using CytaVik.QuataBex;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public class XmlCADSelectRunOutPointOnSurface : XmlAddCadSelectionCommandToList
    {
        #region Properties
        /// <summary>
        /// The base class and all three subclasses resolve this ID to an EdgePoint.
        /// </summary>
        [XmlAttribute]
        public string RunoutID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        [XmlIgnore]
        public XmlColor Color { get; set; }
        /// <summary>
        /// XmlSerializer writes this string in place of Color, which is XmlIgnore; on read, the
        /// setter builds a new XmlColor from it.
        /// </summary>
        [XmlAttribute]
        public string ColorHtml { get { return Color.ColorHtml; } set { Color = new XmlColor(value); } }
        [XmlIgnore]
        public XmlColor SecondColor { get; set; }
        [XmlAttribute]
        public string SecondColorHtml { get { return SecondColor.ColorHtml; } set { SecondColor = new XmlColor(value); } }
        #endregion
        #region Construction
        public XmlCADSelectRunOutPointOnSurface() { }
        /// <summary>
        /// The subclasses call this constructor through base, so it is the one place where the
        /// shared attributes are set.
        /// </summary>
        public XmlCADSelectRunOutPointOnSurface(string RunoutID, string ErrorMessage, System.Drawing.Color Color,System.Drawing.Color SecondColor)
        {
            this.RunoutID = RunoutID;
            this.ErrorMessage = ErrorMessage;
            this.Color = Color;
            this.SecondColor = SecondColor;
        }
        #endregion
        #region Public Methods 
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A RunoutID that does not name an EdgePoint reaches the command as null.
            return new CADSelectRunOutPointOnSurface(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint, ErrorMessage,Color,SecondColor);
        }
        #endregion
    }

    /// <summary>
    /// Serialized flush-and-gap run-out step: the surface step's attributes and the slice it
    /// searches (1 the slice, any other value the gauge-side slice).
    /// </summary>
    public class XmlCADSelectRunOutPointForFlushAndGap : XmlCADSelectRunOutPointOnSurface
    {
        /// <summary>
        /// Reads as 0 when the attribute is absent, because the parameterless constructor sets
        /// nothing.
        /// </summary>
        [XmlAttribute]
        public int SliceIndex { get; set; }
        /// <summary>
        /// Parameterless constructor for XmlSerializer; the base parameterless constructor it runs
        /// sets nothing either.
        /// </summary>
        public XmlCADSelectRunOutPointForFlushAndGap() { }
        public XmlCADSelectRunOutPointForFlushAndGap(string RunoutID, int SliceIndex, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color SecondColor)
            : base(RunoutID, ErrorMessage, Color, SecondColor)
        {
            this.SliceIndex = SliceIndex;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Overrides the base GetCommand, so a step deserialized as this type never builds the
            // plain surface command.
            return new CADSelectRunOutPointForFlushAndGap(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint, SliceIndex, ErrorMessage, Color, SecondColor);
        }
    }

    /// <summary>
    /// Serialized run-out step that hands a second run-out point to the search as a hint.
    /// </summary>
    public class XmlCADSelectRunOutPointOnSurface2 : XmlCADSelectRunOutPointOnSurface
    {
        /// <summary>
        /// Resolved independently of RunoutID, so a wrong-typed RunoutID2 gives a null second
        /// argument while the first still resolves.
        /// </summary>
        [XmlAttribute]
        public string RunoutID2 { get; set; }
        public XmlCADSelectRunOutPointOnSurface2() { }
        public XmlCADSelectRunOutPointOnSurface2(string RunoutID, string RunoutID2, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color SecondColor)
            : base(RunoutID, ErrorMessage, Color, SecondColor)
        {
            this.RunoutID2 = RunoutID2;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Both IDs are cast to EdgePoint and passed in RunoutID, RunoutID2 order, before the
            // message and colours.
            return new CADSelectRunOutPointOnSurface2(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint, Command.GetBaseDatatypeFromID(RunoutID2) as EdgePoint, ErrorMessage, Color, SecondColor);
        }
    }

    /// <summary>
    /// Serialized gauge-side run-out step; it has the surface step's attributes.
    /// </summary>
    public class XmlCADSelectRunOutPointOnSurfaceGaugeSide : XmlCADSelectRunOutPointOnSurface
    {
        /// <summary>
        /// This subclass adds no attribute, so only its type distinguishes it from the base step.
        /// </summary>
        public XmlCADSelectRunOutPointOnSurfaceGaugeSide() { }
        public XmlCADSelectRunOutPointOnSurfaceGaugeSide(string RunoutID, string ErrorMessage, System.Drawing.Color Color, System.Drawing.Color SecondColor)
            : base(RunoutID, ErrorMessage, Color, SecondColor) { }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // Takes the same arguments as the base step; only the command type changes.
            return new CADSelectRunOutPointOnSurfaceGaugeSide(Command.GetBaseDatatypeFromID(RunoutID) as EdgePoint, ErrorMessage, Color, SecondColor);
        }
    }
}
