using System.Collections.Generic;
using System.Linq;

/// <summary>
/// List helpers that change the length of a list in place.
/// </summary>
public static class ListExtensions
{
  /// <summary>
  /// Erhöht oder verringert die Liste auf die angegebene Länge (sz). Neue Einträge in der Liste werden gegebenenfalls mit dem angegebenen Wert (c) befüllt.
  /// </summary>        
  public static void Resize<T>( this List<T> list, int sz, T c)
  {
    int cur = list.Count;
    // A smaller size drops entries from the end. For example, Count 5 resized to 3 removes the
    // entries at indexes 3 and 4.
    if(sz < cur){
      list.RemoveRange(sz, cur-sz);
    }else if(sz > cur){
      // Raises the capacity once up front, so AddRange does not grow the buffer in several steps.
      if(sz > list.Capacity){
        list.Capacity = sz;
      }
      // Every new slot gets the same value c. For a reference type, all new slots point at the one
      // instance.
      list.AddRange(Enumerable.Repeat(c, sz - cur));
    }
  }

  /// <summary>
  /// Erhöht oder verringert die Liste auf die angegebene Länge (sz). Neue Einträge in der Liste werden gegebenenfalls mit dem Standard-Wert befüllt.
  /// </summary>        
  public static void Resize<T>( this List<T> list, int sz ) where T:new()
  {
    // One new T() is created and shared by all added slots.
    list.Resize(sz, new T());
  }
}
