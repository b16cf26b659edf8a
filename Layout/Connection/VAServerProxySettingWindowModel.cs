/*
 * Holds the bindable fields of the proxy settings dialog. Every property setter stores the value
 * and calls OnPropertyChanged with the property's name, so bound controls follow changes made from
 * code. Strings start empty and flags start false until VAServerProxySettingWindow loads the saved
 * ProxySetting.
 */
using Layout.Utility;

namespace Layout.Connection
{
    public class VAServerProxySettingWindowModel : ModelBase
    {
        private bool isUseProxy = false;
        /// <summary>
        /// プロキシ使用情報を表示するためのプロパティ
        /// </summary>
        public bool IsUseProxy
        {
            get
            {
                return this.isUseProxy;
            }
            set
            {
                this.isUseProxy = value;
                this.OnPropertyChanged("IsUseProxy");
            }
        }

        private string serverAddress = "";
        /// <summary>
        /// サーバアドレスを表示するためのプロパティ
        /// </summary>
        public string ServerAddress
        {
            get
            {
                return this.serverAddress;
            }
            set
            {
                this.serverAddress = value;
                this.OnPropertyChanged("ServerAddress");
            }
        }

        /// <summary>
        /// The port stays a string. The dialog only checks that it is not empty, and
        /// ProxySetting.Port receives the text unchanged.
        /// </summary>
        private string serverPort = "";
        /// <summary>
        /// サーバポートを表示するためのプロパティ
        /// </summary>
        public string ServerPort
        {
            get
            {
                return this.serverPort;
            }
            set
            {
                this.serverPort = value;
                this.OnPropertyChanged("ServerPort");
            }
        }

        /// <summary>
        /// Saved as ProxySetting.Use_Account. The dialog's user name and password checks depend
        /// only on which of those two fields are filled.
        /// </summary>
        private bool isUseUserInfo = false;
        /// <summary>
        /// ユーザ情報使用情報を表示するためのプロパティ
        /// </summary>
        public bool IsUseUserInfo
        {
            get
            {
                return this.isUseUserInfo;
            }
            set
            {
                this.isUseUserInfo = value;
                this.OnPropertyChanged("IsUseUserInfo");
            }
        }

        private string userName = "";
        /// <summary>
        /// ユーザ名を表示するためのプロパティ
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
                this.OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// A plain-text copy of the password kept alongside the PasswordBox. The dialog reads it
        /// when the box is hidden and copies it to and from the box when the fields switch.
        /// </summary>
        private string password = "";
        /// <summary>
        /// パスワードを表示するためのプロパティ
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
                this.OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// 既定のコンストラクタ
        /// </summary>
        public VAServerProxySettingWindowModel()
            : base()
        {

        }
    }
}
