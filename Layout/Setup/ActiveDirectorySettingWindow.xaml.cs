/*
 * Dialog that loads one server's domain name and service settings through the agent client and
 * shows them through an ActiveDirectorySettingWindowModel read from DataContext. It lets the user
 * test or save the domain login. DataContext must already hold that model when the constructor
 * runs, because loading casts it right after InitializeComponent. The password exists in two
 * places, the UserPassword PasswordBox and model.Password, and each action reads whichever one
 * matches the box's current visibility. Testing and saving both check user name and password
 * through VerifyDomainSetting before calling the agent client, and every button handler sends
 * exceptions to ErrorManager, which may close the window and log the owner out.
 */
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility.Message;
using log4net;
using System;
using System.Reflection;
using System.Windows;

namespace Layout.Setup
{
    /// <summary>
    /// ActiveDirectorySetting.xaml の相互作用ロジック
    /// </summary>
    public partial class ActiveDirectorySettingWindow : Window
    {
        // このアプリで現在操作している対象のクライアントID
        private string ServerID { get; set; }

        // ログ作成用の変数
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ActiveDirectorySettingウインドウ スタート時の起動情報処理
        /// </summary>
        /// <param name="serverID">クライアントID</param>
        public ActiveDirectorySettingWindow(string serverID)
        {
            // Runs before ServerID is set and settings are loaded, because loading writes into
            // UserPassword and casts DataContext, and both must exist by then.
            InitializeComponent();
            // プロパティにクライアントIDをセットする
            ServerID = serverID;
            // ドメイン設定ウインドウのモデル画面に値を返す
            SetActiveDirectorySettingWindowModel();
        }

        /// <summary>
        /// ドメイン設定ウインドウのモデル画面に値を返すメソッド
        /// </summary>
        private void SetActiveDirectorySettingWindowModel()
        {
            // ドメイン取得
            string domainName = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getDomainName(ServerID);
            // システム設定情報のうちのドメイン設定情報を取得する
            ServiceSetting systemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
            DomainSetting domainSetting = systemSetting.Domain;

            // ドメイン設定ウインドウのモデル画面に値をセットする
            ActiveDirectorySettingWindowModel model= (ActiveDirectorySettingWindowModel)this.DataContext;
            model.DomainName = domainName;
            // The model keeps this same ServiceSetting instance, so SaveDomainSetting later edits
            // and sends back the object fetched here.
            model.SystemSetting = systemSetting;
            // The stored password is put into both model.Password and the PasswordBox, so either
            // input path starts from the same value.
            model.Password = systemSetting.Domain.UserPass;
            UserPassword.Password = systemSetting.Domain.UserPass;
        }

