/*
 * Registers an offline license file with the selected agent server through a progress window that
 * runs the work asynchronously. The choose-file handler stores the picked path in the bound model.
 * The authenticate handler checks that path, asks for confirmation, records the server ID and
 * opens the file into LicenseFile, then starts the progress window. The background delegate reads
 * only TargetServerID and LicenseFile, so both must be set before Execution is called. Each of the
 * success, cancel and fault callbacks closes the file stream, and errors can end in closing the
 * window and logging out.
 */
#region 名前空間のusingディレクティブ

using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading ;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Layout.Operation ;
using Layout.License ;
using Layout.Utility;
using Layout.Utility.Message;
using Layout.AgentClient;
#endregion

namespace Layout.License
{
    /// <summary>
    /// OfflineRegisterStep2OfLicenseFileUploadPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OfflineRegisterStep2OfLicenseFileUploadPage : LicenseRegisterPage
    {
        private MainOperationWindow TargetMainOperationWindow { get; set; }
        /// <summary>
        /// Set on the UI thread just before the async run, so the background delegate reads this
        /// value instead of the page's selection.
        /// </summary>
        protected string TargetServerID { get; set; }
        /// <summary>
        /// Holds the open FileStream from the authenticate click until a completion callback closes
        /// it.
        /// </summary>
        private LicenseFileData LicenseFile { get; set; }

        public OfflineRegisterStep2OfLicenseFileUploadPage()
        {
            InitializeComponent();
        }
        #region イベント処理メソッド

        #region オフラインライセンス登録ページ 用

        /// <summary>
        /// [オフラインライセンス登録ページ][認証申請用ファイル選択ボタン]押下イベントのイベント処理。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント情報</param>
        void ChoiceLicenseFile(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                #region ファイル選択

                // Returns null when the dialog is cancelled; in that case the model keeps its
                // previous path.
                var fileSelectFilePath = FileSystemUtility.GetOpenFilePath("", ".*", "すべてのファイル (*.*)|*.*");

                if (fileSelectFilePath == null)
                    return;

                // 表示更新
                var model = (OfflineRegisterStep2OfLicenseFileUploadPageModel)DataContext;
                // The setter raises PropertyChanged for the bound display.
                // TryLicenseFileAuthentication later reads the path from here.
                model.LicenseFilePath = fileSelectFilePath;

                #endregion
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // This uses the same close-then-logout handling as the page's other handlers, with
                // a label for the file selection step.
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンスファイル 選択中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }
        #region アップロード ファイル 事前チェック
        /// <summary>
        /// [オフラインライセンス登録ページ][認証ボタン]押下イベントのイベント処理：ファイル選択チェック。
        /// </summary>
        /// <param name="licenseFilePath">認証成功ライセンスファイル アップロードファイル パス</param>
        /// <returns>認証申請用ファイル選択チェック結果[true：OK，false：NG]</returns>
        bool VerifyLicenseFilePath(string licenseFilePath)
        {
            // Only null or empty paths fail here; whether the file exists is not checked, so a
            // missing file fails later when the FileStream is opened.
            var allVerifysPassed = true;

            // 入力チェック用エラー メッセージ
            var allInputMessage = "";

            // [ライセンスファイルパス]：入力チェック
            if (string.IsNullOrEmpty(licenseFilePath))
            {
                allVerifysPassed = false;
                // Messages are appended so that several failures could be shown together in one
                // caution message.
                allInputMessage = allInputMessage + CautionMessages.MakeAboutLicenseFileNotSelected();
            }

            // 相関項目チェック エラーあり
            if (!allVerifysPassed)
                // 入力チェック用エラー メッセージ通知
                CautionMessages.MakeCautionMessage(allInputMessage);

            // When this returns false, the caution message has already been shown.
            return allVerifysPassed;
        }
        #endregion

        #region ライセンス登録処理 (非同期処理 用)

        /// <summary>
        /// ライセンス登録処理 実行デリゲート。
        /// </summary>
        /// <param name="mainOperationWindow">メイン操作ウィンドウ</param>
        /// <param name="cancellationToken">キャンセル トークン</param>
        void RunOfRegistrationLicence(MainOperationWindow mainOperationWindow, CancellationToken cancellationToken)
        {
            // This reads the ID captured before Execution rather than calling
            // GetSelectedAgentServerID from the worker.
            var selectedAgentServerID = TargetServerID;
            var licenseSettingCtrlClient = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
            // The stream is passed while still open and is not closed here; the success, cancel
            // and fault callbacks close it.
            licenseSettingCtrlClient.registerSpecifiedLicenseFileData(selectedAgentServerID, LicenseFile.Data);
        }
        /// <summary>
        /// 非同期処理向け：ライセンス登録処理 実行デリゲート。
        /// </summary>
        /// <param name="mainOperationWindow">メイン操作ウィンドウ</param>
        /// <param name="cancellationToken">キャンセル トークン</param>
        void RunOfRegistrationLicence(object mainOperationWindow, CancellationToken cancellationToken)
        {
            try
            {
                // This object overload is the one handed to AsyncTaskProgressWindow. Its state
                // argument is the main operation window passed in at construction and is cast back
                // here.
                RunOfRegistrationLicence((MainOperationWindow)mainOperationWindow, cancellationToken);
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var incomingMainOperationWindow = (MainOperationWindow)mainOperationWindow;
                // Exceptions from the register call are reported with this step label instead of
                // leaving the wrapper directly.
                ErrorManager.JudgeSubWindowAsyncError("ライセンス 登録 実行 処理中", exceptionInstance);
            }
        }

        /// <summary>
        /// ライセンス登録処理 成功コールバックデリゲート。
        /// </summary>
        /// <param name="cancellationToken">キャンセル トークン</param>
        void SuccessOfRegistrationLicence(CancellationToken cancellationToken)
        {
            try
            {
                // ライセンス 登録 完了 画面遷移
                LicenseFile.Data.Close();
                // The stream is closed before navigating. If Close throws, the catch runs and no
                // navigation happens.
                NavigationService.Navigate(new Uri("license/CompletionOfRegistrationPage.xaml", UriKind.Relative));
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンス 登録 成功 処理中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// ライセンス登録処理 キャンセルコールバックデリゲート。
        /// </summary>
        /// <param name="thisAsyncTaskProcessor">このラッパーインスタンス</param>
        void CancelOfRegistrationLicence(AsyncTaskProcessor thisAsyncTaskProcessor)
        {
            try
            {
                // Cancelling only releases the file; the page stays where it is so the user can
                // retry.
                LicenseFile.Data.Close();
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンス 登録 キャンセル 処理中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// ライセンス登録処理 失敗コールバックデリゲート。
        /// </summary>
        /// <param name="problematicTask">問題の発生した非同期処理</param>
        /// <param name="cancellationToken">キャンセル トークン</param>
        void FaultOfRegistrationLicence(Task problematicTask, CancellationToken cancellationToken)
        {
            try
            {
                // The stream is closed before the faulted task is judged, so the file is released
                // whatever ErrorManager decides.
                LicenseFile.Data.Close();
                // エラー処理
                var isClose = ErrorManager.JudgeSubWindowAsyncError(true, problematicTask, "");
                // The owner window is looked up only when closing is needed. The sub window closes
                // before the owner logs out.
                if (isClose)
                {
                    var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                    Window.GetWindow(this).Close();                   
                    mainOperationWindow.Logout();
                }
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンス 登録 例外 処理中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        #endregion

        /// <summary>
        /// [オフラインライセンス登録ページ][認証申請用ファイル アップロード・認証ボタン]押下イベントのイベント処理。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント情報</param>
        void TryLicenseFileAuthentication(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                #region 取得

                var model = (OfflineRegisterStep2OfLicenseFileUploadPageModel)DataContext;
                // This is the path set by ChoiceLicenseFile, or the model's initial empty string
                // if no file was chosen.
                var licenseFilePath = model.LicenseFilePath;

                #endregion

                #region 事前チェック

                // 認証申請用ファイル + コード 入力チェック
                if(!VerifyLicenseFilePath(licenseFilePath))
                    return;

                 #endregion

                #region 認証

                // 処理続行確認
                bool goAhead = ConfirmationMessages.MakeAboutCheckChosenLicenseFileAuthentication();
                // If the user declines, no server ID is captured, no file is opened and no async
                // work starts.
                if (goAhead)
                {
                    TargetServerID  = GetSelectedAgentServerID();
                    // The FileStream constructor with only a FileMode asks for read-write access.
                    // A missing or inaccessible file throws here, goes to the catch below, and the
                    // progress window is never created.
                    LicenseFile = new LicenseFileData { Data = new FileStream(licenseFilePath, FileMode.Open) };
                    var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;                     
                    // ライセンス 登録 進捗ウインドウ 生成
                    var asyncTaskProgressWindow = new AsyncTaskProgressWindow(
                        Window.GetWindow(this), RunOfRegistrationLicence, mainOperationWindow, SuccessOfRegistrationLicence, CancelOfRegistrationLicence, FaultOfRegistrationLicence,
                        true);
                    // Starts the run delegate with mainOperationWindow as its state object; the
                    // success, cancel or fault callback runs afterwards.
                    asyncTaskProgressWindow.Execution();
                }

                #endregion
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // This catches failures from the checks, the confirmation, opening the file and
                // starting the progress window.
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンスファイル認証中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }
        #endregion

        #endregion
    }
}
