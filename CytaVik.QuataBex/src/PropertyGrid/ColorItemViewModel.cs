/*
 * Lets a view pick a ColorItem's color from the named colors of the WPF Colors class. Color looks
 * up the named entry exactly equal to the item's channels with alpha 1, and returns null when no
 * Item is set or nothing matches. Setting Color copies the chosen color's scRGB channels into the
 * Item.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Media;

namespace PropertyGrid
{
  public class ColorItemViewModel : System.Windows.FrameworkElement
  {
    public static readonly System.Windows.DependencyProperty ItemProperty =
        System.Windows.DependencyProperty.Register("Item", typeof(ColorItem), typeof(ColorItemViewModel));

    public ColorItem Item
    {
      get { return (ColorItem)GetValue(ItemProperty); }
      set { SetValue(ItemProperty, value); }
    }

    public ColorSelection Color
    {
      get
      {
        if (Item == null) return null;
        var color = System.Windows.Media.Color.FromScRgb(1, Item.Red, Item.Green, Item.Blue);
        foreach(var c in availableColors)
        {
          // Exact equality, so a color whose channels differ from every named value shows no
          // selection.
          if (c.Color == color) return c;
        }
        return null;
      }
      set
      {
        if (Item != null)
        {
          Item.Red = value.Color.ScR;
          Item.Green = value.Color.ScG;
          Item.Blue = value.Color.ScB;
        }
      }
    }

    public ColorSelection[] AvailableColors
    {
      get { return availableColors; }
    }

    /// <summary>
    /// Built per instance by reflection over every public static property of Colors.
    /// </summary>
    private ColorSelection[] availableColors = GetAvailableColors();

    private static ColorSelection[] GetAvailableColors()
    {
      var colors = new List<ColorSelection>();
      foreach (var p in typeof(Colors).GetProperties())
      {
        colors.Add(new ColorSelection() {Color = (Color)p.GetValue(null, null), Name = AddSpaces(p.Name) });
      }
      return colors.ToArray();
    }

    /// <summary>
    /// Inserts a space before each capital after the first character and lowercases that capital:
    /// AliceBlue becomes Alice blue, DarkSlateGray becomes Dark slate gray.
    /// </summary>
    private static string AddSpaces(string name)
    {
      var sb = new StringBuilder(name.Length);
      bool addspace = false;
      for (int i = 0; i < name.Length; i++)
      {
        if (addspace && char.IsUpper(name[i]))
        {
          sb.Append(' ');
          sb.Append(char.ToLower(name[i]));
        }
        else
        {
          sb.Append(name[i]);
          addspace = true;
        }
      }
      return sb.ToString();
    }

    public class ColorSelection
    {
      public Color Color { get; set; }
      public string Name { get; set; }
    }
  }
}
