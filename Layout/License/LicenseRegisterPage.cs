/*
 * Base class for every license registration page. It provides the lookups and handlers the pages
 * share. GetSelectedAgentServerID reads the server ID held by the hosting LicenseRegisterWindow.
 * OpenHyperlinkWithBrowser joins the main window's site URL with a link's relative path and starts
 * a process for it. CloseLicenseRegisterWindow closes the hosting window. Pages that use these
 * must be shown inside a LicenseRegisterWindow owned by a MainOperationWindow, because both casts
 * depend on that.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Reflection;
using System.Diagnostics;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// ライセンス登録ページの基底クラス
    /// </summary>
    public class LicenseRegisterPage : Page
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseRegisterPage()
                : base()
        {
        }

        /// <summary>
        /// ライセンス登録先となるVVAULTAUDITAgentサーバの識別情報を取得する
        /// </summary>
        /// <returns>ライセンス登録先となるVVAULTAUDITAgentサーバの識別情報</returns>
        protected string GetSelectedAgentServerID()
        {
            string agentServerID = null;

            // The cast throws if the page is hosted in any other window type; callers run this
            // inside their own try blocks, so the error reaches their ErrorManager handling.
            LicenseRegisterWindow licenseRegisterWindow =
                    (LicenseRegisterWindow)(Window.GetWindow(this));

            agentServerID = licenseRegisterWindow.ServerID;

            return agentServerID;
        }

        /// <summary>
        /// [Hyperlink]ブラウザでジャンプ
        /// </summary>
        /// <param name="sender">UIクラス</param>
        /// <param name="requestNavigateEvent">RequestNavigateEventArgs</param>
        protected void OpenHyperlinkWithBrowser(object sender,
                RequestNavigateEventArgs requestNavigateEvent)
        {
            try
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                // Plain concatenation with no separator added: a base ending in "/" and a link
                // path "help.html" give base + "help.html". A missing or doubled slash is passed
                // through as is.
                string targetUri = mainWindow.WebSiteUrlSSL + requestNavigateEvent.Uri.OriginalString;

                System.Diagnostics.ProcessStartInfo processStartInfo = new ProcessStartInfo(targetUri);

                // Starts a process for the combined URI string so that it opens outside this
                // application.
                System.Diagnostics.Process.Start(processStartInfo);
                // Set only after Start succeeds, which stops the event from routing further. If
                // Start throws, the event stays unhandled and the catch decides what happens.
                requestNavigateEvent.Handled = true;
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(
                        true, "ブラウザでリンク先へ移動中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 汎用 ライセンス登録ウィンドウ [閉じる]ボタン クリック時のイベント
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        protected void CloseLicenseRegisterWindow(object sender, RoutedEventArgs routedEvent)
        {
            // Closing the hosting window ends the whole registration flow, whichever page is
            // showing.
            try
            {
                Window.GetWindow(this).Close();
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(
                        true, "ライセンス登録 ウィンドウ 閉じる中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// ログ出力用
        /// </summary>
        protected log4net.ILog Logger =
                log4net.LogManager.GetLogger(
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
