/*
 * Shows the selected agent server's current warnings and failures and its history of resolved
 * ones, and lets the user delete history entries. The synchronous and asynchronous refreshes fetch
 * the same two lists through the agent client, turn a null answer into an empty array, and pass
 * both to SetReport, which replaces the model's collections. The asynchronous refresh does its
 * fetching on the calling thread, checks for cancellation after each fetch, and only sets the
 * model on the dispatcher. Each delete handler asks for confirmation, calls the server, then asks
 * the main window to update its contents. Every error goes to ErrorManager, which decides whether
 * the main window logs out.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using Layout.AgentClient;
using Layout.Utility.Message;

namespace Layout.Operation
{
    /// <summary>
    /// 警告・障害レポート ページ
    /// </summary>
    public partial class WarningAndFailureReportPage : ContentsUpdatePage
    {
        /// <summary>
        /// Casts DataContext on every read, so SetReport needs the page's DataContext to be a
        /// WarningAndFailureReportPageModel by the time a refresh runs.
        /// </summary>
        private WarningAndFailureReportPageModel Model
        {
            get { return (WarningAndFailureReportPageModel)DataContext; }
        }

        /// <summary>
        /// 警告・障害レポート ページのコンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow">対象のメイン操作画面</param>
        public WarningAndFailureReportPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンテンツの更新 警告・障害レポート版
        /// </summary>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            base.UpdateContents(selectedAgentServerInfo);

            string serverID = selectedAgentServerInfo.ServerID;
            // Both lists are fetched before the model is touched, so if the second fetch throws,
            // the previously shown lists stay as they were.
            SetReport(GetWarnObstacleList(serverID), GetWarnObstacleLogList(serverID));
        }

        /// <summary>
        /// コンテンツの非同期更新 警告・障害レポート版
        /// </summary>
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);

            // The lists are fetched on this thread; only the model is set on the dispatcher.
            string serverID = selectedAgentServerInfo.ServerID;
            WarnObstacle[] warnObstacles = GetWarnObstacleList(serverID);
            // A cancellation seen after either fetch ends the method with
            // OperationCanceledException, and nothing is posted to the dispatcher.
            cancellationToken.ThrowIfCancellationRequested();
            WarnObstacleLog[] warnObstacleLogs = GetWarnObstacleLogList(serverID);
            cancellationToken.ThrowIfCancellationRequested();

            // BeginInvoke only queues the work and returns, so an exception thrown inside the
            // lambda never reaches this method's caller; that is why the lambda has its own
            // try/catch.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    SetReport(warnObstacles, warnObstacleLogs);
                }
                catch (Exception ex)
                {
                    // The page never shows the error itself; ErrorManager judges the exception,
                    // and only a true answer triggers Logout.
                    if (ErrorManager.JudgeMainOperationWindowError(true, "警告・障害レポート 内容 更新 非同期中", ex))
                    {
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));
        }

        /// <summary>
        /// 発生中の警告・障害を新しい順に取得する
        /// </summary>
        private WarnObstacle[] GetWarnObstacleList(string serverID)
        {
            // The ObservableCollection constructor throws on null, so a null list from the client
            // becomes an empty array here.
            return AgentClientManager.getInstance().GetWarnObstacleCtrlClient().getWarnObstacleList(serverID, true) ?? new WarnObstacle[0];
        }

        /// <summary>
        /// 解決済みの警告・障害の履歴を新しい順に取得する
        /// </summary>
        private WarnObstacleLog[] GetWarnObstacleLogList(string serverID)
        {
            return AgentClientManager.getInstance().GetWarnObstacleCtrlClient().getWarnObstacleLogList(serverID, true) ?? new WarnObstacleLog[0];
        }

        private void SetReport(WarnObstacle[] warnObstacles, WarnObstacleLog[] warnObstacleLogs)
        {
            // Assigning new collections makes the model raise property changes, which rebinds the
            // views to the new lists.
            Model.WarnObstacleList = new ObservableCollection<WarnObstacle>(warnObstacles);
            Model.WarnObstacleLogList = new ObservableCollection<WarnObstacleLog>(warnObstacleLogs);
        }

        /// <summary>
        /// 履歴を1件削除する
        /// </summary>
        private void DeleteReportHistory(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The row's DataContext is its WarnObstacleLog from the item template.
                WarnObstacleLog warnObstacleLog = ((FrameworkElement)sender).DataContext as WarnObstacleLog;
                // If the clicked element's DataContext is not a WarnObstacleLog, 'as' gives null
                // and nothing happens; the confirmation is only asked for when there is a log
                // entry.
                if (warnObstacleLog != null && ConfirmationMessages.MakeAboutCheckDeleteReportHistory())
                {
                    // The server is read from the main window's current selection at click time.
                    string serverID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                    AgentClientManager.getInstance().GetWarnObstacleCtrlClient().deleteWarnObstacleLog(serverID, warnObstacleLog.id);

                    // The refresh is reached only if the delete call returned; if it throws,
                    // control jumps to the catch and the list is not refreshed.
                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "警告・障害レポート 履歴 削除中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 履歴をすべて削除する
        /// </summary>
        private void DeleteAllReportHistory(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // If the user declines the confirmation, nothing is sent to the server and nothing
                // is refreshed.
                if (ConfirmationMessages.MakeAboutCheckDeleteAllReportHistory())
                {
                    string serverID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                    AgentClientManager.getInstance().GetWarnObstacleCtrlClient().deleteAllWarnObstacleLog(serverID);

                    TargetMainOperationWindow.UpdateContents();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "警告・障害レポート 全履歴 削除中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }
    }
}
