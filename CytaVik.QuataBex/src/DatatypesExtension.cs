/*
 * Dumps a feature command's internal datatypes either to an XML file or to the trace output. Both
 * paths pick datatypes whose Id ends with FeatureID and hand them to Write, which walks each
 * datatype's public properties by reflection, resolves each property to a dictionary key and
 * passes the property name, key and looked-up value to an OutputDelegate. MyXmlTextWriter.Output
 * turns each such triple into an XML element, and OutputToTrace turns it into a trace line.
 */
using Microsoft.Win32;
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public static class DatatypesExtension
    {

        #region Save internal datatypes to xml file
        /// <summary>
        /// Save XML datatypes file
        /// </summary>
        /// <param name="cmd">The VWMP command</param>
        /// <returns>Returns a filename when successful or null when canceled.</returns>
        public static string DataTypesSaveToXml(this IQuataBex cmd)
        {
            var dlg = new System.Windows.Forms.SaveFileDialog()
            {
                Title = "Data types",
                Filter = "XML Files(*.xml)|*.xml|All(*.*)|*"
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTypesSaveToXml(cmd, dlg.FileName);
                return dlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// Its Output method matches OutputDelegate, so it can be handed to Write.
        /// </summary>
        internal class MyXmlTextWriter : XmlTextWriter
        {
            public MyXmlTextWriter(string filename, System.Text.Encoding encoding) : base(filename, encoding)
            {

            }

            /// <summary>
            /// Writes one element named after the property, with the key as Id, the value's full
            /// type name as Type and its ToString() as Value; a null value writes the text "null"
            /// for both.
            /// </summary>
            public void Output(string name, string key, object obj)
            {
                WriteStartElement(name);
                WriteAttributeString("Id", key);
                string type = "null";
                string value = "null";
                if (obj != null)
                {
                    type = obj.GetType().FullName;
                    value = obj.ToString();
                }

                WriteAttributeString("Type", type);
                WriteAttributeString("Value", value);

                WriteEndElement();
            }
        }

        public delegate void OutputDelegate(string name, string key, object obj);

        /// <summary>
        /// Writes two comments, then one Feature root element carrying VWMP and ID, with one child
        /// element per resolved property of each matching datatype.
        /// </summary>
        public static void DataTypesSaveToXml(this IQuataBex cmd, string fileName)
        {
            MyXmlTextWriter textWriter = new MyXmlTextWriter(fileName, System.Text.Encoding.UTF8);

            // Opening the Document
            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();

            textWriter.WriteComment(string.Format("ESF Version: {0}", cmd.Get<string>("ESF_VERSION")));
            textWriter.WriteComment(string.Format("Data types for {0} feature {1} ", cmd.VWMP, cmd.ID));

            textWriter.WriteStartElement("Feature");
            textWriter.WriteAttributeString("VWMP", cmd.VWMP);
            textWriter.WriteAttributeString("ID", cmd.ID);

            cmd.InternalDatatypes.ForEach(i =>
            {
                // Only datatypes with a non-null Id ending in FeatureID are written.
                if (i.Id != null && i.Id.EndsWith("FeatureID"))
                {
                    cmd.Write(i, textWriter.Output);
                }
            }
            );

            textWriter.WriteEndElement();

            // Closing the Document
            textWriter.WriteEndDocument();
            textWriter.Close();
        }
        #endregion


        #region Trace feature datatypes
        /// <summary>
        /// Unlike the XML output, a null value gives empty type and value text.
        /// </summary>
        private static void OutputToTrace(string name, string key, object obj)
        {
            string type = "";
            string value = "";
            if (obj != null)
            {
                type = obj.GetType().FullName;
                value = obj.ToString();
            }


            System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1} {2} {3}", name, key, type, value));
        }

        public static void TraceFeatureDatatypes(this IQuataBex cmd)
        {
            cmd.InternalDatatypes.ForEach(i =>
            {
                // Ids starting with an underscore are left out of the trace, though the XML file
                // includes them.
                if (i.Id.EndsWith("FeatureID") && !i.Id.StartsWith("_"))
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("MP: {0} Datatype: {1}", cmd.VWMP, i.GetType().Name));
                    cmd.Write(i, OutputToTrace);
                }
            }
            );
        }
        #endregion


        /// <summary>
        /// String properties are taken as dictionary keys, and BaseDatatype properties give their
        /// Id as the key; properties of any other type, and null ones, produce no output. Example:
        /// a property TheoCoord holding "P1_TC" outputs the name TheoCoord, the key P1_TC and the
        /// value stored under P1_TC.
        /// </summary>
        public static void Write(this IQuataBex cmd, BaseDatatype dataType, OutputDelegate output)
        {
            PropertyInfo[] properties = dataType.GetType().GetProperties();

            foreach (PropertyInfo _p in properties)
            {
                string name = _p.Name;
                object pvalue = _p.GetValue(dataType, null);
                if (pvalue is string)
                {
                    string key = pvalue as string;
                    var obj = cmd.Get(key);
                    output(name, key, obj);
                }
                else if (pvalue is BaseDatatype)
                {
                    string key = (pvalue as BaseDatatype).Id;
                    var obj = cmd.Get(key);
                    output(name, key, obj);
                }
            }
        }

    }
}
