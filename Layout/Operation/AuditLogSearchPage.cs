/*
 * Drives a WPF page that searches audit logs on several agent servers at once, and binds its
 * inputs and results to the SearchPageModel held in DataContext. SearchAuditLog first validates
 * the current conditions and snapshots them. It then cancels any earlier run, clears the shared
 * per-server state, builds the target server list and starts a background task. That task posts
 * AllSearchAuditLog to the UI dispatcher again and again until the remaining-server counter
 * reaches zero; each posted pass starts searches up to the concurrency limit, settles servers that
 * are not connected, and retires servers whose display objects report completion. The in-flight ID
 * list, the two per-server dictionaries and the remaining counter are the state these steps share,
 * and the cancel path settles unsearched servers in the same way.
 */
namespace Layout.Operation
{
    using Layout.AgentClient;
    using Layout.Audit;
    using Layout.LogDetail;
    using Layout.Setting;
    using Layout.Utility;
    using Layout.Utility.Message;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Threading;
    using Common;

    /// <summary>
    /// 監査ログ検索・表示 画面
    /// </summary>
    public abstract class AuditLogSearchPage : SearchPage
    {
        #region Fields（non-public）

        /// <summary>
        /// 監査ログ全 検索 処理（非同期化 用）
        /// </summary>
        private AsyncTaskProcessor AsyncAllSearchAuditLog
        {
            // Holds the processor of the latest run. SearchAuditLog replaces it on each search,
            // and CancelOfAllSearchAuditLog(AsyncTaskProcessor) acts only when the processor it is
            // handed is this one.
            get;
            set;
        }

        /// <summary>
        /// 検索中のエージェントサーバーID一覧です。
        /// </summary>
        private List<string> SearchingAgentServerIDList
        {
            get
            {
                // An ID stays in this list, and counts against the concurrency limit in
                // AllSearchAuditLog, until the completion check removes it. The list also collects
                // servers that were settled without any search.
                return searchingAgentServerIDList;
            }

            set
            {
                searchingAgentServerIDList = value;
            }
        }

        /// <summary>
        /// 残り対象エージェントサーバー台数
        /// </summary>
        private int NumberOfRemainingTargetAgentServer = 0;

        /// <summary>
        /// 検索中のエージェントサーバーID一覧
        /// </summary>
        private List<string> searchingAgentServerIDList = new List<string>();

        /// <summary>
        /// 監査ログ取得時点の検索条件
        /// </summary>
        private AuditLogSearchConditions SearchConditionsOriginal
        {
            // Set by SearchAuditLog just before a run starts. The per-server queries and the CSV
            // export both read this snapshot rather than the editable conditions on the model.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="targetMainOperationWindow">対象メイン操作ウィンドウ</param>
        public AuditLogSearchPage(MainOperationWindow targetMainOperationWindow)
            : base(targetMainOperationWindow)
        {
            return;
        }

        /// <summary>
        /// 検索結果をクリアする。
        /// </summary>
        /// <param name="isInitSearchConditions">検索条件を初期化するかどうか</param>
        public override void ClearSearchResult(bool isInitSearchConditions)
        {
            base.ClearSearchResult(isInitSearchConditions);
            // When conditions are reset, a fresh AuditLogSearchConditions replaces the old one in
            // both branches. Only when a searchable range exists are the period and the target
            // server list also filled in.
            if (isInitSearchConditions)
            {
                SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
                //検索可能範囲       
                MainOperationWindow targetMainOperationWindow = this.TargetMainOperationWindow;                
                    SearchableRangeInfo searchableRange = targetMainOperationWindow.GetSearchableRange();
                    if (searchableRange != null)
                    {
                        DateTime searchableStartDate = searchableRange.SearchableStartDate;
                        DateTime searchableEndDate = searchableRange.SearchableEndDate;
                        thisSearchPageModel.SearchConditions = new AuditLogSearchConditions();
                        // SetSearchPeriod reads the conditions back from the model, so it must run
                        // after the new conditions object has been assigned.
                        this.SetSearchPeriod(searchableStartDate, searchableEndDate);
                        this.AdjustTargetAgentServerInfoList();                        
                    }
                    else
                    {
                        thisSearchPageModel.SearchConditions = new AuditLogSearchConditions();
                    }
            }
            // Displayed audit logs are cleared whether or not the conditions were reset.
            this.ClearAllAuditLog();
            return;
        }

        /// <summary>
        /// 検索条件を設定する。
        /// </summary>
        /// <param name="searchConditionsOriginal">検索条件（ユーザー変更なし 参照専用)</param> 
        public void SetSearchConditions(AuditLogSearchConditions searchConditionsOriginal)
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            // Builds a new conditions object from the given one instead of storing the caller's
            // instance in the model, so later edits on screen go to the new object.
            thisSearchPageModel.SearchConditions = new AuditLogSearchConditions(searchConditionsOriginal);
            return;
        }

