/*
 * Abstract base of the grid items, holding the Name used to match items back to their settings
 * properties and a description for display.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PropertyGrid
{
  [Serializable]
  public abstract class ItemBase :INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public string Name { get; set; }
    public string Description { get; set; }
  }
}
