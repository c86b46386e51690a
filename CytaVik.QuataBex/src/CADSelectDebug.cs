/*
 * Dumps the public string fields and properties of a list of data items into a text file in the
 * temporary folder, named after the given title. For each such member it writes the member name,
 * the member's string value, and what Command.Get returns when that value is used as a key. The
 * output therefore shows both the key and the value looked up with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Managers;

namespace CytaVik.QuataBex
{
    class CADSelectDebug : CADSelectionCommand
    {
        private String Title;
        private List<BaseDatatype> DataTypes { get; set; }

        public CADSelectDebug(String Title, params BaseDatatype[] Data)
        {
            this.Title = Title;
            DataTypes = Data.ToList();
        }

        public override bool DoExecute()
        {
            // The same title always maps to the same file name, and StreamWriter overwrites an
            // existing file, so each run replaces the previous dump for that title.
            String TempFileName = String.Concat(Path.GetTempPath() + "DALSARIX_debug_information_" + Title, ".txt");
            using (StreamWriter sw = new StreamWriter(TempFileName))
            {
                foreach (BaseDatatype DataTypeItem in DataTypes)
                {
                    String Text = "";
                    foreach (MemberInfo finfo in DataTypeItem.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                    {
                        FieldInfo fieldInfo = finfo as FieldInfo;
                        PropertyInfo propertyInfo = finfo as PropertyInfo;
                        // GetMembers also returns methods, constructors and other kinds of member;
                        // those are skipped.
                        if (fieldInfo == null && propertyInfo == null)
                            continue;
                        Type type = fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType;
                        Object obj = fieldInfo != null ? fieldInfo.GetValue(DataTypeItem) : propertyInfo.GetValue(DataTypeItem, null);
                        // Members of other types are read but never written.
                        if (type == typeof(System.String))
                        {
                            if (obj != null)
                            {
                                Object result = Command.Get(obj.ToString());
                                Text += String.Format("{0}: {1} {2}", finfo.Name, obj.ToString(), result == null ? "<null>" : result.ToString());
                            }
                            else
                                Text += String.Format("{0}: <null>", finfo.Name);
                            Text += "\r\n";
                        }
                    }
                    // WriteLine after the text's own CRLF-ended lines leaves a blank line between
                    // items; an item with no string members yields an empty line.
                    sw.WriteLine(Text);
                }
            }
            return true;
        }

        public override XmlAddToList ToSerializable()
        {
            IEnumerable<String> IDs = DataTypes.Select(p => p.Id);
            // Serializes the title and the item ids.
            return new XmlCADSelectDebug(Title, IDs.ToArray());
        }
    }
}
