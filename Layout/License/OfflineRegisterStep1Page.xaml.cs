/*
 * Lets the user choose between the two offline registration tasks with radio buttons and opens the
 * chosen task's page on [Next]. Each radio handler only overwrites the ChooseRunning URI, so the
 * last option clicked decides where [Next] goes. The constructor sets a default so that [Next]
 * works even if no option was clicked. Every handler shares one failure path: it finds the main
 * window as owner of the hosting window, and when ErrorManager returns true it closes this window
 * and logs the main window out.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// OfflineRegisterStep1Page.xaml の相互作用ロジック
    /// </summary>
    public partial class OfflineRegisterStep1Page : LicenseRegisterPage
    {
        /// <summary>
        /// 次に遷移するページのURI
        /// </summary>
        private System.Uri ChooseRunning
        {
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OfflineRegisterStep1Page()
                : base()
        {
            // The default target must be set after InitializeComponent and before any click, or
            // [Next] would navigate to a null URI.
            InitializeComponent();
            // 識別ファイルのダウンロードを初期の遷移先とする
            this.InitOfflineRegisterStep1Page();
        }

        /// <summary>
        /// オフライン登録の初期化を行う
        /// </summary>
        private void InitOfflineRegisterStep1Page()
        {
            // 識別ファイルのダウンロードを初期表示対象とする
            this.ChooseRunning = new System.Uri(
                    "license/OfflineRegisterStep2OfLicenseFileDownloadPage.xaml",
                    UriKind.Relative);
        }

        /// <summary>
        /// 識別ファイルのダウンロード 選択クリック時のイベント
        /// </summary>
        /// <param name="sender">RadioButton</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void ChooseLicenseFileDownload(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Sets the same URI as the default, so reselecting this option after choosing
                // upload switches the target back.
                this.ChooseRunning = new Uri(
                        "license/OfflineRegisterStep2OfLicenseFileDownloadPage.xaml",
                        UriKind.Relative);
            }
            catch (Exception exception)
            {
                // The main window is taken before this window closes so that Logout can still be
                // called on it.
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                // Only a true result from ErrorManager closes the window and logs out; a false
                // result leaves the page open.
                if (ErrorManager.JudgeSubWindowError(
                        true, "識別ファイルのダウンロード 選択中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// ライセンスファイルのアップロード 選択クリック時のイベント
        /// </summary>
        /// <param name="sender">RadioButton</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void ChooseLicenseFileUpload(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Replaces the target with the upload page. Nothing loads until [Next], and a bad
                // path only fails at navigation.
                this.ChooseRunning = new Uri(
                        "license/OfflineRegisterStep2OfLicenseFileUploadPage.xaml",
                        UriKind.Relative);
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(
                            true, "ライセンスファイルのアップロード  選択中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }

        /// <summary>
        /// [次へ]ボタン　クリック時のイベント 
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void MoveChoiceRunningPage(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // URI navigation makes a fresh instance of the target page with its parameterless
                // constructor; no state from this page goes along.
                this.NavigationService.Navigate(this.ChooseRunning);
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                // Same pattern as above: a true result closes the window, then logs out of the
                // main window.
                if (ErrorManager.JudgeSubWindowError(
                        true, "選択した実行ページへ移動中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }
    }
}
