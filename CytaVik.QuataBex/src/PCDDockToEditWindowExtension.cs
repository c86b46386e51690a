/*
 * Moves and resizes a WPF window to cover the host application's edit window. It reads the edit
 * window's Top, Left, Height and Width through late-bound COM calls on the automation object
 * registered as "PCDLRN.Application". It then scales them from device pixels into WPF units. Any
 * failure along the way is caught and written to Trace, and the window is left where it was.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;

namespace CytaVik.QuataBex
{
    public static class PCDDockToEditWindowExtension
    {
        public static void DockToEditWindow(this Window w)
        {
            try {
            // GetTypeFromProgID returns null when the ProgID is not registered; CreateInstance
            // then throws, and the catch below handles it.
            var PCDLRN = Type.GetTypeFromProgID("PCDLRN.Application");

            var ApplicationInstance = Activator.CreateInstance(PCDLRN);
            if (ApplicationInstance != null)
            {
                // Each InvokeMember with GetProperty reads a named property through late binding;
                // a null result at any level silently skips the docking.
                var ActivePartProgram = PCDLRN.InvokeMember("ActivePartProgram",
                                                    BindingFlags.GetProperty, null,
                                                    ApplicationInstance, null);
                if (ActivePartProgram != null)
                {
                    var EditWindow = ActivePartProgram.GetType().InvokeMember("EditWindow",
                                                    BindingFlags.GetProperty, null,
                                                    ActivePartProgram, null);


                    if (EditWindow != null)
                    {
                        var editWindowType = EditWindow.GetType();

                        // The cast throws if the property is not a boxed int, and that exception
                        // is also caught below.
                        int located_Top    = (int)editWindowType.InvokeMember("Top",
                                                    BindingFlags.GetProperty, null,
                                                     EditWindow, null);
                        int located_Left   = (int)editWindowType.InvokeMember("Left",
                                                    BindingFlags.GetProperty, null,
                                                     EditWindow, null);
                        int located_Height = (int)editWindowType.InvokeMember("Height",
                                                    BindingFlags.GetProperty, null,
                                                     EditWindow, null);
                        int located_Width  = (int)editWindowType.InvokeMember("Width",
                                                    BindingFlags.GetProperty, null,
                                                     EditWindow, null);

                        // The window needs an HWND before this works; without one FromVisual gives
                        // null and the next line throws into the catch.
                        var source = HwndSource.FromVisual(w);
                        var m = source.CompositionTarget.TransformToDevice;
                        // M11 is device pixels per WPF unit horizontally. For example, at 150%
                        // scaling M11 is 1.5 and dpiRatio is about 0.667, so a Left of 300 pixels
                        // becomes 200. The same horizontal factor is applied to all four values.
                        double dpiRatio = 1 / m.M11;

                        w.Top      = located_Top  *dpiRatio;
                        w.Left     = located_Left *dpiRatio;
                        w.Height   = located_Height*dpiRatio;
                        w.Width    = located_Width*dpiRatio;

                    }
                }
            }
            }
            catch(Exception e) {
            // Only the exception message is traced, not the stack.
            System.Diagnostics.Trace.WriteLine("DockToEditWindow failed to connect to PCDMIS through Late Binding Automate: " + e.Message);
            }
        }
    }
}