        /// <summary>
        /// パスワード入力欄を調整する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント用引数のクラス</param>
        private void AdjustPasswordInpputArea(object sender,
                                              RoutedEventArgs routedEvent)
        {
            try
            {
                ActiveDirectorySettingWindowModel model= (ActiveDirectorySettingWindowModel)this.DataContext;
                // Copies the password from the input that is currently shown into the other one: a
                // visible PasswordBox feeds the model, otherwise the model feeds the PasswordBox,
                // so both copies agree after this runs.
                if (UserPassword.Visibility == Visibility.Visible)
                {
                    model.Password = UserPassword.Password;
                }
                else
                {
                    UserPassword.Password = model.Password;
                }

            }
            catch (Exception ex)
            {
                // The owner is cast and captured first; when ErrorManager returns true the window
                // closes and then the owner's Logout runs.
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true,
                                                     "パスワード 入力 領域 調整中",
                                                     ex))
                {
                    Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        ///  接続テスト
        /// </summary>
        /// <returns>結果</returns>
        private bool ConnectionTest()
        {
            // Stays false when validation fails; VerifyDomainSetting already shows its own caution
            // in that case, so the caller reports success only on true.
            bool result = false;

            // モデル情報を取得する
            ActiveDirectorySettingWindowModel model = (ActiveDirectorySettingWindowModel)this.DataContext;
            // モデル情報からシステム設定情報を取得する
            ServiceSetting systemSetting = model.SystemSetting;
            // システム設定情報からドメイン設定情報を取得する
            DomainSetting checkDomainSetting = new DomainSetting(systemSetting.Domain);
            // Forcing IsLoginDomain makes VerifyDomainSetting always check user name and password
            // for a test, whatever the stored flag is; the flag and the password below are set on
            // the new DomainSetting instance, not on the one held by the model.
            checkDomainSetting.IsLoginDomain = true;
            if (UserPassword.Visibility == Visibility.Visible)
            {
                checkDomainSetting.UserPass = UserPassword.Password;
            }
            else
            {
                checkDomainSetting.UserPass = model.Password;
            }

            // With an empty user name or password the agent client is never called.
            if (VerifyDomainSetting(checkDomainSetting))
            {
                // ドメインの中に、ユーザー名が存在するかどうかを確認する
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().conectDomainTest(ServerID, checkDomainSetting);
                // Reaching here means conectDomainTest returned without throwing; a failure
                // arrives as an exception caught by the button handler.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 接続テスト
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント用引数のクラス</param>
        private void ConnectionTest(object sender,
                                    RoutedEventArgs routedEvent)
        {
            try
            {
                // The user confirms first; answering no skips the test and shows nothing more.
                bool result = ConfirmationMessages.MakeAboutCheckConnectionTest();
                if (result)
                {
                    if (ConnectionTest())
                    {
                        // Shown only on true; a validation failure has already shown a caution
                        // instead.
                        ConfirmationMessages.MakeAboutCheckSuccessConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "接続テスト中", ex))
                {
                    Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// ドメイン設定の検証処理
        /// </summary>
        /// <param name="domainSetting">ドメイン設定情報</param>
        private bool VerifyDomainSetting(DomainSetting domainSetting)
        {
            // Starts true, so a setting with IsLoginDomain false passes with no checks at all.
            bool result = true;
            if (domainSetting.IsLoginDomain)
            {
                // Messages are appended so that both problems appear in one caution: an empty user
                // name and an empty password give a single dialog holding both texts.
                string message = "";
                if (string.IsNullOrEmpty(domainSetting.UserName))
                {
                    result = false;
                    message += CautionMessages.MakeAboutUserNameNotInput();
                }
                if (string.IsNullOrEmpty(domainSetting.UserPass))
                {
                    result = false;
                    message += CautionMessages.MakeAboutPasswordNotInput();
                }
                if (!result)
                {
                    CautionMessages.MakeCautionMessage(message);
                }
            }
            return result;
        }

        /// <summary>
        /// ドメイン設定保存
        /// </summary>
        /// <returns>true:正常、false:異常</returns>
        private bool SaveDomainSetting()
        {
            bool result = false;

            // モデル情報を取得する
            ActiveDirectorySettingWindowModel model = (ActiveDirectorySettingWindowModel)this.DataContext;
            // モデル情報からシステム設定情報を取得する
            ServiceSetting systemSetting = model.SystemSetting;
            // システム設定情報からドメイン設定情報を取得する
            DomainSetting domainSetting = systemSetting.Domain;
            // Unlike the test, the password is written into the model's own DomainSetting before
            // validation, so it stays there even when validation fails and nothing is sent.
            if (UserPassword.Visibility == Visibility.Visible)
            {
                domainSetting.UserPass = UserPassword.Password;
            }
            else
            {
                domainSetting.UserPass = model.Password;
            }

            // Uses the stored IsLoginDomain; when it is false the settings are sent without any
            // user checks.
            if (VerifyDomainSetting(domainSetting))
            {
                // システム設定情報に保存する
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, systemSetting);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ドメイン設定保存
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント用引数のクラス</param>
        private void SaveDomainSetting(object sender,
                                    RoutedEventArgs routedEvent)
        {
            try
            {
                if (SaveDomainSetting())
                {
                    // Closes only after a successful save; a failed validation leaves the window
                    // open for correction.
                    Close();
                }
            }
            catch (Exception ex)
            {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "ドメイン設定 保存中", ex))
                {
                    Close();
                    mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// ドメイン設定保存キャンセル
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">ルーティングイベント用引数のクラス</param>
        private void CancelSaveDomainSetting(object sender,
                                    RoutedEventArgs routedEvent)
        {
            try
            {
                // Nothing is sent to the agent client on cancel.
                Close();
            }
            catch (Exception ex)
            {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Owner;
                // Same error route as the other handlers, with its own context label.
                if (ErrorManager.JudgeSubWindowError(true, "ドメイン設定 保存 キャンセル中", ex))
                {
                    Close();
                    mainOperationWindow.Logout();
                }
            }
        }
    }
}
