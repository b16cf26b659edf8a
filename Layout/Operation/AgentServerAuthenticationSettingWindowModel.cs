/*
 * A bindable model for the authentication dialog that holds a user name and a password. Both start
 * as empty strings, not null. Each setter raises a change notice on every assignment, even when
 * the value is the same.
 */
namespace Layout.Operation {
    using Layout.Utility;
    
    /// <summary>
    /// Agentサーバ認証設定領域用Model
    /// </summary>
    public class AgentServerAuthenticationSettingWindowModel : ModelBase {
        /// <summary>
        /// ユーザー名
        /// </summary>
        private string userName = "";
        /// <summary>
        /// ユーザー名プロパティ
        /// </summary>
        public string UserName {
            get {
                return this.userName;
            }
            set {
                // No equality check, so assigning the same value still notifies bindings.
                this.userName = value;
                this.OnPropertyChanged("UserName");
            }
        }
        
        /// <summary>
        /// パスワード
        /// </summary>
        private string password = "";
        /// <summary>
        /// パスワードプロパティ
        /// </summary>
        public string Password {
            get {
                return this.password;
            }
            set {
                // PasswordBox cannot bind to this property, so the dialog code copies this value
                // to and from the box by hand.
                this.password = value;
                this.OnPropertyChanged("Password");
            }
        }
    }
}
