/*
 * Code-behind for the last online-registration page: the constructor loads the XAML, stores the
 * login ID, password, license code and activation ID in inherited properties, then passes the
 * prior license mode to the base page's model setup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Layout.License
{
    /// <summary>
    /// OnlineRegisterStep3Page.xaml の相互作用ロジック
    /// </summary>
    public partial class OnlineRegisterStep3Page : OnlineRegisterLastCheckPage
    {
        public OnlineRegisterStep3Page(string loginID, string password, string licenseCode, string activationID, Layout.AgentClient.LicenseMode registrationBeforeInfo)
        {
            InitializeComponent();

            LoginID = loginID;
            Password = password;
            LicenseCode = licenseCode;
            ActivationID = activationID;
            SetOnlineRegisterLastCheckPageModel(registrationBeforeInfo);
        }
    }
}
