/*
 * Reads standard part definitions from an XML file into a sorted list of StandardPartBase objects,
 * and reloads them only when the file changes. LoadStandardParts stores the path and the file's
 * UTC write time in two static fields. RefreshStandardParts compares the file's current write time
 * with that stored value and calls LoadStandardParts again only when they differ. Until
 * LoadStandardParts has run, RefreshStandardParts hands back the list it was given, and because
 * the state is static, all callers share it. GetXMLValue and GetXMLBool read optional child
 * elements and give 0 or false when the element is absent.
 */
namespace CytaVik.QuataBex
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Description of CSV Converter utilities.
    /// </summary>
    public class CSVConverterUtilities
    {
        #region Private Fields

        /// <summary>
        /// Store the modification file time.
        /// </summary>
        private static DateTime lastModification;

        /// <summary>
        /// Store the standard part path.
        /// </summary>
        private static string standardPartFile;

        #endregion Private Fields

        #region Private Methods
        /// <summary>
        /// Get a boolean element from a xml node.
        /// </summary>
        /// <param name="node">
        /// Xml node.
        /// </param>
        /// <param name="elementName">
        /// The name of the element.
        /// </param>
        /// <returns>
        /// Value boolean.
        /// </returns>
        private static Boolean GetXMLBool(XmlNode node, string elementName)
        {
            // An absent element gives false. Present text must be a form Convert.ToBoolean
            // accepts, such as "true" or "False", or a FormatException reaches LoadStandardParts,
            // whose catch abandons the rest of the file.
            Boolean retval = false;
            var child = node.SelectSingleNode(elementName);
            if (child != null)
            {
                retval = Convert.ToBoolean(child.InnerText);
            }

            return retval;
        }

        /// <summary>
        /// Get a value element from a xml node.
        /// </summary>
        /// <param name="node">
        /// Xml node.
        /// </param>
        /// <param name="elementName">
        /// The name of the element.
        /// </param>
        /// <returns>
        /// Value element as double.
        /// </returns>
        private static double GetXMLValue(XmlNode node, string elementName)
        {
            // InvariantCulture makes "." the decimal separator whatever the machine's locale, so
            // "2.5" always reads as 2.5. A missing element leaves the part's value at 0.
            double retval = 0;
            var child = node.SelectSingleNode(elementName);
            if (child != null)
            {
                retval = Convert.ToDouble(child.InnerText, CultureInfo.InvariantCulture);
            }

            return retval;
        }
        #endregion Private Methods

        #region Public Method

        /// <summary>
        /// Refresh the standard part list from the file:
        /// if the file is not changed leave list unchanged else load the new standard part list.
        /// </summary>
        /// <param name="standardParts">Standard part list as input.</param>
        /// <returns>Standard part list.</returns>
        public static List<StandardPartBase> RefreshStandardParts(List<StandardPartBase> standardParts)
        {
            // If no file has been loaded yet or the file is gone, the caller's list comes back
            // unchanged.
            List<StandardPartBase> myStandardParts = standardParts;
            if (File.Exists(standardPartFile))
            {
                ////If file is written reload the standard parts.
                if (File.GetLastWriteTimeUtc(standardPartFile) != lastModification)
                {
                    // Reloading also refreshes lastModification, so the next call returns the
                    // list passed in until the file is written again.
                    myStandardParts = LoadStandardParts(standardPartFile);
                }
            }

            // After a reload this is a new list object, so callers must keep the return value
            // rather than the list they passed in.
            return myStandardParts;
        }

        /// <summary>
        /// Load the xml file in standard part list.
        /// </summary>
        /// <param name="Path">
        /// The xml path.
        /// </param>
        /// <returns>
        /// Standard part list.
        /// </returns>
        public static List<StandardPartBase> LoadStandardParts(string Path)
        {
            // The path is stored before the existence check, so RefreshStandardParts watches this
            // path even when the file does not exist yet.
            standardPartFile = Path;
            var sList = new List<StandardPartBase>();
            try
            {
                if (File.Exists(standardPartFile))
                {
                    // The write time is taken before parsing. If parsing then fails, the stored
                    // time still matches the file, and RefreshStandardParts won't reload until the
                    // file is written again.
                    lastModification = File.GetLastWriteTimeUtc(standardPartFile);
                    var doc = new XmlDocument();
                    doc.Load(standardPartFile);
                    // If the root is not ArrayOfNormteil, SelectSingleNode returns null and the
                    // next call throws. The catch below then returns an empty list.
                    var arrayNormParts = doc.SelectSingleNode("/ArrayOfNormteil");
                    foreach (XmlNode node in arrayNormParts.SelectNodes("Normteil"))
                    {
                        var idNode = node.SelectSingleNode("ID");
                        var typeNode = node.SelectSingleNode("Typ");
                        // Entries that lack an ID or Typ child produce no part and raise no error.
                        if (idNode != null && typeNode != null)
                        {
                            foreach (XmlNode normpart in node.ChildNodes)
                            {
                                // Only a child whose element name equals the Typ text, ignoring
                                // case, supplies the dimensions. For example, Typ "Zylinder"
                                // selects a ZYLINDER child. If several children match, each adds a
                                // part with the same ID.
                                if (normpart.Name.ToUpper() == typeNode.InnerText.ToUpper())
                                {
                                    switch (normpart.Name.ToUpper())
                                    {
                                        // INNENGEWINDE entries are recognised but add nothing, the
                                        // same as unknown names in default.
                                        case "INNENGEWINDE": break;
                                        case "GEWINDE":
                                            var threaded = new StandardPartThread(idNode.InnerText, typeNode.InnerText);
                                            threaded.D = GetXMLValue(normpart, "D");
                                            threaded.DA = GetXMLValue(normpart, "DA");
                                            threaded.S = GetXMLValue(normpart, "S");
                                            threaded.T = GetXMLValue(normpart, "T");
                                            threaded.Pitch = GetXMLValue(normpart, "Pitch");
                                            sList.Add(threaded);
                                            break;
                                        case "GEWINDESTIFT":
                                            var stud = new StandardPartThreadedPost(idNode.InnerText, typeNode.InnerText);
                                            stud.D = GetXMLValue(normpart, "D");
                                            stud.DA = GetXMLValue(normpart, "DA");
                                            stud.H = GetXMLValue(normpart, "H");
                                            stud.Pitch = GetXMLValue(normpart, "Pitch");
                                            stud.T = GetXMLValue(normpart, "T");
                                            // Threaded posts always measure the base plane,
                                            // whereas cylinders and cones read it from
                                            // IsMeasureBasePlane.
                                            stud.MeasureBasePlane = true;
                                            sList.Add(stud);
                                            break;
                                        case "ZYLINDER":
                                            var cylinder = new StandardPartCylinder(idNode.InnerText, typeNode.InnerText);
                                            cylinder.D = GetXMLValue(normpart, "D");
                                            cylinder.DA = GetXMLValue(normpart, "DA");
                                            cylinder.H = GetXMLValue(normpart, "H");
                                            cylinder.R = GetXMLValue(normpart, "R");
                                            cylinder.T = GetXMLValue(normpart, "T");
                                            cylinder.MeasureBasePlane = GetXMLBool(normpart, "IsMeasureBasePlane");
                                            sList.Add(cylinder);
                                            break;
                                        case "KEGEL":
                                            var cone = new StandardPartCone(idNode.InnerText, typeNode.InnerText);
                                            cone.D1 = GetXMLValue(normpart, "D1");
                                            cone.D2 = GetXMLValue(normpart, "D2");
                                            cone.DA = GetXMLValue(normpart, "DA");
                                            cone.H = GetXMLValue(normpart, "H");
                                            cone.R = GetXMLValue(normpart, "R");
                                            cone.T = GetXMLValue(normpart, "T");
                                            cone.MeasureBasePlane = GetXMLBool(normpart, "IsMeasureBasePlane");
                                            sList.Add(cone);
                                            break;
                                        case "KUGEL":
                                            var sphere = new StandardPartSphere(idNode.InnerText, typeNode.InnerText);
                                            sphere.D = GetXMLValue(normpart, "D");
                                            sphere.DA = GetXMLValue(normpart, "DA");
                                            sphere.T = GetXMLValue(normpart, "T");
                                            sList.Add(sphere);
                                            break;
                                        default: break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Sort uses the default comparer for StandardPartBase. It runs only when nothing
                // threw, so a failed load returns the parts added before the failure, in file
                // order.
                sList.Sort();
            }
            catch (Exception e)
            {
                // Any failure, including malformed XML, is written to Trace, and the method
                // returns the list built so far instead of throwing.
                Trace.WriteLine("CSVConverterUtilities.LoadStandardParts raised an exception");
                Trace.WriteLine(e);
            }

            return sList;
        }
        #endregion Public Method
    }
}
