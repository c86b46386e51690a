/*
 * Extension methods that pass a WPF window's HWND to WindowPlacementExtension to save or restore
 * its placement as an XML string. The handle is IntPtr.Zero until the window's source exists.
 */
using System.Windows;
using System.Windows.Interop;
using WindowPlacementExtension;

namespace CytaVik.QuataBex
{
    public static class WindowPlacementApp
    {
        public static void SetPlacement(this Window window, string placementXml)
        {
            WindowPlacementExtension.WindowPlacement.SetPlacement(new WindowInteropHelper(window).Handle, placementXml);
        }
        public static string GetPlacement(this Window window)
        {
            return WindowPlacementExtension.WindowPlacement.GetPlacement(new WindowInteropHelper(window).Handle);
        }
    }
}
