/*
 * Startup handler for the viewer. It sets the shutdown mode, configures log4net from the file
 * beside the executable, reporting an error but carrying on if the file is absent, logs the start,
 * loads the viewer settings and opens the connection window.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

using log4net;
using log4net.Config;

using Layout.Connection;
using Layout.Utility.Message;
using Layout.Utility.Setting;

namespace Layout
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// ログ設定とビューワー設定を読み込み、接続画面を表示する
    /// </summary>
    public partial class App : Application
    {
        /// <summary>プログラムと同じフォルダーにあるlog4netの設定ファイル</summary>
        private static readonly string LOG_CONFIG_FILE_NAME = "ViewerLog.config";

        private void ApplicationStartup(object sender, StartupEventArgs startupEvent)
        {
            // 接続画面を閉じてメイン画面に移っても終了しないよう、最後の画面が閉じたときに終了する
            ShutdownMode = ShutdownMode.OnLastWindowClose;

            // BaseDirectory is the program's folder, so the lookup does not depend on the current
            // directory.
            string logConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LOG_CONFIG_FILE_NAME);
            if (File.Exists(logConfigPath))
            {
                // ConfigureAndWatch also reapplies the file whenever it changes while the viewer
                // runs.
                XmlConfigurator.ConfigureAndWatch(new FileInfo(logConfigPath));
            }
            else
            {
                // Only an error message is built here; startup goes on, and the Info call below
                // runs without this file's configuration.
                VauditUIException exception = ErrorManager.MakeAboutLog4NetConfigFileNotFound("起動中", logConfigPath);
                ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
            }

            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).Info("ビューワーを起動します");

            ViewerSettingManager.LoadViewerSettingFile();

            ConnectionWindow connectionWindow = new ConnectionWindow();
            connectionWindow.Show();
        }
    }
}
