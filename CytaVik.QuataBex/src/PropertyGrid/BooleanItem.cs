/*
 * Grid item carrying a bool setting value for a named property.
 */
using System;
using System.Xml.Serialization;

namespace PropertyGrid
{
  [Serializable]
  public class BooleanItem : ItemBase
  {
    public bool Value { get; set; }
  }
}
