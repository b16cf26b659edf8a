/*
 * Exports audit-log search results to a CSV file by reusing the AuditLogSearch paging machinery.
 * OutputExecution optionally asks for confirmation, then hands RunOfCSVOutput to an
 * AsyncTaskProgressWindow along with this class's success, cancel-follow-up, cancel and fault
 * handlers as callbacks. RunOfCSVOutput initializes the search and either opens the writer and
 * starts a paged search through CSVOutput, or writes a header-only file when no event-log tables
 * are targeted. The writer is held on the shared AuditLogViewer. Every end handler resets the
 * not-search-target state, clears the pending list, and closes and disposes that writer.
 */
using Common.eventlog;
using Layout.Audit;
using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using Orega.Audit.IO;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Layout.Operation {
    /// <summary>
    /// 監査ログCSV出力 扱い
    /// </summary>
    public class AuditLogCSVOutput : AuditLogSearch {

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        private Window ParentWindow {
            get;
            set;
        }

        /// <summary>
        /// 非同期タスク 進捗 ウィンドウ
        /// </summary>
        private AsyncTaskProgressWindow AsyncTaskProgress {
            get;
            set;
        }

        /// <summary>
        /// 監査ログCSV出力対象
        /// </summary>
        private AuditLogViewer AuditLogCSVOutputter {
            get;
            set;
        }

        /// <summary>
        /// 監査ログ出力先ファイルパス
        /// </summary>
        private string AuditLogCSVOutputDestination {
            get;
            set;
        }

        /// <summary>
        /// 初期化する。
        /// </summary>
        public AuditLogCSVOutput(
            Window                    parentWindow,                   // 親ウィンドウ
            AuditLogViewer            auditLogCSVOutputter,           // 監査ログCSV出力対象
            string                    auditLogCSVOutputDestination,   // 監査ログ出力先ファイルパス
            string                    serverID,                       // エージェントサービスID
            int[]                     serverVersion,
            string                    searchID,                       // 検索ID
            int                       searchContentsMax,              // 検索要求単位 最大数
            AuditLogGetter            auditLogSearchResultGetter,     // 監査ログ検索結果 扱い
            SearchConditions          searchConditions
        ) : base(
            serverID,
            serverVersion,
            searchID,
            searchContentsMax,
            true,                       // 確認メッセージ表示をするか ... サーバー接続完了待ち機能付き非同期処理仕様に合わせ 表示可否設定を可に設定する
            auditLogSearchResultGetter,
            searchConditions
        ) {
            // 情報設定
            this.ParentWindow              = parentWindow;
            // AsyncTaskProgress remains null until OutputExecution creates the progress window.
            this.AsyncTaskProgress         = null;
            this.AuditLogCSVOutputter      = auditLogCSVOutputter;
            this.AuditLogCSVOutputDestination = auditLogCSVOutputDestination;
        }
        /// <summary>
        /// CSV出力実施
        /// </summary>
        public void OutputExecution() {
            // Output proceeds by default. Only a false result from the missing-table confirmation
            // can stop it, and that confirmation is asked only when confirmation messages are
            // enabled and such tables exist.
            Boolean canOutput = true;

            // 確認メッセージ表示をするなら
            if(this.IsConfirmMessageDisplay) {
                // 出力非対称となるイベントログ表 有りか
                if(this.IsNecessaryToShowDialogAboutMissingInTable) {

                    // 出力非対称となるイベントログ表 有り 確認メッセージ
                    canOutput = CautionMessages.MakeAboutMissingInTable();
                }
            }

            if(canOutput) {
                // Resets the search state before each run, so a Cancel or Error state left by an
                // earlier run's handlers does not carry over.
                this.ResultSearchState = ResultSearchStatus.FirstSearch;
                // The progress window runs RunOfCSVOutput as its work and calls back into the
                // overrides below on success, right after cancel, on cancel and on fault.
                this.AsyncTaskProgress = new AsyncTaskProgressWindow(this.ParentWindow, this.RunOfCSVOutput, this.SuccessOfSearch, this.ImmediatelyAfterCancelOfSearch, this.CancelOfSearch, this.FaultOfSearch, this.IsConfirmMessageDisplay);
                this.AsyncTaskProgress.Execution();
            }
        }

        /// <summary>
        /// 検索の成功時の処理
        /// </summary>
        /// <param name="cancellationToken">非同期メソッドで使うキャンセルトークン</param>
        protected override void SuccessOfSearch(CancellationToken cancellationToken) {
            // 検索範囲 中 検索対象でない状態を必要に応じて元に戻しておく
            MakeAboutNotSearchTargetStateInSearchRange();
            // 対象監査ログリストの数が0になった時点で止めるので、残っている分があるなら消しておく
            SearchRangeContainsEventLogTableNotSearchTargetList.Clear();

            // 確認メッセージ表示をするなら
            if(this.IsConfirmMessageDisplay) {
                // 検索対象なしか
                if(this.IsNecessaryToShowDialogAboutSearchTargetNotExist) {

                    // 検索対象なし 確認メッセージ
                    CautionMessages.MakeAboutSearchTargetNotExist();
                }
            }

            // The null check covers runs that ended before any writer was assigned to the viewer.
            if(this.AuditLogCSVOutputter.CSVOutputter != null) {
                // CSV出力処理終了
                this.AuditLogCSVOutputter.CSVOutputter.Close();
                // The writer is closed before it is disposed, so the CSV file is finished and
                // released once the search ends.
                this.AuditLogCSVOutputter.CSVOutputter.Dispose();
            }
        }

        /// <summary>
        /// キャンセル直後の処理
        /// </summary>
        /// エージェントサービス障害の際エージェントサービスが途中で落ちていると、
        /// キャンセル失敗とみなされ、通常のキャンセル処理が行われないので注意。
        protected override void ImmediatelyAfterCancelOfSearch() {
            // The base cancel follow-up runs only while the agent server with ServerID still
            // exists in the main window. Any exception is judged by ErrorManager, and a true
            // result logs the user out.
            try {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)this.ParentWindow;

                // 指定エージェントサービスが存在するなら
                if(mainOperationWindow.IsSpecifiedAgentServerExist(this.ServerID)) {

                    // キャンセル直後の処理
                    base.ImmediatelyAfterCancelOfSearch();
                }
            } catch(Exception exception) {
                // メインウィンドウ エラー判定
                if(ErrorManager.JudgeMainOperationWindowError(true, "検索 取り消し直後 処理中", exception)) {
                    MainOperationWindow mainOperationWindow = (MainOperationWindow)this.ParentWindow;
                    // ログアウト
                    mainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 検索のキャンセル時の処理
        /// </summary>
        protected override void CancelOfSearch(AsyncTaskProcessor thisAsyncTaskProcessor) {
            // 検索範囲 中 検索対象でない状態を必要に応じて元に戻しておく
            MakeAboutNotSearchTargetStateInSearchRange();
            // 対象監査ログリストの数が0になった時点で止めるので、残っている分があるなら消しておく
            SearchRangeContainsEventLogTableNotSearchTargetList.Clear();

            // 検索状態 変更
            this.ResultSearchState = ResultSearchStatus.Cancel;

            // Cancellation releases the CSV writer exactly as success does, so a partial file is
            // closed rather than left open.
            if(this.AuditLogCSVOutputter.CSVOutputter != null) {
                // CSV出力処理終了
                this.AuditLogCSVOutputter.CSVOutputter.Close();
                this.AuditLogCSVOutputter.CSVOutputter.Dispose();
            }
        }

        /// <summary>
        /// 検索の失敗時の処理
        /// </summary>
        /// <param name="problematicTask">問題のあったタスク</param>
        /// <param name="cancellationToken">非同期メソッドで使うキャンセルトークン</param>
        protected override void FaultOfSearch(Task problematicTask, CancellationToken cancellationToken) {
            // 例外内容 出力
            Boolean outputExceptionData = this.OutputExceptionContents(problematicTask);

            // 検索範囲 中 検索対象でない状態を必要に応じて元に戻しておく
            MakeAboutNotSearchTargetStateInSearchRange();
            // 対象監査ログリストの数が0になった時点で止めるので、残っている分があるなら消しておく
            SearchRangeContainsEventLogTableNotSearchTargetList.Clear();

            // 検索状態 変更
            this.ResultSearchState = ResultSearchStatus.Error;

            // The writer is released before the possible logout below.
            if(this.AuditLogCSVOutputter.CSVOutputter != null) {
                // CSV出力処理終了
                this.AuditLogCSVOutputter.CSVOutputter.Close();
                this.AuditLogCSVOutputter.CSVOutputter.Dispose();
            }

            // 例外内容 出力したなら
            if(outputExceptionData) {
                // Logout happens only when OutputExceptionContents reported that it output the
                // exception.
                MainOperationWindow mainOperationWindow = (MainOperationWindow)this.ParentWindow;
                // ログアウト
                mainOperationWindow.Logout();
            }
        }

        /// <summary>
        /// CSV出力
        /// </summary>
        /// <param name="cancellationToken">非同期メソッドで使うキャンセルトークン</param>
        private void CSVOutput(CancellationToken cancellationToken) {
            // 監査ログ検索範囲情報 作成
            SearchRangeInfo searchRangeInfo = new SearchRangeInfo();
            // 中間位置情報 作成
            AuditLogTargetInfo intermediatePoint = new AuditLogTargetInfo(this.MakeInitialPosition(this.TargetEventLogTableList));
            // The branch below sets IsAfterSpecifiedID to true only for audit-log conditions with
            // ascending creation time. Descending audit-log conditions and every other kind of
            // condition get false.
            searchRangeInfo.CurrentPointInfo = intermediatePoint;
            // 監査ログ検索条件かつ時系列が古い順なら
            if(this.SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog
                && this.SearchConditionsOriginal.ALSearchConditions.is_desc_of_time_created == false) {

                // 指定IDで見つかったログの後に出力対象のログがある
                intermediatePoint.IsAfterSpecifiedID = true;
            } else {
                // 指定IDで見つかったログの前に出力対象のログがある
                intermediatePoint.IsAfterSpecifiedID = false;
            }

            // 時系列 変更
            // 監査ログ検索条件なら
            if(this.SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog) {
                // 時系列作成日時降順指定なら
                AuditLogSearchConditions auditLogSearchConditions = this.SearchConditionsOriginal.ALSearchConditions;
                // Results are in descending creation order unless audit-log conditions ask for
                // ascending. For example, audit log plus descending gives true, audit log plus
                // ascending gives false, and any other condition kind gives true.
                if(auditLogSearchConditions.is_desc_of_time_created == true) {

                    // 作成日時降順
                    this.AuditLogCSVOutputter.IsDescOfTimeCreated = true;
                } else {
                    // 作成日時昇順
                    this.AuditLogCSVOutputter.IsDescOfTimeCreated = false;
                }
            } else {
                // 作成日時降順
                this.AuditLogCSVOutputter.IsDescOfTimeCreated = true;
            }

            // 監査ログ検索条件 コピー
            // (非同期な検索スレッドをしてる間に、主スレッドが扱っている検索条件が変更してはいけない為コピーして受け渡す)
            SearchConditions searchConditions = new SearchConditions(this.SearchConditionsOriginal);

            // The writer is opened and the header is written before StartSearch. The picker
            // receives this same viewer, so the search rows follow the header in the same file.
            this.AuditLogCSVOutputter.CSVOutputter = new CSVWriter(this.AuditLogCSVOutputDestination);
            //ヘッダを出力する
            this.AuditLogCSVOutputter.MakeCSVHeader();

            // 検索開始
            this.StartSearch(
                cancellationToken,
                this.ServerID,
                this.SearchContentsMax,
                searchConditions,                           // 監査ログ検索 検索条件
                searchRangeInfo,                            // 次ログ情報 検索 検索範囲情報
                new NextAuditLogSearchLogicPicker(this.AuditLogCSVOutputter)         // 監査ログ検索 次ログ情報 検索論理 選択器
            );
        }

        /// <summary>
        /// 検索実行処理
        /// </summary>
        /// <param name="cancellationToken">非同期メソッドで使うキャンセルトークン</param>
        private void RunOfCSVOutput(CancellationToken cancellationToken) {
            // Exceptions from initialization or output are passed to the async error judgement
            // instead of leaving this method.
            try {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)this.ParentWindow;

                // Runs before TargetEventLogTableList is read, since the branch below depends on
                // that list.
                this.InitAuditLogSearch(mainOperationWindow);

                // With zero target tables no search runs, and the file gets only a header. The
                // success handler later closes that writer.
                if(this.TargetEventLogTableList.Count > 0) {
                    this.CSVOutput(cancellationToken);
                } else {
                    this.AuditLogCSVOutputter.CSVOutputter = new CSVWriter(this.AuditLogCSVOutputDestination);

                    //ヘッダを出力する
                    this.AuditLogCSVOutputter.MakeCSVHeader();
                }
                
            } catch(Exception exception) {
                // エラー判定 非同期スレッド上で 主スレッド操作を行った場合
                ErrorManager.JudgeMainOperationWindowAsyncError("CSV出力中", exception);
            }
        }
    }
}
