/*
 * Grid item carrying a string setting value for a named property.
 */
using System;
using System.Xml.Serialization;

namespace PropertyGrid
{
  [Serializable]
  public class TextItem : ItemBase
  {
    public string Text { get; set; }
  }
}
