/*
 * Grid item carrying an int setting value for a named property.
 */
using System;
using System.Xml.Serialization;

namespace PropertyGrid
{
  [Serializable]
  public class IntItem : ItemBase
  {
    public int Value { get; set; }
  }
}
