/*
 * Sets up the last check page of license-code registration from what the earlier steps gathered.
 * The credentials, code and activation ID are copied onto the inherited
 * OnlineRegisterLastCheckPage properties, and registrationBeforeInfo fills the page's model.
 */
using System.Windows;
using System.Windows.Controls;
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordRegisterStep3Page.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseCordRegisterStep3Page : OnlineRegisterLastCheckPage
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>サーバ登録</remarks>
        /// <param name="loginID">ログインID</param>
        /// <param name="password">パスワード</param>
        /// <param name="licenseCode">ライセンスコード</param>
        /// <param name="activationID">アクティベーションID</param>
        /// <param name="registrationBeforeInfo">確認する前の情報</param>
        public LicenseCordRegisterStep3Page(string loginID, string password,
                string licenseCode, string activationID, LicenseMode registrationBeforeInfo)
                : base()
        {
            // InitializeComponent runs first so the elements declared in XAML exist before the
            // model is set up below.
            InitializeComponent();

            this.LoginID = loginID;
            this.Password = password;
            this.LicenseCode = licenseCode;
            this.ActivationID = activationID;

            // Called last, after all four values are stored, so they are already in place if this
            // method or later handlers need them.
            this.SetOnlineRegisterLastCheckPageModel(registrationBeforeInfo);
        }
    }
}
