/*
 * Changes a WPF window's title-bar buttons and system menu through Win32 calls on its HWND. Close,
 * Move and Size are removed from the system menu by command ID with RemoveMenu. The maximize,
 * minimize and system-menu buttons are switched by flipping style bits through GetWindowLong and
 * SetWindowLong. Each enable method for a menu command resets the whole system menu with
 * GetSystemMenu(hwnd, true), which restores all three removed commands at once. Each call ends
 * with DrawMenuBar. The window must already have an HWND, because WindowInteropHelper.Handle is
 * IntPtr.Zero before that.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace CytaVik.QuataBex
{
    public class SysMenuUtils
    {
        /// <summary>
        /// Index that selects the window style for GetWindowLong and SetWindowLong.
        /// </summary>
        private const int GWL_STYLE = -16;

        /// <summary>
        /// Style bits; clearing WS_SYSMENU removes the whole title-bar button set, not just the
        /// menu.
        /// </summary>
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;
        private const int WS_SYSMENU = 0x80000;
        private const int WS_OVERLAPPED = 0x0;
        private const uint MF_REMOVE = 0x00001000;
        private const uint MF_DISABLED = 0x00000002;

        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_BYPOSITION = 0x00000400;

        private const uint MF_GRAYED = 0x00000001;

        private const uint MF_ENABLED = 0x00000000;

        /// <summary>
        /// System-menu command IDs, used with MF_BYCOMMAND to pick items by ID rather than by
        /// position.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        private const uint SC_SIZE = 0xF000;
        private const uint SC_MOVE = 0xF010;

        /// <summary>
        /// With bRevert false this returns the window's menu for changes; with true it resets the
        /// menu to the default items.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        private static extern int GetMenuItemCount(IntPtr hMenu);
        [DllImport("user32.dll")]
        static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
        [DllImport("user32.dll")]
        private static extern bool DrawMenuBar(IntPtr hWnd);

        /// <summary>
        /// Bound to the 32-bit GetWindowLong and SetWindowLong entry points; the style value fits
        /// in an int.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLongPtr(IntPtr hWnd, int nIndex);
        [DllImport("User32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLongPtr(IntPtr hWnd, int nIndex,  int dwNewLong);

        /// <summary>
        /// Private so the class is used only through its static methods.
        /// </summary>
        private SysMenuUtils()
        {
        }

        public static void disableCloseButton(Window window)
        {
            Console.WriteLine("disableCloseButton");
                       
            WindowInteropHelper wih = new WindowInteropHelper(window);            
            IntPtr hwnd = wih.Handle;

            // Removing SC_CLOSE from the system menu also disables the title-bar close button.
            RemoveMenu(GetSystemMenu(hwnd, false), SC_CLOSE, MF_BYCOMMAND);

            DrawMenuBar(hwnd);
        }

        public static void enableCloseButton(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;

            // Resetting restores every removed item, so Move and Size come back as well.
            GetSystemMenu(hwnd, true);
            
            DrawMenuBar(hwnd);
        }

        public static void disableMaximizeButton(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int windowStyle = GetWindowLongPtr(hwnd, GWL_STYLE);            

            // Clears only the maximize bit and keeps the other style bits. For example, a style of
            // 0x16CF0000 becomes 0x16CE0000.
            SetWindowLongPtr(hwnd, GWL_STYLE, (windowStyle & ~WS_MAXIMIZEBOX));
            
            DrawMenuBar(hwnd);
        }

        public static void enableMaximizeButton(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int windowStyle = GetWindowLongPtr(hwnd, GWL_STYLE);

            // Sets only the maximize bit; the other style bits are kept.
            SetWindowLongPtr(hwnd, GWL_STYLE, (windowStyle | WS_MAXIMIZEBOX));

            DrawMenuBar(hwnd);
        }

        public static void disableMinimizeButton(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int windowStyle = GetWindowLongPtr(hwnd, GWL_STYLE);
            
            // Clears only the minimize bit; the other style bits are kept.
            SetWindowLongPtr(hwnd, GWL_STYLE, (windowStyle & ~WS_MINIMIZEBOX));

            DrawMenuBar(hwnd);
        }

        public static void enableMinimizeButton(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int windowStyle = GetWindowLongPtr(hwnd, GWL_STYLE);

            // Sets only the minimize bit; the other style bits are kept.
            SetWindowLongPtr(hwnd, GWL_STYLE, (windowStyle | WS_MINIMIZEBOX));

            DrawMenuBar(hwnd);
        }

        public static void hideSysButtons(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int windowStyle = GetWindowLongPtr(hwnd, GWL_STYLE);

            // Hides the close, minimize and maximize buttons together, since they depend on
            // WS_SYSMENU.
            SetWindowLongPtr(hwnd, GWL_STYLE, (windowStyle & ~WS_SYSMENU));

            DrawMenuBar(hwnd);
        }

        public static void showSysButtons(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            int windowStyle = GetWindowLongPtr(hwnd, GWL_STYLE);

            // Restores WS_SYSMENU; the minimize and maximize buttons show only if their own bits
            // are still set.
            SetWindowLongPtr(hwnd, GWL_STYLE, (windowStyle | WS_SYSMENU));

            DrawMenuBar(hwnd);
        }

        public static void disableMove(Window window)
        {
            Console.WriteLine("disableCloseButton");

            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;

            // Removes Move from the system menu by command ID.
            RemoveMenu(GetSystemMenu(hwnd, false), SC_MOVE, MF_BYCOMMAND);

            DrawMenuBar(hwnd);
        }

        public static void enableMove(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;

            // Resetting restores Close and Size as well as Move.
            GetSystemMenu(hwnd, true);

            DrawMenuBar(hwnd);
        }

        public static void disableResizing(Window window)
        {
            Console.WriteLine("disableCloseButton");

            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;
            
            // Removes Size from the system menu by command ID.
            RemoveMenu(GetSystemMenu(hwnd, false), SC_SIZE, MF_BYCOMMAND);

            DrawMenuBar(hwnd);
        }

        public static void enableResizing(Window window)
        {
            WindowInteropHelper wih = new WindowInteropHelper(window);
            IntPtr hwnd = wih.Handle;

            // Resetting restores Close and Move as well as Size.
            GetSystemMenu(hwnd, true);

            DrawMenuBar(hwnd);
        }

    }
}
