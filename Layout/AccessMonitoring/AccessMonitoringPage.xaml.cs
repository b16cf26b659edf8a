/*
 * Hosts two tabs, an access-monitoring summary and a detection history, whose frames show content
 * objects held by the main operation window. UpdateLicenseStatus reads the access-monitoring
 * license flag through the agent client and takes the lapse and expiration flags from the selected
 * server info. It runs either directly on the UI thread or through a Dispatcher hand-off from
 * another thread. Tab clicks and mouse presses consult CheckLicenseToDHPage, which shows a caution
 * and refuses when the license has lapsed, has expired or lacks access monitoring. SelectedContent
 * maps the model's SelectedIndex to a tab enum value and back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Layout.Operation;
using log4net;
using System.Reflection;
using Layout.Utility;
using Layout.AgentClient;
using System.Threading;
using System.Windows.Input;

namespace Layout.AccessMonitoring
{
    /// <summary>
    /// アクセス監視ページ
    /// </summary>
    public partial class AccessMonitoringPage : ContentsUpdatePage
    {
        // 現在表示されているコンテンツ
        public ManagedAgentServerInfo.AccessMonitoringTabContents SelectedContent 
        {
            get
            {
                // Index 0 maps to the summary tab and 1 to the history tab. Any other index,
                // including the model's starting -1, reads as the summary tab.
                switch (Model.SelectedIndex)
                {
                    case 0:
                        return ManagedAgentServerInfo.AccessMonitoringTabContents.AccessMonitoringSummary;
                    case 1:
                        return ManagedAgentServerInfo.AccessMonitoringTabContents.DetectionHistory;
                }
                return ManagedAgentServerInfo.AccessMonitoringTabContents.AccessMonitoringSummary;
            }
            set 
        {
                // Any enum value other than these two selects index 0.
                switch (value)
                {
                    case ManagedAgentServerInfo.AccessMonitoringTabContents.AccessMonitoringSummary:
                        Model.SelectedIndex = 0;
                        break;
                    case ManagedAgentServerInfo.AccessMonitoringTabContents.DetectionHistory:
                        Model.SelectedIndex = 1;
                        break;
                    default:
                        Model.SelectedIndex = 0;
                        break;
                }
            } 
        }

        /**
         * ロガー
         */
        #region Logger
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion ロガー

        /**
         * コンストラクタ
         */
        #region AccessMonitoringPage(MainOperationWindow targetMainOperationWindow)
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow"></param>
        public AccessMonitoringPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            // The frames show objects taken from the main window, not pages created here.
            InitializeComponent();

            // ウィンドウのフレームに当該ページを紐づける
            SummaryFrame.Content = TargetMainOperationWindow.AccessMonitoringSummaryContents;
            // Moving to the history tab is also done through the summary contents object, in
            // Tab_Click.
            HistoryFrame.Content = TargetMainOperationWindow.DetectionHistoryContents;
        }
        #endregion コンストラクタ

        /**
         * プロパティ
         */
        #region Model
        private AccessMonitoringPageModel Model
        {
            get
            {
                // Every Model access casts DataContext afresh, so DataContext has to hold an
                // AccessMonitoringPageModel.
                return (AccessMonitoringPageModel)DataContext;
            }
        }
        #endregion Modelプロパティ

        /**
         * 更新 スレッドにて動作
         */
        #region UpdateContentsFromTabContent(ManagedAgentServerInfo selectedAgentServerInfo)
        /// <summary>
        /// タブから更新命令が発行された際の処理。
        /// 当該クラスのスレッド(UI-Thread)により動作
        /// </summary>
        /// <param name="selectedAgentServerInfo"></param>
        public void UpdateContentsFromTabContent(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // Called on the UI thread, so it updates the bound model directly, without going
            // through the Dispatcher.
            UpdateLicenseStatus(selectedAgentServerInfo);
        }

        #endregion UpdateContentsFromTabContent(ManagedAgentServerInfo selectedAgentServerInfo)

        /**
         * 更新 任意スレッドにて動作
         */
        #region UpdateContentsFromTabContentAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        /// <summary>
        /// タブから更新命令が発行された際の処理。
        /// 任意のスレッドにより動作。
        /// タブ切り替えなどのUI-Thread処理は発生しない
        /// </summary>
        /// <param name="cancellationToken"></param>
        public void UpdateContentsFromTabContentAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // 命令中止判定
            if (cancellationToken.IsCancellationRequested)
            {
                // 中止命令が発令されている場合中止
                cancellationToken.ThrowIfCancellationRequested();
            }

            // UI-Threadへの委譲
            Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                ((Action)(() =>
                {
                    // Cancellation is checked only before queuing, so an update already queued
                    // still runs. Exceptions inside the queued action never reach the caller,
                    // which is why they are handled here on the UI thread.
                    try
                    {
                        // 更新
                        UpdateLicenseStatus(selectedAgentServerInfo);
                    }
                    catch (Exception ex)
                    {
                        // エラー処理
                        if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視画面 内容 更新 非同期中", ex))
                        {
                            // 再接続不可エラー
                            // ログアウトをして、認証画面を表示する
                            TargetMainOperationWindow.Logout();
                        }
                    }
                })
            ));
        }
        #endregion UpdateContentsFromTabContentAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)

        /**
         * 更新 ロジック
         */
        #region Update Logic
        #region UpdateLicenseStatus(ManagedAgentServerInfo selectedAgentServerInfo)
        /// <summary>
        /// ライセンス状態更新
        /// </summary>
        /// <param name="selectedAgentServerInfo"></param>
        private void UpdateLicenseStatus(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            LicenseInfo license = null;

            // The license flag comes from a remote call, while the lapse and expiration flags come
            // from the server info passed in.
            LicenseSettingCtrlClient licenseSettingCtrl = AgentClientManager.getInstance().GetLicenseSettingCtrlClient();

            // ライセンス情報を取得する
            license = licenseSettingCtrl.getRegisteredLicenseInfo(selectedAgentServerInfo.ServerID);

            // Only the access_monitoring flag of the fetched license is kept in the model.
            Model.License_AM = license.access_monitoring;

            // 失効状態を取得
            Model.isLicenseLaps = selectedAgentServerInfo.IsLicenseLapse;

            // 期限内かどうか
            Model.IsLicenseInExpirationDate = selectedAgentServerInfo.IsLicenseInExpirationDate;
        }
        #endregion ライセンス状態更新

        #region CheckLicenseToDHPage()
        public bool CheckLicenseToDHPage()
        {
            // Lapse and expiry are checked first, so a lapsed license that includes access
            // monitoring still gets the invalid-license message. It uses whatever the last update
            // stored. Before any update, the model's IsLicenseInExpirationDate is false, so this
            // refuses.
            if (Model.isLicenseLaps || !Model.IsLicenseInExpirationDate)
            {
                // 失効状態、期限切れ
                WindowUtility.ShowCautionMessageBox("注意", Layout.Utility.Message.CautionMessages.MakeAboutLicenseIsInvalid());
                return false;
            }
            else if (!Model.License_AM)
            {
                // ライセンスが無いので操作できない
                WindowUtility.ShowCautionMessageBox("注意", Layout.Utility.Message.CautionMessages.MakeAboutCanNotAccessMonitoringLicense());
                // Reached only for a valid, unexpired license without access monitoring. True is
                // returned only when all three conditions are met.
                return false;
            }
            else
                return true;
        }
        #endregion

        #endregion

        #region Tab_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// タブボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tab_Click(object sender, RoutedEventArgs e)
        {
            // The button is identified by e.Source. A source that is not a FrameworkElement is
            // ignored.
            FrameworkElement fe = e.Source as FrameworkElement;
            if (fe == null) return;

            // ContentsUpdate
            if (fe.Name == SummaryTabButton.Name)
            {
                // 表示しているコンテンツ
                if (SelectedContent == ManagedAgentServerInfo.AccessMonitoringTabContents.AccessMonitoringSummary) return;
                // アクセス監視サマリページ
                TargetMainOperationWindow.AccessMonitoringSummaryContents.CallAccessMonitoringSummaryPage(sender, e);
            }
            else if (fe.Name == HistoryTabButton.Name)
            {
                // 表示しているコンテンツ
                if (SelectedContent == ManagedAgentServerInfo.AccessMonitoringTabContents.DetectionHistory) return;
                // 検知履歴
                if (!CheckLicenseToDHPage()) return;
                // A click on the tab already shown returns earlier, so only an actual change of
                // tab triggers navigation.
                TargetMainOperationWindow.AccessMonitoringSummaryContents.CallDetectionHistoryPage(sender, e);
            }
        }

        /// <summary>
        /// Whatever element this handler is wired to, the press is checked against the same license
        /// rule.
        /// </summary>
        private void TabItem_PreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            if (!CheckLicenseToDHPage())
            {
                // Marking the press handled stops the control from acting on it. The caution box
                // appears on every refused press.
                e.Handled = true;
            }
        }
        #endregion
    }
}
