/*
 * Saves and restores a window's size, position and show state through the Win32 GetWindowPlacement
 * and SetWindowPlacement calls, carrying the WINDOWPLACEMENT struct as an XML string. GetPlacement
 * reads the struct and serializes it with a shared XmlSerializer, and SetPlacement parses such a
 * string and applies it. RECT and POINT use sequential layout so their fields line up with the
 * native structures.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

namespace WindowPlacementExtension

{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
        public POINT(int x, int y)
        {
            X = x;
            Y = y;
        }
    }


    public static class WindowPlacement
    {

        // Save serializer as static to initialize only once
        #region Setting serializer
        private static System.Text.Encoding encoding = new System.Text.UTF8Encoding();
        private static XmlSerializer serializer = new XmlSerializer(typeof(WINDOWPLACEMENT));
        #endregion

        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

        [DllImport("user32.dll")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// Set window placement
        /// </summary>
        /// <param name="windowHandle">Window handle</param>
        /// <param name="placementXml">Placement as XML</param>
        public static void SetPlacement(IntPtr windowHandle, string placementXml)
        {
            // Null or empty input leaves the window as it is.
            if (string.IsNullOrEmpty(placementXml))
            {
                return;
            }

            byte[] xmlBytes = encoding.GetBytes(placementXml);

            try
            {
                WINDOWPLACEMENT placement;
                using (MemoryStream memoryStream = new MemoryStream(xmlBytes))
                {
                    placement = (WINDOWPLACEMENT)serializer.Deserialize(memoryStream);
                }

                // The API requires length to equal the native struct size, so it is set here
                // rather than taken from the XML, and flags are cleared.
                placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
                placement.flags = 0;
                // A window saved while minimized (2) is restored in normal state (1); any other
                // show command is kept.
                placement.showCmd = (placement.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : placement.showCmd);
                SetWindowPlacement(windowHandle, ref placement);
            }
            catch (InvalidOperationException)
            {
                // Parsing placement XML failed. Fail silently.
            }
        }

        /// <summary>
        /// Retrieve current window placement
        /// </summary>
        /// <param name="windowHandle">Window handle</param>
        /// <returns>XML string representation of WINDOWPLACEMENT struct</returns>
        public static string GetPlacement(IntPtr windowHandle)
        {
            WINDOWPLACEMENT placement;
            placement = new WINDOWPLACEMENT();
            GetWindowPlacement(windowHandle, out placement);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The writer uses UTF-8, and the bytes are decoded with the shared UTF-8 encoding,
                // matching how SetPlacement turns the string back into bytes.
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8))
                {
                    serializer.Serialize(xmlTextWriter, placement);
                    byte[] xmlBytes = memoryStream.ToArray();
                    return encoding.GetString(xmlBytes);
                }
            }
        }
    }
}
