/*
 * Shows a page whose content comes entirely from its XAML. It adds no logic beyond what the
 * LicenseRegisterPage base class provides.
 */
using System.Windows;
using System.Windows.Controls;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// CompletionOfRegistrationPage.xaml の相互作用ロジック
    /// </summary>
    public partial class CompletionOfRegistrationPage : LicenseRegisterPage
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompletionOfRegistrationPage()
                : base()
        {
            InitializeComponent();
        }
    }
}
