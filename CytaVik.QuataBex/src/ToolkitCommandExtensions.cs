/*
 * Stores a read-text parameter on a toolkit command under the READ_TEXT key; the command must
 * implement IDataDictionary, or the cast throws.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;

namespace CytaVik.QuataBex
{
  public static class ToolkitCommandExtensions
  {
    public static void SetParameter(this IToolkitCommand cmd, D_TYPE ID, string Value, int Index)
    {
      ((IDataDictionary)cmd).Set("READ_TEXT", new ReadTextPars { ID = (int)ID, Value = Value, Index = Index });
    }
  }
}
