/*
 * Win32 message and virtual-key codes that ProgressWindow's message hook matches to block the
 * context menu and Alt+F4.
 */
using System;

namespace Layout.Utility
{
    /// <summary>
    /// システムキーに関するWIN32API
    /// </summary>
    public class WindowSystemKeyWin32
    {
        public const Int32 WM_CONTEXTMENU = 0x7B;
        public const Int32 WM_SYSKEYDOWN = 0x0104;

        public const Int32 VK_F4 = 0x73;
    }
}
