/*
 * Exports a feature's property list to XML, either to a path the user picks in a save dialog or to
 * a given path. The root Feature element carries MP and ID attributes. Each property becomes a
 * child element named after its key, with Type and Value attributes.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex; // extension

public static class XmlPropertyListExtension
{
    #region XmlSave section

    public static string PropertyListSaveToXml(this IQuataBex cmd)
    {
        var dlg = new SaveFileDialog
        {
            Title = "List of properties",
            Filter = "XML Files(*.xml)|*.xml|All(*.*)|*"
        };

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            PropertyListSaveToXml(cmd, dlg.FileName);
            return dlg.FileName;
        }

        // Null means the dialog was cancelled and nothing was written.
        return null;
    }

    public static void PropertyListSaveToXml(this IQuataBex cmd, string fileName)
    {
        // A null encoding makes the writer emit UTF-8, and an existing file at fileName is
        // overwritten.
        XmlTextWriter xmlTextWriter = new XmlTextWriter(fileName, null);
        xmlTextWriter.Formatting = Formatting.Indented;
        xmlTextWriter.WriteStartDocument();
        xmlTextWriter.WriteComment($"Property list for {cmd.VWMP} feature {cmd.ID} ");
        xmlTextWriter.WriteStartElement("Feature");
        xmlTextWriter.WriteAttributeString("MP", cmd.VWMP);
        xmlTextWriter.WriteAttributeString("ID", cmd.ID);

        // Sorting by key gives the same element order on every save.
        cmd.PropertyList.Properties
            .OrderBy(key => key.Key)
            .ToList()
            .ForEach(entry =>
            {
                xmlTextWriter.WriteStartElement(entry.Key);
                xmlTextWriter.WriteAttributeString("Type", entry.Value.FullName);
                xmlTextWriter.WriteAttributeString("Value", ((IDataDictionary)cmd).Get(entry.Key).ToString());
                xmlTextWriter.WriteEndElement();
            });

        xmlTextWriter.WriteEndElement();

        xmlTextWriter.WriteEndDocument();
        xmlTextWriter.Close();
    }

    #endregion
}
