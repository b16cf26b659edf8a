/*
 * Code-behind for the system settings page, whose button handlers each open a settings window for
 * the agent server selected in the main window. Each handler passes ShowSettingWindow a process
 * name, used only in error reporting, and a factory that builds the window from the server ID.
 * ShowSettingWindow reads the selection, shows the window with the main window as owner, then
 * refreshes the main window's contents. Any exception goes to ErrorManager, which may lead to a
 * logout.
 */
using System;
using System.Windows;
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.Setup
{
    /// <summary>
    /// SystemSettingPage.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemSettingPage : ContentsUpdatePage
    {
        /// <summary>
        /// システム設定ページのコンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow">対象のメイン操作画面</param>
        public SystemSettingPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            InitializeComponent();
        }

        private void CallMailSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            // The Japanese label is the process name that ErrorManager receives if anything in
            // ShowSettingWindow fails.
            ShowSettingWindow("メール設定 画面 呼び出し中", serverID => new MailSettingWindow(serverID));
        }

        private void CallMailNotificationSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            ShowSettingWindow("メール通知設定 画面 呼び出し中", serverID => new MailNotificationSettingWindow(serverID));
        }

        private void CallActiveDirectorySettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            ShowSettingWindow("ドメイン設定 画面 呼び出し中", serverID => new ActiveDirectorySettingWindow(serverID));
        }

        private void CallLicenseProxySettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            ShowSettingWindow("プロキシ設定 画面 呼び出し中", serverID => new LicenseProxySettingWindow(serverID));
        }

        private void CallAdvancedSettingsWindow(object sender, RoutedEventArgs routedEvent)
        {
            ShowSettingWindow("詳細設定 画面 呼び出し中", serverID => new AdvancedSettingsWindow(serverID));
        }

        /// <summary>
        /// 選択中のサーバーの設定画面を画面[メイン]を親として表示する
        /// </summary>
        /// <param name="processName">処理名(エラー表示用)</param>
        /// <param name="createWindow">サーバーIDから設定画面を作成する処理</param>
        private void ShowSettingWindow(string processName, Func<string, Window> createWindow)
        {
            try
            {
                // The server ID is read at click time, before the window is built, so a failure
                // here means no window is created.
                string selectedServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                WindowUtility.ShowSubWindow(TargetMainOperationWindow, createWindow(selectedServerID));
                // Runs only after ShowSubWindow returns. An exception while creating or showing
                // the window skips the refresh and goes to the catch.
                TargetMainOperationWindow.UpdateContents();
            }
            catch (Exception ex)
            {
                // processName tells ErrorManager which settings window was being opened, because
                // all five handlers share this catch.
                if (ErrorManager.JudgeMainOperationWindowError(true, processName, ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }
    }
}
