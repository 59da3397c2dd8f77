/*
 * Exposes Win32 GDI, kernel32, user32 and shlwapi functions to managed code through P/Invoke, plus
 * one helper that unpacks a Windows Forms Message into raw message arguments. Handles come back as
 * IntPtr, and some must be returned by the caller: a DC from GetDC goes back through ReleaseDC,
 * and a bitmap from CreateCompatibleBitmap goes to DeleteObject.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;
using System.Windows.Forms;

// NOTE: The methods in this class need to be publicly accessible
// because other projects will be using it for the API thunkers.

namespace Agilent.Vee.Win32Interop
{
    /// <summary>
    /// Skips the runtime's security stack walk for unmanaged code permission on every call into
    /// these functions.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    public static class Win32NativeMethods
    {

        #region GDI methods

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps( IntPtr hDC, int nIndex);

        [DllImport("gdi32.dll")]
        public static extern int GetMapMode( IntPtr hDC );

        /// <summary>
        /// nCount counts points, not rectangles; a RECT holds two points, so converting one
        /// rectangle needs an nCount of 2.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool LPtoDP( IntPtr hDC, [In, Out]ref RECT lpRect, int nCount );

        [DllImport("gdi32.dll")]
        public static extern int SetMapMode( IntPtr hDC, int nMapMode);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap( IntPtr hDC,int width, int height );

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject( IntPtr hObject );

        #endregion


        #region Kernel32 methods
        [DllImport("kernel32.dll")]
        public static extern UInt32 GetCurrentThreadId();

        /// <summary>
        /// No CharSet is set, so procname is marshalled as ANSI, the only form GetProcAddress
        /// accepts.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procname);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllname);

        /// <summary>
        /// Multiplies, then divides with a 64-bit intermediate and rounds; for example, MulDiv(10,
        /// 96, 72) gives 13 from 13.33. It returns -1 on overflow or a zero denominator.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);
        #endregion


        #region User32 methods

        /// <summary>
        /// The high bit of the returned short is set while the key is down, so a negative result
        /// means pressed; the low bit reports toggle state.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetKeyState(int keyCode);

        /// <summary>
        /// The length excludes the terminating null, so a StringBuilder for GetWindowText needs a
        /// capacity of length plus one, also passed as nMaxCount.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindowText(IntPtr hWnd, [Out] StringBuilder lpString, int nMaxCount);

        // Note: for all the message-sending methods, use the raw message parameters, rather than the .Net Message type.

        [DllImport("user32.dll")]
        public static extern IntPtr PostMessage( IntPtr hwnd, int msg, int wparam, int lparam );

        [DllImport("user32.dll")]
        public static extern IntPtr PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The FORMATRANGE is marshalled in and copied back out, so fields written by the receiving
        /// window are visible after the call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, [In, Out] ref FORMATRANGE lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// The return value says whether the window was visible before, not whether the call
        /// succeeded.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetWindowText(IntPtr hWnd, string lpString);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern Int32 IsIconic(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern Int32 SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern Int32 BringWindowToTop(IntPtr hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern Int32 OpenIcon(IntPtr hwnd);


        #endregion


        #region shlwapi methods
        /// <summary>
        /// cchMax counts characters including the terminating null, and pszOut needs at least that
        /// capacity; dwFlags is reserved and must be 0.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public extern static bool PathCompactPathEx([Out] StringBuilder pszOut, string szPath, Int32 cchMax, Int32 dwFlags);
        #endregion

        // Helper methods to replace those in the WindowsFormsInterop library, which won't work from Managed VEE

        public static IntPtr PostMessage( IntPtr hwnd, Message message )
        {
            // Picks the IntPtr overload, so WParam and LParam keep their full pointer width
            // instead of being narrowed to int.
            return PostMessage( hwnd, message.Msg, message.WParam, message.LParam );
        }
    }

}
