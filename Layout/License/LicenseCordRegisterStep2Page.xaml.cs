/*
 * Handles the license-code entry step of online registration. The constructor stores the
 * credentials from the login step in the inherited LoginID and Password properties. The [Next]
 * handler then reads the code from the bound model and checks it with VerifyLicenseCord. It asks
 * the license client for a LicenseMode for the selected server, those credentials and the code,
 * and passes everything to a new Step3 page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Layout.Operation;
using Layout.AgentClient;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordRegisterStep2Page.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseCordRegisterStep2Page : LicenseCordInputPage
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="loginID">ログインID</param>
        /// <param name="password">パスワード</param>
        public LicenseCordRegisterStep2Page(string loginID, string password)
                : base()
        {
            InitializeComponent();

            // These must be set here because the [Next] handler sends them to the server; the page
            // has no other source for them.
            this.LoginID = loginID;
            this.Password = password;
        }

        /// <summary>
        /// [次へ]ボタン　クリック時のイベント
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void TryLicenseCordAuthentication(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // DataContext is cast to LicenseCordInputPageModel; any other type throws and is
                // handled in the catch below.
                LicenseCordInputPageModel thisModel =
                        (LicenseCordInputPageModel)this.DataContext;

                string licenseCord = thisModel.LicenseCord;

                // When the code is missing, VerifyLicenseCord has already shown the caution
                // message, so the handler just returns without navigating.
                if (this.VerifyLicenseCord(licenseCord))
                {
                    string selectedAgentServerID = this.GetSelectedAgentServerID();

                    // 利用する各サブシステムのエンドポイントを取得する
                    LicenseSettingCtrlClient LicenseSettingCtrlClient =
                            AgentClientManager.getInstance().GetLicenseSettingCtrlClient();

                    // [ライセンスコード(オンライン)]の認証及び取得を行う
                    LicenseMode registrationBeforeInfo = LicenseSettingCtrlClient.getLicenseMode(
                            selectedAgentServerID, this.LoginID, this.Password, licenseCord, null);

                    // The null passed as the activation ID matches the null given to
                    // getLicenseMode just above, so Step3 gets the same arguments the server was
                    // queried with.
                    LicenseCordRegisterStep3Page registrationPage
                            = new LicenseCordRegisterStep3Page(
                                    this.LoginID, this.Password, licenseCord, null,
                                    registrationBeforeInfo);

                    // Navigation happens only after getLicenseMode returns; if the call throws,
                    // the page stays and the error path runs.
                    this.NavigationService.Navigate(registrationPage);
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(
                        true, "ライセンスコード認証中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }
    }
}
