using System.IO;
using System.Text;

namespace CytaVik.QuataBex
{
    class SimpleLogger
    {
        public static string Filename { get; set; }
        
        // Flag for turning on and off logging from within the code at various locations
        public static bool DoLogging = true;


        /// <summary>
        /// Opens, appends and closes the file for each line. Filename must be set before logging
        /// starts.
        /// </summary>
        public static void WriteLine(string line)
        {
            if (DoLogging)
            {
                StreamWriter file = new StreamWriter(Filename, true, Encoding.ASCII);
                file.WriteLine(line);
                file.Close();
            }
        }
    }
}
