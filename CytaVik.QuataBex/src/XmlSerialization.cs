/*
 * Reads and writes lists of command definitions as XML and replays them into an IQuataBex
 * instance. The XmlInclude attributes on XmlAddToList let one XmlSerializer for List<XmlAddToList>
 * recognise every derived type through its xsi:type. XmlSerializationList keeps an ordered
 * AddList. ReadFromXml fills that list, and a hook on unknown elements expands xsi:group wrappers
 * into items stamped with the group name. A Link attribute copies a group read earlier into the
 * current one. Add then walks AddList in order, so each item files its runtime command into the
 * list its GroupName selects. WriteToXml saves AddList back as one flat list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Diese Funktionen können genutzt werden um zukünftige Commands per 
    /// xml Datei implementieren zu können
    /// </summary>
    #region Basic Class Implementation

    /// <summary>
    /// Basisklasse für die Xml Serialisierung der Kommendoklassen wie CADSelectCommand,...
    /// </summary>
    [XmlInclude(typeof(XmlExecAlignActualRotateAroundVectorToVector))]
    [XmlInclude(typeof(XmlExecAlignmentByAxis))]
    [XmlInclude(typeof(XmlExecAlignPlaneVector))]
    [XmlInclude(typeof(XmlExecAlignRotateAroundVectorToVector))]
    [XmlInclude(typeof(XmlExecAlignToCorrespondingAxis))]
    [XmlInclude(typeof(XmlExecAlignToTheNearestAxis))]
    [XmlInclude(typeof(XmlExecAlignXY))]
    [XmlInclude(typeof(XmlExecCopyCS))]
    [XmlInclude(typeof(XmlExecMoveCSToMeasurePointRelatedToVector))]
    [XmlInclude(typeof(XmlExecMoveCSToMeasurePointRelatedToVector2))]
    [XmlInclude(typeof(XmlExecMovePointBetweenPlaneAndHole))]
    [XmlInclude(typeof(XmlExecMoveCSToPoint))]
    [XmlInclude(typeof(XmlExecMoveCSToPoint2))]
    [XmlInclude(typeof(XmlExecMoveCSToTheoPoint))]
    [XmlInclude(typeof(XmlExecRecallCS))]
    [XmlInclude(typeof(XmlExecComment))]
    [XmlInclude(typeof(XmlExecOperatorComment))]
    [XmlInclude(typeof(XmlExecTextToOutput))]
    [XmlInclude(typeof(XmlExecElse))]
    [XmlInclude(typeof(XmlExecEndif))]
    [XmlInclude(typeof(XmlExecElif))]
    [XmlInclude(typeof(XmlExecIf))]
    [XmlInclude(typeof(XmlExecInternalEndIfEvaluation))]
    [XmlInclude(typeof(XmlExecConstBfCircle))]
    [XmlInclude(typeof(XmlExecConstBfLine))]
    [XmlInclude(typeof(XmlExecConstBfRoundslot))]
    [XmlInclude(typeof(XmlExecConstBfSquareslot))]
    [XmlInclude(typeof(XmlExecConstCastCircle))]
    [XmlInclude(typeof(XmlExecConstCastLine))]
    [XmlInclude(typeof(XmlExecConstCastPoint))]
    [XmlInclude(typeof(XmlExecConstCornerPoint))]
    [XmlInclude(typeof(XmlExecConstIntersectionPlaneLine))]
    [XmlInclude(typeof(XmlExecConstOffsetPoint))]
    [XmlInclude(typeof(XmlExecConstOffsetPointShank))]
    [XmlInclude(typeof(XmlExecConstOffsetPlane2))]
    [XmlInclude(typeof(XmlExecConstParallelPlane))]
    [XmlInclude(typeof(XmlExecConstProjectPointOnLine))]
    [XmlInclude(typeof(XmlExecConstProjectRoundslotOnPlane))]
    [XmlInclude(typeof(XmlExecConstVectorDistancePoint))]
    [XmlInclude(typeof(XmlExecDefineGenericLine))]
    [XmlInclude(typeof(XmlExecDefineGenericPlane))]
    [XmlInclude(typeof(XmlExecProjectCircleOnPlane))]
    [XmlInclude(typeof(XmlExecProjectPointOnPlane))]
    [XmlInclude(typeof(XmlExecSymmetryPoint))]
    [XmlInclude(typeof(XmlExecDimension))]
    [XmlInclude(typeof(XmlExecDefineVariable))]
    [XmlInclude(typeof(XmlExecGoto))]
    [XmlInclude(typeof(XmlExecLabel))]
    [XmlInclude(typeof(XmlExecLabelEnd))]
    [XmlInclude(typeof(XmlExecLabelStart))]
    [XmlInclude(typeof(XmlExecOnErrorProbeMissedSetVariable))]
    [XmlInclude(typeof(XmlExecOnErrorOff))]
    [XmlInclude(typeof(XmlExecVariable))]
    [XmlInclude(typeof(XmlExecMoveJogBoxToPoint))]
    [XmlInclude(typeof(XmlExecMeasureCircle))]
    [XmlInclude(typeof(XmlExecMeasureLine))]
    [XmlInclude(typeof(XmlExecMeasurePlane))]
    [XmlInclude(typeof(XmlExecMeasurePoint))]
    [XmlInclude(typeof(XmlExecMeasurePointWithShank))]
    [XmlInclude(typeof(XmlExecMeasureRoundslot))]
    [XmlInclude(typeof(XmlExecRestorePrehitAndRetract))]
    [XmlInclude(typeof(XmlExecSetPrehitAndRetractDiameter))]
    [XmlInclude(typeof(XmlExecMoveCheck))]
    [XmlInclude(typeof(XmlExecMovePoint))]
    [XmlInclude(typeof(XmlExecMovePointInDistance))]
    [XmlInclude(typeof(XmlExecRMeas2))]
    [XmlInclude(typeof(XmlExecSensorSwitchToBall))]
    [XmlInclude(typeof(XmlExecSensorSwitchToShank))]
    [XmlInclude(typeof(XmlExecDualArmSync))]
    [XmlInclude(typeof(XmlExecSkipExecution))]
    [XmlInclude(typeof(XmlExecMeasurePlaneWithMovePoints))]

    [XmlInclude(typeof(XmlCADSelectElse))]
    [XmlInclude(typeof(XmlCADSelectEndif))]
    [XmlInclude(typeof(XmlCADSelectElif))]
    [XmlInclude(typeof(XmlCADSelectGoto))]
    [XmlInclude(typeof(XmlCADSelectIf))]
    [XmlInclude(typeof(XmlCADSelectLabel))]
    [XmlInclude(typeof(XmlCADSelectCADCheckPoint))]
    [XmlInclude(typeof(XmlCADSelectCADDropBoundary))]
    [XmlInclude(typeof(XmlCADSelectCADPierce))]
    [XmlInclude(typeof(XmlCADSelectCopyCircle))]
    [XmlInclude(typeof(XmlCADSelectCopyEdgePoint))]
    [XmlInclude(typeof(XmlCADSelectCopyPoint))]
    [XmlInclude(typeof(XmlCADSelectCopyRoundSlot))]
    [XmlInclude(typeof(XmlCADSelectCopySquareSlot))]
    [XmlInclude(typeof(XmlCADSelectCylinder))]
    [XmlInclude(typeof(XmlCADSelectCircle))]
    [XmlInclude(typeof(XmlCADSelectLine))]
    [XmlInclude(typeof(XmlCADSelectDepthPointOnPlane))]
    [XmlInclude(typeof(XmlCADSelectDrawBasicPoint))]
    [XmlInclude(typeof(XmlCADSelectDrawPoint))]
    [XmlInclude(typeof(XmlCADSelectDrawVector))]
    [XmlInclude(typeof(XmlCADSelectFormula))]
    [XmlInclude(typeof(XmlCADSelectFormula2))]
    [XmlInclude(typeof(XmlCADSelectGCopyHitToPoint))]
    [XmlInclude(typeof(XmlCADSelectGCopyPointToHit))]
    [XmlInclude(typeof(XmlCADSelectGInvertVector))]
    [XmlInclude(typeof(XmlCADSelectGLinePointsRoundSlot2))]
    [XmlInclude(typeof(XmlCADSelectGLinePointsRoundSlot))]
    [XmlInclude(typeof(XmlCADSelectGPlanePointsAroundCircle))]
    [XmlInclude(typeof(XmlCADSelectGPlanePointsAroundRoundSlot))]
    [XmlInclude(typeof(XmlCADSelectGPointAroundCircle))]
    [XmlInclude(typeof(XmlCADSelectGPointAroundRoundSlot))]
    [XmlInclude(typeof(XmlCADSelectGPointAroundRoundSlotMeasure6pt))]
    [XmlInclude(typeof(XmlCADSelectGPointAroundSquareSlotMeasure8pt))]
    [XmlInclude(typeof(XmlCADSelectGPointAroundSquareSlot))]
    [XmlInclude(typeof(XmlCADSelectGPlanePointsAroundSquareSlot))]
    [XmlInclude(typeof(XmlCADSelectGPointsSquareSlot))]
    [XmlInclude(typeof(XmlCADSelectGLinePointsSquareSlot2))]
    [XmlInclude(typeof(XmlCADSelectGPointsCircle))]
    [XmlInclude(typeof(XmlCADSelectGPointsRoundSlot))]
    [XmlInclude(typeof(XmlCADSelectIntersectLinePlane))]
    [XmlInclude(typeof(XmlCADSelectInvalidatePoint))]
    [XmlInclude(typeof(XmlCADSelectInvalidateRunOut))]
    [XmlInclude(typeof(XmlCADSelectGetSelectionPoint))]
    [XmlInclude(typeof(XmlCADSelectGetSelectionPointGauge))]
    [XmlInclude(typeof(XmlCADSelectMidPoint))]
    [XmlInclude(typeof(XmlCADSelectPerimeterPoint))]
    [XmlInclude(typeof(XmlCADSelectPoint))]
    [XmlInclude(typeof(XmlCADSelectPointOnCurve))]
    [XmlInclude(typeof(XmlCADSelectPointOnPlane))]
    [XmlInclude(typeof(XmlCADSelectPointOnCAD))]
    [XmlInclude(typeof(XmlCADSelectPolygon))]
    [XmlInclude(typeof(XmlCADSelectPlane))]
    [XmlInclude(typeof(XmlCADSelectProjectPointOnPlane))]
    [XmlInclude(typeof(XmlCADSelectProjectVectorOnPlane))]
    [XmlInclude(typeof(XmlCADSelectProjectVectorOnVector))]
    [XmlInclude(typeof(XmlCADSelectParameterPlaneVector))]
    [XmlInclude(typeof(XmlCADSelectRoundSlot))]
    [XmlInclude(typeof(XmlCADSelectRunOutNormalVectorParallelToVCS))]
    [XmlInclude(typeof(XmlCADSelectRunOutPointOnSurface))]
    [XmlInclude(typeof(XmlCADSelectRunOutPointForFlushAndGap))]
    [XmlInclude(typeof(XmlCADSelectRunOutPointOnSurfaceGaugeSide))]
    [XmlInclude(typeof(XmlCADSelectRunOutPointOnSurface2))]
    [XmlInclude(typeof(XmlCADSelectSetPointFromRunOut))]
    [XmlInclude(typeof(XmlCADSelectSetSelectionPoint))]
    [XmlInclude(typeof(XmlCADSelectSymmetryPoint))]
    [XmlInclude(typeof(XmlCADSelectSetSelectionPointFromRunout))]
    [XmlInclude(typeof(XmlCADSelectShankPoint))]
    [XmlInclude(typeof(XmlCADSelectSliceCAD))]
    [XmlInclude(typeof(XmlCADSelectSliceCADGaugeSide))]
    [XmlInclude(typeof(XmlCADSelectSliceCADCalculate))]
    [XmlInclude(typeof(XmlCADSelectSliceCADCalculate2))]
    [XmlInclude(typeof(XmlCADSelectSliceInWorkplaneCADCalculate))]
    [XmlInclude(typeof(XmlCADSelectSliceCADValidate))]
    [XmlInclude(typeof(XmlCADSelectSquareSlot))]
    [XmlInclude(typeof(XmlCADSelectTangentAndMidPoints))]
    [XmlInclude(typeof(XmlCADSelectTangentPoint))]
    [XmlInclude(typeof(XmlCylinderInfo))]
    [XmlInclude(typeof(XmlCircleInfo))]
    [XmlInclude(typeof(XmlPolygonInfo))]
    [XmlInclude(typeof(XmlLineInfo))]
    [XmlInclude(typeof(XmlEdgePoint))]
    [XmlInclude(typeof(XmlPerimeterPointInfo))]
    [XmlInclude(typeof(XmlPlaneInfo))]
    [XmlInclude(typeof(XmlRoundSlotInfo))]
    [XmlInclude(typeof(XmlSquareSlotInfo))]
    [XmlInclude(typeof(XmlShankMeasurePointInfo))]
    [XmlInclude(typeof(XmlMeasurePointInfo))]
    [XmlInclude(typeof(XmlStringList))]
    [XmlInclude(typeof(XmlBasicPoint))]
    [XmlInclude(typeof(XmlBasicPointInfo))]
    [XmlInclude(typeof(XmlCADObjectInfo))]
    [XmlInclude(typeof(XmlDataPoint))]
    [XmlInclude(typeof(XmlDataColor))]
    [XmlInclude(typeof(XmlDataBool))]
    [XmlInclude(typeof(XmlDataDouble))]
    [XmlInclude(typeof(XmlDataInteger))]
    [XmlInclude(typeof(XmlDataString))]
    [XmlInclude(typeof(XmlCADSelectCopyTheoToMeas))]
    [XmlInclude(typeof(XmlCADSelectDebug))]
    [XmlInclude(typeof(XmlCADSelectBestfitPlane))]
    [XmlInclude(typeof(XmlDefaultMeasurePointInfo))]
    [XmlInclude(typeof(XmlDefaultBasicPoint))]
    [XmlInclude(typeof(XmlCADSelectCopy))]
    [XmlInclude(typeof(XmlCADSelectUpdateCommentMP))]
    [XmlInclude(typeof(XmlCADSelectPoints2SquareSlot))]
    [XmlInclude(typeof(XmlCADSelectSetSelectionPointWithoutSlice))]
    [XmlInclude(typeof(XmlExecGotoEnd))]
    [XmlInclude(typeof(XmlExecScanDH))]
    [XmlInclude(typeof(XmlExecScanDHNM))]
    [XmlInclude(typeof(XmlExecScanEH))]
    [XmlInclude(typeof(XmlExecScanEHNM))]
    [XmlInclude(typeof(XmlExecScanGB))]
    [XmlInclude(typeof(XmlExecScanGBNM))]
    [XmlInclude(typeof(XmlExecConstCastRoundslot))]
    [XmlInclude(typeof(XmlExecConstCastSquareslot))]
    [XmlInclude(typeof(XmlExecScanHBNM))]
    [XmlInclude(typeof(XmlExecScanHB))]
    [XmlInclude(typeof(XmlExecScanIHNM))]
    [XmlInclude(typeof(XmlExecScanIH))]
    [XmlInclude(typeof(XmlExecScanDINM))]
    [XmlInclude(typeof(XmlExecScanDI))]
    [XmlInclude(typeof(XmlExecScanIINM))]
    [XmlInclude(typeof(XmlExecScanII))]
    [XmlInclude(typeof(XmlCADSelectDrawEllipseHeightOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawEllipseDiameterOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawSquareslot2RowDiameterOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawSquareslot2RowHeightOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawRoundslot2RowDiameterOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawRoundslot2RowHeightOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawRoundslotDiameterOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawRoundslotHeightOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawSegregatedPointsInBox))]
    [XmlInclude(typeof(XmlCADSelectDrawSquareslotDiameterOffset))]
    [XmlInclude(typeof(XmlCADSelectDrawSegregatedPointsInCylinder))]
    [XmlInclude(typeof(XmlCADSelectDrawMeasuredPointsCop))]
    [XmlInclude(typeof(XmlCADSelectDesignLine))]
    [XmlInclude(typeof(XmlCADSelectGLinePointsSquareSlot))]
    [XmlInclude(typeof(XmlCADSelectGPointsOnCone))]
    [XmlInclude(typeof(XmlCADSelectGPointsOnCylinder))]
    [XmlInclude(typeof(XmlCADSelectInvalidateSlice))]
    [XmlInclude(typeof(XmlExecMeasureCone))]
    [XmlInclude(typeof(XmlExecMeasureCylinder))]
    [XmlInclude(typeof(XmlExecMeasurePlaneWithCircularMoves))]
    [XmlInclude(typeof(XmlExecMeasureSquareslot))]
    [XmlInclude(typeof(XmlExecConstBfPlane))]
    [XmlInclude(typeof(XmlExecConstOffsetPlane))]
    [XmlInclude(typeof(XmlExecConstProjectSquareslotOnPlane))]
    [XmlInclude(typeof(XmlConeInfo))]
    [XmlInclude(typeof(XmlSphereInfo))]
    [XmlInclude(typeof(XmlFlushAndGapInfo))]

    public abstract class XmlAddToList
    {
        // A public read/write property, so XmlSerializer writes it as a GroupName element and
        // restores it on read. Items read inside an xsi:group have it overwritten by the group's
        // Name.
        public string GroupName { get; set; }
        // Called once per item by XmlSerializationList.Add; each implementation decides which list
        // of the command receives its result.
        public abstract void Add(IQuataBex Command);
    }

    /// <summary>
    /// Serialisierungs Clas für die Klasse XMLAddToList
    /// </summary>
    public class XmlSerializationList
    {
        /// <summary>
        /// Keeps insertion order, which is also the order in which Add replays the items into the
        /// command.
        /// </summary>
        private List<XmlAddToList> AddList = new List<XmlAddToList>();
        /// <summary>
        /// Grows during reads only, so a Link attribute can find groups already parsed. Items
        /// cloned through a link go to AddList but not into this dictionary.
        /// </summary>
        private Dictionary<string, List<XmlAddToList>> GroupList = new Dictionary<string, List<XmlAddToList>>();
        public XmlSerializationList()
        {
            // The list is already empty from its initializer, so this call changes nothing.
            AddList.Clear();
        }
        /// <summary>
        /// Leert die Liste der Kommandos
        /// </summary>
        public void Clear()
        {
            // Only the command list is emptied; GroupList keeps earlier groups, so a later
            // ReadFromXml can still link to them.
            AddList.Clear();
        }
        /// <summary>
        /// Fügt ein Element zu der Liste, welche später den VWMP zugewiesen wird, hinzu.
        /// </summary>
        /// <param name="NewItem">Neues Element</param>
        public void AddToXmlList(XmlAddToList NewItem)
        {
            // Appends at the end; duplicates are kept and each copy is replayed separately by Add.
            AddList.Add(NewItem);
        }

        /// <summary>
        /// Fügt die Xml definierten Kommandos dem ESF hinzu.
        /// </summary>
        /// <param name="Command"></param>
        public void Add(IQuataBex Command)
        {
            // The list is walked in stored order. If an item's Add changes AddList while this loop
            // runs, the enumerator throws.
            foreach (XmlAddToList Cmd in AddList)
            {
                Cmd.Add(Command);
            }
        }
        private void Serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            // The check uses the qualified name including its prefix, so only the literal
            // "xsi:group" is treated as a group.
            if(e.Element.Name == "xsi:group")
            {
                // XmlElement.GetAttribute returns an empty string when Name is missing. Such items
                // get GroupName "", which the switch in the CAD selection base class ignores.
                String GroupName = e.Element.GetAttribute("Name");
                // The group's children are wrapped in the root element that XmlSerializer expects
                // for List<XmlAddToList>. The xsi and xsd declarations are needed so the
                // children's xsi:type attributes still resolve outside the original document.
                String txt = "<?xml version=\"1.0\"?>\n";
                txt += "<ArrayOfXmlAddToList xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n";
                txt += e.Element.InnerXml;
                txt += "</ArrayOfXmlAddToList>";
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(txt));
                List<XmlAddToList> DefinitionList = new List<XmlAddToList>();

                // The same serializer, with this handler still attached, is reused. An xsi:group
                // nested inside a group therefore raises this event again and is expanded in turn.
                DefinitionList = (List<XmlAddToList>)((XmlSerializer)sender).Deserialize(ms);
                foreach (XmlAddToList item in DefinitionList)
                {
                    // Every item in the block takes the wrapper's name, replacing any GroupName
                    // written inside the item.
                    item.GroupName = GroupName;
                }
                // Several xsi:group elements with the same Name add up under one key instead of
                // replacing each other.
                if(GroupList.ContainsKey(GroupName))
                {
                    GroupList[GroupName].AddRange(DefinitionList);
                }
                else
                {
                    GroupList.Add(GroupName, DefinitionList);
                }
                // This runs while the outer Deserialize is still in progress. Group items
                // therefore land in AddList before the top-level items, which ReadFromXml appends
                // only after Deserialize returns.
                AddList.AddRange(DefinitionList);
                // Only groups read earlier can be linked. A Link naming a group that appears
                // further down the file finds nothing and is ignored.
                string link = e.Element.GetAttribute("Link");
                if (!string.IsNullOrEmpty(link) && GroupList.ContainsKey(link))
                {

                    // Each linked item is deep-copied and renamed, so the copies can be routed to
                    // this group's list without touching the linked group's items. For example,
                    // Name="Automation" with Link="CAD" appends a copy of every CAD item, now
                    // grouped as Automation.
                    foreach (var item in GroupList[link])
                    {
                        XmlAddToList newItem = XmlSerializationList.Clone(item);
                        newItem.GroupName = GroupName;
                        AddList.Add(newItem);
                    }
                }
            }
            else
            {
                // Any other unexpected element is reported on the console with its name, content
                // and position, and is otherwise skipped.
                System.Console.WriteLine("Unknown Element");
                System.Console.WriteLine("\t" + e.Element.Name + " " + e.Element.InnerXml);
                System.Console.WriteLine("\t LineNumber: " + e.LineNumber.ToString());
                System.Console.WriteLine("\t LinePosition: " + e.LinePosition.ToString());
            }
        }
        public static T Clone<T>(T source)
        {
            // A null input returns the default of T without serializing anything.
            if (ReferenceEquals(source, null)) return default(T);

            // The serializer is always built for the base type XmlAddToList, whatever T is. It
            // only works for types listed in the XmlInclude attributes and copies only public
            // read/write state.
            XmlSerializer ser = new XmlSerializer(typeof(XmlAddToList));
            Stream stream = new MemoryStream();
            using (stream)
            {
                // Serializing and reading back in memory yields a deep copy that shares no objects
                // with the source.
                ser.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                // The cast back to T holds because deserializing restores the exact runtime type
                // named by xsi:type.
                return (T)ser.Deserialize(stream);
            }
        }
        /// <summary>
        /// Lädt die XML Datei Einträge und fügt diese der Liste der zu ladenden
        /// Kommandos hinzu.
        /// </summary>
        /// <param name="Filename">Dateiname der XML Datei</param>
        public void ReadFromXml(String Filename)
        {
            // Reads the whole file as one List<XmlAddToList>, the same shape WriteToXml produces.
            XmlSerializer serializer = new XmlSerializer(typeof(List<XmlAddToList>));
            StreamReader sr = new StreamReader(Filename);
            // The handler has to be attached before Deserialize; otherwise xsi:group blocks would
            // be skipped without their items being collected.
            serializer.UnknownElement += Serializer_UnknownElement;
            List<XmlAddToList> CLst = new List<XmlAddToList>();
            // Any xsi:group elements were already expanded by the handler during this call, and
            // they are not part of the returned list.
            CLst = (List<XmlAddToList>)serializer.Deserialize(sr);
            // The items are added after what is already in AddList, so reading several files
            // collects their definitions rather than replacing them.
            AddList.AddRange(CLst);
            sr.Close();
        }

        /// <summary>
        /// Schreibt die angefügten Elemente in eine XML Datei
        /// </summary>
        /// <param name="Filename">Dateiname</param>
        public void WriteToXml(String Filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<XmlAddToList>));
            // FileMode.Create overwrites an existing file or creates a new one.
            FileStream filestream = new FileStream(Filename, FileMode.Create);

            // Items are written as one flat list, each with its own GroupName element. Groups and
            // links are not written back as xsi:group wrappers, and linked copies are saved as
            // separate entries.
            serializer.Serialize(filestream, AddList);
            filestream.Close();
        }
    }
    #endregion
}
