/*
 * Provides an abstract WPF page base for searching audit logs across several agent servers, with
 * subclasses supplying the search ID, page size, log getter, CSV outputter and related page. A
 * search for one server builds an AuditLogDisp, starts it, and stores it in a dictionary keyed by
 * that server's AdjustServerID, cancelling and replacing any earlier one for the same key; paging,
 * cancel and completion checks look it up by that key. Per-server state lives on
 * ManagedAgentServerInfo objects in the SearchPageModel held as DataContext, and
 * AdjustTargetAgentServerInfo folds each finished result back into that state and recomputes
 * whether every server is done. Button visibility follows that completion flag, and the base
 * content-update path reconciles the target-server list in the search conditions with the main
 * window's current list.
 */
namespace Layout.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Common;
    using Layout.AgentClient;
    using Layout.Utility;
    using Layout.Utility.Message;

    /// <summary>
    /// 監査ログ 検索 ページ
    /// </summary>
    public abstract class SearchPage : ContentsUpdatePage {
        /// <summary>
        /// ロガー
        /// </summary>
        private ILogger Logger = LogManager.GetLogger();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow">
        /// 対象の監査人用ウィンドウ（主操作画面）
        /// </param>
        public SearchPage(MainOperationWindow targetMainOperationWindow)
            : base(targetMainOperationWindow) {
        }

        /// <summary>
        /// 検索 結果 クリア
        /// </summary>
        /// <param name="isInitSearchConditions">検索条件の初期化フラグ</param>
        public virtual void ClearSearchResult(bool isInitSearchConditions) {
            // 監査ログの検索をすべてキャンセル
            CancelOfAllSearchAuditLogWithWithoutConfirmation();

            // 検索結果の表示（未表示）
            SetIsDisplayedSearchResult(false);

            // 検索条件（期間）の初期化
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            // Cancellation runs before any model field is touched, so no running search is left
            // writing results into a page whose conditions were just reset. The period choice is a
            // pair of flags, and both are set together so the view never shows both or neither
            // checked.
            searchPageModel.IsCheckedAllPeriod = true;
            searchPageModel.IsCheckedSpecifiedPeriod = false;

            // 検索条件（降順）の初期化
            searchPageModel.IsCheckedDeskOfDate = true;
            // Same paired-flag pattern as the period: descending order becomes the default and
            // ascending is switched off together with it.
            searchPageModel.IsCheckedAscOfDate = false;

            // 検索対象設定展開状態のクリア
            searchPageModel.IsAdvancedSelected = false;
        }

        /// <summary>
        /// すべての期間の指定
        /// </summary>
        public virtual void SpecifyAllPeriod() {
        }

        /// <summary>
        /// 指定した期間の指定
        /// </summary>
        public virtual void SpecifySpecifiedPeriod() {
        }

        /// <summary>
        /// 降順の指定
        /// </summary>
        public virtual void SpecifyDeskOfDate() {
        }

        /// <summary>
        /// 昇順の指定
        /// </summary>
        public virtual void SpecifyAscOfDate() {
        }

        /// <summary>
        /// 対象の稼働状況の監査人補助を補正する
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        /// <param name="resultDisp">検索結果の表示状態</param>
        public void AdjustTargetAgentServerInfo(ManagedAgentServerInfo targetAgentServerInfo, AuditLogSearch.ResultSearchStatus resultDisp) {
            // Called once for each server whose search, or page move, has finished. The counter
            // goes up here and is lowered again in MovePrevPageOfSearchResult and
            // MoveNextPageOfSearchResult, so it tracks how many servers are currently not busy.
            // For example, with 3 servers and 2 done, this call moves it from 2 to 3.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            searchPageModel.SearchCompletedServerNumber++;

            // ボタンの補正
            targetAgentServerInfo.PrevButtonVisibility = Visibility.Visible;
            // The paging cancel buttons shown by the page-move handlers are hidden again here, and
            // the normal Prev/Next buttons return, whatever the result status was.
            targetAgentServerInfo.PrevCancelButtonVisibility = Visibility.Collapsed;
            targetAgentServerInfo.NextButtonVisibility = Visibility.Visible;
            targetAgentServerInfo.NextCancelButtonVisibility = Visibility.Collapsed;

            // Any successful or range-limited outcome counts as completed, unless the server
            // carries a non-empty message about event log tables that were not searched, in which
            // case it is marked WarningExist. A status value not listed in this switch leaves
            // CurrentSearchStatus unchanged.
            switch (resultDisp) {
            case AuditLogSearch.ResultSearchStatus.Normal:
            case AuditLogSearch.ResultSearchStatus.FirstSearch:
            case AuditLogSearch.ResultSearchStatus.FirstSearchAndNextMoveBan:
            case AuditLogSearch.ResultSearchStatus.PrevMoveBan:
            case AuditLogSearch.ResultSearchStatus.NextMoveBan:
            case AuditLogSearch.ResultSearchStatus.PrevAndNextMoveBan:
            case AuditLogSearch.ResultSearchStatus.OutsideRangeFromPrev:
            case AuditLogSearch.ResultSearchStatus.OutsideRangeFromNext:
                if (string.IsNullOrEmpty(targetAgentServerInfo.SearchRangeContainsEventLogTableNotSearchTargetMessage)) {
                    targetAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.SearchCompleted;
                } else {
                    targetAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.WarningExist;
                }
                break;
            case AuditLogSearch.ResultSearchStatus.Cancel:
                // A cancel is recorded both as a flag and as a warning state, so the view can tell
                // a user-cancelled result apart from one that finished normally.
                targetAgentServerInfo.IsCanceledSearch = true;
                targetAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.WarningExist;
                break;
            case AuditLogSearch.ResultSearchStatus.Error:
                targetAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.RuntimeError;
                break;
            case AuditLogSearch.ResultSearchStatus.Disconnection:
                targetAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.Disconnection;
                break;
            }

            // すべての監査ログの検索が完了したかどうかのチェック
            bool isAllOfSearchCompletedAccess = true;
            // The scan stops at the first server still in Searching. Servers in any other state,
            // including errors and disconnections, count as finished, and an empty list yields
            // true. For example, states Completed, Searching, Error give false.
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                if (managedAgentServerInfo.CurrentSearchStatus == ManagedAgentServerSearchStatus.Searching) {
                    isAllOfSearchCompletedAccess = false;
                    break;
                }
            }
            // This flag is read by AdjustSearchButton to decide whether the shared Search button
            // can come back.
            searchPageModel.IsAllOfSearchCompleted = isAllOfSearchCompletedAccess;
        }

        /// <summary>
        /// 検索ボタン状態指定
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        /// <param name="isEnable">有効状態</param>
        public void AdjustSearchButton(ManagedAgentServerInfo targetAgentServerInfo, bool isEnable) {
            // The Search, Cancel and Clear buttons are shared by the whole page, while the CSV and
            // search-condition buttons belong to the given server.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            if (isEnable) {
                // Enabling brings the shared Search button back and enables Clear only once every
                // server is done. While any server is still in Searching, Cancel stays visible,
                // but the given server's own buttons are still enabled below.
                if (searchPageModel.IsAllOfSearchCompleted) {
                    searchPageModel.SearchButtonVisibility = Visibility.Visible;
                    searchPageModel.CancelButtonVisibility = Visibility.Collapsed;

                    // クリアボタンを有効にする
                    searchPageModel.IsEnabledClearButton = true;
                }

                // （監査ログファイル）書き出しボタンを有効にする
                targetAgentServerInfo.IsEnabledCSVButton = true;

                // 検索条件ボタンを有効にする
                targetAgentServerInfo.IsEnabledDetectionHistorySearchConditions = true;
            } else {
                // Disabling is unconditional: one busy server is enough to swap Search for Cancel
                // and lock Clear, and this server's export and conditions buttons are locked as
                // well.
                searchPageModel.SearchButtonVisibility = Visibility.Collapsed;
                searchPageModel.CancelButtonVisibility = Visibility.Visible;

                // クリアボタンを無効にする
                searchPageModel.IsEnabledClearButton = false;

                // （監査ログファイル）書き出しボタンを無効にする
                targetAgentServerInfo.IsEnabledCSVButton = false;

                // 検索条件ボタンを無効にする
                targetAgentServerInfo.IsEnabledDetectionHistorySearchConditions = false;
            }
        }

        /// <summary>
        /// 前ボタン状態指定
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        /// <param name="isEnable">有効状態</param>
        public void AdjustPrevButton(ManagedAgentServerInfo targetAgentServerInfo, bool isEnable) {
            // Only the enabled flag changes here; visibility of the Prev and Prev-cancel buttons
            // is handled by the page-move handler and AdjustTargetAgentServerInfo.
            if (isEnable) {
                // 前ボタンを有効にする
                targetAgentServerInfo.IsEnabledPrevButton = true;
            } else {
                // 前ボタンを無効にする
                targetAgentServerInfo.IsEnabledPrevButton = false;
            }
        }

        /// <summary>
        /// 次ボタン状態指定
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        /// <param name="isEnable">有効状態</param>
        public void AdjustNextButton(ManagedAgentServerInfo targetAgentServerInfo, bool isEnable) {
            // Like AdjustPrevButton, this only flips the enabled flag; the Next and Next-cancel
            // visibility swap is handled elsewhere in this class.
            if (isEnable) {
                // 次ボタンを有効にする
                targetAgentServerInfo.IsEnabledNextButton = true;
            } else {
                // 次ボタンを無効にする
                targetAgentServerInfo.IsEnabledNextButton = false;
            }
        }

        /// <summary>
        /// 操作ボタン状態指定
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        /// <param name="isEnable">有効状態</param>
        public void AdjustOperationButton(ManagedAgentServerInfo targetAgentServerInfo, bool isEnable) {
            // Sets the shared Search button first, then Prev, then Next, all to the same state, so
            // one call locks or unlocks every operation button for a server.
            if (isEnable) {
                AdjustSearchButton(targetAgentServerInfo, true);
                AdjustPrevButton(targetAgentServerInfo, true);
                AdjustNextButton(targetAgentServerInfo, true);
            } else {
                AdjustSearchButton(targetAgentServerInfo, false);
                AdjustPrevButton(targetAgentServerInfo, false);
                AdjustNextButton(targetAgentServerInfo, false);
            }
        }

        /// <summary>
        /// 監査ログ件数初期化
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        /// <param name="isDispNotExistMessage">
        /// 存在しない時にメッセージを表示するかどうか
        /// （false の場合は検索中と表示）
        /// </param>
        public void InitResultNumber(ManagedAgentServerInfo targetAgentServerInfo, bool isDispNotExistMessage) {
            // Resets the counters shown for a server to an empty result: the start is "-" and
            // hidden, the range separator is hidden, and the end and total are both "0".
            targetAgentServerInfo.CurrentResultStart = "-";
            targetAgentServerInfo.CurrentResultStartVisibility = Visibility.Hidden;
            targetAgentServerInfo.CurrentResultRangeVisibility = Visibility.Hidden;
            targetAgentServerInfo.CurrentResultEnd = "0";
            targetAgentServerInfo.CurrentResultEndVisibility = Visibility.Visible;
            targetAgentServerInfo.TotalResult = "0";
            // The total is marked as a success so a leftover failure state from an earlier count
            // does not carry over into the new one.
            targetAgentServerInfo.IsTotalResultSuccess = true;

            // Exactly one of two messages is made visible. With true, the "no results" message is
            // shown and the searching-for-total message is collapsed. With false, the searching
            // message and the "greater than" marker are shown instead.
            if (isDispNotExistMessage) {
                targetAgentServerInfo.TotalNumberSearchingMessageVisibility = Visibility.Collapsed;
                targetAgentServerInfo.GreaterThanTotalResultVisibility = Visibility.Hidden;
                targetAgentServerInfo.SearchResultNotExistMessageVisibility = Visibility.Visible;
            } else {
                targetAgentServerInfo.TotalNumberSearchingMessageVisibility = Visibility.Visible;
                targetAgentServerInfo.GreaterThanTotalResultVisibility = Visibility.Visible;
                targetAgentServerInfo.SearchResultNotExistMessageVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 監査ログ クリア
        /// </summary>
        /// <param name="targetAgentServerInfo">対象の稼働状況の監査人補助</param>
        public void ClearAuditLog(ManagedAgentServerInfo targetAgentServerInfo) {
            // Marking the server as Searching also means AdjustTargetAgentServerInfo will report
            // the page as not complete until this server reports a result.
            targetAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.Searching;
            targetAgentServerInfo.AuditLogList.Clear();
            targetAgentServerInfo.SummarizedAuditLogList.Clear();
            // Error text and the cancel flag are reset together with the lists, so the status that
            // AdjustTargetAgentServerInfo sets later is based only on the new search.
            targetAgentServerInfo.SearchErrorMessage = "";
            targetAgentServerInfo.IsCanceledSearch = false;

            // Paging is locked until a new result arrives, because both log lists were just
            // emptied and there is no page to move from.
            targetAgentServerInfo.IsEnabledPrevButton = false;
            targetAgentServerInfo.IsEnabledNextButton = false;
        }

        /// <summary>
        /// すべての監査ログ クリア
        /// </summary>
        public void ClearAllAuditLog() {
            // Applies ClearAuditLog to every server in the model, so afterward every server is in
            // Searching and the all-complete flag can only return once each one reports.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                ClearAuditLog(managedAgentServerInfo);
            }
        }

        /// <summary>
        /// すべての監査ログの検索をキャンセル（ユーザの確認画面の表示なし）
        /// </summary>
        public void CancelOfAllSearchAuditLogWithWithoutConfirmation() {
            // 監査ログのキャンセル
            foreach (KeyValuePair<string, AuditLogDisp> val in this.AsyncAuditLogDispDictionary) {
                // Both dictionaries may hold null values, so each value is checked before it is
                // cancelled. Entries stay in the dictionaries; only the running work is told to
                // stop.
                if (val.Value != null) {
                    val.Value.CancelSearchWithWithoutConfirmation();
                }
            }

            // 監査ログ件数のキャンセル
            foreach (KeyValuePair<string, AuditLogTotalNumberDisp> val in this.AsyncAuditLogTotalNumberDispDictionary) {
                // Total-count searches are cancelled through the same no-confirmation path, so
                // clearing the page cancels both the log pages and their counts.
                if (val.Value != null) {
                    val.Value.CancelSearchWithWithoutConfirmation();
                }
            }
        }

        /// <summary>
        /// すべての監査ログの検索が完了したかどうか
        /// </summary>
        /// <returns>判定結果</returns>
        public bool IsCompletedAllSearchAuditLog() {
            // Completion is taken from the shared Search button's visibility rather than from
            // server states. AdjustSearchButton makes it visible only once every server is done,
            // and InitSearchButton makes it visible unconditionally.
            bool result = false;

            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            if (searchPageModel.SearchButtonVisibility == Visibility.Visible) {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 監査ログ 自動 検索
        /// </summary>
        public virtual void AutoSearchAuditLog() {
        }

        /// <summary>
        /// 内容 更新
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択された稼働状況の監査人補助</param>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo) {
            // Synchronous updates go straight to UpdateWithSearchContents, the same method the
            // asynchronous path queues.
            UpdateWithSearchContents(selectedAgentServerInfo);
        }

        /// <summary>
        /// 内容 更新（非同期）
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択された稼働状況の監査人補助</param>
        /// <param name="cancellationToken">非同期処理キャンセル用</param>
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, System.Threading.CancellationToken cancellationToken) {
            // The base update runs first on the calling thread. The search-specific update is then
            // queued on the page's Dispatcher, so it touches the model on the UI thread.
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);

            this.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new Action(() => {
                        // The delegate runs later on the dispatcher, outside the caller's stack,
                        // so failures are caught here. Only errors that
                        // JudgeMainOperationWindowError rates as fatal end in a logout.
                        try {
                            UpdateWithSearchContents(selectedAgentServerInfo);
                        } catch (Exception e) {
                            // 致命的なエラー判定
                            if (ErrorManager.JudgeMainOperationWindowError(true, "検索 内容 更新 非同期中", e)) {
                                // ログアウト
                                TargetMainOperationWindow.Logout();
                            }
                        }
                    }));
        }

        /// <summary>
        /// 検索 内容 更新
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択された稼働状況の監査人補助</param>
        protected virtual void UpdateWithSearchContents(ManagedAgentServerInfo selectedAgentServerInfo) {
            // In the base class, a content update only reconciles the target-server list in the
            // search conditions; subclasses can override this to do more.
            AdjustTargetAgentServerInfoList();
        }

        /// <summary>
        /// 対象の稼働状況の監査人補助をコピーする
        /// </summary>
        /// <param name="targetAgentServerInfoList">対象の稼働状況の監査人補助リスト</param>
        protected List<ManagedAgentServerInfo> CopyAgentServerInfoList(List<ManagedAgentServerInfo> targetAgentServerInfoList) {
            // Each entry is rebuilt through the ManagedAgentServerInfo constructor that takes an
            // existing instance, so the returned list holds new objects rather than the caller's
            // references. An empty input gives an empty list.
            List<ManagedAgentServerInfo> copedAgentServerInfoList = new List<ManagedAgentServerInfo>();
            foreach (ManagedAgentServerInfo managedAgentServerInfo in targetAgentServerInfoList) {
                copedAgentServerInfoList.Add(new ManagedAgentServerInfo(managedAgentServerInfo));
            }
            return copedAgentServerInfoList;
        }

        /// <summary>
        /// 相違する対象の稼働状況の監査人補助リストの削除
        /// </summary>
        protected void DeleteDifferenceTargetAgentServerInfoList() {
            // Drops from the search conditions every server that is no longer in the main window's
            // current list.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            // 現在の対象の稼働状況の監査人補助を取得
            List<ManagedAgentServerInfo> currentAgentServerInfoList = TargetMainOperationWindow.GetAgentServerInfoList();
            // ヒットした検索結果の表示で使用している対象の稼働状況の監査人補助の中から現在の対象の稼働状況の監査人補助に存在しないものを抽出
            List<ManagedAgentServerInfo> deleteAgentServerInfoList = new List<ManagedAgentServerInfo>();
            // Servers are matched by ServerID, not AdjustServerID. For example, with conditions A,
            // B, C and a current list of A, C, only B is collected.
            foreach (var usedAgentServerInfo in searchPageModel.SearchConditions.AgentServerInfoList) {
                bool isContaints = false;
                foreach (ManagedAgentServerInfo currentAgentServerInfo in currentAgentServerInfoList) {
                    if (usedAgentServerInfo.ServerID == currentAgentServerInfo.ServerID) {
                        isContaints = true;
                        break;
                    }
                }
                // Removals are collected first and applied afterward, because removing from the
                // list inside its own foreach would invalidate the enumerator and throw.
                if (!isContaints) {
                    deleteAgentServerInfoList.Add(usedAgentServerInfo);
                }
            }
            // ヒットした検索結果の表示で使用している対象の稼働状況の監査人補助から存在しないのもを削除
            foreach (var deleteAgentServerInfo in deleteAgentServerInfoList) {
                // Remove uses the object itself, so each entry collected from this same list is
                // the one removed.
                searchPageModel.SearchConditions.AgentServerInfoList.Remove(deleteAgentServerInfo);
            }
        }

        /// <summary>
        /// 対象の稼働状況の監査人補助リストの補正
        /// </summary>
        /// <param name="usedAgentServerInfoList">対象の稼働状況の監査人補助リスト</param>
        protected void AdjustTargetAgentServerInfoList(List<ManagedAgentServerInfo> usedAgentServerInfoList) {
            // Replaces the conditions' server list with the given list, but keeps the
            // search-target choices from before wherever the same ServerID reappears.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            // ヒットした検索結果の表示で使用している対象の稼働状況の監査人補助のディープ コピー
            List<ManagedAgentServerInfo> forUsedAgentServerInfoList = CopyAgentServerInfoList(searchPageModel.SearchConditions.AgentServerInfoList);
            searchPageModel.SearchConditions.AgentServerInfoList.Clear();
            searchPageModel.SearchConditions.AgentServerInfoList.AddRange(usedAgentServerInfoList);

            // 対象の稼働状況の監査人補助で、対象外が含まれている場合は、対象外の部分を反映する。
            bool isAdvancedSelect = false;
            // IsAdvancedSelected is reset first and set to true only if some server in the
            // snapshot was excluded from the search, so the advanced selection panel reflects the
            // restored choices.
            searchPageModel.IsAdvancedSelected = isAdvancedSelect;
            foreach (ManagedAgentServerInfo forUsadAgentServerInfo in forUsedAgentServerInfoList) {
                // One excluded server is enough to trigger restoring, and the scan stops there. If
                // every previous server was a target, the new list is used as given.
                if (!forUsadAgentServerInfo.IsSerachTarget) {
                    isAdvancedSelect = true;
                    searchPageModel.IsAdvancedSelected = isAdvancedSelect;
                    break;
                }
            }
            // Entries whose ServerID is in the snapshot end up with the snapshot's IsSerachTarget
            // value, and servers new to the list keep their own value. For example, if the old B
            // was excluded and the new list has B and D, B stays excluded and D is unchanged.
            if (isAdvancedSelect) {
                // 同じIDのものは対象にしない
                foreach (ManagedAgentServerInfo searchConditionsAgentServerInfo in searchPageModel.SearchConditions.AgentServerInfoList) {
                    foreach (ManagedAgentServerInfo forUsadAgentServerInfo in forUsedAgentServerInfoList) {
                        if (searchConditionsAgentServerInfo.ServerID == forUsadAgentServerInfo.ServerID) {
                            searchConditionsAgentServerInfo.IsSerachTarget = false;
                            break;
                        }
                    }
                }
                // 同じIDのものは、こちらの値で上書き
                foreach (ManagedAgentServerInfo searchConditionsAgentServerInfo in searchPageModel.SearchConditions.AgentServerInfoList) {
                    foreach (ManagedAgentServerInfo forUsadAgentServerInfo in forUsedAgentServerInfoList) {
                        if (searchConditionsAgentServerInfo.ServerID == forUsadAgentServerInfo.ServerID) {
                            searchConditionsAgentServerInfo.IsSerachTarget = forUsadAgentServerInfo.IsSerachTarget;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 対象の稼働状況の監査人補助リストの補正
        /// </summary>
        protected void AdjustTargetAgentServerInfoList() {
            // 相違する対象の稼働状況の監査人補助リストの削除
            DeleteDifferenceTargetAgentServerInfoList();

            // 現在の対象の稼働状況の監査人補助を取得
            List<ManagedAgentServerInfo> currentAgentServerInfoList = TargetMainOperationWindow.GetAgentServerInfoList();
            // 現在の対象の稼働状況の監査人補助のディープ コピー
            List<ManagedAgentServerInfo> tempCurrentAgentServerInfoList = CopyAgentServerInfoList(currentAgentServerInfoList);

            // 対象の稼働状況の監査人補助リストの補正
            AdjustTargetAgentServerInfoList(tempCurrentAgentServerInfoList);
        }

        /// <summary>
        /// 自動実行中の残り時間更新
        /// </summary>
        protected void UpdateTimeLeftOfRegularRun() {
            // Delegates to the main window, so the page-move handlers refresh the remaining time
            // of the scheduled run after each user action.
            this.TargetMainOperationWindow.UpdateTimeLeftOfRegularRun();
        }

        /// <summary>
        /// 検索結果の表示状態の設定
        /// </summary>
        /// <param name="isDiplayedSearchResult">検索結果の表示</param>
        protected void SetIsDisplayedSearchResult(bool isDiplayedSearchResult) {
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            // Only the model flag changes here; the view reacts to it through data binding.
            searchPageModel.IsDisplayedSearchResult = isDiplayedSearchResult;
        }

        /// <summary>
        /// 検索 結果 クリア
        /// </summary>
        protected void ClearSearchResult() {
            // The parameterless overload always passes true for isInitSearchConditions.
            ClearSearchResult(true);
        }

        /// <summary>
        /// アクセス者 設定
        /// </summary>
        /// <param name="accessMachine">アクセス者</param>
        protected void SetAccessMachine(string accessMachine) {
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            // Stores the value on the model so the bound view can show it; nothing is validated.
            searchPageModel.AccessMachine = accessMachine;
        }

        /// <summary>
        /// 検索ボタン初期化
        /// </summary>
        protected void InitSearchButton() {
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            // Puts the shared buttons back into the idle state without checking server states,
            // unlike AdjustSearchButton, which waits for every server to finish.
            searchPageModel.SearchButtonVisibility = Visibility.Visible;
            searchPageModel.CancelButtonVisibility = Visibility.Collapsed;

            searchPageModel.IsEnabledClearButton = true;
        }

        /// <summary>
        /// 検索結果の領域で選択されたエージェントサーバ情報の取得
        /// </summary>
        /// <returns>エージェントサーバ情報</returns>
        protected ManagedAgentServerInfo GetSelectedAgentServerAtSearchResult() {
            // Returns the first entry with IsSelected set, or null if none is selected; callers
            // that read its members need a selection to exist.
            ManagedAgentServerInfo selectedAgentServerInfo = null;
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                if (managedAgentServerInfo.IsSelected) {
                    selectedAgentServerInfo = managedAgentServerInfo;
                    break;
                }
            }
            return selectedAgentServerInfo;
        }

        /// <summary>
        /// 検索結果の領域で選択されたサーバ名の取得
        /// </summary>
        /// <returns>サーバ名</returns>
        protected string GetSelectedAgentServerNameAtSearchResult() {
            // This scan has no break, so if several entries are selected the last one's name wins;
            // it returns null when none is selected.
            string serverName = null;
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                if (managedAgentServerInfo.IsSelected) {
                    serverName = managedAgentServerInfo.ServerName;
                }
            }
            return serverName;
        }

        /// <summary>
        /// 検索結果の領域で選択されたサーバIDの取得
        /// </summary>
        /// <returns>サーバID</returns>
        protected string GetSelectedAgentServerIDAtSearchResult() {
            // Same last-selected-wins scan as the name lookup, returning null when nothing is
            // selected.
            string serverID = null;
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                if (managedAgentServerInfo.IsSelected) {
                    serverID = managedAgentServerInfo.ServerID;
                }
            }
            return serverID;
        }

        /// <summary>
        /// 検索結果の領域で選択されたエージェントサーバのバージョンの取得
        /// </summary>
        /// <returns>エージェントサーバのバージョン</returns>
        protected int[] GetSelectedAgentServerVersionAtSearchResult() {
            // With no selected entry, the version stays {1, 0, 0}; otherwise the last selected
            // entry's version array is returned as the same array reference.
            int[] serverVersion = new int[] { 1, 0, 0 };
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                if (managedAgentServerInfo.IsSelected) {
                    serverVersion = managedAgentServerInfo.ServerVersion;
                }
            }
            return serverVersion;
        }

        /// <summary>
        /// 監査ログ ＣＳＶ ファイル 出力者 作成
        /// </summary>
        /// <param name="auditLogCSVOutputter">ＣＳＶファイルへの出力者</param>
        /// <param name="selectedFilePath">選択されたファイルのパス</param>
        /// <param name="targetServerID">対象のサーバID</param>
        /// <param name="targetServerVersion">対象のバージョン</param>
        /// <param name="searchID">検索ID</param>
        /// <param name="searchContentsMax">検索コンテンツの最大数</param>
        /// <param name="auditLogGetter">監査ログ取得者</param>
        /// <param name="searchConditionsOriginal">検索条件</param>
        /// <returns>監査ログ ＣＳＶ ファイル 出力者</returns>
        protected AuditLogCSVOutput MakeAuditLogCSVOutput(AuditLogViewer auditLogCSVOutputter, string selectedFilePath, string targetServerID, int[] targetServerVersion, string searchID, int searchContentsMax, AuditLogGetter auditLogGetter, SearchConditions searchConditionsOriginal) {
            // The new outputter is bound to this page's main operation window; the remaining
            // arguments are passed on unchanged.
            MainOperationWindow mainOperationWindow = this.TargetMainOperationWindow;
            AuditLogCSVOutput auditLogCSVOutput = new AuditLogCSVOutput(mainOperationWindow, auditLogCSVOutputter, selectedFilePath, targetServerID, targetServerVersion, searchID, searchContentsMax, auditLogGetter, searchConditionsOriginal);

            return auditLogCSVOutput;
        }

        /// <summary>
        /// 監査ログをＣＳＶで保存する
        /// </summary>
        /// <param name="searchConditions">検索条件</param>
        /// <param name="defaultFileName">初期表示ファイル名</param>
        protected void SaveAuditLogToCSV(SearchConditions searchConditions, string defaultFileName) {
            // 監査ログを検索条件の確認
            if (VerifySearchAuditLog(searchConditions)) {
                // ファイルの選択
                string selectedFilePath = FileSystemUtility.GetSaveFilePath(defaultFileName, ".csv", "csvファイル (*.csv)|*.csv");
                // Nothing is exported unless the conditions pass VerifySearchAuditLog and a path
                // comes back from the save dialog helper; a null path skips the export.
                if (selectedFilePath != null) {
                    AuditLogViewer auditLogCSVOutputter = MakeAuditLogCSVOutputter();
                    AuditLogGetter auditLogGetter = GetAuditLogGetter();
                    // 監査ログ ＣＳＶ ファイル 出力者 作成
                    string serverID = GetSelectedAgentServerIDAtSearchResult();
                    int[] serverVersion = GetSelectedAgentServerVersionAtSearchResult();
                    AuditLogCSVOutput auditLogCSVOutput = MakeAuditLogCSVOutput(auditLogCSVOutputter, selectedFilePath, serverID, serverVersion, GetSearchID(), GetPageContentsMax(), auditLogGetter, searchConditions);
                    // ＣＳＶファイルの出力
                    auditLogCSVOutput.OutputExecution();
                }
            }
        }

        /// <summary>
        /// 共有ファイルの監査ログを取得するオブジェクトを取得する
        /// </summary>
        protected ShareFileAuditLogGetter GetShareFileAuditLogGetter() {
            // A new getter is created on each call; nothing is cached on the page.
            return new ShareFileAuditLogGetter();
        }

        /// <summary>
        /// 現在の監査ログ検索条件を取得する
        /// </summary>
        /// <returns>検索条件</returns>
        protected AuditLogSearchConditions GetCurrentAuditLogSearchConditions() {
            AuditLogSearchConditions auditLogSearchConditions;

            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            // Wraps the model's current search conditions in a new AuditLogSearchConditions object
            // instead of returning the model's own object.
            auditLogSearchConditions = new AuditLogSearchConditions(searchPageModel.SearchConditions);

            return auditLogSearchConditions;
        }

        /// <summary>
        /// 現在のアクセス監視検索条件を取得する
        /// </summary>
        /// <returns>検索条件</returns>
        protected AccessMonitoringSearchConditions GetCurrentAccessMonitoringSearchConditions() {
            AccessMonitoringSearchConditions accessMonitoringSearchConditions;

            // Needs a server selected in the results area, because the selection lookup returns
            // null when none is selected and its AMSearchConditions is read right away.
            ManagedAgentServerInfo selectedAgentServerInfo = GetSelectedAgentServerAtSearchResult();
            accessMonitoringSearchConditions = new AccessMonitoringSearchConditions(selectedAgentServerInfo.AMSearchConditions);

            return accessMonitoringSearchConditions;
        }

        /// <summary>
        /// 監査ログ 検索 確認
        /// </summary>
        /// <param name="searchConditions">検索条件</param>
        /// <param name="cautionMessage">注意メッセージ</param>
        /// <returns>チェック結果</returns>
        protected virtual bool VerifySearchAuditLog(SearchConditions searchConditions, ref string cautionMessage) {
            // The base check accepts any conditions and leaves cautionMessage unchanged;
            // subclasses override it to reject conditions and supply the message.
            bool result = true;

            return result;
        }

        /// <summary>
        /// 監査ログ 検索 確認
        /// </summary>
        /// <param name="searchConditions">検索条件</param>
        /// <returns>チェック結果</returns>
        protected bool VerifySearchAuditLog(SearchConditions searchConditions) {
            bool result = true;

            string cautionMessage = "";

            // Runs the overridable check with an empty message that the override may fill in.
            result = VerifySearchAuditLog(searchConditions, ref cautionMessage);

            // 警告メッセージ表示
            if (!result) {
                // A caution message is built only on rejection, using the text the override wrote
                // into cautionMessage.
                CautionMessages.MakeCautionMessage(cautionMessage);
            }

            return result;
        }

        /// <summary>
        /// 監査ログ 検索
        /// </summary>
        /// <param name="searchConditions">検索条件</param>
        /// <param name="targetAgentServerInfo">対象のエージェントサーバ情報</param>
        protected void SearchAuditLog(SearchConditions searchConditions, ManagedAgentServerInfo targetAgentServerInfo) {
            // Starts one server's search. Any earlier log search and total-count search under the
            // same AdjustServerID is cancelled first, so two displays never run for one server at
            // once.
            AuditLogGetter auditLogGetter = GetAuditLogGetter();

            // 検索関連ページ
            AuditLogSearchRelatedPage auditLogSearchRelatedPage = MakeAuditLogSearchRelatedPage(targetAgentServerInfo);

            // 現在もしくは古くでの非同期検索から削除（前回のサーバの検索のキャンセルと辞書から削除）
            AuditLogDisp previousAuditLogDisp;
            if (this.AsyncAuditLogDispDictionary.ContainsKey(targetAgentServerInfo.AdjustServerID)) {
                previousAuditLogDisp = this.AsyncAuditLogDispDictionary[targetAgentServerInfo.AdjustServerID];
                if (previousAuditLogDisp != null) {
                    // This uses the confirming CancelSearch, unlike the no-confirmation variant
                    // used when the whole page is cleared.
                    previousAuditLogDisp.CancelSearch();
                }
            }
            AuditLogTotalNumberDisp previousAuditLogTotalNumberDisp;
            if (this.AsyncAuditLogTotalNumberDispDictionary.ContainsKey(targetAgentServerInfo.AdjustServerID)) {
                previousAuditLogTotalNumberDisp = this.AsyncAuditLogTotalNumberDispDictionary[targetAgentServerInfo.AdjustServerID];
                if (previousAuditLogTotalNumberDisp != null) {
                    previousAuditLogTotalNumberDisp.CancelSearch();
                }
            }

            // 監査ログ表示の作成
            string id = targetAgentServerInfo.ServerID;
            string adjust_id = targetAgentServerInfo.AdjustServerID;
            int[] serverVersion = targetAgentServerInfo.ServerVersion;
            // Page size, latest-only mode and the confirmation flag come from the abstract hooks,
            // so each subclass fixes these per page type.
            AuditLogDisp auditLogDisp = new AuditLogDisp(auditLogSearchRelatedPage, id, serverVersion, GetSearchID(), GetPageContentsMax(), IsGetLatestResultOnly(), IsConfirmMessageDisplay(), auditLogGetter, searchConditions);
            // 検索実行
            auditLogDisp.SearchExecution();

            // 非同期検索を辞書に追加
            AsyncAuditLogDispDictionary.Remove(adjust_id);
            // Remove comes before Add because Dictionary.Add throws on a duplicate key; Remove
            // does nothing when the key is absent. Only the log-display entry is replaced here,
            // and the total-count entry is left as it is.
            AsyncAuditLogDispDictionary.Add(adjust_id, auditLogDisp);
        }

        /// <summary>
        /// 監査ログ 検索
        /// </summary>
        /// <param name="searchCondtionsKind">検索条件の種別</param>
        /// <param name="targetAgentServerInfo">対象のエージェントサーバ情報</param>
        protected virtual void SearchAuditLog(SearchConditions.SearchConditionsKind searchCondtionsKind, ManagedAgentServerInfo targetAgentServerInfo) {
            // 検索条件を取得
            SearchConditions searchConditions;
            // Only one kind of conditions is taken from the page; the other kind is filled with a
            // freshly constructed, default conditions object.
            if (searchCondtionsKind == SearchConditions.SearchConditionsKind.AuditLog) {
                searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AuditLog, GetCurrentAuditLogSearchConditions(), new AccessMonitoringSearchConditions());
            } else {
                searchConditions = new SearchConditions(SearchConditions.SearchConditionsKind.AccessMonitoring, new AuditLogSearchConditions(), GetCurrentAccessMonitoringSearchConditions());
            }

            // 検索有効状態の設定
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            // Every other server is marked SearchCompleted, so the all-complete check in
            // AdjustTargetAgentServerInfo waits on the target server alone.
            foreach (ManagedAgentServerInfo managedAgentServerInfo in searchPageModel.AgentServerInfoList) {
                if (managedAgentServerInfo.ServerID != targetAgentServerInfo.ServerID) {
                    managedAgentServerInfo.CurrentSearchStatus = ManagedAgentServerSearchStatus.SearchCompleted;
                }
            }

            // 監査ログ 検索
            SearchAuditLog(searchConditions, targetAgentServerInfo);
        }

        /// <summary>
        /// 表示対象の稼働状況の監査人補助に対して、前のページへ移動
        /// </summary>
        protected void MovePrevPageOfSearchResult(object sender, RoutedEventArgs routedEvent) {
            // Exceptions are caught here because this runs as a routed event handler; fatal ones
            // end in a logout.
            try {
                SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                // 前のページへ移動
                string adjustID = searchPageModel.TargetAgentServerInfo.AdjustServerID;
                // With no display stored for the target server, nothing is paged, but the
                // remaining-time refresh below still runs.
                if (AsyncAuditLogDispDictionary.ContainsKey(adjustID)) {
                    // The page goes back to not-complete and the done count drops by one, undoing
                    // the increment AdjustTargetAgentServerInfo made for this server. For example,
                    // 3 of 3 becomes 2 of 3 until the new page arrives.
                    searchPageModel.IsAllOfSearchCompleted = false;
                    searchPageModel.SearchCompletedServerNumber--;

                    // The Prev button gives way to its cancel button while the page loads;
                    // AdjustTargetAgentServerInfo swaps them back.
                    searchPageModel.TargetAgentServerInfo.PrevButtonVisibility = Visibility.Collapsed;
                    searchPageModel.TargetAgentServerInfo.PrevCancelButtonVisibility = Visibility.Visible;
                    AuditLogDisp auditLogDisp = AsyncAuditLogDispDictionary[adjustID];
                    auditLogDisp.PrevPage();
                }

                // 自動実行中の残り時間更新
                UpdateTimeLeftOfRegularRun();
            } catch (Exception e) {
                // 致命的なエラー判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 検索 前のページへ 移動中", e)) {
                    // ログアウト
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 表示対象の稼働状況の監査人補助に対して、次のページへ移動
        /// </summary>
        protected void MoveNextPageOfSearchResult(object sender, RoutedEventArgs routedEvent) {
            // Same flow as MovePrevPageOfSearchResult, but it swaps the Next buttons and asks for
            // the next page.
            try {
                SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                // 次のページへ移動
                string adjustID = searchPageModel.TargetAgentServerInfo.AdjustServerID;
                if (AsyncAuditLogDispDictionary.ContainsKey(adjustID)) {
                    // As with Prev, this marks the page busy and lowers the done count, and
                    // AdjustTargetAgentServerInfo restores both afterward.
                    searchPageModel.IsAllOfSearchCompleted = false;
                    searchPageModel.SearchCompletedServerNumber--;

                    searchPageModel.TargetAgentServerInfo.NextButtonVisibility = Visibility.Collapsed;
                    searchPageModel.TargetAgentServerInfo.NextCancelButtonVisibility = Visibility.Visible;
                    AuditLogDisp auditLogDisp = AsyncAuditLogDispDictionary[adjustID];
                    auditLogDisp.NextPage();
                }

                // 自動実行中の残り時間更新
                UpdateTimeLeftOfRegularRun();
            } catch (Exception e) {
                // 致命的なエラー判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 検索 次のページへ 移動中", e)) {
                    // ログアウト
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 表示対象の稼働状況の監査人補助に対して、検索キャンセル
        /// </summary>
        protected void CancelOfSearchAuditLog() {
            // Cancels only the server currently shown as the model's target, unlike
            // CancelOfAllSearchAuditLogWithWithoutConfirmation, which covers every entry.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            // 監査ログのキャンセル
            string adjustID = searchPageModel.TargetAgentServerInfo.AdjustServerID;
            if (AsyncAuditLogDispDictionary.ContainsKey(adjustID)) {
                AuditLogDisp auditLogDisp = AsyncAuditLogDispDictionary[adjustID];
                if (auditLogDisp != null) {
                    // 監査ログの検索をすべてキャンセル（確認済みではないキャンセル）
                    if (!auditLogDisp.IsCancelSearch()) {
                        auditLogDisp.CancelSearch();
                    }
                }
            }

            // 監査ログ件数のキャンセル
            if (AsyncAuditLogTotalNumberDispDictionary.ContainsKey(adjustID)) {
                // The total-count search is cancelled without the already-cancelled check used for
                // the log search.
                AuditLogTotalNumberDisp auditLogTotalNumberDisp = AsyncAuditLogTotalNumberDispDictionary[adjustID];
                if (auditLogTotalNumberDisp != null) {
                    auditLogTotalNumberDisp.CancelSearch();
                }
            }
        }

        /// <summary>
        /// 表示対象の稼働状況の監査人補助に対して、検索キャンセル
        /// </summary>
        protected void CancelOfSearchAuditLog(object sender, RoutedEventArgs routedEvent) {
            // This routed-event wrapper catches exceptions and hands them to the error manager,
            // which decides whether to log out.
            try {
                CancelOfSearchAuditLog();
            } catch (Exception e) {
                // 致命的なエラー判定
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 検索 キャンセル中", e)) {
                    // ログアウト
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 監査ログ検索が完了したかどうか
        /// </summary>
        /// <returns>判定結果</returns>
        protected bool IsAuditLogSearchCompleted() {
            // Defaults to true, so a target server with no stored display, or a null one, counts
            // as completed.
            bool result = true;

            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            string adjustID = searchPageModel.TargetAgentServerInfo.AdjustServerID;
            if (AsyncAuditLogDispDictionary.ContainsKey(adjustID)) {
                AuditLogDisp auditLogDisp = AsyncAuditLogDispDictionary[adjustID];
                if (auditLogDisp != null) {
                    result = auditLogDisp.IsSearchCompleted();
                }
            }
            return result;
        }

        /// <summary>
        /// 検索の総件数取得最大数の取得
        /// </summary>
        /// <returns>検索の総件数取得最大数</returns>
        public abstract int GetSearchTotalResultMax();

        /// <summary>
        /// 監査ログ ＣＳＶ 出力者の作成
        /// </summary>
        /// <returns>監査ログ ＣＳＶ 出力者</returns>
        protected abstract AuditLogViewer MakeAuditLogCSVOutputter();

        /// <summary>
        /// 監査ログ 検索 関連ページの作成
        /// </summary>
        /// <param name="targetAgentServerInfo">対象のエージェントサーバ情報</param>
        protected abstract AuditLogSearchRelatedPage MakeAuditLogSearchRelatedPage(ManagedAgentServerInfo targetAgentServerInfo);

        /// <summary>
        /// 検索 ID の取得
        /// </summary>
        /// <returns>検索 ID</returns>
        protected abstract string GetSearchID();

        /// <summary>
        /// ページ コンテンツ 最大数の取得
        /// </summary>
        protected abstract int GetPageContentsMax();

        /// <summary>
        /// 常に最新の結果を取得するかどうか
        /// </summary>
        /// <returns>判定結果</returns>
        protected abstract bool IsGetLatestResultOnly();

        /// <summary>
        /// 【試験判別用】確認メッセージを表示するかどうか
        /// </summary>
        /// <returns>判定結果</returns>
        protected abstract bool IsConfirmMessageDisplay();

        /// <summary>
        /// 非同期の監査ログ表示，辞書
        /// </summary>
        protected Dictionary<string, AuditLogDisp> AsyncAuditLogDispDictionary {
            // Keyed by AdjustServerID, and holding the latest AuditLogDisp started for each
            // server.
            get { return this.asyncAuditLogDispDictionary; }
            set { this.asyncAuditLogDispDictionary = value; }
        }
        /// <summary>
        /// Values can be null, which is why every reader in this class checks each value before
        /// use.
        /// </summary>
        private Dictionary<string, AuditLogDisp> asyncAuditLogDispDictionary = new Dictionary<string, AuditLogDisp>();

        /// <summary>
        /// 非同期の監査ログ総件数表示，辞書
        /// </summary>
        public Dictionary<string, AuditLogTotalNumberDisp> AsyncAuditLogTotalNumberDispDictionary {
            // The getter and setter are public, so other objects can read the dictionary or
            // replace it entirely.
            get { return this.asyncAuditLogTotalNumberDispDictionary; }
            set { this.asyncAuditLogTotalNumberDispDictionary = value; }
        }
        /// <summary>
        /// Keyed by AdjustServerID like the log-display dictionary. Nothing in this class adds
        /// entries to it; here they are only looked up and cancelled.
        /// </summary>
        private Dictionary<string, AuditLogTotalNumberDisp> asyncAuditLogTotalNumberDispDictionary = new Dictionary<string, AuditLogTotalNumberDisp>();

        /// <summary>
        /// 監査ログ取得者の取得
        /// </summary>
        /// <returns>監査ログ取得者</returns>
        abstract protected AuditLogGetter GetAuditLogGetter();
    }
}
