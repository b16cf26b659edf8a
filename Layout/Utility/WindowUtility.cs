/*
 * Window helpers. They open a modal child centred over its parent and kept inside the work area,
 * show message boxes with fixed buttons and icons, and search up the visual tree for an ancestor
 * of a given type.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Automation.Provider;

namespace Layout.Utility
{
    public class WindowUtility
    {
        #region サブウィンドウを表示する
        /// <summary>
        /// 親のWindowの「中央」にターゲットとなるWindowを表示する。
        /// </summary>
        /// <param name="parentWindow">親のWindow</param>
        /// <param name="targetWindow">タグーとなるWindow</param>
        public static void ShowSubWindow(Window parentWindow, Window targetWindow)
        {
            // Centres the target on the parent. For example, parent Top 100 and Height 600 with
            // target Height 200 gives 100 + (300 - 100) = 300.
            double top = parentWindow.Top + ((parentWindow.Height / 2) - (targetWindow.Height / 2));
            double left = parentWindow.Left + ((parentWindow.Width / 2) - (targetWindow.Width / 2));


            // Clamps to the work area. A position that would push the target past the bottom edge
            // puts its bottom on that edge, and a negative one pins it to 0; the horizontal case
            // below works the same way.
            if ((0 <= top) && (top + targetWindow.Height < SystemParameters.WorkArea.Height))
            {
                targetWindow.Top = top;
            }
            else if (top < 0)
            {
                targetWindow.Top = 0;
            }
            else
            {
                targetWindow.Top = SystemParameters.WorkArea.Height - targetWindow.Height;
            }

            if ((0 <= left) && (left + targetWindow.Width < SystemParameters.WorkArea.Width))
            {
                targetWindow.Left = left;
            }
            else if (left < 0)
            {
                targetWindow.Left = 0;
            }
            else
            {
                targetWindow.Left = SystemParameters.WorkArea.Width - targetWindow.Width;
            }

            // Owner must be set before ShowDialog so the dialog stays above its parent. ShowDialog
            // then blocks until the target closes.
            targetWindow.Owner = parentWindow;
            targetWindow.ShowDialog();
        }
        #endregion

        #region メッセージボックスを表示する

        /// <summary>
        /// メッセージボックスを表示する。(YESNO)
        /// </summary>
        /// <param name="title">メッセージボックスのタイトル</param>
        /// <param name="message">表示するメッセージ</param>
        /// <returns>メッセージボックスの結果(YESorNO)</returns>
        public static MessageBoxResult ShowMessageBox(string title, string message)
        {
            // The initial No is always replaced by the user's choice from the Yes/No box.
            MessageBoxResult resultMessage = MessageBoxResult.No;

            resultMessage = MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.None);

            return resultMessage;
        }

        /// <summary>
        /// メッセージボックスを表示する。(YESをデフォルトにする)
        /// </summary>
        /// <param name="title">メッセージボックスのタイトル</param>
        /// <param name="message">表示するメッセージ</param>
        /// <returns>メッセージボックスの結果(YESorNO)</returns>
        public static MessageBoxResult ShowWarnigMessageBox(string title, string message)
        {
            MessageBoxResult resultMessage = MessageBoxResult.No;

            resultMessage = MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

            return resultMessage;
        }

        /// <summary>
        /// メッセージボックスを表示する。(OKをデフォルトにする)
        /// </summary>
        /// <param name="title">メッセージボックスのタイトル</param>
        /// <param name="message">表示するメッセージ</param>
        public static void ShowCautionMessageBox(string title, string message)
        {
            // Unlike the two methods above, this one offers only OK and returns nothing.
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        #endregion

        /// <summary>
        /// 親WindowのComponent取得
        /// </summary>
        /// <typeparam id="T">検索するComponentタイプ</typeparam>
        /// <param id="component">Component</param>
        /// <returns></returns>
        public static T getParentComponent<T>(FrameworkElement obj) where T : FrameworkElement
        {
            // Only ancestors are checked, never obj itself. A parent that is not a
            // FrameworkElement, or no parent at all, ends the search with null even if a match
            // lies further up.
            FrameworkElement parent = VisualTreeHelper.GetParent(obj) as FrameworkElement;
            if (null == parent)
                return null;
            if (typeof(T).IsInstanceOfType(parent))
                return (T)parent;
            else if (typeof(T) == parent.GetType().BaseType)
                return (T)parent;

            // Otherwise the search recurses one level up, so its depth is bounded by the height of
            // the visual tree.
            return getParentComponent<T>(parent);
        }
    }
}
