/*
 * Gathers Win32 numbers as compile-time constants in one stateless static class: mouse and
 * key-down window messages, two rich edit messages with a text-mode value, device-capability
 * indexes with a mapping mode, and virtual-key codes.
 */
using System;

namespace Agilent.Vee.Win32Interop
{
    /// <summary>
    /// The Win32 message, device-capability and virtual-key numbers that the controls use; const
    /// so that they can stand in case labels.
    /// </summary>
    public static class Win32Constants
    {
        #region Window messages
        /// <summary>
        /// From 0x0201 the mouse messages come in threes per button (down, up, double-click): left,
        /// then right, then middle.
        /// </summary>
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_RBUTTONDBLCLK = 0x0206;
        public const int WM_MBUTTONDOWN = 0x0207;
        public const int WM_MBUTTONUP = 0x0208;
        public const int WM_MBUTTONDBLCLK = 0x0209;
        #endregion

        #region Rich edit
        /// <summary>
        /// Rich edit messages count up from WM_USER (0x0400); 0x0400 + 57 is 0x0439.
        /// </summary>
        public const int EM_FORMATRANGE = 0x0400 + 57;
        public const int EM_SETTEXTMODE = 0x0400 + 89;
        public const int TM_PLAINTEXT = 1;
        #endregion

        #region Device capabilities and mapping
        /// <summary>
        /// GetDeviceCaps indexes: pixel width and height, then dots per inch; 192 pixels at 96 dots
        /// per inch are 2 inches, or 2880 twips.
        /// </summary>
        public const int HORZRES = 8;
        public const int VERTRES = 10;
        public const int LOGPIXELSX = 88;
        public const int LOGPIXELSY = 90;
        /// <summary>
        /// One logical unit is one device pixel, with y growing downward.
        /// </summary>
        public const int MM_TEXT = 1;
        /// <summary>
        /// Twips in one inch.
        /// </summary>
        public const int TWIP_UNIT_DIVISOR_PER_INCH = 1440;
        #endregion

        #region Virtual keys
        /// <summary>
        /// Letter keys equal the upper-case ASCII code, so VK_C is 'C' (0x43).
        /// </summary>
        public const int VK_CONTROL = 0x11;
        public const int VK_UP = 0x26;
        public const int VK_DOWN = 0x28;
        public const int VK_C = 0x43;
        public const int VK_E = 0x45;
        public const int VK_F = 0x46;
        public const int VK_G = 0x47;
        public const int VK_H = 0x48;
        public const int VK_M = 0x4D;
        public const int VK_N = 0x4E;
        public const int VK_O = 0x4F;
        public const int VK_R = 0x52;
        public const int VK_S = 0x53;
        public const int VK_T = 0x54;
        public const int VK_U = 0x55;
        public const int VK_V = 0x56;
        public const int VK_W = 0x57;
        public const int VK_X = 0x58;
        public const int VK_Y = 0x59;
        public const int VK_Z = 0x5A;

        /// <summary>
        /// These share values with the VK_ letters above (VIRTUAL_KEY_E and VK_E are both 0x45), so
        /// both names match the same key; F5 is F1 (0x70) plus 4.
        /// </summary>
        public const int VIRTUAL_KEY_ESCAPE = 0x1B;
        public const int VIRTUAL_KEY_INSERT = 0x2D;
        public const int VIRTUAL_KEY_DELETE = 0x2E;
        public const int VIRTUAL_KEY_E = 0x45;
        public const int VIRTUAL_KEY_F = 0x46;
        public const int VIRTUAL_KEY_G = 0x47;
        public const int VIRTUAL_KEY_H = 0x48;
        public const int VIRTUAL_KEY_R = 0x52;
        public const int VIRTUAL_KEY_S = 0x53;
        public const int VIRTUAL_KEY_T = 0x54;
        public const int VIRTUAL_KEY_U = 0x55;
        public const int VIRTUAL_KEY_F1 = 0x70;
        public const int VIRTUAL_KEY_F5 = 0x74;
        public const int VIRTUAL_KEY_F10 = 0x79;
        public const int VIRTUAL_KEY_F11 = 0x7A;
        #endregion
    }
}
