/*
 * A WPF dialog for a server's mail notification settings. It loads the server's ServiceSetting
 * into a MailNotificationSettingWindowModel and works on its ReportMail and Mail sections. It can
 * send a test mail or save. The test requires a recipient and a valid mail server setting. The
 * save checks the recipient only when one of the two sending flags is on. Handler exceptions go to
 * ErrorManager.JudgeSubWindowError, which may close the window and log out the owning main window.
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
    /// Interaction logic for MailNotificationSettingWindow.xaml
    /// </summary>
    public partial class MailNotificationSettingWindow : Window
    {
        /// <summary>ロガー</summary>
        private ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// サーバーID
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
        public MailNotificationSettingWindow(string serverID)
        {
            InitializeComponent();
            // The ID must be set before SetMailNotificationSettingWindowModel runs, because that
            // method uses it to fetch the setting.
            ServerID = serverID;
            SetMailNotificationSettingWindowModel();
        }

        private void SetMailNotificationSettingWindowModel()
        {
            // Throws if the agent call fails; the constructor has no catch, so the window is then
            // not created.
            ServiceSetting systemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
            ReportMailSetting rmsetting = systemSetting.ReportMail;

            MailNotificationSettingWindowModel windowModel = (MailNotificationSettingWindowModel)DataContext;

            // The model holds the whole ServiceSetting, and a save sends that whole object back to
            // the agent.
            windowModel.SystemSetting = systemSetting;

        }
        #endregion

        #region メール接続テスト
        /// <summary>
        /// メール接続テスト
        /// </summary>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool SendMailTest()
        {
            // Returns true only when both checks pass and the test mail call returns without
            // throwing.
            bool Judges = false;

            MailNotificationSettingWindowModel windowModel = (MailNotificationSettingWindowModel)DataContext;
            ServiceSetting systemSetting = windowModel.SystemSetting;

            //メールの設定チェック
            MailSetting mailSetting = new MailSetting(systemSetting.Mail);
            // The && stops early: when the recipient is empty, only that caution appears and the
            // mail server check does not run. The false argument is passed through to VerifyUtil
            // as given.
            Judges = VerifyMailNotificationSetting(systemSetting.ReportMail) && VerifyUtil.VerifyMailServerSettingByPopup(mailSetting, false);

            // The recipient from ReportMail is put on the separate MailSetting built for the test
            // after the checks, so the stored Mail section is not given it.
            mailSetting.to = systemSetting.ReportMail.to;
            if (Judges) AgentClientManager.getInstance().GetSystemSettingCtrlClient().sendMailTest(ServerID, mailSetting);

            return Judges;
        }
        #endregion

        #region メール接続テスト
        /// <summary>
        /// メール接続テスト
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void SendMailTest(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The test runs only after the user confirms, and the sent message appears only
                // when SendMailTest returns true.
                Boolean Result = ConfirmationMessages.MakeAboutCheckSendMailTest();

                if (Result)
                {
                    if (SendMailTest())
                    {
                        ConfirmationMessages.MakeAboutCheckMailSent();
                    }
                }
            }
            catch (Exception error)
            {
                // The owner is cast before the error is judged, so this cast runs even when no
                // logout follows.
                MainOperationWindow MainWin = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "メール設定 保存中", error))
                {
                    this.Close();
                    MainWin.Logout();
                }
            }
        }
        #endregion
        #region メール通知設定チェック
        /// <summary>
        /// メール通知設定チェック
        /// </summary>
        /// <param name="rmsetting">メール通知設定情報</param>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool VerifyMailNotificationSetting(ReportMailSetting rmsetting)
        {
            // The only rule is that ReportMail.to is not empty; if it is, one caution popup is
            // shown and false is returned.
            bool Judge = true;
            string Message = "";

            //送信者メール
            if (String.IsNullOrEmpty(rmsetting.to))
            {
                Judge = false;
                Message += CautionMessages.MakeAboutSenderMailAddressNotInput();
            }
            //エラーがある場合
            if (!Judge)
            {
                CautionMessages.MakeCautionMessage(Message);
                return Judge;
            }
            return Judge;
        }
        #endregion

        #region メール通知設定保存
        /// <summary>
        /// メール通知設定保存
        /// </summary>
        /// <returns>正常の場合：true、異常の場合：false</returns>
        private bool SaveMailSetting()
        {
            //メール通知設定情報取得
            bool isSave = false;

            MailNotificationSettingWindowModel windowModel = (MailNotificationSettingWindowModel)DataContext;
            ServiceSetting systemSetting = windowModel.SystemSetting;
            // rmsetting is a reference into the model's SystemSetting, so the checks below see the
            // values the user edited.
            ReportMailSetting rmsetting = systemSetting.ReportMail;

            //メール送信確認
            if ((rmsetting.sendMail || rmsetting.isSendNotifingMail))
            {
                //メール通知のチェック
                if (VerifyMailNotificationSetting(rmsetting))
                {
                    // Its result is not checked here, so the save on the next line runs whatever
                    // it returns.
                    VerifyUtil.VerifyMailServerSettingByPopup(systemSetting.Mail, false);
                    AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, systemSetting);
                    isSave = true;
                }
            }
            else
            {
                // With both sendMail and isSendNotifingMail off, nothing is checked, so an empty
                // recipient is saved as it is.
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, systemSetting);
                isSave = true;
            }

            return isSave;
        }
        #endregion

        #region メール通知設定保存
        /// <summary>
        /// メール通知設定保存
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        private void SaveMailNotificationSetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The window closes only when SaveMailSetting returns true; an empty recipient
                // with sending on keeps it open.
                if (SaveMailSetting())
                {
                    this.Close();
                }
            }
            catch (Exception error)
            {
                MainOperationWindow MainWin = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "メール通知設定 保存中", error))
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
        private void CancelMailNotificationSetting(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Closes without calling the agent, so unsaved edits are dropped with the window.
                this.Close();
            }
            catch (Exception error)
            {
                MainOperationWindow MainWin = (MainOperationWindow)Owner;
                if (ErrorManager.JudgeSubWindowError(true, "メール通知設定 保存 キャンセル中", error))
                {
                    this.Close();
                    MainWin.Logout();
                }
            }
        }
        #endregion
    }
}
