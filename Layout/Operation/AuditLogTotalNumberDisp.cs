/*
 * Runs the total-count search for an audit log viewer as a background task. SearchExecution
 * creates an AsyncTaskProcessor that runs RunOfTotalNumberDisp, which calls TotalNumberDisp only
 * when there are target event log tables. TotalNumberDisp copies the start position and the search
 * conditions, sets the search direction and the viewer's sort flag, then calls the inherited
 * StartSearch and refreshes the viewer. A cancel sets the state to Cancel; a failure sets Error
 * and logs out when the error handler reports an agent server disconnection. The cancel and
 * failure paths cast ParentWindow to MainOperationWindow, so it must be that type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.Operation
{
    /// <summary>
    /// 監査ログビューワの総件数表示の情報を扱うクラスです。
    /// </summary>
    public class AuditLogTotalNumberDisp : AuditLogSearch
    {
        /// <summary>
        /// 監査ログビューワ の親ウィンドウ（メインウィンドウ）インスタンス取得に使います。
        /// </summary>
        private Window ParentWindow
        {
            get;
            set;
        }

        /// <summary>
        /// 総件数表示先の監査ログビューワ
        /// </summary>
        private AuditLogViewer AuditLogTotalNumberViewer
        {
            get;
            set;
        }

        /// <summary>
        /// 検索開始位置情報
        /// </summary>
        private AuditLogTargetInfo SearchStartPositionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 検索の指揮を執るインスタンスを初期化します。
        /// </summary>
        public AuditLogTotalNumberDisp(Window parentWindow, AuditLogViewer auditLogTotalNumberViewer, string serverID, int[] serverVersion, string searchID, int totalResultMax, AuditLogTargetInfo searchStartPositionInfo, AuditLogGetter auditLogSearchResultGetter, SearchConditions searchConditions, List<EventLogTable> eventLogTableList)
            : base(serverID, serverVersion, searchID, totalResultMax, false, auditLogSearchResultGetter, searchConditions)
        {
            // RunOfTotalNumberDisp checks this list and skips the search when it is empty.
            TargetEventLogTableList = eventLogTableList;
            ParentWindow = parentWindow;
            AuditLogTotalNumberViewer = auditLogTotalNumberViewer;
            SearchStartPositionInfo = searchStartPositionInfo;
        }

        /// <summary>
        /// 検索実行
        /// </summary>
        public void SearchExecution()
        {
            // The state is set before the processor starts, so an early failure is reported with
            // FirstSearch in the message from OutputExceptionContents.
            ResultSearchState = ResultSearchStatus.FirstSearch;
            // The callbacks are passed in this order: run, success, right after cancel, cancel and
            // fault. SuccessOfSearch and IsConfirmMessageDisplay are inherited members.
            AsyncTaskProcess = new AsyncTaskProcessor(RunOfTotalNumberDisp, SuccessOfSearch, ImmediatelyAfterCancelOfSearch, CancelOfSearch, FaultOfSearch, AsyncTaskProcessor.ProcessMethod.AlwaysAsync, IsConfirmMessageDisplay);
            AsyncTaskProcess.Execution();
        }

        /// <summary>
        /// 非同期処理中に発生した例外内容の出力
        /// </summary>
        protected override bool OutputExceptionContents(Task problematicTask)
        {
            bool isAgentServerDisconnection = false;
            // The current state is added to the error report, for example "現在の検索の状態:FirstSearch"
            // for a failure during the first search.
            string addionalMessage = string.Format("現在の検索の状態:{0}", ResultSearchState.ToString());
            // A true result means the handler judged the agent server disconnected, and
            // FaultOfSearch uses it to decide whether to log out.
            isAgentServerDisconnection = ErrorManager.JudgeAuditLogTotalNumberAsyncError(problematicTask, addionalMessage, AuditLogTotalNumberViewer.TargetAgentServerInfo);
            return isAgentServerDisconnection;
        }


        /// <summary>
        /// 検索の取消し
        /// </summary>
        /// <param name="thisAsyncTaskProcessor"></param>
        protected override void CancelOfSearch(AsyncTaskProcessor thisAsyncTaskProcessor)
        {
            ResultSearchState = ResultSearchStatus.Cancel;
        }

        /// <summary>
        /// 検索取り消しの （非同期処理内での）直後
        /// </summary>
        protected override void ImmediatelyAfterCancelOfSearch()
        {
            try
            {
                MainOperationWindow mwin = (MainOperationWindow)ParentWindow;
                // The base cleanup runs only while the agent server for ServerID still exists in
                // the main window. Otherwise it is skipped.
                if (mwin.IsSpecifiedAgentServerExist(ServerID))// 該当サーバに対して、
                {
                    base.ImmediatelyAfterCancelOfSearch();
                }
            }
            catch (Exception ex)
            {
                // The user is logged out only when the error handler returns true for this
                // exception.
                if (ErrorManager.JudgeMainOperationWindowError(true, "検索 取り消し直後 処理中", ex))
                {
                    MainOperationWindow mwin = (MainOperationWindow)ParentWindow;
                    mwin.Logout();
                }
            }
        }

        /// <summary>
        /// 失敗時
        /// </summary>
        protected override void FaultOfSearch(Task problematicTask, CancellationToken cancellationToken)
        {
            // The exception is output before the state changes to Error, so the message shows the
            // state at the moment of failure.
            bool isAgentServerDisconnection = OutputExceptionContents(problematicTask);

            ResultSearchState = ResultSearchStatus.Error;

            if (isAgentServerDisconnection)
            {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)ParentWindow;
                mainOperationWindow.Logout();
            }
        }


        /// <summary>
        /// 総件数表示
        /// </summary>
        private void TotalNumberDisp(CancellationToken cancellationToken)
        {
            SearchRangeInfo searchRangeInfo = new SearchRangeInfo();
            // A new target info is built from the start position, so the direction set below goes
            // on this object and not on the SearchStartPositionInfo instance.
            AuditLogTargetInfo currentPointInfo = new AuditLogTargetInfo(SearchStartPositionInfo);
            searchRangeInfo.CurrentPointInfo = currentPointInfo;

            // For newest-first (is_desc_of_time_created true) the search reads entries before the
            // start ID, and for oldest-first it reads after it. Conditions that are not audit log
            // conditions use before, the same as newest-first.
            if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
            {
                AuditLogSearchConditions alSearchConditions = SearchConditionsOriginal.ALSearchConditions;
                if (alSearchConditions.is_desc_of_time_created) //「新しいものから取得する」なら
                {
                    currentPointInfo.IsAfterSpecifiedID = false;
                }
                else //「古いものから取得する」なら
                {
                    currentPointInfo.IsAfterSpecifiedID = true;
                }
            }
            else
            {
                currentPointInfo.IsAfterSpecifiedID = false;
            }

            // The viewer's sort flag follows the same rule as the direction above, with true as
            // the default for conditions that are not audit log conditions.
            if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
            {
                AuditLogSearchConditions alSearchConditions = SearchConditionsOriginal.ALSearchConditions;
                AuditLogTotalNumberViewer.IsDescOfTimeCreated = alSearchConditions.is_desc_of_time_created;
            }
            else
            {
                AuditLogTotalNumberViewer.IsDescOfTimeCreated = true;
            }

            // StartSearch gets a new SearchConditions built from SearchConditionsOriginal, not the
            // original object.
            SearchConditions searchConditions = new SearchConditions(this.SearchConditionsOriginal);
            StartSearch(cancellationToken, ServerID, SearchContentsMax, searchConditions, searchRangeInfo, new NextAuditLogSearchLogicPicker(AuditLogTotalNumberViewer));
            // This runs only after StartSearch has returned.
            AuditLogTotalNumberViewer.UpdateGreaterThanTotalResultVisibility();
        }

        /// <summary>
        /// 処理中
        /// </summary>
        private void RunOfTotalNumberDisp(CancellationToken cancellationToken)
        {
            try
            {
                // When the list is empty, the task ends without searching or touching the viewer.
                if (TargetEventLogTableList.Count > 0)
                {
                    TotalNumberDisp(cancellationToken);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported here and not rethrown, so they do not propagate out of
                // this method.
                ErrorManager.JudgeMainOperationWindowAsyncError("総件数 表示中", ex);
            }
        }
    }
}