        /// <summary>
        /// 全期間指定
        /// </summary>
        public override void SpecifyAllPeriod()
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            // The two period flags are always set as a pair so that exactly one option is checked.
            // SpecifySpecifiedPeriod and the two sort-order methods below follow the same rule.
            thisSearchPageModel.IsCheckedAllPeriod = true;
            thisSearchPageModel.IsCheckedSpecifiedPeriod = false;
            return;
        }

        /// <summary>
        /// 指定期間指定
        /// </summary>
        public override void SpecifySpecifiedPeriod()
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            thisSearchPageModel.IsCheckedAllPeriod = false;
            thisSearchPageModel.IsCheckedSpecifiedPeriod = true;
            return;
        }

        /// <summary>
        /// 降順指定
        /// </summary>
        public override void SpecifyDeskOfDate()
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            thisSearchPageModel.IsCheckedDeskOfDate = true;
            thisSearchPageModel.IsCheckedAscOfDate = false;
            return;
        }

        /// <summary>
        /// 昇順指定
        /// </summary>
        public override void SpecifyAscOfDate()
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            thisSearchPageModel.IsCheckedDeskOfDate = false;
            thisSearchPageModel.IsCheckedAscOfDate = true;
            return;
        }

        /// <summary>
        /// 再度 監査ログ 検索
        /// </summary>
        public override void AutoSearchAuditLog()
        {
            // Reruns the full search, including validation, with whatever conditions are currently
            // on screen.
            this.SearchAuditLog();
            return;
        }


        /// <summary>
        /// 検索内容に 表示を更新する。
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択中のエージェントサーバー情報</param>
        protected override void UpdateWithSearchContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // The base update runs first, then the searchable range shown on the model is
            // refreshed.
            base.UpdateWithSearchContents(selectedAgentServerInfo);
            this.UpdateSearchableDate(selectedAgentServerInfo);
            return;
        }

        /// <summary>
        /// 検索可能日時を更新する。
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択中のエージェントサーバー情報</param>
        protected virtual void UpdateSearchableDate(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            SearchableRangeInfo searchableRange = this.TargetMainOperationWindow.GetSearchableRange();

            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;

            // A null range is passed to the model unchanged, which leaves the page with no
            // displayed range.
            if (searchableRange != null)
            {
                //日付を 0時0分0秒に丸める
                var start = new DateTime(searchableRange.SearchableStartDate.Year, searchableRange.SearchableStartDate.Month, searchableRange.SearchableStartDate.Day);
                var end = new DateTime(searchableRange.SearchableEndDate.Year, searchableRange.SearchableEndDate.Month, searchableRange.SearchableEndDate.Day);
                // The truncated values are written back into the range object that
                // GetSearchableRange returned. For example, an end of 23:59:59 on some day becomes
                // 00:00:00 of that same day.
                searchableRange.SearchableStartDate = start;
                searchableRange.SearchableEndDate = end;
            }
            thisSearchPageModel.SearchableRange = searchableRange;
            return;
        }

        /// <summary>
        /// 検索結果をクリアする。
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void ClearSearchResult(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Calls the parameterless ClearSearchResult. As in the other handlers of this
                // page, an exception is passed to ErrorManager, and a true verdict logs the user
                // out.
                this.ClearSearchResult();
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "検索結果 クリア中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// 期間設定
        /// </summary>
        /// <param name="startDate">開始 日時</param>
        /// <param name="endDate">終了 日時</param>
        protected void SetSearchPeriod(DateTime startDate, DateTime endDate)
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            AuditLogSearchConditions thisSearchConditions = thisSearchPageModel.SearchConditions;
            // The static helper returns the conditions to keep, and the model's SearchConditions
            // is reassigned with that result rather than edited here.
            thisSearchPageModel.SearchConditions = AuditLogSearchConditions.SetSearchPeriod(thisSearchConditions, startDate, endDate);
            return;
        }
        
        /// <summary>
        /// 全期間 チェック
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param> 
        protected void ChoseAllPeriod(object sender, RoutedEventArgs routedEvent)
        {
            // Choosing all periods disables all eight start and end date/time inputs and sets the
            // flag on the current conditions object. ChoseSpecifiedPeriod below reverses exactly
            // these settings.
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;

            //開始 日時 操作 不可
            thisSearchPageModel.IsEnabledStartDate = false;
            thisSearchPageModel.IsEnabledStartHour = false;
            thisSearchPageModel.IsEnabledStartMinute = false;
            thisSearchPageModel.IsEnabledStartSecond = false;

            //終了 日時 操作 不可
            thisSearchPageModel.IsEnabledEndDate = false;
            thisSearchPageModel.IsEnabledEndHour = false;
            thisSearchPageModel.IsEnabledEndMinute = false;
            thisSearchPageModel.IsEnabledEndSecond = false;

            //全期間 検索 指定
            thisSearchPageModel.SearchConditions.is_checked_all_period = true;
            return;
        }

        /// <summary>
        /// 指定期間 チェック
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>      
        protected void ChoseSpecifiedPeriod(object sender, RoutedEventArgs routedEvent)
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;

            //開始 日時 操作 可
            thisSearchPageModel.IsEnabledStartDate = true;
            thisSearchPageModel.IsEnabledStartHour = true;
            thisSearchPageModel.IsEnabledStartMinute = true;
            thisSearchPageModel.IsEnabledStartSecond = true;

            //終了 日時 操作 可
            thisSearchPageModel.IsEnabledEndDate = true;
            thisSearchPageModel.IsEnabledEndHour = true;
            thisSearchPageModel.IsEnabledEndMinute = true;
            thisSearchPageModel.IsEnabledEndSecond = true;

            //全期間 検索 指定取り消し
            thisSearchPageModel.SearchConditions.is_checked_all_period = false;
            return;
        }

        /// <summary>
        /// 降順表示 チェック
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param> 
        protected void ChoseDescDisp(object sender, RoutedEventArgs routedEvent)
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            // Only the flag on the current conditions object changes here; the model's radio flags
            // are set by SpecifyDeskOfDate and SpecifyAscOfDate.
            thisSearchPageModel.SearchConditions.is_desc_of_time_created = true;
            return;
        }

        /// <summary>
        /// 昇順表示 チェック
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param> 
        protected void ChoseAscDisp(object sender, RoutedEventArgs routedEvent)
        {
            SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
            thisSearchPageModel.SearchConditions.is_desc_of_time_created = false;
            return;
        }

        /// <summary>
        /// エージェントサーバー情報を選択する。
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void SelectAgentServerInfo(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The clicked element's DataContext must be a ManagedAgentServerInfo. Any other
                // sender or data context leaves the selection unchanged.
                FrameworkElement senderOfFrameworkElement = sender as FrameworkElement;
                if (senderOfFrameworkElement != null)
                {
                    ManagedAgentServerInfo selectedAgentServerInfo = senderOfFrameworkElement.DataContext as ManagedAgentServerInfo;
                    if (selectedAgentServerInfo != null)
                    {
                        SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
                        // Every listed server is cleared first so that only the clicked entry
                        // stays marked, and that entry then becomes the model's target.
                        foreach (ManagedAgentServerInfo agentServerInfo in thisSearchPageModel.AgentServerInfoList)
                        {
                            agentServerInfo.IsSelected = false;
                        }
                        selectedAgentServerInfo.IsSelected = true;
                        thisSearchPageModel.TargetAgentServerInfo = selectedAgentServerInfo;
                    }
                }
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "エージェントサービス 情報 選択中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// 対象エージェントサーバー選択画面 呼び出し
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void CallTargetAgentServerSelectWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                //整合化するため エージェントサーバー情報 に存在しない 対象エージェントサーバー情報 を 対象エージェントサーバー情報 から 削除する
                this.DeleteDifferenceTargetAgentServerInfoList();

                SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;

                //検索条件データから操作しないように 複製したものを渡す
                List<ManagedAgentServerInfo> copyAgentServerInfoList = this.CopyAgentServerInfoList(thisSearchPageModel.SearchConditions.AgentServerInfoList);

                //Parameters of subWindow
                TargetAgentServerSelectWindow subWindow = new TargetAgentServerSelectWindow(copyAgentServerInfoList);

                // The dialog works on a copy of the conditions' server list, so choices made in it
                // reach the conditions only through the lines after ShowSubWindow.
                WindowUtility.ShowSubWindow(Window.GetWindow(this), subWindow);

                //ユーザー選択通りに変更してしまうので検索条件データとその監査ログWindow(Server側への問い合わせ結果)は区別して管理する
                thisSearchPageModel.SearchConditions.AgentServerInfoList.Clear();
                // The conditions' list is emptied and refilled rather than replaced, so the
                // conditions keep the same list object. For example, three servers before and two
                // chosen in the dialog leave exactly those two.
                thisSearchPageModel.SearchConditions.AgentServerInfoList.AddRange(subWindow.AgentServerInfoList);

                //ユーザー選択の確定が処理前提の対話色が強い為 エージェントサーバー情報 の 表示内容で一致させる
                this.AdjustTargetAgentServerInfoList(subWindow.AgentServerInfoList);

                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "対象サーバー選択画面 呼び出し中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// 監査ログ CSVに保存
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void SaveAuditLogToCSV(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Builds the export from the snapshot of the last search, so the file uses the
                // same conditions as the shown result and not any edits made since.
                SearchConditions searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AuditLog, this.SearchConditionsOriginal, new AccessMonitoringSearchConditions());

                //サーバー名 + '_' + 年(4桁) + 月(2桁) + 日(2桁)時(2桁)分(2桁)秒(2桁)
                string outputFileFront = this.GetSelectedAgentServerNameAtSearchResult() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                // The file name starts with the server name selected in the result, then an
                // underscore and the local time as fourteen digits: year, month, day, hour, minute
                // and second.
                this.SaveAuditLogToCSV(searchConditions, outputFileFront);

                //定期実行再生成
                this.UpdateTimeLeftOfRegularRun();
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ CSVに保存中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// 監査ログ 検索 入力チェック
        /// </summary>
        /// <param name="searchConditions">検索条件</param>
        /// <param name="cautionMessage">注意メッセージ</param>
        /// <returns>true … 妥当 false … 不正</returns>
        protected override bool VerifySearchAuditLog(SearchConditions searchConditions, ref string cautionMessage)
        {
            // Every check runs even after one fails, and each failure appends its own message to
            // cautionMessage, so the user sees all problems at once. For example, no access-list
            // operation and no target server give false with two messages appended.
            bool isValidContents = true;

            //アクセスリスト 操作 全未チェック
            if (searchConditions.ALSearchConditions.access_list_read == false && searchConditions.ALSearchConditions.access_list_write == false && searchConditions.ALSearchConditions.access_list_delete == false
                && searchConditions.ALSearchConditions.access_list_other == false)
            {
                isValidContents = false;
                cautionMessage = cautionMessage + CautionMessages.MakeAboutAccessListNotAllChecked();
            }

            //成否 全未チェック
            if (searchConditions.ALSearchConditions.is_keywords_success == false && searchConditions.ALSearchConditions.is_keywords_failure == false)
            {
                isValidContents = false;
                cautionMessage = cautionMessage + CautionMessages.MakeAboutKeywordsNotAllChecked();
            }

            // 対象サーバー 全未チェック
            bool isTargetAgentServerChecked = false;
            // One server with IsSerachTarget set is enough; an empty list counts as nothing
            // checked.
            foreach (ManagedAgentServerInfo agentServerInfo in searchConditions.ALSearchConditions.AgentServerInfoList)
            {
                if (agentServerInfo.IsSerachTarget)
                {
                    isTargetAgentServerChecked = true;
                }
            }

            if (isTargetAgentServerChecked == false)
            {
                isValidContents = false;
                cautionMessage = cautionMessage + CautionMessages.MakeAboutTargetServerNotAllChecked();
            }

            return isValidContents;
        }

        /// <summary>
        /// 監査ログ 検索 全体処理
        /// </summary>
        /// <param name="numberOfSimultaneousSearches">同時検索数</param>
        /// <param name="numberOfTargetAgentServer">対象エージェントサーバー総数</param>
        /// <param name="cancellationToken">取り消しトークン</param>
        protected void AllSearchAuditLog(int numberOfSimultaneousSearches, int numberOfTargetAgentServer, CancellationToken cancellationToken)
        {
            // A pass that starts after cancellation returns at once and skips the completion check
            // as well.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Starts searches while fewer IDs are in flight than the concurrency limit, and stops
            // as soon as the display dictionary holds an entry for every target server.
            while (this.SearchingAgentServerIDList.Count < numberOfSimultaneousSearches)
            {
                if (this.AsyncAuditLogDispDictionary.Count >= numberOfTargetAgentServer)
                {
                    break;
                }

                SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;
                // Each scan looks for servers that have no entry in the display dictionary yet. A
                // connected one is started and ends the scan, while servers that are not connected
                // are settled inside the same scan without ending it.
                foreach (var selectedAgentServerInfo in thisSearchPageModel.AgentServerInfoList)
                {
                    if (this.AsyncAuditLogDispDictionary.ContainsKey(selectedAgentServerInfo.AdjustServerID).Equals(false))
                    {
                        try
                        {
                            if (selectedAgentServerInfo.ServerStatus.Equals(ManagedAgentServerStatus.Connected))
                            {
                                //検索条件 表示 取得 (Server側への問い合わせ用)
                                SearchConditions searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AuditLog, this.SearchConditionsOriginal, new AccessMonitoringSearchConditions());
                                // The ID is added before the search starts, so it counts against
                                // the limit at once.
                                this.SearchingAgentServerIDList.Add(selectedAgentServerInfo.AdjustServerID);
                                this.SearchAuditLog(searchConditions, selectedAgentServerInfo);
                                break;
                            }
                            else
                            {
                // A server that is not connected still joins the in-flight list and gets null
                // entries in both dictionaries, so the completion check below retires it without
                // any search. Removing before adding leaves exactly one entry per ID.
                this.SearchingAgentServerIDList.Add(selectedAgentServerInfo.AdjustServerID);
                                this.AsyncAuditLogDispDictionary.Remove(selectedAgentServerInfo.AdjustServerID);
                                this.AsyncAuditLogDispDictionary.Add(selectedAgentServerInfo.AdjustServerID, null);
                                this.AsyncAuditLogTotalNumberDispDictionary.Remove(selectedAgentServerInfo.AdjustServerID);
                                this.AsyncAuditLogTotalNumberDispDictionary.Add(selectedAgentServerInfo.AdjustServerID, null);

                                // ConnectionStartTimeOver is reported as a disconnection, and the
                                // three failure states as an error. Any other status gets the null
                                // entries but no message or status change.
                                switch (selectedAgentServerInfo.ServerStatus)
                                {
                                    case ManagedAgentServerStatus.ConnectionStartTimeOver:
                                        {
                                            selectedAgentServerInfo.SearchErrorMessage = ErrorManager.MakeAboutNotPossibleToSearchBecauseNotLoginAgentServerError();
                                            this.AdjustTargetAgentServerInfo(selectedAgentServerInfo, AuditLogSearch.ResultSearchStatus.Disconnection);
                                            this.AdjustSearchButton(selectedAgentServerInfo, true);
                                            break;
                                        }
                                    case ManagedAgentServerStatus.ConnectionFailed:
                                    case ManagedAgentServerStatus.ConnectionClosed:
                                    case ManagedAgentServerStatus.UnknownError:
                                        {
                                            selectedAgentServerInfo.SearchErrorMessage = ErrorManager.MakeAboutNotAbleToConnectAgentServerDuringSearchError();
                                            this.AdjustTargetAgentServerInfo(selectedAgentServerInfo, AuditLogSearch.ResultSearchStatus.Error);
                                            this.AdjustSearchButton(selectedAgentServerInfo, true);
                                            break;
                                        }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // An exception while handling a server settles it like a disconnected
                            // one: its ID appears in the in-flight list at most once, and both of
                            // its entries are null, so the completion check retires it.
                            if (this.SearchingAgentServerIDList.Contains(selectedAgentServerInfo.AdjustServerID).Equals(false))
                            {
                                this.SearchingAgentServerIDList.Add(selectedAgentServerInfo.AdjustServerID);
                            }
                            this.AsyncAuditLogDispDictionary.Remove(selectedAgentServerInfo.AdjustServerID);
                            this.AsyncAuditLogDispDictionary.Add(selectedAgentServerInfo.AdjustServerID, null);
                            this.AsyncAuditLogTotalNumberDispDictionary.Remove(selectedAgentServerInfo.AdjustServerID);
                            this.AsyncAuditLogTotalNumberDispDictionary.Add(selectedAgentServerInfo.AdjustServerID, null);
                            //サーバー接続中例外 出現         
                            if (ErrorManager.JudgeSearchAuditLogError("全監査ログ 検索中", exception, this, selectedAgentServerInfo))
                            {
                                //ログイン画面へ遷移
                                this.TargetMainOperationWindow.Logout();
                            }
                        } 
                    }
                }
            }

            // An in-flight ID is complete only when both dictionaries hold an entry for it and
            // each entry is either null or reports IsSearchCompleted. For example, if A has two
            // null entries and B has a display entry still searching, only A is removed and the
            // counter drops by one.
            List<string> completedAgentServerIDList = new List<string>();
            foreach (string serchingAgentServerID in this.SearchingAgentServerIDList)
            {
                bool isCompleted = true;
                if (this.AsyncAuditLogDispDictionary.ContainsKey(serchingAgentServerID))
                {
                    AuditLogDisp auditLogDisp = this.AsyncAuditLogDispDictionary[serchingAgentServerID];
                    if (auditLogDisp != null)
                    {
                      if (auditLogDisp.IsSearchCompleted().Equals(false))
                         {
                            isCompleted = false;
                       }
                    }
                }
                else
                {
                    isCompleted = false;
                }
                if (this.AsyncAuditLogTotalNumberDispDictionary.ContainsKey(serchingAgentServerID))
                {
                    AuditLogTotalNumberDisp auditLogTotalNumberDisp = this.AsyncAuditLogTotalNumberDispDictionary[serchingAgentServerID];
                    if (auditLogTotalNumberDisp != null)
                    {
                        if (auditLogTotalNumberDisp.IsSearchCompleted().Equals(false))
                        {
                            isCompleted = false;
                        }
                    }
                }
                else
                {
                    isCompleted = false;
                }

                if (isCompleted)
                {
                    completedAgentServerIDList.Add(serchingAgentServerID);
                }
            }

            // Removal waits until the scan is over because a List cannot be changed while foreach
            // walks it. Each retired ID lowers the remaining counter by one, using Interlocked
            // because the background loop reads that counter from another thread.
            foreach (string completedServerID in completedAgentServerIDList)
            {
                this.SearchingAgentServerIDList.Remove(completedServerID);
                Interlocked.Decrement(ref this.NumberOfRemainingTargetAgentServer);
            }
        }

        /// <summary>
        /// 監査ログ 全 検索 全体処理
        /// </summary>
        /// <param name="mainOperationWindow">メイン操作ウィンドウ</param>
        /// <param name="cancellationToken">取り消しトークン</param>
        protected void AllSearchAuditLog(MainOperationWindow mainOperationWindow, CancellationToken cancellationToken)
        {
            //同時検索数
            int numberOfSimultaneousSearches = mainOperationWindow.NumberOfSimultaneousSearches;

            //繰り返し時間（検索の負荷を軽減するための調整用）
            int repetitionWaitTimeOfSimultaneousSearches = mainOperationWindow.RepetitionWaitTimeOfSimultaneousSearches;

            //対象エージェントサーバー総数
            int numberOfTargetAgentServer = this.NumberOfRemainingTargetAgentServer;
 
            // Runs on the background task. It reads the counter that SearchAuditLog set while
            // UI-thread passes decrement it, and the loop ends once the counter reaches zero.
            while (this.NumberOfRemainingTargetAgentServer > 0)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    // Cancellation leaves this method by throwing OperationCanceledException,
                    // which RunOfAllSearchAuditLog catches and passes to ErrorManager.
                    cancellationToken.ThrowIfCancellationRequested();
                }

            // The pass is posted to the page's Dispatcher, so it runs on the UI thread together
            // with the handlers that use the same lists. Its exceptions go to ErrorManager without
            // a logout.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    this.AllSearchAuditLog(numberOfSimultaneousSearches, numberOfTargetAgentServer, cancellationToken);
                }
                catch (Exception exception)
                {
                    ErrorManager.JudgeMainOperationWindowError(true, "全監査ログ 検索中", exception);
                }
            }));

            // BeginInvoke returns without waiting, so this sleep alone sets the spacing between
            // posted passes, in milliseconds.
            Thread.Sleep(repetitionWaitTimeOfSimultaneousSearches);
            }
        }

        /// <summary>
        /// 監査ログ 全 検索 全体処理
        /// </summary>
        /// <param name="mainOperationWindow">メイン操作ウィンドウ</param>
        /// <param name="cancellationToken">取り消しトークン</param>
        protected void RunOfAllSearchAuditLog(object mainOperationWindow, CancellationToken cancellationToken)
        {
            try
            {
                // The cast relies on the argument being the MainOperationWindow that
                // SearchAuditLog gave to AsyncTaskProcessor.
                this.AllSearchAuditLog((MainOperationWindow)mainOperationWindow, cancellationToken);
                return;
            }
            catch (Exception exception)
            {
                ErrorManager.JudgeMainOperationWindowAsyncError("全監査ログ 検索中", exception);
                return;
            }
        }

        /// <summary>
        /// 監査ログ 全 検索 取り消し 処理
        /// </summary>
        /// <param name="thisAsyncTaskProcessor">非同期 タスク処理者</param>
        protected void CancelOfAllSearchAuditLog(AsyncTaskProcessor thisAsyncTaskProcessor)
        {
            try
            {
                // Only the processor of the current run triggers the cleanup; a callback from a
                // processor that has since been replaced does nothing.
                if (thisAsyncTaskProcessor == AsyncAllSearchAuditLog)
                {
                    this.CancelOfAllSearchAuditLogWithWithoutConfirmation();

                    SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;

                    //未検索のエージェントサーバーを 取り消し済みにする
                    foreach (ManagedAgentServerInfo agentServerInfo in thisSearchPageModel.AgentServerInfoList)
                    {
                        // Servers that never got a display entry are marked cancelled and given
                        // null entries in both dictionaries, which the completion check in
                        // AllSearchAuditLog counts as done. Servers already started keep their
                        // entries.
                        if (this.AsyncAuditLogDispDictionary.ContainsKey(agentServerInfo.AdjustServerID).Equals(false))
                        {
                            this.SearchingAgentServerIDList.Add(agentServerInfo.AdjustServerID);
                            this.AsyncAuditLogDispDictionary.Remove(agentServerInfo.AdjustServerID);
                            this.AsyncAuditLogDispDictionary.Add(agentServerInfo.AdjustServerID, null);
                            this.AsyncAuditLogTotalNumberDispDictionary.Remove(agentServerInfo.AdjustServerID);
                            this.AsyncAuditLogTotalNumberDispDictionary.Add(agentServerInfo.AdjustServerID, null);

                            this.AdjustTargetAgentServerInfo(agentServerInfo, AuditLogSearch.ResultSearchStatus.Cancel);
                            this.AdjustSearchButton(agentServerInfo, true);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "全監査ログ 検索 取り消し 処理中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
            }
            return;
        }

        /// <summary>
        /// 監査ログ 全 検索 例外 処理
        /// </summary>
        /// <param name="problematicTask">問題のあったタスク</param>
        /// <param name="cancellationToken">取り消しトークン</param>
        protected void FaultOfAllSearchAuditLog(Task problematicTask, CancellationToken cancellationToken)
        {
            try
            {
                // The faulted task goes to ErrorManager, and a true verdict logs the user out. An
                // exception raised while judging is handled by the catch below in the same way.
                if (ErrorManager.JudgeMainOperationWindowAsyncError(true, problematicTask, ""))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 検索 例外 処理中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
            }
            return;
        }

        /// <summary>
        /// 監査ログ検索
        /// </summary>
        protected void SearchAuditLog()
        {
            //監査ログ検索           
            SearchConditions searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AuditLog, this.GetCurrentAuditLogSearchConditions(), new AccessMonitoringSearchConditions());      

            // When validation fails, no search state changes, but the regular-run timer is still
            // reset at the end.
            if (this.VerifySearchAuditLog(searchConditions))
            {
                SearchPageModel thisSearchPageModel = (SearchPageModel)DataContext;

                // A second call to GetCurrentAuditLogSearchConditions produces the snapshot that
                // this run's per-server queries and the CSV export use.
                this.SearchConditionsOriginal = this.GetCurrentAuditLogSearchConditions();

                // The previous run is cancelled before the shared lists and dictionaries are
                // cleared, so the new run starts from empty state.
                if (AsyncAllSearchAuditLog != null)
                {
                    this.AsyncAllSearchAuditLog.CancelWithWithoutConfirmation();
                }

                this.CancelOfAllSearchAuditLogWithWithoutConfirmation();

                this.SearchingAgentServerIDList.Clear();
                this.AsyncAuditLogDispDictionary.Clear();
                this.AsyncAuditLogTotalNumberDispDictionary.Clear();
                thisSearchPageModel.IsAllOfSearchCompleted = false;

                //検索完了サーバー数
                thisSearchPageModel.SearchCompletedServerNumber = 0;

                //検索対象のエージェントサーバー情報を 最新のエージェントサーバー情報から作成する
                List<ManagedAgentServerInfo> latestAgentServerInfoList = this.TargetMainOperationWindow.GetAgentServerInfoList();
                thisSearchPageModel.AgentServerInfoList.Clear();
                // The target list is rebuilt from condition entries marked IsSerachTarget that
                // still appear in the latest server list. They are matched by ServerID and added
                // as new ManagedAgentServerInfo objects, so three checked servers with one no
                // longer listed give two targets.
                foreach (ManagedAgentServerInfo conditionAgentServerInfo in thisSearchPageModel.SearchConditions.AgentServerInfoList)
                {
                    if (conditionAgentServerInfo.IsSerachTarget)
                    {
                        foreach (ManagedAgentServerInfo latestAgentServerInfo in latestAgentServerInfoList)
                        {
                            if (conditionAgentServerInfo.ServerID == latestAgentServerInfo.ServerID)
                            {
                                thisSearchPageModel.AgentServerInfoList.Add(new ManagedAgentServerInfo(latestAgentServerInfo));
                                break;
                            }
                        }
                    }
                }

                //残り対象エージェントサーバー台数
                Interlocked.Exchange(ref this.NumberOfRemainingTargetAgentServer, thisSearchPageModel.AgentServerInfoList.Count);
                // The remaining counter and the subject count both start at the number of targets.
                // An empty list gives zero, so the background loop ends at once.
                thisSearchPageModel.SearchSubjectServerNumber = thisSearchPageModel.AgentServerInfoList.Count;
                // All targets are deselected first, then the first one whose IsSerachTarget is
                // set, if any, becomes the selected target.
                foreach (ManagedAgentServerInfo agentServerInfo in thisSearchPageModel.AgentServerInfoList)
                {
                    agentServerInfo.IsSelected = false;
                }
                foreach (ManagedAgentServerInfo agentServerInfo in thisSearchPageModel.AgentServerInfoList)
                {
                    if (agentServerInfo.IsSerachTarget)
                    {
                        agentServerInfo.IsSelected = true;
                        thisSearchPageModel.TargetAgentServerInfo = agentServerInfo;
                        break;
                    }
                }

                MainOperationWindow targetMainOperationWindow = this.TargetMainOperationWindow;
                // A new processor is created for every run, with RunOfAllSearchAuditLog as the
                // work, the window as its argument, and the cancel and fault handlers above as
                // callbacks.
                this.AsyncAllSearchAuditLog = new AsyncTaskProcessor(this.RunOfAllSearchAuditLog, targetMainOperationWindow, null, this.CancelOfAllSearchAuditLog, this.FaultOfAllSearchAuditLog, AsyncTaskProcessor.ProcessMethod.Normal, true);
                this.AsyncAllSearchAuditLog.Execution();
                this.SetIsDisplayedSearchResult(true);
            }
            
            //定期実行再生成
            this.UpdateTimeLeftOfRegularRun();
            return;
        }

        /// <summary>
        /// 監査ログ検索
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void SearchAuditLog(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                this.SearchAuditLog();
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 検索中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// 監査ログ 全 検索 取り消し
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void CancelOfAllSearchAuditLog(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                this.AsyncAllSearchAuditLog.Cancel();
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "全監査ログ 検索 キャンセル中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// ログ詳細情報 画面 呼び出しメニュー の 表示 判定
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="contextMenuEvent">コンテキストメニューイベント</param>
        protected void JudgeCallLogDetailWindow(object sender, ContextMenuEventArgs contextMenuEvent)
        {
            try
            {
                FrameworkElement senderOfFrameworkElement = sender as FrameworkElement;
                if (senderOfFrameworkElement != null)
                {
                    AuditLog selectedAuditLog = senderOfFrameworkElement.DataContext as AuditLog;
                    if (selectedAuditLog != null)
                    {
                        // Setting Handled for a summary row keeps its context menu from opening,
                        // so the detail window cannot be requested for that row.
                        if (selectedAuditLog.IsSummaryLog)
                        {
                            contextMenuEvent.Handled = true;
                        }
                    }
                }
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "ログ詳細情報 画面 呼び出せるか 判定中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }

        /// <summary>
        /// ログ詳細情報 画面 呼び出し
        /// </summary>
        /// <param name="sender">通知元オブジェクト</param>
        /// <param name="routedEvent">ルーティングイベント</param>
        protected void CallLogDetailWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                FrameworkElement senderOfFrameworkElement = sender as FrameworkElement;
                if (senderOfFrameworkElement != null)
                {
                    AuditLog selectedAuditLog = senderOfFrameworkElement.DataContext as AuditLog;
                    if (selectedAuditLog != null)
                    {
                        // Summary rows are skipped here too, matching the context menu check
                        // above.
                        if (selectedAuditLog.IsSummaryLog.Equals(false))
                        {
                            LogDetailWindow logDetailWindow = new LogDetailWindow(selectedAuditLog);
                            WindowUtility.ShowSubWindow(Window.GetWindow(this), logDetailWindow);
                        }
                    }
                }
                return;
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "ログ詳細情報 画面 呼び出し中", exception))
                {
                    //ログイン画面へ遷移
                    this.TargetMainOperationWindow.Logout();
                }
                return;
            }
        }
    }
}
