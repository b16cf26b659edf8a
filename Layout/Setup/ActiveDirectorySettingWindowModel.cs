/*
 * View model for the domain dialog with three properties, each backed by a field and raising
 * OnPropertyChanged from ModelBase with its own name on every set so that bound controls refresh.
 * The strings start empty, and SystemSetting starts as a fresh ServiceSetting until the window
 * replaces it with the one fetched from the agent client.
 */
using Layout.AgentClient;
using Layout.Setup;
using Layout.Utility;

namespace Layout.Setup
{
    /// <summary>
    /// ActiveDirectoryの設定画面のModel
    /// </summary>
    public class ActiveDirectorySettingWindowModel: ModelBase
    {
        #region DomainName プロパティ
        private string domainName = "";
        /// <summary>
        /// ドメイン情報プロパティ
        /// </summary>
        public string DomainName
        {
            get
            {
                return domainName;
            }
            set
            {
                domainName = value;
                OnPropertyChanged("DomainName");
            }
        }
        #endregion
        // システム設定情報プロパティ
        #region SystemSetting プロパティ
        private Layout.AgentClient.ServiceSetting systemSetting = new Layout.AgentClient.ServiceSetting();
        /// <summary>
        /// システム設定情報プロパティ
        /// </summary>
        public Layout.AgentClient.ServiceSetting SystemSetting
        {
            get
            {
                return systemSetting;
            }
            set
            {
                systemSetting = value;
                // Raised only when the whole object is replaced; edits to members inside the same
                // ServiceSetting do not raise it here.
                OnPropertyChanged("SystemSetting");
            }
        }
        #endregion
        #region Password プロパティ
        private string password = "";
        /// <summary>
        /// パスワードプロパティ
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
                // This plain bound string is read when the PasswordBox is hidden; the window
                // copies it to and from UserPassword.
                OnPropertyChanged("Password");
            }
        }
        #endregion
    }
}
