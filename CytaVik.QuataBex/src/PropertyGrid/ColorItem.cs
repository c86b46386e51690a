/*
 * Grid item storing a color as scRGB float red, green and blue channels.
 */
using System;
using System.Xml.Serialization;

namespace PropertyGrid
{
  [Serializable]
  public class ColorItem : ItemBase
  {
    public float Red { get; set; }
    public float Green { get; set; }
    public float Blue { get; set; }
  }
}
