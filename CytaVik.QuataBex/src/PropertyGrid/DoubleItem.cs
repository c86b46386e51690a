/*
 * Grid item carrying a double setting value for a named property.
 */
using System;
using System.Xml.Serialization;

namespace PropertyGrid
{
  [Serializable]
  public class DoubleItem : ItemBase
  {
    public double Value { get; set; }
  }
}
