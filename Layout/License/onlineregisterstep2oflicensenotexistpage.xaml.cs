#region 名前空間のusingディレクティブ

using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;

using Layout.Operation;

using Layout.License ;

using Layout.Utility;
using Layout.Utility.Message;
using Layout.AgentClient;
using System.Xml.Serialization;
#endregion

namespace Layout.License
{
    /// <summary>
    /// OnlineRegisterStep2OfLicenseNotExistPage.xaml の相互作用ロジック
    /// </summary>
    public partial class OnlineRegisterStep2OfLicenseNotExistPage : LicenseRegisterPage
    {
        /// <summary>
        /// This page takes no data. Step 1 navigates here when the server returns an empty
        /// activation list.
        /// InitializeComponent wires the XAML Hyperlink and Button handlers, which must be
        /// accessible members here.
        /// </summary>
        public OnlineRegisterStep2OfLicenseNotExistPage()
        {
            InitializeComponent();
        }
    }
}
