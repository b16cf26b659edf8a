/*
 * Handles the login step of license-code registration. The login ID comes from the bound model and
 * the password from the PasswordBox. Both are checked locally by VerifyLoginInfo, then the license
 * client checks them against the server chosen in the hosting window. On success the credentials
 * go to a new Step2 page by constructor. A rejected login is turned into an exception so it takes
 * the same ErrorManager path as any other failure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordRegisterStep1Page.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseCordRegisterStep1Page : OnlineRegisterLoginPage
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseCordRegisterStep1Page()
                : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// [次へ]ボタン　クリック時のイベント
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">RoutedEventArgs</param>
        private void TryLoginAuthentication(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // 利用する各サブシステムのエンドポイントを取得する
                LicenseSettingCtrlClient LicenseSettingCtrlClient =
                        AgentClientManager.getInstance().GetLicenseSettingCtrlClient();

                // The cast throws if DataContext holds another type; that exception lands in the
                // catch below.
                LicenseCordRegisterStep1PageModel thisModel =
                        (LicenseCordRegisterStep1PageModel)this.DataContext;

                string loginID = thisModel.LoginID;
                // The password is read straight from the PasswordBox control, because its Password
                // property cannot be data-bound.
                string password = this.Password.Password;

                // When local validation fails, nothing else happens: the server is not contacted
                // and the page stays.
                if (this.VerifyLoginInfo(
                        loginID, password))
                {
                    string selectedAgentServerID = this.GetSelectedAgentServerID();

                    // The server ID comes from the LicenseRegisterWindow hosting this page, which
                    // received it when the window was created.
                    if (LicenseSettingCtrlClient.isPossibleLogin(
                            selectedAgentServerID, loginID, password))
                    {
                        // Navigating to an instance rather than a URI is what lets the login ID
                        // and password travel to the next step in memory.
                        LicenseCordRegisterStep2Page licenseCordRegisterStep2Page =
                                new LicenseCordRegisterStep2Page(loginID, password);

                        this.NavigationService.Navigate(licenseCordRegisterStep2Page);
                    }
                    else
                    {
                        // Thrown on purpose so that a refused login is reported through the catch
                        // block like any other error.
                        throw new InvalidOperationException(
                                "カスタマーズ・スクエアにログインできませんでした。");
                    }
                }
            }
            catch (Exception exception)
            {
                MainOperationWindow mainWindow =
                        (MainOperationWindow)(Window.GetWindow(this).Owner);

                if (ErrorManager.JudgeSubWindowError(
                        true, "ライセンス登録 ログイン認証中", exception))
                {
                    Window.GetWindow(this).Close();

                    mainWindow.Logout();
                }
            }
        }
    }
}
