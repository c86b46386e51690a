/*
 * Adds getId, which reads the command's "ID" value and returns null if it is not a string.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public static class IPCDMISCommandManagerExtension
    {
        public static string getId(this IToolkitCommand command)
        {
            return command.Get("ID") as string;
        }


    }
}
