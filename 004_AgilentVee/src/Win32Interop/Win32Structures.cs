using System;
using System.Runtime.InteropServices;

namespace Agilent.Vee.Win32Interop
{
    /// <summary>
    /// The Win32 RECT: a rectangle by its edges, as LPtoDP and EM_FORMATRANGE take it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        /// <summary>
        /// Copies the four edges of another rectangle into this one.
        /// </summary>
        public void CopyFrom(RECT other)
        {
            left = other.left;
            top = other.top;
            right = other.right;
            bottom = other.bottom;
        }
    }

    /// <summary>
    /// The Win32 CHARRANGE: the first and the past-the-end character of a range.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CHARRANGE
    {
        public int cpMin;
        public int cpMax;
    }

    /// <summary>
    /// The Win32 FORMATRANGE that EM_FORMATRANGE takes: the devices, the area to render into
    /// and the page (in twips), and the characters to render.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FORMATRANGE
    {
        public IntPtr hdc;
        public IntPtr hdcTarget;
        public RECT rc;
        public RECT rcPage;
        public CHARRANGE chrg;
    }
}
