/*
 * Turns XML-readable CAD selection command descriptions into live ICADSelectionCommand objects and
 * files them into one of the IQuataBex command lists. Each concrete class holds only the attribute
 * values read from XML. Each one overrides GetCommand to build the runtime command, and some first
 * resolve their IDs through IQuataBex.GetBaseDatatypeFromID. The shared Add method then routes
 * that command by the inherited GroupName. GroupName must therefore be set before Add is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    #region Basic Class Implementation

    /// <summary>
    /// Basisklasse für einfache CAD Selection Kommandos
    /// </summary>
    public abstract class XmlAddCadSelectionCommandToList : XmlAddToList
    {
        public XmlAddCadSelectionCommandToList()
        {            
        }
        /// <summary>
        /// Legt fest welchem CAD Selection Command Command List das neue Commando hinzugefügt wird.
        /// </summary>
        /// <param name="Command"></param>
        public override void Add(IQuataBex Command)
        {
            // The command is built before the group is checked, so GetCommand runs and any ID
            // lookups happen even when the group is unknown and the result is discarded.
            ICADSelectionCommand Cmd = GetCommand(Command);
            // The match is exact and case-sensitive, so "cad" or "Cad" falls through to default. A
            // null GroupName also reaches default, because a C# string switch sends null there.
            switch (GroupName)
            {
                case "ResetCAD":
                    Command.CADSelectionResetCommands.Add(Cmd);
                    break;
                case "CAD":
                    Command.CADSelectionCommands.Add(Cmd);
                    break;
                case "Automation":
                    Command.CADSelectionAutomationCommands.Add(Cmd);
                    break;
                case "AutomationInit":
                    Command.CADSelectionAutomationInitCommands.Add(Cmd);
                    break;
                case "AutomationUpdate":
                    Command.CADSelectionAutomationUpdateCommands.Add(Cmd);
                    break;
                // One XML entry feeds both the CAD and the Automation list.
                case "CADAndAutomation":
                    Command.CADSelectionCommands.Add(Cmd);
                    // A cloneable command gets an independent copy in the Automation list.
                    // Otherwise the very same instance sits in both lists, and state changed
                    // through one list shows in the other.
                    if(Cmd is ICloneable)
                        Command.CADSelectionAutomationCommands.Add((ICADSelectionCommand)((ICloneable)Cmd).Clone());
                    else
                        Command.CADSelectionAutomationCommands.Add(Cmd);
                    break;
                case "DefineDrawCommandsInDialog":
                    Command.DefineDrawCommandsInDialog.Add(Cmd);
                    break;
                // Unknown group names are silently ignored: the built command is not stored
                // anywhere and no error is raised.
                default:
                    break;
            }
        }
        /// <summary>
        /// Implementations create a new runtime command object on each call, so calling Add twice
        /// yields two distinct commands.
        /// </summary>
        public abstract ICADSelectionCommand GetCommand(IQuataBex Command);

    }
    #endregion

    /// <summary>
    /// Carries no data of its own; only its GroupName decides where the resulting CADSelectElse
    /// goes.
    /// </summary>
    public class XmlCADSelectElse : XmlAddCadSelectionCommandToList
    {
        public XmlCADSelectElse()
            : base()
        {
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectElse();
        }
    }
    public class XmlCADSelectEndif : XmlAddCadSelectionCommandToList
    {
        public XmlCADSelectEndif()
            : base()
        {
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectEndif();
        }
    }
    public class XmlCADSelectElif : XmlAddCadSelectionCommandToList
    {
        /// <summary>
        /// Passed through unchanged to CADSelectElif; it is not parsed or checked here.
        /// </summary>
        [XmlAttribute]
        public string Formula { get; set; }
        public XmlCADSelectElif()
            : base()
        {
        }
        /// <summary>
        /// Convenience constructor for building definitions in code. The parameterless constructor
        /// stays for XmlSerializer, which needs it.
        /// </summary>
        public XmlCADSelectElif(string Formula)
        {
            this.Formula = Formula;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectElif(Formula);
        }
    }
    public class XmlCADSelectGoto : XmlAddCadSelectionCommandToList
    {
        [XmlAttribute]
        public string Label { get; set; }
        public XmlCADSelectGoto()
            : base()
        {
        }
        public XmlCADSelectGoto(string Label)
        {
            this.Label = Label;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectGoto(Label);
        }
    }
    public class XmlCADSelectIf : XmlAddCadSelectionCommandToList
    {
        [XmlAttribute]
        public string Formula { get; set; }
        public XmlCADSelectIf()
            : base()
        {
        }
        public XmlCADSelectIf(string Formula)
        {
            this.Formula = Formula;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectIf(Formula);
        }
    }
    public class XmlCADSelectLabel : XmlAddCadSelectionCommandToList
    {
        [XmlAttribute]
        public string Label { get; set; }
        public XmlCADSelectLabel()
            : base()
        {
        }
        public XmlCADSelectLabel(string Label)
        {
            this.Label = Label;
        }

        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            return new CADSelectLabel(Label);
        }
    }
    public class XmlCADSelectBestfitPlane : XmlAddCadSelectionCommandToList
    {
        [XmlAttribute]
        public string PlaneId { get; set; }
        /// <summary>
        /// Each entry is a data ID resolved through GetBaseDatatypeFromID when GetCommand runs.
        /// </summary>
        [XmlAttribute]
        public List<string> PointIDs { get; set; }
        public XmlCADSelectBestfitPlane()
            : base()
        {
        }
        /// <summary>
        /// Copies the params array into a List, so the caller's array and the stored IDs are
        /// independent.
        /// </summary>
        public XmlCADSelectBestfitPlane(string PlaneId, params string[] PointIDs)
        {
            this.PlaneId = PlaneId;
            this.PointIDs = PointIDs.ToList<string>();
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // `as` yields null when the ID resolves to something that is not a BasicPointInfo, and
            // that null is passed on to CADSelectBestfitPlane.
            BasicPointInfo Point = Command.GetBaseDatatypeFromID(PlaneId) as BasicPointInfo;
            // Keeps the order of PointIDs; IDs that do not resolve to a BasicPointInfo become null
            // entries rather than being dropped.
            IEnumerable<BasicPointInfo> ServerSidePointInfoCollection = from p in PointIDs
                                                                        select Command.GetBaseDatatypeFromID(p) as BasicPointInfo;
            
            // ToArray runs the query here, so every lookup happens at this moment; PointIDs must
            // be non-null or Select throws.
            return new CADSelectBestfitPlane(Point, ServerSidePointInfoCollection.ToArray());
        }
    }
    public class XmlCADSelectCADCheckPoint : XmlAddCadSelectionCommandToList
    {
        [XmlAttribute]
        public string SourceID { get; set; }
        [XmlAttribute]
        public string ErrorMessage { get; set; }
        public XmlCADSelectCADCheckPoint()
            : base()
        {
        }
        public XmlCADSelectCADCheckPoint(string SourceID, string ErrorMessage)
        {
            this.SourceID = SourceID;
            this.ErrorMessage = ErrorMessage;
        }
        public override ICADSelectionCommand GetCommand(IQuataBex Command)
        {
            // A SourceID that does not resolve to a MeasurePointInfo yields null for the check
            // point.
            return new CADSelectCADCheckPoint(Command.GetBaseDatatypeFromID(SourceID) as MeasurePointInfo, ErrorMessage);
        }
    }
}
