/*
 * Provides the base class for the last-check page of online license registration; it submits the
 * chosen activation data to the selected agent server. The login, license code and activation ID
 * properties are protected and are not set in this class; the background delegate reads them. The
 * register click records the server ID on the UI thread and hands the run delegate and its
 * success, cancel and fault callbacks to a progress window. On success the page navigates to the
 * completion page. On failure ErrorManager decides whether to close the window and log out.
 */
#region 名前空間のusingディレクティブ

using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Threading;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Layout.Operation;

using Layout.License ;
using Layout.Utility;
using Layout.Utility.Message;
using Layout.AgentClient;
#endregion

namespace Layout.License
{
    /// <summary>
    /// オンラインライセンス登録最終確認ページ 基底クラス。
    /// </summary>
    public class OnlineRegisterLastCheckPage : LicenseRegisterPage
    {
        #region メンバー変数

        /// <summary>
        /// 選択エージェントサーバー ID
        /// </summary>
        protected string TargetServerID { get; set; }
        /// <summary>
        /// ユーザー ログイン ID
        /// </summary>
        protected string LoginID { get; set; }
        /// <summary>
        /// ユーザー ログイン パスワード
        /// </summary>
        protected string Password { get; set; }
        /// <summary>
        /// ライセンスコード
        /// </summary>
        protected string LicenseCode { get; set; }
        /// <summary>
        /// アクティベーション ID
        /// </summary>
        protected string ActivationID { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// オンラインライセンス登録最終確認ページ モデルをライセンス登録前の状態情報を使用して設定する。
        /// </summary>
        /// <param name="registrationBeforeInfo">ライセンス登録前の状態情報</param>
        protected void SetOnlineRegisterLastCheckPageModel(LicenseMode registrationBeforeInfo)
        {
            // モデル取得
            var model = (OnlineRegisterLastCheckPageModel)DataContext;
            // The cast needs DataContext to be an OnlineRegisterLastCheckPageModel. The setter
            // raises PropertyChanged so the bound view shows the pre-registration state.
            model.RegistrationBeforeInfo = registrationBeforeInfo;
        }
        #endregion

        #region イベント処理メソッド

        /// <summary>
        /// [オンラインライセンス登録最終確認ページ][登録ボタン]押下イベントのイベント処理。
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント情報</param>
        protected void RegisterSpecifiedActivationData(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The ID is captured before the async run so the worker reads TargetServerID
                // instead of the page's current selection.
                TargetServerID = GetSelectedAgentServerID();
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // ライセンス 登録 進捗ウインドウ 生成
                var asyncTaskProgressWindow = new AsyncTaskProgressWindow(
                    Window.GetWindow(this), RunOfRegistrationLicence, mainOperationWindow, SuccessOfRegistrationLicence, CancelOfRegistrationLicence, FaultOfRegistrationLicence,
                    true);
                // Execution runs the object overload of RunOfRegistrationLicence with
                // mainOperationWindow as state, then one of the three callbacks.
                asyncTaskProgressWindow.Execution();
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var mainOperationWindow = (MainOperationWindow)Window.GetWindow(this).Owner;
                // Only failures before or during the start of the progress window land here;
                // errors inside the run are handled by the async callbacks.
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンスコード認証中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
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
            // Empty license code and activation ID values are sent as null. With LicenseCode ""
            // and ActivationID "A1", the call receives null and "A1". LoginID and Password are
            // passed unchanged.
            var licenseSettingCtrlClient = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();
            var selectedAgentServerID = TargetServerID;
            string licenseCode = null;
            string activationID = null;
            if (!string.IsNullOrEmpty(LicenseCode))
                licenseCode = LicenseCode;
            if (!string.IsNullOrEmpty(ActivationID))
                activationID = ActivationID;
            licenseSettingCtrlClient.registerSpecifiedActivationData(selectedAgentServerID, LoginID, Password, licenseCode, activationID);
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
                // This object overload is the delegate passed to the progress window; it casts the
                // state back to the main operation window.
                RunOfRegistrationLicence((MainOperationWindow)mainOperationWindow, cancellationToken);
            }
            catch (Exception exceptionInstance)
            {
                // エラー処理
                var incomingMainOperationWindow = (MainOperationWindow)mainOperationWindow;
                // Exceptions from the register call are reported with this step label rather than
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
            // The relative URI is resolved by this page's NavigationService and leads to the
            // completion page.
            try
            {
                // ライセンス 登録 完了 画面遷移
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
            // Cancellation has nothing to release here because this flow opens no file; the page
            // stays in place.
            try
            {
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
            // The faulted task is given to ErrorManager with an empty label. When it returns true,
            // the owner is looked up, the sub window closes and the owner logs out.
            try
            {
                // エラー処理
                var isClose = ErrorManager.JudgeSubWindowAsyncError(true, problematicTask, "");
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
                // This handles exceptions thrown by the fault handling itself, using the same
                // close-then-logout decision.
                var isClose = ErrorManager.JudgeSubWindowError(true, "ライセンス 登録 例外 処理中", exceptionInstance);
                if (isClose)
                {
                    Window.GetWindow(this).Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        #endregion
    }
}
