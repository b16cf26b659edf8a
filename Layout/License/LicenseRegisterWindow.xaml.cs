/*
 * Window that hosts the license registration pages and keeps the ID of the server selected in the
 * main window. Pages read that ID through GetSelectedAgentServerID when they call the license
 * service.
 */
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using Layout.Operation;
using Layout.Utility.Message;

namespace Layout.License
{
    /// <summary>
    /// LicenseRegisterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseRegisterWindow : Window
    {
        /// <summary>
        /// ログ出力用
        /// </summary>
        private log4net.ILog Logger =
                log4net.LogManager.GetLogger(
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// メインウィンドウで選択されていた監査ログサーバ
        /// </summary>
        public string ServerID
        {
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serverID">メインウィンドウで選択されていた監査ログサーバ</param>
        public LicenseRegisterWindow(string serverID)
                : base()
        {
            InitializeComponent();

            // Stored once at construction; pages read it later from their handlers, so it must be
            // set before any page sends a request.
            this.ServerID = serverID;
        }
    }
}
