/*
 * A WPF dialog for a server's outgoing mail settings: server, port, SSL and credentials. It loads
 * the server's ServiceSetting into a MailSettingWindowModel and keeps the port as text and the SSL
 * choice as two flags. A sub-window edits the user name and password. On save it checks the mail
 * server setting, turns the port text into a number with a default for SSL or plain mail, and
 * sends the whole ServiceSetting back to the agent.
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
    /// Interaction logic for MailSettingWindow.xaml
    /// </summary>
    public partial class MailSettingWindow : Window
    {

        /// <summary>ロガー</summary>
        private ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once in the constructor and used for both the load and the save, so both go to the
        /// same server.
        /// </summary>
        private String ServerID
        {
            get;
            set;
        }

        #region コンストラクタ
        /// <summary>
        /// 本クラスのインスタンスを初期化します
        /// </summary>
        /// <param name="serverID">サーバーＩＤ</param>
        public MailSettingWindow(string serverID)
        {
            InitializeComponent();
            ServerID = serverID;
            SetMailSettingWindowModel();
        }

        private void SetMailSettingWindowModel()
        {
            // Throws if the agent call fails; the constructor has no catch for it.
            ServiceSetting systemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID); ;
            MailSetting msetting = systemSetting.Mail;

            MailSettingWindowModel windowModel = (MailSettingWindowModel)DataContext;

            windowModel.SystemSetting = systemSetting;
            // The port is shown as text so the field can hold any input; SaveMailSetting parses it
            // back.
            windowModel.Port = msetting.port.ToString();
            windowModel.IsUseSSL = msetting.useSSL;
            // The two flags start as opposites. Only IsUseSSL is read when saving.
            windowModel.IsNotUseSSL = !msetting.useSSL;
        }
        #endregion

        #region ユーザ情報のダイアログを呼び出し
        /// <summary>
        /// ユーザ情報のダイアログを呼び出す
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void CallMailAuthenticationSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                MailSettingWindowModel windowModel = (MailSettingWindowModel)DataContext;
                ServiceSetting systemSetting = windowModel.SystemSetting; ;
                MailSetting msetting = systemSetting.Mail;

                // The sub-window opens with the current credentials.
                MailAuthenticationSettingWindow mailAuthenticationSettingWindow = new MailAuthenticationSettingWindow(msetting.username, msetting.password);
                WindowUtility.ShowSubWindow(this, mailAuthenticationSettingWindow);

                // Its results are written into the model's Mail section once the sub-window
                // returns. They reach the agent only if the user saves afterwards.
                msetting.username = mailAuthenticationSettingWindow.UserName;
                msetting.password = mailAuthenticationSettingWindow.Password;
            }
            catch (Exception error)
            {
                MainOperationWindow MainWin = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "認証設定 画面 呼び出し中", error))
                {
                    this.Close();
                    MainWin.Logout();
                }
            }
        }
        #endregion

        #region メール設定を保存
        /// <summary>
        /// メール設定を保存
        /// </summary>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool SaveMailSetting()
        {
            bool isSave = false;

            MailSettingWindowModel windowModel = (MailSettingWindowModel)DataContext;
            ServiceSetting systemSetting = windowModel.SystemSetting; ;
            MailSetting msetting = systemSetting.Mail;

            //メールの設定チェック
            msetting.useSSL = windowModel.IsUseSSL;
            // useSSL is set just before this call so the check sees the chosen mode. If the check
            // fails, the change stays in memory but is not sent, and false is returned.
            if (VerifyUtil.VerifyMailServerSettingByPopup(msetting,true))
            {

                int i;
                // Text that does not parse falls back by SSL mode. For example, "2525" gives 2525,
                // while "" or "abc" gives 587 with SSL and 25 without.
                if (Int32.TryParse(windowModel.Port, out i))
                {
                    msetting.port = i;
                }
                else
                {
                    if (msetting.useSSL)
                    {
                        msetting.port = 587;
                    }
                    else
                    {
                        msetting.port = 25;
                    }
                }

                // Sends the whole ServiceSetting, including the credentials set through the
                // sub-window.
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, systemSetting);
                isSave = true;
            }

            return isSave;
        }
        #endregion

        #region 保存ボタンをクリック

        /// <summary>
        /// 保存ボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void SaveMailSetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {

                // The window closes only after a successful save; a failed check leaves it open.
                if (SaveMailSetting())
                {

                    this.Close();
                }
            }
            catch (Exception error)
            {
                MainOperationWindow MainWin = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "メール設定 保存中", error))
                {
                    this.Close();
                    MainWin.Logout();
                }
            }
        }
        #endregion

        #region キャンセルボタンどをクリック
        /// <summary>
        /// キャンセルボタンどをクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void CancelSaveMailSetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Closes without calling the agent, though credentials set through the sub-window
                // stay in the in-memory setting.
                this.Close();
            }
            catch (Exception error)
            {
                MainOperationWindow MainWin = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "メール設定 保存 キャンセル中", error))
                {
                    this.Close();
                    MainWin.Logout();
                }
            }
        }
        #endregion

    }
}
