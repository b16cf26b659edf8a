/*
 * Lets the user edit one server's access-monitoring notification schedule: the hour and minute of
 * the daily report mail and the interval between notification mails. The constructor fetches the
 * server's ServiceSetting through the agent client and copies its numbers into the DataContext
 * model as strings, padding hour and minute to two digits. On save, the interval text is checked,
 * the model strings are parsed back into that same ServiceSetting object, and the whole setting is
 * sent back for ServerID. The window closes only when the save succeeds. If ErrorManager judges an
 * error unrecoverable, the window closes and the owner window logs out.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Reflection;
using log4net;
using Layout.Operation;
using Layout.AgentClient;
using Layout.AccessMonitoring;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.AccessMonitoring
{
    /// <summary>
    /// アクセス監視 通知設定
    /// </summary>
    public partial class AccessMonitoringNotificationSettingWindow : Window
    {
        /**
         * プロパティ
         */
        #region ServerID
        private string ServerID
        {
            // Set once in the constructor, then used both to load the setting and to save it back.
            get;
            set;
        }

        #endregion プロパティ

        /**
         * ロガー
         */
        #region Logger
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion ロガー

        /**
         * コンストラクタ
         */
        #region AccessMonitoringNotificationSettingWindow(string serverID)
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serverID"></param>
        public AccessMonitoringNotificationSettingWindow(string serverID)
        {
            // The model setup below casts DataContext to the window model, so the component is
            // initialized before it runs.
            InitializeComponent();

            // ServerID is stored before the load call because the load passes it to
            // getAgentSetting.
            ServerID = serverID;
            SetAccessMonitoringNotificationSettingWindowModel();
        }
        #endregion コンストラクタ

        /**
         * 初期化
         */
        #region SetAccessMonitoringNotificationSettingWindowModel()
        /// <summary>
        /// Modelの初期化
        /// </summary>
        private void SetAccessMonitoringNotificationSettingWindowModel()
        {
            // Nothing here catches a failing remote call, so an exception from it leaves the
            // constructor.
            ServiceSetting setting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
            // notifing is a part of setting, and the model keeps a reference to setting, so a
            // later save writes into this same object.
            AccessMonitoringNotifingSetting notifing = setting.AccessMonitoringNotifing;

            AccessMonitoringNotificationSettingWindowModel model = (AccessMonitoringNotificationSettingWindowModel)DataContext;
            model.SystemSetting = setting;
            // Single digits get a leading zero: hour 7 becomes "07", while 13 stays "13". A
            // negative value is not padded, so -1 becomes "-1".
            if (0 <= notifing.ReportMailSendingHour && notifing.ReportMailSendingHour <= 9)
            {
                model.ReportMailSendingHour = "0" + notifing.ReportMailSendingHour.ToString();
            }
            else
            {
                model.ReportMailSendingHour = notifing.ReportMailSendingHour.ToString();
            }
            // Same padding for minutes, e.g. 5 becomes "05" and 30 stays "30".
            if (0 <= notifing.ReportMailSendingMinute && notifing.ReportMailSendingMinute <= 9)
            {
                model.ReportMailSendingMinute = "0" + notifing.ReportMailSendingMinute.ToString();
            }
            else
            {
                model.ReportMailSendingMinute = notifing.ReportMailSendingMinute.ToString();
            }
            // The interval is copied without padding, e.g. 15 becomes "15".
            model.NotifingMailSendingIntervalMinute = notifing.NotifingMailSendingIntervalMinute.ToString();
        }
        #endregion Modelの初期化

        /**
         * 保存 ロジック
         */
        #region Save Logic
        #region VerifyAccessMonitoringNotificationSetting(string notifingMailSendingIntervalMinute, ServiceSetting setting)
        /// <summary>
        /// アクセス監視通知ｰ設定値チェック
        /// </summary>
        /// <param name="notifingMailSendingIntervalMinute"></param>
        /// <returns></returns>
        private bool VerifyAccessMonitoringNotificationSetting(string notifingMailSendingIntervalMinute, ServiceSetting setting)
        {
            // ret turns false only through the interval check; the mail checks further down never
            // change it.
            bool ret = true;
            string cautionMessage = "";

            // 通知メール送信間隔
            if (!String.IsNullOrEmpty(notifingMailSendingIntervalMinute))
            {
                int _tempNotifingMinute;
                if (int.TryParse(notifingMailSendingIntervalMinute, out _tempNotifingMinute))
                {
                    // Zero and negative intervals are rejected, e.g. "0" or "-5".
                    if (_tempNotifingMinute <= 0)
                    {
                        ret = false;
                        cautionMessage += CautionMessages.MakeAboutAccessNotifingMailSendingIntervalMinuteCanNotInput0Minute();
                    }
                }
            }

            // チェックして問題ないか
            if (!ret)
            {
                // Shows the collected caution and stops the save before any value is written.
                CautionMessages.MakeCautionMessage(cautionMessage);
                return false;
            }
            else
            {
                // These checks only warn. Each failing case shows a caution, but ret stays true,
                // so the save still goes ahead.
                bool checkSendMailSetting = true;
                bool checkSendMailServerSetting = true;

                // 管理者メールアドレスチェック
                checkSendMailSetting = !string.IsNullOrEmpty(setting.ReportMail.to);

                // 送信メールサーバ設定チェック
                checkSendMailServerSetting = VerifyUtil.VerifyMailServerSetting(setting.Mail);

                // メール設定チェック
                if (!checkSendMailSetting && !checkSendMailServerSetting) CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutMailServerAndAddressNotSetting());
                else if (!checkSendMailSetting) CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutAdminMailAddressNotSetting());
                else if (!checkSendMailServerSetting) CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutSendingMailServerNotSetting());

                // ここにきてるのはOK
                return ret;
            }
        }
        #endregion アクセス監視通知設定値チェック

        #region SaveAccessMonitoringNotifingSetting()
        /// <summary>
        /// アクセス監視通知設定保存
        /// </summary>
        private bool SaveAccessMonitoringNotifingSetting()
        {
            // 戻り値
            bool result = false;

            // The model carries both the edited strings and the ServiceSetting object fetched when
            // the window opened.
            AccessMonitoringNotificationSettingWindowModel model = (AccessMonitoringNotificationSettingWindowModel)DataContext;

            // 入力値取得
            string notifingMailSendingIntervalMinute = model.NotifingMailSendingIntervalMinute;

            // 設定取得
            ServiceSetting systemSetting = model.SystemSetting;
            // Assignments below go into systemSetting itself, which is the object sent by
            // setAgentSetting. When validation fails, it is left untouched.
            AccessMonitoringNotifingSetting notifing = systemSetting.AccessMonitoringNotifing;

            // 入力値チェック
            if (VerifyAccessMonitoringNotificationSetting(notifingMailSendingIntervalMinute, systemSetting))
            {
                // オブジェクトセット
                notifing.ReportMailSendingHour = int.TryParse(model.ReportMailSendingHour, out int tempHour) ? tempHour : 0;
                // Hour and minute text that does not parse falls back to 0, e.g. "" or "ab".
                // Values are not range-checked here, so "25" is stored as 25.
                notifing.ReportMailSendingMinute = int.TryParse(model.ReportMailSendingMinute, out int tempMinute) ?tempMinute : 0;
                // Unparseable interval text is stored as 1, the same value the model starts with.
                notifing.NotifingMailSendingIntervalMinute = int.TryParse(model.NotifingMailSendingIntervalMinute, out int tempNotifingMailSendingIntervalMinute) ? tempNotifingMailSendingIntervalMinute : 1;

                // 保存
                AgentClientManager.getInstance().GetSystemSettingCtrlClient().setAgentSetting(ServerID, systemSetting);

                // Reached only after setAgentSetting returns without throwing. An exception there
                // goes up to the click handler.
                result = true;
            }

            // 戻す
            return result;
        }
        #endregion アクセス監視通知設定保存
        #endregion 保存 ロジック

        /**
         * イベントメソッド
         */
        #region イベントメソッド

        #region SaveAccessMonitoringNotifingSetting(object sender, RoutedEventArgs routedEvent)
        /// <summary>
        /// アクセス監視 通知設定 保存ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void SaveAccessMonitoringNotifingSetting(object sender, RoutedEventArgs routedEvent)
        {
            // Exceptions from validation or the remote save are caught here. The window stays open
            // unless ErrorManager judges that the user has to log out.
            try
            {
                // 実行
                if (SaveAccessMonitoringNotifingSetting())
                {
                    // 画面を閉じる
                    Close();
                }
            }
            catch (Exception ex)
            {
                // エラー処理
                if (ErrorManager.JudgeSubWindowError(true, "アクセス監視 通知設定 保存中", ex))
                {
                    // 再接続不可エラー
                    // 画面を閉じる
                    Close();
                    // ログアウトをして、認証画面を表示する
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }
        #endregion アクセス監視 通知設定 保存ボタンクリックイベント

        #region CancelSaveAccessMonitoringNotifingSetting(object sender, RoutedEventArgs routedEvent)
        /// <summary>
        /// アクセス監視 通知設定 保存キャンセルイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void CancelSaveAccessMonitoringNotifingSetting(object sender, RoutedEventArgs routedEvent)
        {
            // Cancel closes without saving. The fetched setting is only changed in
            // SaveAccessMonitoringNotifingSetting, so nothing is sent to the server.
            try
            {
                // 実行
                Close();
            }
            catch (Exception ex)
            {
                MainOperationWindow mainWindow = (MainOperationWindow)Owner;

                // エラー処理
                if (ErrorManager.JudgeSubWindowError(true, "アクセス監視 通知設定 保存 キャンセル中", ex))
                {
                    // 再接続不可エラー
                    // 画面を閉じる
                    Close();
                    // ログアウトをして、認証画面を表示する
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }
        #endregion アクセス監視 通知設定 保存キャンセルイベント

        #endregion
    }
}
