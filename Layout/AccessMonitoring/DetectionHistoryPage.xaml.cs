/*
 * Runs the access-monitoring detection-history search page. It keeps the page model's list of
 * managed agent servers in step with the main window's list, loads the selected server's
 * monitoring rules with a leading display-all entry, and runs audit-log searches over a chosen
 * time span and rule. Other code asks for a 4-hour, 24-hour, 7-day or all-period search through
 * the SetSearchContents* methods, which only set a pending flag on the matching server's
 * conditions. The asynchronous refresh later reads that flag and runs the matching
 * SearchDetectionHistoryAt* method, which clears it. The page model is reached by casting
 * DataContext to SearchPageModel, and its TargetAgentServerInfo holds the conditions that most
 * methods read and write.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Layout.AgentClient;
using Layout.Audit;
using Layout.Operation;

namespace Layout.AccessMonitoring
{
    /// <summary>
    /// DetectionHistoryPage.xaml の相互作用ロジック
    /// </summary>
    public partial class DetectionHistoryPage : SearchPage
    {
        /// <summary>
        /// 検知履歴ページ クラスのコンストラクタです。
        /// </summary>
        /// <param name="targetMainOperationWindow">対象メイン操作ウィンドウ</param>
        public DetectionHistoryPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            // The XAML components are loaded before the model is touched. The server-list sync
            // then works on DataContext, and InitSearchButton runs last.
            InitializeComponent();

            InitDetectionHistoryPage();
            InitSearchButton();
        }

        public override int GetSearchTotalResultMax()
        {
            // Caps the total results at 1000 minus one page. With 100 per page from
            // GetPageContentsMax this gives 900, and the same value is passed to the page built in
            // MakeAuditLogSearchRelatedPage.
            int SEARCH_TOTAL_RESULT_MAX = 1000 - GetPageContentsMax(); // 合計表示最大数1000 - 1ページ 表示最大数

            return SEARCH_TOTAL_RESULT_MAX;
        }

        /// <summary>
        /// Records a pending 4-hour search for the server selected in the main window. The model
        /// entry with the same ServerID gets the 4H flag set, the other three period flags cleared
        /// so that at most one is pending, and the rule to search. Nothing is searched here;
        /// UpdateWithDetectionsHistoryContentsAsync acts on the flag. If no entry has that
        /// ServerID, nothing changes.
        /// </summary>
        public void SetSearchContents4H(string ruleID)
        {
            string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
            SearchPageModel SearchPageModel = (SearchPageModel)this.DataContext;
            foreach(ManagedAgentServerInfo agentServerInfo in SearchPageModel.AgentServerInfoList)
            {
                // Only the first entry whose ServerID matches is changed; the break ends the scan.
                if(agentServerInfo.ServerID == targetServerID)
                {
                    agentServerInfo.AMSearchConditions.IsSearcheContents4H = true;
                    agentServerInfo.AMSearchConditions.IsSearcheContents24H = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContents7D = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContentsAllPeriod = false;
                    agentServerInfo.AMSearchConditions.rule_id = ruleID;
                    break;
                }
            }
        }

        /// <summary>
        /// Same as SetSearchContents4H, but leaves only the 24-hour flag pending.
        /// </summary>
        public void SetSearchContents24H(string ruleID)
        {
            string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
            SearchPageModel SearchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo agentServerInfo in SearchPageModel.AgentServerInfoList)
            {
                if (agentServerInfo.ServerID == targetServerID)
                {
                    agentServerInfo.AMSearchConditions.IsSearcheContents4H = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContents24H = true;
                    agentServerInfo.AMSearchConditions.IsSearcheContents7D = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContentsAllPeriod = false;
                    agentServerInfo.AMSearchConditions.rule_id = ruleID;
                    break;
                }
            }
        }

        /// <summary>
        /// Same as SetSearchContents4H, but leaves only the 7-day flag pending.
        /// </summary>
        public void SetSearchContents7D(string ruleID)
        {
            string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
            SearchPageModel SearchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo agentServerInfo in SearchPageModel.AgentServerInfoList)
            {
                if (agentServerInfo.ServerID == targetServerID)
                {
                    agentServerInfo.AMSearchConditions.IsSearcheContents4H = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContents24H = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContents7D = true;
                    agentServerInfo.AMSearchConditions.IsSearcheContentsAllPeriod = false;
                    agentServerInfo.AMSearchConditions.rule_id = ruleID;
                    break;
                }
            }
        }

        /// <summary>
        /// Same as SetSearchContents4H, but leaves only the all-period flag pending.
        /// </summary>
        public void SetSearchContentsAllPeriod(string ruleID)
        {
            string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
            SearchPageModel SearchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo agentServerInfo in SearchPageModel.AgentServerInfoList)
            {
                if (agentServerInfo.ServerID == targetServerID)
                {
                    agentServerInfo.AMSearchConditions.IsSearcheContents4H = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContents24H = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContents7D = false;
                    agentServerInfo.AMSearchConditions.IsSearcheContentsAllPeriod = true;
                    agentServerInfo.AMSearchConditions.rule_id = ruleID;
                    break;
                }
            }
        }

        /// <summary>
        /// Synchronous refresh in a fixed order: the base class, then the shared access-monitoring
        /// content, then this page's server and rule lists. Unlike the asynchronous path, it does
        /// not run any pending period search.
        /// </summary>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            base.UpdateContents(selectedAgentServerInfo);

            TargetMainOperationWindow.AccessMonitoringContents.UpdateContentsFromTabContent(selectedAgentServerInfo);

            UpdateWithDetectionsHistoryContents(selectedAgentServerInfo);
        }

        /// <summary>
        /// Same order as UpdateContents, with the cancellation token passed to each step. Pending
        /// period searches are run only from this path.
        /// </summary>
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, System.Threading.CancellationToken cancellationToken)
        {
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);

            TargetMainOperationWindow.AccessMonitoringContents.UpdateContentsFromTabContentAsync(selectedAgentServerInfo, cancellationToken);

            UpdateWithDetectionsHistoryContentsAsync(selectedAgentServerInfo, cancellationToken);
        }

        protected override AuditLogViewer MakeAuditLogCSVOutputter()
        {
            // 検知履歴 監査ログCSV出力者* クラスのインスタンスを生成して返します。
            return new Layout.Operation.ShareFileAuditLogCSVOutputterOfDetectionHistory(); // 検知履歴 共有フォルダ ファイル 監査ログCSV出力者 クラスのインスタンスを生成します。
        }

        /// <summary>
        /// Both limits come from this class's overrides, so changing GetPageContentsMax also moves
        /// the total cap given here.
        /// </summary>
        protected override AuditLogSearchRelatedPage MakeAuditLogSearchRelatedPage(ManagedAgentServerInfo targetAgentServerInfo)
        {
            // 監査ログ 通常 検索関連ページ クラスのインスタンスを生成して返します。
            return new AuditLogSearchRelatedNormalPage(TargetMainOperationWindow, this, GetPageContentsMax(), GetSearchTotalResultMax(), targetAgentServerInfo);
        }

        protected override string GetSearchID()
        {
            string SEARCH_ID = "DetectionHistory"; // 検知履歴ページ 検索ID

            return SEARCH_ID;
        }

        protected override int GetPageContentsMax()
        {
            const int PAGE_CONTENTS_MAX = 100; // 1ページ 表示最大数

            return PAGE_CONTENTS_MAX;
        }

        protected override bool IsGetLatestResultOnly()
        {
            const bool GET_LATEST_RESULT_ONLY = false; // 最新の検索結果のみ取得するか

            return GET_LATEST_RESULT_ONLY;
        }

        protected override bool IsConfirmMessageDisplay()
        {
            const bool CONFIRM_MESSAGE_DISPLAY = true; // 確認メッセージ表示するか

            return CONFIRM_MESSAGE_DISPLAY;
        }

        protected override AuditLogGetter GetAuditLogGetter()
        {
            return new AccessMonitoringDetectGetter(); // アクセス監視 検知 監査ログ取得者 クラスのインスタンスを生成します。
        }

        /// <summary>
        /// A fresh common audit-log condition set and the current access-monitoring conditions are
        /// checked by VerifySearchAuditLog first. Only when they pass does the base search run,
        /// with the caller's kind and server.
        /// </summary>
        protected override void SearchAuditLog(SearchConditions.SearchConditionsKind searchCondtionsKind, Layout.AgentClient.ManagedAgentServerInfo targetAgentServerInfo)
        {
            AuditLogSearchConditions auditLogCommonSearchConditions = new AuditLogSearchConditions(); // 監査ログ 共通 検索条件 クラスのインスタンスを生成します。
            AccessMonitoringSearchConditions accessMonitoringCommonSearchConditions = GetCurrentAccessMonitoringSearchConditions(); // 現在の アクセス監視 共通 検索条件 取得
            SearchConditions searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AccessMonitoring, auditLogCommonSearchConditions, accessMonitoringCommonSearchConditions); // 検索条件 クラスのインスタンスを生成します。
            if (VerifySearchAuditLog(searchConditions))
            {
                base.SearchAuditLog(searchCondtionsKind, targetAgentServerInfo);

                targetAgentServerInfo.CurrentResultAreaVisibility = Visibility.Visible; // 注: ページ処理エラー発生時に見えなくなるので、必ず見えるようにします。
                // The paging buttons are forced visible together with the result area after every
                // search that passes verification.
                targetAgentServerInfo.PrevButtonVisibility = Visibility.Visible;
                targetAgentServerInfo.NextButtonVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Setup run from the constructor: it reconciles the page model's server list with the main
        /// window's list so that the entries exist before any conditions are set on them.
        /// </summary>
        private void InitDetectionHistoryPage()
        {
            List<ManagedAgentServerInfo> agentServerInfoList = TargetMainOperationWindow.GetAgentServerInfoList(); // 操作者の管理対象エージェントサーバー情報 リスト取得
            SetAgentServerInfoList(agentServerInfoList);
        }

        /// <summary>
        /// Resets a server's page to its first state. The target server's conditions get a one-day
        /// window ending now with the all-period box checked, and the passed server's result area,
        /// no-result message, CSV button and paging buttons are hidden or disabled. Setting
        /// IsDispOfDetectionHistoryPage at the end makes a later asynchronous refresh skip this
        /// reset unless the flag is cleared again.
        /// </summary>
        private void InitDetectionHistoryPage(ManagedAgentServerInfo agentServerInfo)
        {
            const int SEARCH_PERIOD_TARGET_DAYS = 1; // 検索する期間 対象日数: 1日

            // アクセス監視 共通 検索条件 初期化
            DateTime nowDate = DateTime.Now; // 現在日時
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            // The conditions are taken from the model's TargetAgentServerInfo, while the
            // visibility settings below go to the agentServerInfo argument.
            AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;
            // Example: called at 10:00, the window runs from 10:00 the previous day to 10:00 now.
            // The window is stored even though the all-period box is set to checked.
            accessMonitoringSearchConditions.time_created_start_value = nowDate.AddDays(-SEARCH_PERIOD_TARGET_DAYS);
            accessMonitoringSearchConditions.time_created_end_value = nowDate;
            accessMonitoringSearchConditions.IsCheckedAllPeriod = true;

            // 検知履歴ページ 初期化
            agentServerInfo.CurrentResultAreaVisibility = Visibility.Collapsed;
            agentServerInfo.SearchResultNotExistMessageVisibility = Visibility.Collapsed;
            agentServerInfo.IsEnabledCSVButton = false;
            agentServerInfo.PrevButtonVisibility = Visibility.Collapsed;
            agentServerInfo.NextButtonVisibility = Visibility.Collapsed;
            agentServerInfo.IsEnabledDetectionHistorySearchConditions = true;
            agentServerInfo.IsDispOfDetectionHistoryPage = true;
        }

        /// <summary>
        /// Searches the last four hours for the given rule on the target server and unchecks the
        /// all-period box. For example, at 13:30 the span is 09:30 to 13:30.
        /// </summary>
        private void SearchDetectionHistoryAt4H(string ruleID)
        {
            // アクセス監視 共通 検索条件 初期化
            DateTime nowDate = DateTime.Now; // 現在日時
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;
            accessMonitoringSearchConditions.rule_id = ruleID;
            accessMonitoringSearchConditions.time_created_start_value = nowDate.AddHours(-4d);
            accessMonitoringSearchConditions.time_created_end_value = nowDate;
            accessMonitoringSearchConditions.IsCheckedAllPeriod = false;

            // The pending flag is cleared before searching, so the request runs once. A later
            // asynchronous refresh repeats it only if SetSearchContents4H is called again, and a
            // search that throws does not leave the flag set.
            accessMonitoringSearchConditions.IsSearcheContents4H = false;
            SearchAuditLog(SearchConditions.SearchConditionsKind.AccessMonitoring, searchPageModel.TargetAgentServerInfo);
            UpdateTimeLeftOfRegularRun(); // 一定時間経ったら実行 残り時間更新を行います。
        }

        /// <summary>
        /// Same as the 4-hour search, but the span starts one day before now; at 13:30 it covers
        /// 13:30 of the previous day to 13:30.
        /// </summary>
        private void SearchDetectionHistoryAt24H(string ruleID)
        {
            // アクセス監視 共通 検索条件 初期化
            DateTime nowDate = DateTime.Now; // 現在日時
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;
            accessMonitoringSearchConditions.rule_id = ruleID;
            accessMonitoringSearchConditions.time_created_start_value = nowDate.AddDays(-1d);
            accessMonitoringSearchConditions.time_created_end_value = nowDate;
            accessMonitoringSearchConditions.IsCheckedAllPeriod = false;

            // Cleared before the search so that the 24-hour request runs only once.
            accessMonitoringSearchConditions.IsSearcheContents24H = false;
            SearchAuditLog(SearchConditions.SearchConditionsKind.AccessMonitoring, searchPageModel.TargetAgentServerInfo);
            UpdateTimeLeftOfRegularRun(); // 一定時間経ったら実行 残り時間更新を行います。
        }

        /// <summary>
        /// Same as the 4-hour search, but the span starts seven days before now.
        /// </summary>
        private void SearchDetectionHistoryAt7D(string ruleID)
        {
            // アクセス監視 共通 検索条件 初期化
            DateTime nowDate = DateTime.Now; // 現在日時
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;
            accessMonitoringSearchConditions.rule_id = ruleID;
            accessMonitoringSearchConditions.time_created_start_value = nowDate.AddDays(-7d);
            accessMonitoringSearchConditions.time_created_end_value = nowDate;
            accessMonitoringSearchConditions.IsCheckedAllPeriod = false;

            // Cleared before the search so that the 7-day request runs only once.
            accessMonitoringSearchConditions.IsSearcheContents7D = false;
            SearchAuditLog(SearchConditions.SearchConditionsKind.AccessMonitoring, searchPageModel.TargetAgentServerInfo);
            UpdateTimeLeftOfRegularRun(); // 一定時間経ったら実行 残り時間更新を行います。
        }

        /// <summary>
        /// All-period search: the start and end times are left as they are, and only the rule and
        /// the all-period box are set.
        /// </summary>
        private void SearchDetectionHistoryAtAllPeriod(string ruleID)
        {
            // アクセス監視 共通 検索条件 初期化
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;
            accessMonitoringSearchConditions.rule_id = ruleID;
            accessMonitoringSearchConditions.IsCheckedAllPeriod = true;

            // Cleared before the search so that the all-period request runs only once.
            accessMonitoringSearchConditions.IsSearcheContentsAllPeriod = false;
            SearchAuditLog(SearchConditions.SearchConditionsKind.AccessMonitoring, searchPageModel.TargetAgentServerInfo);
            UpdateTimeLeftOfRegularRun(); // 一定時間経ったら実行 残り時間更新を行います。
        }

        /// <summary>
        /// Reconciles the model's server list with the given list by ServerID in four passes. It
        /// drops model entries whose ID is absent, adds a new ManagedAgentServerInfo built from
        /// each given entry whose ID is missing, clears every selection, and then selects the first
        /// model entry whose counterpart is selected. Entries present in both lists are kept, so
        /// their conditions, rule list and flags survive a refresh. Example: model {A, B} and given
        /// {B, C selected} give model {B, C} with only C selected.
        /// </summary>
        private void SetAgentServerInfoList(List<ManagedAgentServerInfo> agentServerInfoList)
        {
            // 検索対象 管理対象エージェントサーバー情報の選択状態,情報(名前)だけ更新し
            // 管理対象エージェントサーバー情報のリスト 表示 更新

            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            // Removals are gathered first because removing from AgentServerInfoList while a
            // foreach walks it would invalidate the enumeration.
            List<ManagedAgentServerInfo> deleteServerList = new List<ManagedAgentServerInfo>();
            foreach (ManagedAgentServerInfo searchPageAgentServerInfo in searchPageModel.AgentServerInfoList)
            {
                bool isInAct = false;
                foreach (ManagedAgentServerInfo actAgentServerInfo in agentServerInfoList)
                {
                    // エージェントサーバーIDが存在しているか判定
                    if (searchPageAgentServerInfo.ServerID == actAgentServerInfo.ServerID)
                    {
                        isInAct = true;
                        break;
                    }
                }
                if (!isInAct)
                {
                    // 既存のエージェントサーバー情報を削除対象として登録
                    deleteServerList.Add(searchPageAgentServerInfo);
                }
            }

            foreach (ManagedAgentServerInfo agentServerInfo in deleteServerList)
            {
                // 接続数が減ったServerを削除する
                searchPageModel.AgentServerInfoList.Remove(agentServerInfo);
            }

            foreach (ManagedAgentServerInfo actAgentServerInfo in agentServerInfoList)
            {
                bool isCreate = false;
                foreach (ManagedAgentServerInfo searchPageAgentServerInfo in searchPageModel.AgentServerInfoList)
                {
                    // エージェントサーバーIDが存在しているか判定
                    if (actAgentServerInfo.ServerID == searchPageAgentServerInfo.ServerID)
                    {
                        isCreate = true;
                        break;
                    }
                }
                if (!isCreate)
                {
                    // 新しいエージェントサーバー情報を追加
                    searchPageModel.AgentServerInfoList.Add(new ManagedAgentServerInfo(actAgentServerInfo));
                }
            }

            // 一括で非選択状態に更新。
            foreach (ManagedAgentServerInfo searchPageAgentServerInfo in searchPageModel.AgentServerInfoList)
            {
                // Every entry is cleared first so that at most one ends up selected, even when
                // several given entries are selected.
                searchPageAgentServerInfo.IsSelected = false;
            }

            foreach (ManagedAgentServerInfo searchPageAgentServerInfo in searchPageModel.AgentServerInfoList)
            {
                bool isSelected = false;
                foreach (ManagedAgentServerInfo actAgentServerInfo in agentServerInfoList)
                {
                    // エージェントサーバーIDが存在しているか判定
                    if (searchPageAgentServerInfo.ServerID == actAgentServerInfo.ServerID)
                    {
                        // 選択状態を反映
                        if (actAgentServerInfo.IsSelected)
                        {
                            searchPageAgentServerInfo.IsSelected = true;
                            isSelected = true;
                        }
                        break;
                    }
                }
                // Only the first selected match is mirrored; later selected entries in the given
                // list stay unselected in the model.
                if (isSelected)
                {
                    // 選択されたエージェントサーバーが見つかったので終了。
                    break;
                }
            }
        }

        /// <summary>
        /// Searches, the period dialog, cancel and CSV export all read TargetAgentServerInfo, so
        /// both refresh paths set it right after reconciling the server list.
        /// </summary>
        private void SetTargetAgentServerInfo(ManagedAgentServerInfo agentServerInfo)
        {
            // 対象管理対象エージェントサーバー情報 設定
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            searchPageModel.TargetAgentServerInfo = agentServerInfo;
        }

        /// <summary>
        /// Fetches the server's rules through the shared access-monitoring client and puts a
        /// display-all entry at the front. Index 0 is therefore always that entry, which
        /// SetAccessMonitoringRuleList uses as its fallback. The result is copied into a new List
        /// before the insert, so what the client returned is left unchanged; a null result would
        /// make the List constructor throw.
        /// </summary>
        private List<AccessMonitoringRule> GetAccessMonitoringRuleList(string targetServerID)
        {
            // 現在のアクセス監視ルールリスト 取得

            // 全て表示 アクセス監視ルールのインスタンスを生成。
            AccessMonitoringRule accessMonitoringRuleOfAll = new AccessMonitoringRule()
            {
                rule_id = "",
                rule_name = "全て表示"
            };

            // 現在のアクセス監視ルールリスト 配列
            List<AccessMonitoringRule> accessMonitoringRuleList = null;

            AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient(); // アクセス監視 制御 クライアントを取得
            accessMonitoringRuleList = new List<AccessMonitoringRule>(accessMonitoringCtrlClient.getAccessMonitoringRuleList(targetServerID, false));
            accessMonitoringRuleList.Insert(0, accessMonitoringRuleOfAll); // 「全て表示」を先頭に追加

            return accessMonitoringRuleList;
        }

        private void SetAccessMonitoringRuleList(List<AccessMonitoringRule> targetAccessMonitoringRuleList)
        {
            // 現在のアクセス監視ルールリスト 表示更新

            const int FIRST_INDEX_OF_ACCESS_MONITORING_RULE_LIST = 0; // アクセス監視ルールリスト 先頭のインデックス

            ManagedAgentServerInfo agentServerInfo = GetSelectedAgentServerAtSearchResult();
            // The rule ID is saved before RuleList is replaced and written back afterward, in case
            // replacing the bound list changed it.
            string ruleIDBef = agentServerInfo.AMSearchConditions.rule_id;
            agentServerInfo.RuleList = new System.Collections.ObjectModel.ObservableCollection<AccessMonitoringRule>(targetAccessMonitoringRuleList);

            // rule_id が入っているかチェックする。
            agentServerInfo.AMSearchConditions.rule_id = ruleIDBef;
            // A negative index means the restored ID is not selected in the list, so the loop
            // finds its position by ID. Example: the ID of R2 in [display-all, R1, R2] gives 2; an
            // ID not in the list gives 0, the display-all entry.
            if (agentServerInfo.AMSearchConditions.SelectedRuleIndex < 0)
            {
                // コンボボックスに縛られて指定先のルールにならない場合の暫定対応。
                bool isRuleFound = false;
                int indexNo = 0;
                foreach (AccessMonitoringRule accessMonitoringRule in targetAccessMonitoringRuleList)
                {
                    if (agentServerInfo.AMSearchConditions.rule_id == accessMonitoringRule.rule_id)
                    {
                        agentServerInfo.AMSearchConditions.SelectedRuleIndex = indexNo;
                        isRuleFound = true;

                        break;
                    }
                    indexNo++;
                }
                if (!isRuleFound)
                {
                    agentServerInfo.AMSearchConditions.SelectedRuleIndex = FIRST_INDEX_OF_ACCESS_MONITORING_RULE_LIST; // 先頭の「全て表示」を選択
                }
            }
        }

        /// <summary>
        /// Rules fetched for selectedAgentServerInfo's ID are placed on the server returned by
        /// GetSelectedAgentServerAtSearchResult, after the server list has been reconciled and the
        /// target server set.
        /// </summary>
        private void UpdateWithDetectionsHistoryContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            string targetServerID = selectedAgentServerInfo.ServerID;

            // アクセス監視ルール取得
            List<AccessMonitoringRule> targetAccessMonitoringRuleList = GetAccessMonitoringRuleList(targetServerID);

            // 管理対象エージェントサーバー情報取得
            List<ManagedAgentServerInfo> agentServerInfoList = TargetMainOperationWindow.GetAgentServerInfoList();

            // 管理対象エージェントサーバー情報 設定
            SetAgentServerInfoList(agentServerInfoList);
            SetTargetAgentServerInfo(GetSelectedAgentServerAtSearchResult());

            // 現在のアクセス監視ルールリスト 設定
            SetAccessMonitoringRuleList(targetAccessMonitoringRuleList);

        }

        /// <summary>
        /// The rule fetch runs on the calling thread and cancellation is checked once. Everything
        /// that touches the bound model is then queued to the dispatcher.
        /// </summary>
        private void UpdateWithDetectionsHistoryContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, System.Threading.CancellationToken cancellationToken)
        {
            string targetServerID = selectedAgentServerInfo.ServerID;

            // アクセス監視ルール取得
            List<AccessMonitoringRule> targetAccessMonitoringRuleList = GetAccessMonitoringRuleList(targetServerID);

            // This is the only cancellation check. Once the work is queued, the token is not read
            // again, so a cancel after this point stops neither the model update nor the search.
            cancellationToken.ThrowIfCancellationRequested();

            // BeginInvoke queues the work without waiting, so this method returns before the
            // update happens. Exceptions inside are caught by the handler below, not by the
            // caller.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() =>
            {
                try
                {
                    SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                    // 管理対象エージェントサーバー情報取得
                    List<ManagedAgentServerInfo> agentServerInfoList = TargetMainOperationWindow.GetAgentServerInfoList();

                    // 管理対象エージェントサーバー情報 設定
                    SetAgentServerInfoList(agentServerInfoList);
                    SetTargetAgentServerInfo(GetSelectedAgentServerAtSearchResult());

                    // 現在のアクセス監視ルールリスト 設定
                    SetAccessMonitoringRuleList(targetAccessMonitoringRuleList);

                    // 以前の検索条件で再検索を行う。
                    AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;
                    ManagedAgentServerInfo agentServerInfo = GetSelectedAgentServerAtSearchResult();

                    // Pending flags are checked in the fixed order 4H, 24H, 7D, all-period, and
                    // only the first one that is set runs. Each search clears its own flag.
                    if (accessMonitoringSearchConditions.IsSearcheContents4H)
                    {
                        SearchDetectionHistoryAt4H(accessMonitoringSearchConditions.rule_id);
                        agentServerInfo.IsDispOfDetectionHistoryPage = true;
                    }
                    else if (accessMonitoringSearchConditions.IsSearcheContents24H)
                    {
                        SearchDetectionHistoryAt24H(accessMonitoringSearchConditions.rule_id);
                        agentServerInfo.IsDispOfDetectionHistoryPage = true;
                    }
                    else if (accessMonitoringSearchConditions.IsSearcheContents7D)
                    {
                        SearchDetectionHistoryAt7D(accessMonitoringSearchConditions.rule_id);
                        agentServerInfo.IsDispOfDetectionHistoryPage = true;
                    }
                    else if (accessMonitoringSearchConditions.IsSearcheContentsAllPeriod)
                    {
                        SearchDetectionHistoryAtAllPeriod(accessMonitoringSearchConditions.rule_id);
                        agentServerInfo.IsDispOfDetectionHistoryPage = true;
                    }
                    // If this server's page has never been marked as displayed and no pending
                    // search ran now, the page is reset to its one-day, all-period starting state,
                    // which also marks it displayed.
                    if (!agentServerInfo.IsDispOfDetectionHistoryPage)
                    {
                        InitDetectionHistoryPage(agentServerInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Errors raised while running on the dispatcher end here; a true result from
                    // the error manager logs the operator out.
                    if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "検知履歴 内容 更新 非同期中", ex))
                    {
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));
        }

        /// <summary>
        /// Opens the period dialog on the target server's current conditions. The all-period flag
        /// and both times are copied back only when the dialog reports IsDetermine; otherwise the
        /// conditions stay as they were. No search is started here.
        /// </summary>
        private void CallDetectionPeriodWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                AccessMonitoringSearchConditions accessMonitoringSearchConditions = searchPageModel.TargetAgentServerInfo.AMSearchConditions;

                DetectionPeriodWindow window = new DetectionPeriodWindow(accessMonitoringSearchConditions);
                Layout.Utility.WindowUtility.ShowSubWindow(Window.GetWindow(this), window); // 子ウィンドウを、親ウィンドウの子ウィンドウとして表示

                if (window.IsDetermine)
                {
                    accessMonitoringSearchConditions.IsCheckedAllPeriod = window.IsCheckedAllPeriod;
                    accessMonitoringSearchConditions.time_created_start_value = window.time_created_start_value;
                    accessMonitoringSearchConditions.time_created_end_value = window.time_created_end_value;
                }
            }
            catch(Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "検知履歴 期間設定 画面 呼び出し中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Switching pages is left to the main window. Only exceptions thrown before the call
        /// returns reach this catch.
        /// </summary>
        private void CallAccessMonitoringSummaryPage(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                TargetMainOperationWindow.CallAccessMonitoringSummaryPageAsync();
            }
            catch(Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視サマリー ページ 呼び出し中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Same as the summary-page handler, but opens this detection-history page through the main
        /// window.
        /// </summary>
        private void CallDetectionHistoryPage(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                TargetMainOperationWindow.CallDetectionHistoryPageAsync();
            }
            catch (Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "検知履歴 ページ 呼び出し中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Manual search with the conditions currently on the target server. Unlike the period
        /// searches, it changes no conditions and clears no pending flags.
        /// </summary>
        private void SearchDetectionHistory(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
                SearchAuditLog(SearchConditions.SearchConditionsKind.AccessMonitoring, searchPageModel.TargetAgentServerInfo);
                UpdateTimeLeftOfRegularRun(); // 一定時間経ったら実行 残り時間更新を行います。
            }
            catch (Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "検知履歴 検索中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Cancels the running asynchronous search for the target server, looked up by
        /// AdjustServerID. A missing key or a null entry does nothing.
        /// </summary>
        private void CancelOfSearchDetectionHistory(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                if (AsyncAuditLogDispDictionary.ContainsKey(searchPageModel.TargetAgentServerInfo.AdjustServerID))
                {
                    AuditLogDisp asyncAuditLogDisp = AsyncAuditLogDispDictionary[searchPageModel.TargetAgentServerInfo.AdjustServerID];
                    if (asyncAuditLogDisp != null)
                    {
                        asyncAuditLogDisp.CancelSearch();
                    }
                }
            }
            catch (Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "検知履歴 検索 キャンセル中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Linear scan of the target server's rule list. If several rules share the ID, the last
        /// one wins; an ID with no match gives an empty name.
        /// </summary>
        private string GetCurrentSelectedAccessMonitoringRuleName()
        {
            // 現在、選択されているアクセス監視ルール名取得
            string accessMonitoringRuleName = "";

            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            ManagedAgentServerInfo agentServerInfo = searchPageModel.TargetAgentServerInfo;

            foreach (AccessMonitoringRule accessMonitoringRule in agentServerInfo.RuleList)
            {
                if (agentServerInfo.AMSearchConditions.rule_id == accessMonitoringRule.rule_id)
                {
                    accessMonitoringRuleName = accessMonitoringRule.rule_name;
                }
            }

            return accessMonitoringRuleName;
        }

        /// <summary>
        /// Exports with a fresh common condition set and the access-monitoring conditions read
        /// directly from TargetAgentServerInfo. The file name joins the server name, the selected
        /// rule name and the current time as yyyyMMddHHmmss with underscores. For example, server
        /// srv1 with rule R1 gives srv1_R1_ followed by 14 digits, and the rule part is empty when
        /// no rule name matches.
        /// </summary>
        private void SaveAuditLogToCSV(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
                ManagedAgentServerInfo managedAgentServerInfo = searchPageModel.TargetAgentServerInfo;

                AuditLogSearchConditions auditLogCommonSearchConditions = new AuditLogSearchConditions(); // 監査ログ 共通 検索条件 クラスのインスタンスを生成します。
                AccessMonitoringSearchConditions accessMonitoringCommonSearchConditions = managedAgentServerInfo.AMSearchConditions; // 現在の アクセス監視 共通 検索条件 取得
                SearchConditions searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AccessMonitoring, auditLogCommonSearchConditions, accessMonitoringCommonSearchConditions); // 検索条件 クラスのインスタンスを生成します。

                // 現在、選択されているアクセス監視ルール名取得
                string accessMonitoringRuleName = GetCurrentSelectedAccessMonitoringRuleName();

                // ファイル名 取得
                string fileName = managedAgentServerInfo.ServerName + "_" + accessMonitoringRuleName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

                // CSVファイル保存
                SaveAuditLogToCSV(searchConditions, fileName);
                UpdateTimeLeftOfRegularRun(); // 一定時間経ったら実行 残り時間更新を行います。
            }
            catch (Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "監査ログ CSVに保存中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// Shows the rule-log detail for the clicked row. The sender's DataContext must be an
        /// AuditLog, and summary rows are ignored. The rule logs for that event are fetched from
        /// the target server by table type, table number and ID before the detail window opens. Any
        /// other sender or context does nothing.
        /// </summary>
        private void CallDetectionDetailWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                FrameworkElement ob = sender as FrameworkElement;
                if (ob != null)
                {
                    AuditLog auditLog = ob.DataContext as AuditLog;
                    if (auditLog != null)
                    {
                        if (!auditLog.IsSummaryLog)
                        {
                            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
                            string targetServerID = searchPageModel.TargetAgentServerInfo.ServerID;

                            AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient(); // アクセス監視 制御 クライアントを取得
                            List<AccessMonitoringRuleLog> accessMonitoringRuleLogList = new List<AccessMonitoringRuleLog>(accessMonitoringCtrlClient.getAccessMonitoringRuleLogList(targetServerID, auditLog.EventLogTableType, auditLog.EventLogTableNumber, auditLog.ID));

                            DetectionHistoryDetailWindow window = new DetectionHistoryDetailWindow(accessMonitoringRuleLogList, auditLog);
                            Layout.Utility.WindowUtility.ShowSubWindow(Window.GetWindow(this), window); // 子ウィンドウを、親ウィンドウの子ウィンドウとして表示
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, "検知履歴詳細 画面 呼び出し中", ex))
                {
                    TargetMainOperationWindow.Logout();
                }

            }
        }
    }
}
