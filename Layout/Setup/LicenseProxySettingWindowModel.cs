/*
 * View model for the license proxy dialog. It holds the loaded ServiceSetting plus the account
 * flag, user name and password being edited. Each setter stores the value and then raises
 * OnPropertyChanged with the property's name so bound controls refresh.
 */
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.Setup
{
    /// <summary>
    /// ライセンスプロキシ設定画面のモデルを表現します
    /// </summary>
    public class LicenseProxySettingWindowModel : ModelBase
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
        /// Starts as a fresh ServiceSetting so the property is never null before the window
        /// replaces it with the agent's setting.
        /// </summary>
        private ServiceSetting systemSetting = new ServiceSetting();

        ///<PropertyInfo>
        ///   <summary>
        ///     認証フラグ
        ///   </summary>
        ///</PropertyInfo>            
        public bool IsUseUserInfo
        {
            get { return isUseUserInfo; }
            set { isUseUserInfo = value; OnPropertyChanged("IsUseUserInfo"); }
        }
        /// <summary>
        /// Starts false and is overwritten from LicenseProxy.Use_Account when the window loads.
        /// </summary>
        private bool isUseUserInfo = false;

        ///<PropertyInfo>
        ///   <summary>
        ///     ユーザー名
        ///   </summary>
        ///</PropertyInfo>            
        public string UserName
        {
            get { return userName; }
            set { userName = value; OnPropertyChanged("UserName"); }
        }
        /// <summary>
        /// Empty strings rather than null are the defaults, matching what DeleteUserInfo writes
        /// when it clears the account.
        /// </summary>
        private string userName = "";

        ///<PropertyInfo>
        ///   <summary>
        ///     パスワード
        ///   </summary>
        ///</PropertyInfo>            
        public string Password
        {
            get { return password; }
            set { password = value; OnPropertyChanged("Password"); }
        }
        /// <summary>
        /// Kept apart from the password control's own value; the window copies between the two
        /// depending on which is visible.
        /// </summary>
        private string password = "";

        /// <summary>
        /// 本クラスのインスタンスを初期化します
        /// </summary>
        public LicenseProxySettingWindowModel()
        {
        }

    }
}
