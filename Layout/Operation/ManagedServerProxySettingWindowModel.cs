/*
 * Bindable model behind the proxy dialog. Each setter stores its value and raises
 * OnPropertyChanged with its property name, even if the value is unchanged. The strings start
 * empty, not null.
 */
namespace Layout.Operation
{
    public class ManagedServerProxySettingWindowModel : Utility.ModelBase
    {
        private string serverAddress = "";
        public string ServerAddress
        {
            get => serverAddress;
            set
            {
                serverAddress = value;
                OnPropertyChanged("ServerAddress");
            }
        }

        private string serverPort = "";
        public string ServerPort
        {
            get => serverPort;
            set
            {
                serverPort = value;
                OnPropertyChanged("ServerPort");
            }
        }

        private bool isUseUserInfo = false;
        public bool IsUseUserInfo
        {
            get => isUseUserInfo;
            set
            {
                isUseUserInfo = value;
                OnPropertyChanged("IsUseUserInfo");
            }
        }

        private string userName = "";
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Holds the password as plain text; the dialog's code-behind copies it to and from the
        /// PasswordBox, because that box is not bound.
        /// </summary>
        private string password = "";
        public string Password
        {
            get => password;
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }
    }
}
