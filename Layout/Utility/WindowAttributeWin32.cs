/*
 * Declares the user32 calls and constants used to read and change a window's style bits, as
 * ProgressWindow does to drop its system menu.
 */
using System;
using System.Runtime.InteropServices;

namespace Layout.Utility
{
    /// <summary>
    /// Windowにつけられている属性に関するWIN32APIのメソッドを管理する。
    /// </summary>
    public class WindowAttributeWin32
    {
        private const string USER32 = "user32.dll";

        public const int GWL_STYLE = -16;
        public const int WS_SYSMENU = 0x80000;


        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        [DllImport(USER32, SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport(USER32, SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
