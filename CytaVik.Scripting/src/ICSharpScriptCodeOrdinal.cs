/*
 * A script code with a second body; Preprocess gives Ordinal2 its own number, and Code2 gets
 * methods only when it is not null.
 */
namespace CytaVik.Scripting
{
    public interface ICSharpScriptCodeOrdinal : ICSharpScriptCode
    {
        int Ordinal2 { get; set; }
        string Code2 { get; }
    }
}
