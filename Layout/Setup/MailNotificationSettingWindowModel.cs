/*
 * View model for the mail notification dialog. It exposes only the loaded ServiceSetting and
 * raises OnPropertyChanged when it is replaced.
 */
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.Setup
{
    /// <summary>
    /// メール通知設定画面のモデルを表現します
    /// </summary>
    public class MailNotificationSettingWindowModel : ModelBase
    {
        ///<PropertyInfo>
        ///   <summary>
        ///     システム設定
        ///   </summary>
        ///</PropertyInfo>            
        public ServiceSetting SystemSetting
        {
            get { return systemSetting; }
            set { systemSetting = value; OnPropertyChanged("SystemSetting"); }
        }
        /// <summary>
        /// A fresh ServiceSetting keeps the property non-null until the window assigns the agent's
        /// setting.
        /// </summary>
        private ServiceSetting systemSetting = new ServiceSetting();

        /// <summary>
        /// 本クラスのインスタンスを初期化します
        /// </summary>
        public MailNotificationSettingWindowModel()
        {
        }

    }
}
