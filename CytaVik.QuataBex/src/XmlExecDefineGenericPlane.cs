/*
 * Reads one plane ID from an XML attribute and, in Add, resolves it to a PlaneInfo that it wraps
 * in an ExecDefineGenericPlane command.
 */
using System;

namespace CytaVik.QuataBex
{
    public class XmlExecDefineGenericPlane : XmlAddToList
    {
        [System.Xml.Serialization.XmlAttribute]
        public string PlaneID { get; set; }

        public XmlExecDefineGenericPlane() { }

        public XmlExecDefineGenericPlane(String PlaneID)
        {
            this.PlaneID = PlaneID;
        }

        public override void Add(IQuataBex Command)
        {
            // The as-cast yields null, not an exception, when the looked-up object is not a
            // PlaneInfo.
            PlaneInfo GetPlaneInfo = Command.GetBaseDatatypeFromID(PlaneID) as PlaneInfo;

            Command.ExecutionCommands.Add(new ExecDefineGenericPlane(GetPlaneInfo));
        }
    }
}
