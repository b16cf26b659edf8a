/*
 * Holds the bindable state of the notification setting window: the fetched ServiceSetting plus the
 * three text fields the user edits. Each setter raises OnPropertyChanged with its own property
 * name. The defaults "00", "00" and "1" show until the window replaces them from the server's
 * setting.
 */
using static Layout.AgentClient.AgentClientManager;
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.AccessMonitoring
{
    /// <summary>
    /// アクセス監視 通知設定
    /// </summary>
    public class AccessMonitoringNotificationSettingWindowModel : ModelBase
    {
        #region フィールド
        /// <summary>
        /// Replaced by the fetched setting when the window initializes. The save writes into
        /// whichever object is held here.
        /// </summary>
        private ServiceSetting systemSetting = new ServiceSetting();
        private string reportMailSendingHour = "00";
        private string reportMailSendingMinute = "00";
        /// <summary>
        /// Text, not a number, so input that does not parse can sit here until the save validates
        /// it.
        /// </summary>
        private string notifingMailSendingIntervalMinute = "1";
        #endregion フィールド

        #region プロパティ
        public ServiceSetting SystemSetting
        {
            get { return systemSetting; }
            set 
            { 
                systemSetting = value;
                OnPropertyChanged("SystemSetting");
            }
        }

        public string ReportMailSendingHour
        {
            get { return reportMailSendingHour; }
            set
            {
                reportMailSendingHour = value;
                OnPropertyChanged("ReportMailSendingHour");
            }
        }

        public string ReportMailSendingMinute
        {
            get { return reportMailSendingMinute; }
            set
            {
                reportMailSendingMinute = value;
                OnPropertyChanged("ReportMailSendingMinute");
            }
        }

        public string NotifingMailSendingIntervalMinute 
        {
            get { return notifingMailSendingIntervalMinute; }
            set 
            {
                notifingMailSendingIntervalMinute = value;
                OnPropertyChanged("NotifingMailSendingIntervalMinute");
            }
        }
        #endregion プロパティ
    }
}
