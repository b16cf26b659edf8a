/*
 * View model for the mail settings dialog. It holds the loaded ServiceSetting, the port as text
 * and two SSL flags. Each setter stores the value and raises OnPropertyChanged with the property's
 * name.
 */
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.Setup
{
    /// <summary>
    /// メール設定画面のモデルを表現します
    /// </summary>
    public class MailSettingWindowModel : ModelBase
    {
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

        public string Port
        {
            get { return port; }
            set { port = value; OnPropertyChanged("Port"); }
        }
        /// <summary>
        /// Kept as a string so that any typed text is accepted. SaveMailSetting decides the number,
        /// with 587 or 25 used when the text does not parse.
        /// </summary>
        private string port = "";

        public bool IsUseSSL
        {
            get { return isUseSSL; }
            set { isUseSSL = value; OnPropertyChanged("IsUseSSL"); }
        }
        /// <summary>
        /// Overwritten from Mail.useSSL when the window loads; it is the only SSL flag saved.
        /// </summary>
        private bool isUseSSL = true;

        public bool IsNotUseSSL
        {
            get { return isNotUseSSL; }
            set { isNotUseSSL = value; OnPropertyChanged("IsNotUseSSL"); }
        }
        /// <summary>
        /// Set as the inverse of useSSL at load. The window does not read it back when saving.
        /// </summary>
        private bool isNotUseSSL = false;

        /// <summary>
        /// 本クラスのインスタンスを初期化します
        /// </summary>
        public MailSettingWindowModel()
        {
        }

    }
}
