using System;
using CytaVik.Toolkit.Command;

/// <summary>
/// Extension helpers that read and set options on a toolkit command.
/// </summary>
public static class IToolkitCommandExtensions
{
    public static bool IsRawWriteSupported(this IToolkitCommand command)
    {
        // Defaults to false when the option is missing or is not a boolean.
        bool result = false;
        var val = command.Get("SUPPORTS_WRITE_RAW");
        if (val != null && val is Boolean)  // ohne Controller evtl. null 
            result = (bool)val;
        return result;
    }

    /// <summary>
    /// Sets the active alignment based on the current UI language:
    /// - German: "AKTUELLE_AUSRICHTUNG"
    /// - Other: "USE_ACTIVE_ALIGNMENT"
    /// </summary>
    public static void SetActiveAlignment(this IToolkitCommand command)
    {
        // The option value depends on the UI language, so the language check must stay ahead of
        // the Set call.
        if(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName=="de"){
          command.Set("Feature1", (object)"AKTUELLE_AUSRICHTUNG");
        } else {
                    command.Set("Feature1", (object)"USE_ACTIVE_ALIGNMENT");
        }
    }
}
