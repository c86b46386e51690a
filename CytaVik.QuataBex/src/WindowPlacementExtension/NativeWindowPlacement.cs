/*
 * Mirrors the Win32 WINDOWPLACEMENT layout field for field for native marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowPlacementExtension
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        /// <summary>
        /// Marshaled as unsigned 32-bit; Win32 expects the structure's byte size here.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public int length;
        public int flags;
        public int showCmd;
        public POINT minPosition;
        public POINT maxPosition;
        public RECT normalPosition;
    }

}
