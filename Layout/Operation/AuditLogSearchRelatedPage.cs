///////////////////////////////////////////////////////////////////////////////
// 
//     AuditLogSearchRelatedPage.cs
// 
//      AuditLogSearchSpecifyオペレーションで使われるの関数の実装ファイル
//
///////////////////////////////////////////////////////////////////////////////

using System;
using System.Reflection;

using log4net;
using log4net.Config;
using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Layout.Operation
{
    /// <summary>
    /// AuditLogSearchオペレーションで使用する関数を保持するクラス
    /// </summary>
    public abstract class AuditLogSearchRelatedPage : AuditLogSearchRelatedView
    {
        /// ターゲットのメイン操作ウィンドウプロパティ
        /// <summary>
        /// ターゲットのメイン操作ウィンドウプロパティ
        /// </summary>
        protected MainOperationWindow TargetMainOperationWindow { get; set; }

        /// ターゲットの検索ページプロパティ
        /// <summary>
        /// ターゲットの検索ページプロパティ
        /// </summary>
        protected SearchPage TargetSearchPage { get; set; }

        /// <summary>
        /// The logger is named after AuditLogSearchRelatedPage even when the instance is one of the
        /// subclasses below, because the initializer runs as part of this class's constructor,
        /// where GetCurrentMethod returns that constructor.
        /// </summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// 監査ログビュワーの初期化
        /// <summary>
        /// 監査ログビュワーを初期化する
        /// </summary>
        /// <param name="targetMainOperationWindow">ターゲットのメイン操作ウィンドウ</param>
        /// <param name="targetSearchPage">ターゲットの検索ページ</param>
        /// <param name="prevAuditLogViewer">前の検索の監査ログビュワー（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="nextAuditLogViewer">次の検索の監査ログビュワー（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="auditLogTotalNumberViewer">監査ログの総件数の表示（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedPage(MainOperationWindow targetMainOperationWindow, SearchPage targetSearchPage, AuditLogViewer prevAuditLogViewer, AuditLogViewer nextAuditLogViewer, AuditLogViewer auditLogTotalNumberViewer, ManagedAgentServerInfo targetAgentServerInfo)
            : base(prevAuditLogViewer, nextAuditLogViewer, new AuditLogFirstLogGetter(), new AuditLogFirstLogGetter(), auditLogTotalNumberViewer, targetAgentServerInfo)
        {
            // The base constructor has already stored the viewers, the agent info and two separate
            // AuditLogFirstLogGetter instances for the previous and next searches. These two
            // assignments keep the window and page that every override below calls into.
            this.TargetMainOperationWindow = targetMainOperationWindow;
            this.TargetSearchPage = targetSearchPage;
        }

        /// ERM_AC_029：親ウィンドウの取得実装
        /// <summary>
        /// 親ウィンドウの取得
        /// </summary>
        /// <returns>親ウィンドウ</returns>
        public override Window GetParentWindow()
        {
            // The main operation window is returned as a plain Window.
            // StartAuditLogTotalNumberDisp passes it as the first argument of each
            // AuditLogTotalNumberDisp it creates.
            Window parentWindow = this.TargetMainOperationWindow;
            return parentWindow;
        }

        /// 監査ログ表示クラス生成
        /// <summary>
        /// 監査ログを表示するためのオブジェクトを生成する
        /// </summary>
        /// <param name="targetServerID">ターゲットサーバID</param>
        /// <param name="targetServerVersion">監査監視エージェントサーバのバージョン</param>
        /// <param name="searchID">序列を区別するための検索ID</param>
        /// <param name="searchContentsMax">取得件数</param>
        /// <param name="isGetLatestResultOnly">最新結果のみ取得するかどうか</param>
        /// <param name="isConfirmMessageDisplay">モーダル表示するかどうかをしめすフラグ</param>
        /// <param name="auditLogGetter">監査ログ取得部</param>
        /// <param name="searchConditionsOriginal">検索条件</param>
        /// <returns>監査ログ表示クラス</returns>
        public AuditLogDisp MakeAuditLogDisp(String targetServerID, Int32[] targetServerVersion, String searchID, Int32 searchContentsMax, Boolean isGetLatestResultOnly, Boolean isConfirmMessageDisplay, AuditLogGetter auditLogGetter, SearchConditions searchConditionsOriginal)
        {
            // This page object is passed as the first argument, so the new AuditLogDisp receives
            // the object whose overrides adjust buttons, result counts and the total-count
            // display, together with the caller's server, search and condition values.
            AuditLogDisp auditLogDisp = new AuditLogDisp(this, targetServerID, targetServerVersion, searchID, searchContentsMax, isGetLatestResultOnly, isConfirmMessageDisplay, auditLogGetter, searchConditionsOriginal);
            return auditLogDisp;
        }

        /// ERM_AC_028：検索開始時の操作ボタンの調整実装
        /// <summary>
        /// 検索開始時の操作ボタンを調整する
        /// </summary>
        public override void AdjustOperationButtonAtStartSearch()
        {
            // Passes false for the agent's operation buttons when a search starts. A Normal result
            // later passes true to the same method, and other results set the search, previous and
            // next buttons one by one.
            this.TargetSearchPage.AdjustOperationButton(this.TargetAgentServerInfo, false);
        }

        /// ERM_AC_025：検索結果表示に応じたターゲットの監査・監視エージェント情報の調整実装
        /// <summary>
        /// 検索結果表示に応じたターゲットの監査・監視エージェント情報を調整する
        /// </summary>
        /// <param name="resultDisp">検索結果表示</param>
        public override void AdjustTargetAgentServerInfo(AuditLogSearch.ResultSearchStatus resultDisp)
        {
            this.TargetSearchPage.AdjustTargetAgentServerInfo(this.TargetAgentServerInfo, resultDisp);
        }

        /// ERM_AC_026：検索結果表示に応じた操作ボタンの調整実装
        /// <summary>
        /// 検索結果表示に応じた操作ボタンを調整する
        /// </summary>
        /// <param name="resultDisp">検索結果表示</param>
        public override void AdjustOperationButtonFromResultDisp(AuditLogSearch.ResultSearchStatus resultDisp)
        {
            // Each known status gives a fixed Search/Prev/Next state. Normal hands all buttons
            // back to AdjustOperationButton with true; only Next off means no newer page to move
            // to; only Prev off covers first search and no older page; all three of
            // FirstSearchAndNextMoveBan, PrevAndNextMoveBan, Error and Cancel leave only Search
            // on.
            switch (resultDisp)
            {
                case AuditLogSearch.ResultSearchStatus.Normal:     // 検索結果表示が正常の場合
                    this.TargetSearchPage.AdjustOperationButton(this.TargetAgentServerInfo, true);
                    break;
                case AuditLogSearch.ResultSearchStatus.NextMoveBan:     // 検索結果表示が次検索移動禁止の場合
                case AuditLogSearch.ResultSearchStatus.OutsideRangeFromNext:     // 検索結果表示が次検索範囲外の場合
                    // For NextMoveBan or OutsideRangeFromNext, Search and Prev are enabled and
                    // Next is disabled, so the user can still go back but not forward.
                    this.TargetSearchPage.AdjustSearchButton(this.TargetAgentServerInfo, true);
                    this.TargetSearchPage.AdjustPrevButton(this.TargetAgentServerInfo, true);
                    this.TargetSearchPage.AdjustNextButton(this.TargetAgentServerInfo, false);
                    break;
                case AuditLogSearch.ResultSearchStatus.FirstSearch:     // 検索結果表示が初回検索の場合
                case AuditLogSearch.ResultSearchStatus.PrevMoveBan:     // 検索結果表示が前検索移動禁止の場合
                case AuditLogSearch.ResultSearchStatus.OutsideRangeFromPrev:     // 検索結果表示が前検索範囲外の場合
                    // FirstSearch, PrevMoveBan and OutsideRangeFromPrev mirror the case above:
                    // Prev is disabled and Next stays enabled.
                    this.TargetSearchPage.AdjustSearchButton(this.TargetAgentServerInfo, true);
                    this.TargetSearchPage.AdjustPrevButton(this.TargetAgentServerInfo, false);
                    this.TargetSearchPage.AdjustNextButton(this.TargetAgentServerInfo, true);
                    break;
                case AuditLogSearch.ResultSearchStatus.FirstSearchAndNextMoveBan:     // 検索結果表示が初回検索且つ次検索移動禁止の場合
                case AuditLogSearch.ResultSearchStatus.PrevAndNextMoveBan:     // 検索結果表示が前且つ次検索移動禁止の場合
                case AuditLogSearch.ResultSearchStatus.Error:     // 検索結果表示がエラーの場合
                    // Here both paging directions are closed, so a new search is the only action
                    // left after a first search with no next page, a blocked move in both
                    // directions, or an error.
                    this.TargetSearchPage.AdjustSearchButton(this.TargetAgentServerInfo, true);
                    this.TargetSearchPage.AdjustPrevButton(this.TargetAgentServerInfo, false);
                    this.TargetSearchPage.AdjustNextButton(this.TargetAgentServerInfo, false);
                    break;
                case AuditLogSearch.ResultSearchStatus.Cancel:     // 検索結果表示がキャンセルの場合
                    // Cancel produces the same button state as Error: Search on, Prev and Next
                    // off.
                    this.TargetSearchPage.AdjustSearchButton(this.TargetAgentServerInfo, true);
                    this.TargetSearchPage.AdjustPrevButton(this.TargetAgentServerInfo, false);
                    this.TargetSearchPage.AdjustNextButton(this.TargetAgentServerInfo, false);
                    break;
                default:     // 検索結果表示が正しくない場合
                    // Any other status value reaches here, for example an integer cast to the enum
                    // that matches no case. An ArgumentException is created only so it can be
                    // wrapped and reported; it is not thrown.
                    ArgumentException argumentException = new ArgumentException("引数で渡された表示結果の値が正しく設定されていません。");

                    // ErrorManager wraps the exception together with the location text, and the
                    // wrapper supplies the error code and occurrence location used for both the
                    // log entry and the message below.
                    VauditUIException vauditUIException = ErrorManager.MakeAboutUnexpectedError("表示結果から操作ボタン 調整中", argumentException);
                    String errorCode = vauditUIException.ErrorCode;
                    String errorLocation = vauditUIException.OccurrenceLocation;

                    // The text records the offending status through its ToString, which gives the
                    // member name or, for an undefined value, the number itself, followed by the
                    // wrapper's message.
                    String errorOtherMessage = String.Format("現在のページの状態:{0}\n{1}", resultDisp.ToString(), vauditUIException.Message);

                    // Logged at error level with the wrapper attached, and with a newline placed
                    // before the code so it starts on its own line in the log.
                    Logger.Error(ErrorMessages.GetErrorMessage("\n" + errorCode, errorLocation + errorOtherMessage), vauditUIException);

                    // The same code and text are handed to ErrorMessages.MakeErrorMessage, so the
                    // log entry and the message carry the same details.
                    ErrorMessages.MakeErrorMessage(errorCode, errorOtherMessage);

                    // After reporting, the buttons are enabled the same way as for Normal, so they
                    // do not stay in the state set by AdjustOperationButtonAtStartSearch.
                    this.TargetSearchPage.AdjustOperationButton(this.TargetAgentServerInfo, true);
                    break;
            }
        }

        /// 検索結果表示の検索開始時の検索結果数の初期化
        /// <summary>
        /// 検索結果表示の検索開始時の検索結果数を初期化する
        /// </summary>
        /// <param name="resultDisp">検索結果表示の結果</param>
        public override void InitResultNumber(AuditLogSearch.ResultSearchStatus resultDisp)
        {
            // The work is queued on the search page's dispatcher at Send, the highest priority,
            // and BeginInvoke returns without waiting. The caller can therefore run on another
            // thread, but the reset runs later on the page's thread.
            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                // 初回検索以外の場合は、検索の中心点によってUI値が変わっていくのでここでは初期化しない。
                if (resultDisp == AuditLogSearch.ResultSearchStatus.FirstSearch)
                {
                    // Only a plain FirstSearch resets the count. FirstSearchAndNextMoveBan and the
                    // paging statuses leave the displayed number as it is.
                    this.TargetSearchPage.InitResultNumber(TargetAgentServerInfo, false);
                }
            }));
        }

        /// 検索結果表示の検索結果数の更新
        /// <summary>
        /// 検索結果表示の検索結果数を更新する
        /// </summary>
        /// <param name="resultDisp">検索結果表示の結果</param>
        public override void UpdateTotalResult(AuditLogSearch.ResultSearchStatus resultDisp)
        {
            // 差異のある画面の初期化処理は処理を分けることを考慮して以下のようにしています。

            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<Int32>(workedNumber =>
            {
                // 初回検索の時だけ、検索終了時に結果件数を初期化する
                if (resultDisp == AuditLogSearch.ResultSearchStatus.FirstSearch ||
                    resultDisp == AuditLogSearch.ResultSearchStatus.FirstSearchAndNextMoveBan)
                {
                    // The count is read from NextAuditLogViewer.WorkedNumber when BeginInvoke is
                    // called, not when the delegate runs. The format adds group separators with no
                    // decimals; for example, 12345 becomes "12,345" under a culture that uses
                    // commas, and 0 becomes "0".
                    TargetAgentServerInfo.TotalResult = String.Format("{0:#,0}", workedNumber);

                    // 0件ならば、0件であることを表示する
                    if (workedNumber <= 0)
                    {
                        // A count of zero or less shows the no-result message. Nothing here hides
                        // it again for a later nonzero count.
                        TargetAgentServerInfo.SearchResultNotExistMessageVisibility = Visibility.Visible;
                    }
                }
            }), this.NextAuditLogViewer.WorkedNumber);
        }

        /// 監査ログ総件数表示の開始
        /// <summary>
        /// 監査ログ総件数表示を開始する
        /// </summary>
        /// <param name="resultDisp">検索結果表示の結果</param>
        /// <param name="targetServerID">ターゲットサーバID</param>
        /// <param name="targetServerVersion">監査監視エージェントサーバのバージョン</param>
        /// <param name="searchID">序列を区別するための検索ID</param>
        /// <param name="searchStartPointInfo">検索中心情報</param>
        /// <param name="auditLogGetter">監査ログ取得部</param>
        /// <param name="searchConditionsOriginal">検索条件</param>
        /// <param name="eventLogTableList">ターゲットイベントログ定義テーブルリスト</param>
        public override void StartAuditLogTotalNumberDisp(AuditLogSearch.ResultSearchStatus resultDisp, String targetServerID, Int32[] targetServerVersion, String searchID, AuditLogTargetInfo searchStartPointInfo, AuditLogGetter auditLogGetter, SearchConditions searchConditionsOriginal, List<EventLogTable> eventLogTableList)
        {
            // 検索を開始する場合
            if (resultDisp == AuditLogSearch.ResultSearchStatus.FirstSearch)
            {
                // The upper limit for counting is taken from the page and handed to the new
                // total-count display with the window, viewer and search values.
                Int32 totalResultMax = this.TargetSearchPage.GetSearchTotalResultMax();

                // 非同期 監査ログ総件数セットクラスを生成する
                AuditLogTotalNumberDisp asyncAuditLogTotalNumberDisp = new AuditLogTotalNumberDisp(this.GetParentWindow(), this.AuditLogTotalNumberViewer, targetServerID, targetServerVersion, searchID, totalResultMax, searchStartPointInfo, auditLogGetter, searchConditionsOriginal, eventLogTableList);

                // 非同期に検索を実行する。
                asyncAuditLogTotalNumberDisp.SearchExecution();

                // クラスが保持する非同期 監査ログ総件数取得クラスの情報を、サーバID-非同期 監査ログ総件数取得クラスディクショナリの中の、親の監査・監視エージェント情報の該当サーバIDの箇所を更新
                TargetSearchPage.AsyncAuditLogTotalNumberDispDictionary.Remove(TargetAgentServerInfo.AdjustServerID);
                // SearchExecution has already been called before the object is stored. Remove runs
                // first, so Add never meets an existing key, and the entry for this agent's
                // AdjustServerID then points at the newest counter.
                TargetSearchPage.AsyncAuditLogTotalNumberDispDictionary.Add(TargetAgentServerInfo.AdjustServerID, asyncAuditLogTotalNumberDisp);

            }
            else if (resultDisp == AuditLogSearch.ResultSearchStatus.FirstSearchAndNextMoveBan)     // 初回検索且つ次検索移動禁止の場合
            {
                // For FirstSearchAndNextMoveBan no counter is started, so the "counting" message
                // is collapsed instead of being left for a counter to clear.
                TargetAgentServerInfo.TotalNumberSearchingMessageVisibility = Visibility.Collapsed;      // 検索件数取得中メッセージの表示設定を行う
                // The "more than the shown total" marker is hidden but still takes layout space,
                // unlike the collapsed message above.
                TargetAgentServerInfo.GreaterThanTotalResultVisibility = Visibility.Hidden;              // 検索結果件数以上の表示設定を行う

                // クラスが保持する非同期 監査ログ総件数取得クラスの情報を、サーバID-非同期 監査ログ総件数取得クラスディクショナリの中の、親の監査・監視エージェント情報の該当サーバIDの箇所を更新
                TargetSearchPage.AsyncAuditLogTotalNumberDispDictionary.Remove(TargetAgentServerInfo.AdjustServerID);
                // A null entry replaces any earlier counter for this server ID, so later lookups
                // find no running counter for it.
                TargetSearchPage.AsyncAuditLogTotalNumberDispDictionary.Add(TargetAgentServerInfo.AdjustServerID, null);

            }
            else if (resultDisp == AuditLogSearch.ResultSearchStatus.Error)     // エラーの場合
            {
                // クラスが保持する非同期 監査ログ総件数取得クラスの情報を、サーバID-非同期 監査ログ総件数取得クラスディクショナリの中の、親の監査・監視エージェント情報の該当サーバIDの箇所を更新
                TargetSearchPage.AsyncAuditLogTotalNumberDispDictionary.Remove(TargetAgentServerInfo.AdjustServerID);
                // An error clears the agent's entry the same way. Every other status leaves the
                // dictionary and any running counter untouched.
                TargetSearchPage.AsyncAuditLogTotalNumberDispDictionary.Add(TargetAgentServerInfo.AdjustServerID, null);
            }
        }
    }

    /// ディスプレイ順次表示クラス
    /// <summary>
    /// 逐次的なディスプレイ表示を実行するデータセットの実装。要約の場合はこれが該当する。
    /// </summary>
    public class AuditLogSearchRelatedPageWithSequentialDisp : AuditLogSearchRelatedPage
    {
        /// 逐次的なディスプレイ表示を実行するデータセットの実装
        /// <summary>
        /// 逐次的なディスプレイ表示を実行するデータセットの実装
        /// </summary>
        /// <param name="targetMainOperationWindow">ターゲットのメイン操作ウィンドウ</param>
        /// <param name="targetSearchPage">ターゲットの検索ページ</param>
        /// <param name="prevAuditLogViewer">前の検索の監査ログビュワー（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="nextAuditLogViewer">次の検索の監査ログビュワー（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="auditLogTotalNumberViewer">監査ログの総件数の表示（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedPageWithSequentialDisp(MainOperationWindow targetMainOperationWindow, SearchPage targetSearchPage, AuditLogViewer prevAuditLogViewer, AuditLogViewer nextAuditLogViewer, AuditLogViewer auditLogTotalNumberViewer, ManagedAgentServerInfo targetAgentServerInfo)
            : base(targetMainOperationWindow, targetSearchPage, prevAuditLogViewer, nextAuditLogViewer, auditLogTotalNumberViewer, targetAgentServerInfo)
        {
        }

        /// 監査ログの削除
        /// <summary>
        /// 監査ログを削除する
        /// </summary>
        public override void ClearAuditLog()
        {
            // 親要素であるSearchPageDataContextの監査ログリストからオージンエージェント情報の監査ログリストの情報をクリア
            this.TargetSearchPage.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
            {
                // The clear is queued on the page's dispatcher at Send priority and runs after
                // this method returns, so callers off the UI thread can use it.
                this.TargetSearchPage.ClearAuditLog(TargetAgentServerInfo);
            }));
        }

        /// ERM_AC_039：検索完了時の挙動の制御
        /// <summary>
        /// 検索完了時の挙動を制御する
        /// </summary>
        public override void ControlAtSearchEnd()
        {
            // Both viewers are cleared when a sequential search ends. The two sequential page
            // classes below always construct both viewers, unlike the latest-log page, which
            // passes null for the previous viewer and does not use this override.
            this.PrevAuditLogViewer.Clear();

            this.NextAuditLogViewer.Clear();
        }
    }

    /// 一斉表示型
    /// <summary>
    /// 一斉表示型のデータセットの実装。最新ログの場合はこれが該当する。
    /// </summary>
    public class AuditLogSearchRelatedPageWithCollectivelyDisp : AuditLogSearchRelatedPage
    {
        /// 一斉表示型のデータセットの実装
        /// <summary>
        /// 一斉表示型のデータセットの実装
        /// </summary>
        /// <param name="targetMainOperationWindow">ターゲットのメイン操作ウィンドウ</param>
        /// <param name="targetSearchPage">ターゲットの検索ページ</param>
        /// <param name="prevAuditLogViewer">前の検索の監査ログビュワー（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="nextAuditLogViewer">次の検索の監査ログビュワー（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="auditLogTotalNumberViewer">監査ログの総件数の表示（ターゲットの監査・監視エージェント情報を保持）</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedPageWithCollectivelyDisp(MainOperationWindow targetMainOperationWindow, SearchPage targetSearchPage, AuditLogViewer prevAuditLogViewer, AuditLogViewer nextAuditLogViewer, AuditLogViewer auditLogTotalNumberViewer, ManagedAgentServerInfo targetAgentServerInfo)
            : base(targetMainOperationWindow, targetSearchPage, prevAuditLogViewer, nextAuditLogViewer, auditLogTotalNumberViewer, targetAgentServerInfo)
        {
        }

        /// 検索完了時の挙動の制御
        /// <summary>
        /// 検索完了時の挙動を制御する
        /// 検索した監査ログを追加する
        /// </summary>
        public override void ControlAtSearchEnd()
        {
            // AuditLogSearchRelatedLatestLogPage constructs its next viewer as an
            // AuditLogViewerOfLatestLogPage, and this cast relies on that.
            AuditLogViewerOfLatestLogPage nextAuditLogViewerOfFromLatestLogPage = this.NextAuditLogViewer as AuditLogViewerOfLatestLogPage;
            // The logs collected by the latest-log viewer during the search are all placed into
            // the display at once at the end of the search.
            List<Layout.Audit.AuditLog> latestAuditLogList = nextAuditLogViewerOfFromLatestLogPage.LatestAuditLogList;

            // 最新ログから取得した監査ログで一斉表示型の表示リストの中身を追加する

            this.TargetSearchPage.ClearAuditLog(this.TargetAgentServerInfo);

            // With an empty result the list has just been cleared above, so the page shows no
            // logs.
            if (latestAuditLogList.Count > 0)
            {
                // The viewer's TargetAgentServerInfo is the same agent info passed to this page's
                // constructor, so the logs land in the list the page has just cleared.
                nextAuditLogViewerOfFromLatestLogPage.TargetAgentServerInfo.AuditLogList.AddRange(latestAuditLogList);
            }
        }
    }

    #region 通常ページ用

    /// 通常ページ用の逐次ディスプレイ表示を行うためのデータセット
    /// <summary>
    /// 通常ページ用の逐次ディスプレイ表示を行うためのデータセット
    /// </summary>
    public class AuditLogSearchRelatedNormalPage : AuditLogSearchRelatedPageWithSequentialDisp
    {
        /// 逐次的なディスプレイ表示を実行するデータセットの生成
        /// <summary>
        /// 逐次的なディスプレイ表示を実行するデータセットの生成
        /// </summary>
        /// <param name="targetMainOperationWindow">ターゲットのメイン操作ウィンドウ</param>
        /// <param name="targetSearchPage">ターゲットの検索ページ</param>
        /// <param name="contentsMax">1ページあたりの取得件数</param>
        /// <param name="searchTotalResultMax">監査ログ総件数検索カウントの最大値</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedNormalPage(MainOperationWindow targetMainOperationWindow, SearchPage targetSearchPage, Int32 contentsMax, Int32 searchTotalResultMax, ManagedAgentServerInfo targetAgentServerInfo)
            : base(targetMainOperationWindow, targetSearchPage, new PrevAuditLogViewerOfNormalPage(contentsMax, targetAgentServerInfo, targetSearchPage), new NextAuditLogViewerOfNormalPage(contentsMax, targetAgentServerInfo, targetSearchPage), new AuditLogResultNumberViewerOfNormal(searchTotalResultMax, targetAgentServerInfo, targetSearchPage), targetAgentServerInfo)
        {
        }
    }
    #endregion

    #region 要約ページ用

    /// 要約ページ専用の要約ディスプレイ表示を行うためのデータセット
    /// <summary>
    /// 要約ページ専用の要約ディスプレイ表示を行うためのデータセット
    /// </summary>
    public class AuditLogSearchRelatedIncludedSummaryPage : AuditLogSearchRelatedPageWithSequentialDisp
    {
        /// 要約ディスプレイ表示を行うためのデータセットの生成
        /// <summary>
        /// 要約ディスプレイ表示を行うためのデータセットの生成
        /// </summary>
        /// <param name="targetMainOperationWindow">ターゲットのメイン操作ウィンドウ</param>
        /// <param name="targetSearchPage">ターゲットの検索ページ</param>
        /// <param name="contentsMax">1ページあたりの取得件数</param>
        /// <param name="searchTotalResultMax">監査ログ総件数検索カウントの最大値</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedIncludedSummaryPage(MainOperationWindow targetMainOperationWindow, SearchPage targetSearchPage, Int32 contentsMax, Int32 searchTotalResultMax, ManagedAgentServerInfo targetAgentServerInfo)
            : base(targetMainOperationWindow, targetSearchPage, new PrevAuditLogViewerOfIncludedSummaryPage(contentsMax, targetAgentServerInfo, targetSearchPage), new NextAuditLogViewerOfIncludedSummaryPage(contentsMax, targetAgentServerInfo, targetSearchPage), new AuditLogResultNumberViewerOfIncludedSummary(searchTotalResultMax, targetAgentServerInfo, targetSearchPage), targetAgentServerInfo)
        {
        }
    }
    #endregion

    #region 最新ページ用

    /// 最新ログページ用の一斉ディスプレイ表示を行うためのデータセット
    /// <summary>
    /// 最新ログページ用の一斉ディスプレイ表示を行うためのデータセット
    /// </summary>
    public class AuditLogSearchRelatedLatestLogPage : AuditLogSearchRelatedPageWithCollectivelyDisp
    {
        /// 一斉ディスプレイ表示を行うためのデータセットの生成
        /// <summary>
        /// 一斉ディスプレイ表示を行うためのデータセットの生成
        /// </summary>
        /// <param name="targetMainOperationWindow">ターゲットのメイン操作ウィンドウ</param>
        /// <param name="targetSearchPage">ターゲットの検索ページ</param>
        /// <param name="contentsMax">1ページあたりの取得件数</param>
        /// <param name="searchTotalResultMax">監査ログ総件数検索カウントの最大値</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedLatestLogPage(MainOperationWindow targetMainOperationWindow, SearchPage targetSearchPage, Int32 contentsMax, Int32 searchTotalResultMax, ManagedAgentServerInfo targetAgentServerInfo)
            : base(targetMainOperationWindow, targetSearchPage, null, new AuditLogViewerOfLatestLogPage(contentsMax, targetAgentServerInfo, targetSearchPage), new AuditLogResultNumberViewerOfNormal(searchTotalResultMax, targetAgentServerInfo, targetSearchPage), targetAgentServerInfo)
        {
        }
    }
    #endregion
}
