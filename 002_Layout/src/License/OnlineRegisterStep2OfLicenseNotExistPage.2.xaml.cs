using Layout.AgentClient;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Common.License;

namespace Layout.License
{
    /// <summary>
    /// OnlineRegisterStep2OfLicenseNotExistPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OnlineRegisterStep2OfLicenseNotExistPage : LicenseRegisterPage
    {
        /// <summary>
        /// InitializeComponent wires the XAML Hyperlink and Button handlers, which must be
        /// accessible members here.
        /// </summary>
        public OnlineRegisterStep2OfLicenseNotExistPage()
        {
            InitializeComponent();
        }
    }
}
