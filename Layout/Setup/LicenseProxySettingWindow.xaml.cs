/*
 * A WPF dialog that edits the license proxy's account settings for one server. It loads that
 * server's ServiceSetting from the agent into a LicenseProxySettingWindowModel. It lets the user
 * clear the stored account, test the proxy connection, or save. Both the test and the save check
 * the proxy fields through VerifyLicenseProxySetting before calling the agent. The UserPassword
 * control and the model's Password hold the password separately and are copied to each other by
 * hand, so every read of the password first checks which one is visible. Any exception in a
 * handler goes to ErrorManager.JudgeSubWindowError, which can close the window and log out the
 * owning main window.
 */
using log4net;
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.Setup
{
    /// <summary>
    /// Interaction logic for LicenseProxySettingWindow.xaml
    /// </summary>
    public partial class LicenseProxySettingWindow : Window
    {
        /// <summary>ロガー</summary>
        private ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region サーバーID
        /// <summary>
        /// Set once by the constructor and passed to every agent call this window makes, so
        /// settings are read from and written to the same server.
        /// </summary>
        public string ServerID
        {
            get;
            set;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 本クラスのインスタンスを初期化します
        /// </summary>
        /// <param name="serverID">サーバーID</param>
        public LicenseProxySettingWindow(string serverID)
        {
            // InitializeComponent must run first: it builds the controls and the DataContext that
            // SetProxySettingWindowModel casts and fills.
            InitializeComponent();
            ServerID = serverID;
            SetProxySettingWindowModel();
        }

        /// <summary>
        /// Copies the server's license proxy account values into the model and into the
        /// UserPassword control. The model keeps a reference to the whole ServiceSetting, so a
        /// later save sends every section back, not only the proxy.
        /// </summary>
        private void SetProxySettingWindowModel()
        {
            // Throws if the agent call fails; the constructor has no catch, so the window is then
            // never shown.
            ServiceSetting systemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
            ProxySetting proxySetting = systemSetting.LicenseProxy;

            LicenseProxySettingWindowModel windowModel = (LicenseProxySettingWindowModel)DataContext;

            windowModel.SystemSetting = systemSetting;
            windowModel.IsUseUserInfo = proxySetting.Use_Account;
            windowModel.UserName = proxySetting.UserName;
            windowModel.Password = proxySetting.UserPass;
            // The password is written to the control as well as the model, because nothing else in
            // this file copies it into UserPassword at load.
            UserPassword.Password = proxySetting.UserPass;
        }
        #endregion

        #region ユーザ情報を削除
        /// <summary>
        /// ユーザ情報を削除
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void DeleteUserInfo(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                LicenseProxySettingWindowModel windowModel = (LicenseProxySettingWindowModel)DataContext;

                // Only the model and the password control are cleared. systemSetting.LicenseProxy
                // keeps its values until a save copies the model back into it.
                windowModel.UserName = "";
                windowModel.Password = "";
                UserPassword.Password = "";
            }
            catch (Exception error)
            {
                // A true result means the error calls for leaving the session: the window closes
                // and the owner, which must be a MainOperationWindow, logs out. A false result
                // leaves the window open.
                if (ErrorManager.JudgeSubWindowError(true, "ユーザー情報 削除中", error))
                {
                    this.Close();
                    MainOperationWindow MainWin = (MainOperationWindow)Owner;
                    MainWin.Logout();
                }
            } 
        }
        #endregion

        #region パスワードの入力エリア
        /// <summary>
        /// パスワードの入力エリア
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void AdjustPasswordInpputArea(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                LicenseProxySettingWindowModel windowModel = (LicenseProxySettingWindowModel)DataContext;


                // The visible one holds the latest entry. When UserPassword is visible its text
                // goes to the model; otherwise the model's value goes back into the control, so
                // both match whichever way the user switches.
                if (UserPassword.Visibility == Visibility.Visible)
                {
                    windowModel.Password = UserPassword.Password;
                }
                else
                {
                    UserPassword.Password = windowModel.Password;
                }
            }
            catch (Exception error)
            {
                if (ErrorManager.JudgeSubWindowError(true, "パスワード 入力 領域 調整中", error))
                {
                    this.Close();
                    MainOperationWindow MainWin = (MainOperationWindow)Owner;
                    MainWin.Logout();
                }
            }
        }
        #endregion

        #region 接続テストを実施
        /// <summary>
        /// 接続テストを実施
        /// </summary>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool ConnectionTest()
        {
            // Returns true only when validation passes and checkLicenseServerAccess returns
            // without throwing. An agent error propagates to the calling handler's catch.
            bool Judges = false;

            LicenseProxySettingWindowModel windowModel = (LicenseProxySettingWindowModel)DataContext;
            ServiceSetting systemSetting = windowModel.SystemSetting;

            // 接続確認
            ProxySetting proxySetting = new ProxySetting(systemSetting.LicenseProxy);
            // Use_Proxy is forced to true, so VerifyLicenseProxySetting always runs its checks
            // here. An empty Server or Port therefore fails the test even when the saved setting
            // has the proxy turned off.
            proxySetting.Use_Proxy = true;                  //固定
            proxySetting.Use_Account = windowModel.IsUseUserInfo;
            proxySetting.UserName = windowModel.UserName;
            // The same visible-control rule as in AdjustPasswordInpputArea, so the test uses the
            // password as currently typed.
            if (UserPassword.Visibility == Visibility.Visible)
            {
                proxySetting.UserPass = UserPassword.Password;
            }
            else
            {
                proxySetting.UserPass = windowModel.Password;
            }

            if (VerifyLicenseProxySetting(proxySetting))
            {
                // Sends the candidate settings, not the stored ones, so a test leaves the agent's
                // saved configuration as it was.
                AgentClientManager.getInstance().GetLicenseSettingCtrlClient().checkLicenseServerAccess(this.ServerID, proxySetting);
                Judges = true;
            }

            return Judges;
        }
        #endregion

        #region 保存確認
        /// <summary>
        /// 保存確認
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void ConnectionTest(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The test runs only after the user confirms. The success message appears only
                // when ConnectionTest returns true; validation failures have already shown their
                // own caution.
                Boolean Result = ConfirmationMessages.MakeAboutCheckConnectionTest();

                if (Result)
                {
                    if (ConnectionTest())
                    {
                        ConfirmationMessages.MakeAboutCheckSuccessConnect();
                    }
                }
            }
            catch (Exception error)
            {
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト中", error))
                {
                    this.Close();
                    MainOperationWindow MainWin = (MainOperationWindow)Owner;
                    MainWin.Logout();
                }
            }
        }
        #endregion

        #region ライセンスプロキシ設定を検証
        /// <summary>
        /// ライセンスプロキシ設定を検証
        /// </summary>
        /// <param name="proxySetting">ライセンスプロキシ設定</param>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool VerifyLicenseProxySetting(ProxySetting proxySetting)
        {
            bool Judge = true;
            // The checks are skipped only when the proxy is off and Server, Port, UserName and
            // UserPass are all empty. For example, Use_Proxy false with all four empty returns
            // true, but Use_Proxy false with only UserName "a" still runs the checks.
            if (!(String.IsNullOrEmpty(proxySetting.Server)
                && String.IsNullOrEmpty(proxySetting.Port)
                && String.IsNullOrEmpty(proxySetting.UserName)
                && String.IsNullOrEmpty(proxySetting.UserPass)) || proxySetting.Use_Proxy)
            {
                //エラーがある場合
                string Message = "";
                // Every failed check adds its message, so several problems appear together in one
                // popup. For example, Server "proxy", Port "", UserName "a", UserPass "" gives the
                // port message and the password message and returns false.
                if (String.IsNullOrEmpty(proxySetting.Server))
                {
                    Judge = false;
                    Message += CautionMessages.MakeAboutServerNameNotInput();
                }
                if (String.IsNullOrEmpty(proxySetting.Port))
                {
                    Judge = false;
                    Message += CautionMessages.MakeAboutPortNumberNotInput();
                }
                // The name and password must be both present or both absent. This is checked
                // whatever Use_Account is set to.
                if (!String.IsNullOrEmpty(proxySetting.UserPass) && String.IsNullOrEmpty(proxySetting.UserName))
                {
                    Judge = false;
                    Message += CautionMessages.MakeAboutUserNameNotInput();
                }
                if (!String.IsNullOrEmpty(proxySetting.UserName) && String.IsNullOrEmpty(proxySetting.UserPass))
                {
                    Judge = false;
                    Message += CautionMessages.MakeAboutPasswordNotInput();
                }
                //エラー発生時の処理
                if (!Judge)
                {
                    // One caution popup is shown with all collected messages, and only when at
                    // least one check failed.
                    CautionMessages.MakeCautionMessage(Message);
                }

            }
            return Judge;
        }
        #endregion

        #region ライセンスプロキシ設定を保存
        /// <summary>
        /// ライセンスプロキシ設定を保存
        /// </summary>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool SaveLicenseProxySetting()
        {
            // Unlike ConnectionTest, this writes the model's values straight into
            // systemSetting.LicenseProxy and does not force Use_Proxy. The loaded Use_Proxy value
            // therefore decides whether an all-empty proxy passes validation.
            bool isSave = false;

            LicenseProxySettingWindowModel windowModel = (LicenseProxySettingWindowModel)DataContext;
            ServiceSetting systemSetting = windowModel.SystemSetting;
            ProxySetting proxySetting = systemSetting.LicenseProxy;

            proxySetting.Use_Account = windowModel.IsUseUserInfo;
            proxySetting.UserName = windowModel.UserName;
            proxySetting.UserPass = windowModel.Password;

            // The visible-control rule decides the final password, overwriting the value assigned
            // just above.
            if (UserPassword.Visibility == Visibility.Visible)
            {
                proxySetting.UserPass = UserPassword.Password;
            }
            else
            {
                proxySetting.UserPass = windowModel.Password;
            }

            // If validation fails, LicenseProxy has still been changed in memory but is not sent,
            // and the window stays open with the caution shown.
            if (VerifyLicenseProxySetting(proxySetting))
            {
                // Sends the whole ServiceSetting for ServerID, including sections this window did
                // not change.
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, systemSetting);
                isSave = true;
            }

            return isSave;
        }
        #endregion

        #region 保存ボタンを取得
        /// <summary>
        /// 保存ボタンを取得
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void SaveLicenseProxySetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The window closes only after a successful save; a validation failure keeps it
                // open so the user can correct the fields.
                if (SaveLicenseProxySetting())
                {
                    this.Close();
                }
            }
            catch (Exception error)
            {
                if (ErrorManager.JudgeSubWindowError(true, "プロキシ設定 保存中", error))
                {
                    this.Close();
                    MainOperationWindow MainWin = (MainOperationWindow)Owner;
                    MainWin.Logout();
                }
            }
        }
        #endregion

        #region 保存キャンセルボタンを取得
        /// <summary>
        /// 保存キャンセルボタンを取得
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void CancelSaveLicenseProxySetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Closes without calling the agent, so unsaved edits are dropped with the window.
                this.Close();
            }
            catch (Exception error)
            {
                if (ErrorManager.JudgeSubWindowError(true, "プロキシ設定 保存 キャンセル中", error))
                {
                    this.Close();
                    MainOperationWindow MainWin = (MainOperationWindow)Owner;
                    MainWin.Logout();
                }
            }
        }
        #endregion

    }
}
