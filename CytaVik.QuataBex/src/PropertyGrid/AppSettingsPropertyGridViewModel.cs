/*
 * Builds an editable list of items from the public, browsable properties of the application
 * defaults object and writes the edited values back when OK runs. LoadModel reads each double,
 * string, int, bool or color property through reflection into a matching item. It uses the
 * Description attribute text, or else the property name, as the description; other types are
 * traced and skipped. SaveModel walks the same property list, finds each item by name and casts it
 * to the type-specific item class. DoOk saves and then closes the window passed as command
 * parameter with a positive dialog result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.QuataBex;

namespace PropertyGrid
{
  public class AppSettingsPropertyGridViewModel : INotifyPropertyChanged
  {
    private object _properties;
    private IQuataBex _command;
    private ObservableCollection<ItemBase> _items;

    #region INotyfyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion

    public AppSettingsPropertyGridViewModel(IQuataBex quataBex)
    {
      _command = quataBex;
      _properties = quataBex.AppDefaults;
      LoadModel();
    }

    /// <summary>
    /// Rebuilt by reflection on every access; a property without BrowsableAttribute is included,
    /// and one marked Browsable(false) is left out.
    /// </summary>
    private List<PropertyInfo> PropertyInfoList
    {
      get
      {
        return _properties.GetType().GetProperties()
          .Where(x => {
            var attrib = x.GetCustomAttributes(typeof(BrowsableAttribute), false);
            return attrib == null || attrib.Length == 0 || (attrib[0] as BrowsableAttribute).Browsable;
            }).ToList();
      }
    }

    private void SaveModel()
    {
      foreach (var property in PropertyInfoList)
      {
        // Items are matched back by property name, so the lists from LoadModel and this loop must
        // agree on names.
        var item = _items.FirstOrDefault(p => p.Name == property.Name);
        if (property.PropertyType == typeof(double))
        {
          property.SetValue(_properties, (item as DoubleItem).Value, null);
        }
        else if (property.PropertyType == typeof(string))
        {
          property.SetValue(_properties, (item as TextItem).Text, null);
        }
        else if (property.PropertyType == typeof(int))
        {
          property.SetValue(_properties, (item as IntItem).Value, null);
        }
        else if (property.PropertyType == typeof(bool))
        {
          property.SetValue(_properties, (item as BooleanItem).Value, null);
          // Whenever a bool property whose name contains this text is saved, whatever its value,
          // the ModuleTitle event is fired on the command's listener.
          if (property.Name.Contains("EnableLoggingOpticalMeasurement"))
          {
            _command.Listener.FireEvent("ModuleTitle", null);
          }
        }
        else if (property.PropertyType == typeof(System.Windows.Media.Color))
        {
          var item2 = item as ColorItem;
          // Colors go back through scRGB floats with alpha fixed at 1, so any transparency in the
          // original setting is lost on save.
          var c = System.Windows.Media.Color.FromScRgb(1, item2.Red, item2.Green, item2.Blue);
          property.SetValue(_properties, c, null);
        }
        else if (property.PropertyType == typeof(System.Drawing.Color))
        {
          var item2 = item as ColorItem;
          var color = System.Windows.Media.Color.FromScRgb(1, item2.Red, item2.Green, item2.Blue);
          // The scRGB floats first become 8-bit sRGB channels of a Media color, then are copied
          // into a Drawing color with alpha 255.
          var c = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
          property.SetValue(_properties, c, null);
        }
      }
    }


    private void LoadModel()
    {
      _items = new ObservableCollection<ItemBase>();
      foreach (var property in PropertyInfoList)
      {
        var toolTip = property.GetCustomAttributes(typeof(DescriptionAttribute), false);
        string description = (toolTip == null || toolTip.Length == 0) ? property.Name : (toolTip[0] as DescriptionAttribute).Description;

        if (property.PropertyType == typeof(double))
        {
          double value = (double)property.GetValue(_properties, null);
          _items.Add(new DoubleItem() { Name = property.Name, Value = value, Description = description });
        }
        else if (property.PropertyType == typeof(string))
        {
          var value = (string)property.GetValue(_properties, null);
          _items.Add(new TextItem() { Name = property.Name, Text = value, Description = description });
        }
        else if (property.PropertyType == typeof(int))
        {
          int value = (int)property.GetValue(_properties, null);
          _items.Add(new IntItem() { Name = property.Name, Value = value, Description = description });
        }
        else if (property.PropertyType == typeof(bool))
        {
          bool value = (bool)property.GetValue(_properties, null);
          _items.Add(new BooleanItem() { Name = property.Name, Value = value, Description = description });
        }
        else if (property.PropertyType == typeof(System.Windows.Media.Color))
        {
          System.Windows.Media.Color value = (System.Windows.Media.Color)property.GetValue(_properties, null);
          _items.Add(new ColorItem() { Name = property.Name, Red=value.ScR, Green=value.ScG, Blue=value.ScB, Description = description });
        }
        else if (property.PropertyType == typeof(System.Drawing.Color))
        {
          System.Drawing.Color value = (System.Drawing.Color)property.GetValue(_properties, null);
          // Drawing colors are converted through a Media color to reach the scRGB float channels
          // that ColorItem stores.
          var c = System.Windows.Media.Color.FromArgb(value.A, value.R, value.G, value.B);
          _items.Add(new ColorItem() { Name = property.Name, Red = c.ScR, Green = c.ScG, Blue = c.ScB, Description = description });
        }
        else
        {
          // Unsupported types get no item; SaveModel also matches none of its branches for them,
          // so they stay unchanged.
          Trace.WriteLine(string.Format("Unsupported type: {0}", property.PropertyType.FullName));
        }
      }
    }


    public ObservableCollection<ItemBase> Items
    {
      get
      {
        return _items;
      }
    }


    public ICommand OkCommand
    {
      get
      {
        // A new RelayCommand is created on each read, and CanDoOk always allows it to run.
        return new CytaVik.QuataBex.ViewModels.RelayCommand(
          p => DoOk(p),
          p => CanDoOk(p));
      }
    }

    private void DoOk(object p)
    {
      SaveModel();
      // Any other parameter, including null, saves without closing a window.
      if (p is Window)
      {
        (p as Window).DialogResult=true;
        (p as Window).Close();
      }
    }

    private bool CanDoOk(object p)
    {
      return true;
    }
  }
}
