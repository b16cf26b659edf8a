/*
 * A WPF progress window that the user cannot close through its frame. Once the native handle
 * exists it clears the system-menu style bit, so the caption shows no close button. LoadedProcess
 * installs a message hook that swallows the context-menu message and Alt+F4. The cancel handler
 * only forwards to CancelEvent, which does nothing here, so a subclass decides what cancelling
 * means.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Layout.Utility
{
    public partial class ProgressWindow : Window
    {
        /*----------------------------------------------------------------------*/
        /* コンストラクタ */
        /*----------------------------------------------------------------------*/
        public ProgressWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The HWND exists only from this point on. Calling HideCloseButton earlier, for example in
        /// the constructor, would read a zero handle.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs eventArgs)
        {
            base.OnSourceInitialized(eventArgs);

            // ×ボタンを非表示にする
            //   → システムメニュー自体は非表示にしないこととした
            //     ×ボタン以外をどうやって消すか分からなかったから
            HideCloseButton();
        }

        protected virtual void CancelEvent()
        {

        }

        /// <summary>
        /// ×ボタンを非表示にする
        /// </summary>
        private void HideCloseButton()
        {
            var helper = new WindowInteropHelper(this);
            var handle = helper.Handle;

            int value = WindowAttributeWin32.GetWindowLong(handle, WindowAttributeWin32.GWL_STYLE);
            WindowAttributeWin32.SetWindowLong(handle, WindowAttributeWin32.GWL_STYLE, value & ~WindowAttributeWin32.WS_SYSMENU);
        }

        /// <summary>
        /// 右クリック、Alt+F4を不可にする。
        /// </summary>
        private static IntPtr DisableCloseProcess(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Setting handled to true stops WPF and default processing of the message, and the
            // returned IntPtr.Zero becomes the message result.
            switch (msg)
            {
                // 右クリック
                case WindowSystemKeyWin32.WM_CONTEXTMENU:
                    handled = true;
                    break;

                case WindowSystemKeyWin32.WM_SYSKEYDOWN:
                    // wParam carries the virtual-key code, so of the system keys only Alt+F4 is
                    // blocked and other Alt shortcuts pass through.
                    if (wParam.ToInt32() == WindowSystemKeyWin32.VK_F4)
                    {
                        // Alt+F4
                        handled = true;
                    }
                    break;
            }
            return IntPtr.Zero;
        }

        private void LoadedProcess(object sender, RoutedEventArgs routedEvent)
        {
            // △ネイティブコードのメッセージにIntPtrを使用できる DELEGATE を指定
            HwndSource hwnd = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            hwnd.AddHook(new HwndSourceHook(DisableCloseProcess));
        }

        private void CancelProcess(object sender, RoutedEventArgs routedEvent)
        {
            CancelEvent();
        }
    }
}
