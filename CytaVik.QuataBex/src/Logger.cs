/*
 * Appends debug lines to a text file under the common application data folder, named with the time
 * the Logger was created. While DoLogging is true, each WriteLine opens the file in append mode,
 * writes one ASCII line and closes it again.
 */
using System;
using System.IO;
using System.Text;

namespace CytaVik.QuataBex
{
    class Logger
    {
        private string Filename { get; set; }

        public bool DoLogging = true;


        public Logger()
        {
            var dataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            //Config: replace "2024.1" with appropriate year
            this.Filename = dataPath + @"\Hexagon\PC-DMIS\2024.1\Esf_debug_" + getFormattedDate() + ".txt";

        }

        public void WriteLine(String line)
        {
            if (DoLogging)
            {
                // ASCII encoding writes any non-ASCII character as '?'.
                StreamWriter stream = new StreamWriter(Filename, true, Encoding.ASCII);
                stream.WriteLine(line);
                stream.Close();
            }
        }

        private String getFormattedDate()
        {
            // "hh" is the 12-hour clock with no AM/PM marker, so two loggers created 12 hours
            // apart on the same day get the same file name.
            return DateTime.Now.ToString("dd-MM-yyyy_hh-mm-ss");
        }
    }
}
