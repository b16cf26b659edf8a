/*
 * The page shows a summary for one agent server: event counts for a chosen day, storage details
 * for the DB and archive folders, a check of the automatic CSV output folder, and the audit log of
 * the last two hours. It plugs into AuditLogSearchPage by overriding its hooks with fixed
 * settings: search ID "SummarySearch", 100 entries per page, latest results only, no confirmation
 * message and no CSV outputter. UpdateContents runs every step in one pass. UpdateContentsAsync
 * reads data first and queues the model updates with Dispatcher.BeginInvoke, checking the
 * cancellation token between reads. Every step reads and writes the SummaryPageModel set as
 * DataContext, and each handler passes its exceptions to ErrorManager, which may end in a logout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Collections.Generic;
using System.Threading;

using System.ServiceModel;

using Layout.Utility.Message;

using Layout.AgentClient;
using Layout.DataManage;

namespace Layout.Operation {
    /// <summary>
    /// UI ページの操作
    /// </summary>
    public partial class SummaryPage : AuditLogSearchPage {

        /// <summary>
        /// Used only to log folder access faults that are caught so that the summary refresh can go
        /// on.
        /// </summary>
        private Common.ILogger Logger = Common.LogManager.GetLogger();

        // この UI ページの構築
        public SummaryPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow) {
            InitializeComponent();

            // Runs after InitializeComponent, so the XAML elements already exist when the base
            // class sets up the search button.
            InitSearchButton();
        }

        // 監査ログ 検索件数の上限の取得
        public override int GetSearchTotalResultMax() {
            // Zero is passed as the search total limit when MakeAuditLogSearchRelatedPage builds
            // the related page.
            int searchTotalResultMax = 0;

            return (searchTotalResultMax);
        }

        // マウス 押下後イベント
        protected override void OnPreviewMouseUp(MouseButtonEventArgs mouseButtonEvent) {
            try {
                base.OnPreviewMouseUp(mouseButtonEvent);

                // A Calendar, or its CalendarItem, can keep mouse capture after a date is picked.
                // Releasing it lets the next click reach other controls instead of the calendar.
                if (Mouse.Captured is Calendar || Mouse.Captured is CalendarItem) {
                    Mouse.Capture(null);
                }
            } catch (Exception exception) {
                // ErrorManager decides whether the error is serious enough to need a logout. When
                // it returns true, the window logs the user out.
                if (ErrorManager.JudgeMainOperationWindowError(true, "マウス 押下後 イベント中", exception)) {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }

        // 検索可能日付の更新
        protected override void UpdateSearchableDate(ManagedAgentServerInfo selectedAgentServerInfo) {
            // The result is null unless the server info has both a start and an end date.
            SearchableRangeInfo searchableDate = GetSearchableDateWithSpecifiedAgentServerInfo(selectedAgentServerInfo);

            // The cast holds because the page's DataContext is a SummaryPageModel, which derives
            // from SearchPageModel.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

            // 検索開始日時と検索終了日時の時刻情報をクリア］
            if (searchableDate != null) {
                // Each bound is cut back to midnight of its own day. For example, a start of 14:35
                // becomes 00:00 on the same day. The range object was built fresh by
                // GetSearchableDateWithSpecifiedAgentServerInfo, so overwriting its dates leaves
                // the agent server info unchanged.
                DateTime searchableStartDateTime = new DateTime(searchableDate.SearchableStartDate.Year, searchableDate.SearchableStartDate.Month, searchableDate.SearchableStartDate.Day);
                DateTime searchableEndDateTime = new DateTime(searchableDate.SearchableEndDate.Year, searchableDate.SearchableEndDate.Month, searchableDate.SearchableEndDate.Day);
                searchableDate.SearchableStartDate = searchableStartDateTime;
                searchableDate.SearchableEndDate = searchableEndDateTime;
            }

            // When a date is missing, null is assigned, which clears any range set before.
            searchPageModel.SearchableRange = searchableDate;
        }

        // コンテンツの更新
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo) {
            // The base update runs first. The summary steps then read the day count, the tables,
            // the storage info and the latest log.
            base.UpdateContents(selectedAgentServerInfo);

            this.UpdateWithAuditLogContents(selectedAgentServerInfo);
        }

        // コンテンツの非同期更新
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken) {
            // This mirrors UpdateContents, but the summary work is split into queued dispatcher
            // actions.
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);

            this.UpdateWithAuditLogContentsAsync(selectedAgentServerInfo, cancellationToken);
        }

        // コンテンツの初期化
        protected override void UpdateContentsEndProcess() {
            // When the update ends, any audit log search this page started is cancelled.
            CancelOfSearchAuditLog();
        }

        // 監査ログ CSV出力者の作成
        protected override AuditLogViewer MakeAuditLogCSVOutputter() {
            // This page has no CSV outputter, so it returns null.
            AuditLogViewer auditLogCSVOutputter = null;

            return (auditLogCSVOutputter);
        }

        // 監査ログ 検索関連ページの作成
        protected override AuditLogSearchRelatedPage MakeAuditLogSearchRelatedPage(ManagedAgentServerInfo targetAgentServerInfo) {
            // The page limit (100) and the search total limit (0) both come from this class's
            // overrides.
            AuditLogSearchRelatedLatestLogPage auditLogSearchRelatedPage = new AuditLogSearchRelatedLatestLogPage(this.TargetMainOperationWindow, this, this.GetPageContentsMax(), this.GetSearchTotalResultMax(), targetAgentServerInfo);

            return (auditLogSearchRelatedPage);
        }

        // 検索 ID の取得
        protected override string GetSearchID() {
            string searchID = "SummarySearch";

            return (searchID);
        }

        // ページ 内容の上限の取得
        protected override int GetPageContentsMax() {
            int pageContentsMax = 100;

            return (pageContentsMax);
        }

        // 最新検索結果のみ取得判定
        protected override bool IsGetLatestResultOnly() {
            // True makes the base class fetch only the latest results, which matches the two-hour
            // window set in SearchLatestAuditLog.
            bool isGetLatestResultOnly = true;

            return (isGetLatestResultOnly);
        }

        // 確認メッセージ表示判定
        protected override bool IsConfirmMessageDisplay() {
            bool isConfirmMessageDisplay = false;

            return (isConfirmMessageDisplay);
        }

        // 監査ログ 取得者の取得
        protected override AuditLogGetter GetAuditLogGetter() {
            // The share-file getter comes from the base class.
            ShareFileAuditLogGetter auditLogGetter = GetShareFileAuditLogGetter();

            return (auditLogGetter);
        }




        // 指定エージェントサーバ情報で 検索可能日付の取得
        private SearchableRangeInfo GetSearchableDateWithSpecifiedAgentServerInfo(ManagedAgentServerInfo specifiedAgentServerInfo) {
            // A range is built only when both nullable dates have values. If either one is
            // missing, null is returned.
            SearchableRangeInfo searchableDate = null;

            DateTime? searchableStartDate = specifiedAgentServerInfo.SearchableStartDate;
            DateTime? searchableEndDate = specifiedAgentServerInfo.SearchableEndDate;

            if (searchableStartDate.HasValue && searchableEndDate.HasValue) {
                searchableDate = new SearchableRangeInfo();
                searchableDate.SearchableStartDate = searchableStartDate.Value;
                searchableDate.SearchableEndDate = searchableEndDate.Value;
            }

            return (searchableDate);
        }


        // 指定サーバIDのデータ件数ログの取得
        private DataCountLog GetDataCountLog(string targetServerID, DateTime targetSpecifiedDate) {
            DataCountLog dataCountLog;

            // The client is fetched from the AgentClientManager singleton on each call, not kept
            // in a field.
            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            dataCountLog = systemSettingCtrlClient.getDataCountLog(targetServerID, targetSpecifiedDate);

            return (dataCountLog);
        }

        // データ件数ログの内容で 情報の設定
        private void SetDataCountLog(DateTime targetSpecifiedDate, DataCountLog dataCountLog) {
            // When dataCountLog is null, all three counts are shown as 0.
            SummaryPageModel summaryPageModel = (SummaryPageModel)this.DataContext;
            int eventTotalNumber = 0;
            int successfulEventNumber = 0;
            int failEventNumber = 0;
            if (dataCountLog != null) {
                // The total is success plus failure. For example, 1200 successes and 34 failures
                // give 1234, which the "#,0" format shows with group separators as "1,234" (the
                // separator depends on the current culture).
                eventTotalNumber = dataCountLog.count_success + dataCountLog.count_failure;
                successfulEventNumber = dataCountLog.count_success;
                failEventNumber = dataCountLog.count_failure;
            }

            summaryPageModel.SpecifiedDate = targetSpecifiedDate;
            summaryPageModel.EventTotalNumber = String.Format("{0:#,0}", eventTotalNumber);
            summaryPageModel.SuccessfulEventNumber = String.Format("{0:#,0}", successfulEventNumber);
            summaryPageModel.FailedEventNumber = String.Format("{0:#,0}", failEventNumber);
        }

        // 指定サーバIDのイベントログ テーブル リストの取得
        private List<EventLogTable> GetEventLogTableList(string targetServerID) {
            // Reverse works in place on the list that GetLatestEventLogTableList returns, so the
            // DB and archive size steps receive it in the opposite order.
            List<EventLogTable> targetEventLogTableList = base.TargetMainOperationWindow.GetLatestEventLogTableList(targetServerID);
            targetEventLogTableList.Reverse();

            return (targetEventLogTableList);
        }

        // 指定サーバIDの 管理DBデータ情報の設定
        private void SetManagedDBDataInfo(string targetServerID, List<EventLogTable> targetEventLogTableList) {
            SummaryPageModel summaryPageModel = (SummaryPageModel)this.DataContext;

            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            // The agent setting is read again here, and also in the archive and CSV steps, so each
            // step makes its own service call.
            ServiceSetting agentSetting = systemSettingCtrlClient.getAgentSetting(targetServerID);
            ManagedDBDataInfo managedDBData = new ManagedDBDataInfo(agentSetting);
            try {
                DBDataSavedDestinationInfo dbDataSavedDestinationInfo = systemSettingCtrlClient.getDBDataSavedDistinationInfo(targetServerID);
                // If this throws a FaultException<ErrorInfo>, the fresh object is replaced by the
                // one already on the model, when there is one. That object is refreshed with
                // resetBaseInf from the new setting. Other exception types are not caught here.
                managedDBData.setSize(dbDataSavedDestinationInfo, targetEventLogTableList);
            } catch (FaultException<ErrorInfo> faultException) {
                // フォルダアクセスに失敗しても処理は続行させる
                Logger.Warn("DBフォルダ情報の取得に失敗しましたが、処理を続行します。", faultException);
                if (summaryPageModel.ManagedDBData != null) {
                    managedDBData = summaryPageModel.ManagedDBData;
                    managedDBData.resetBaseInf(agentSetting);
                }
                // The flag is set on whichever object is kept, so the page can show that the
                // folder could not be reached.
                managedDBData.IsDataPathAccessSuccess = false;
            }

            // Assigning the property raises PropertyChanged, so bound controls refresh.
            summaryPageModel.ManagedDBData = managedDBData;
        }

        // 指定サーバIDの 管理アーカイブ情報の設定
        private void SetManagedArchiveInfo(string targetServerID, List<EventLogTable> targetEventLogTableList) {
            SummaryPageModel summaryPageModel = (SummaryPageModel)this.DataContext;

            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            ServiceSetting agentSetting = systemSettingCtrlClient.getAgentSetting(targetServerID);
            ManagedArchiveInfo managedArchiveData = new ManagedArchiveInfo(agentSetting);
            // The archive destination is queried only when archiving is enabled. Otherwise the
            // model gets the new object without any size data.
            if (managedArchiveData.IsEnabledArchive) {
                try {
                    ArchiveSavedDestinationInfo archiveSavedDestinationInfo = systemSettingCtrlClient.getArchiveSavedDestinationInfo(targetServerID);
                    managedArchiveData.setSize(archiveSavedDestinationInfo, targetEventLogTableList);
                } catch (FaultException<ErrorInfo> faultException) {
                    // フォルダアクセスに失敗しても処理は続行させる
                    Logger.Warn("アーカイブフォルダ情報の取得に失敗しましたが、処理を続行します。", faultException);
                    managedArchiveData.IsDataPathAccessSuccess = false;
                }
            }

            summaryPageModel.ManagedArchiveData = managedArchiveData;
        }

        // 指定サーバIDの 自動CSV出力のチェックの設定
        private void CheckManagedCSVOutput(string targetServerID) {
            SystemSettingCtrlClient systemSettingCtrlClient = AgentClientManager.getInstance().GetSystemSettingCtrlClient();
            ServiceSetting agentSetting = systemSettingCtrlClient.getAgentSetting(targetServerID);
            // The folder is checked only when automatic CSV output is on. The call returns nothing
            // that is used here, and a fault is only logged.
            if (agentSetting.Basic.IsAutoCSVOutput) {
                try {

                    systemSettingCtrlClient.checkCSVOutputSavedDestination(targetServerID);
                } catch (FaultException<ErrorInfo> faultException) {
                    // フォルダアクセスに失敗しても処理は続行させる
                    Logger.Warn("CSV出力先フォルダのチェックに失敗しましたが、処理を続行します。", faultException);
                }
            }
        }

        // 最新の監査ログの検索
        private void SearchLatestAuditLog(ManagedAgentServerInfo selectedAgentServerInfo) {
            // The search starts only when IsAuditLogSearchCompleted reports true. Otherwise this
            // refresh skips the search.
            if (IsAuditLogSearchCompleted()) {
                // The search works on a new ManagedAgentServerInfo built from the selected one.
                // That same object is stored as the model's TargetAgentServerInfo.
                ManagedAgentServerInfo targetAgentServerInfo = new ManagedAgentServerInfo(selectedAgentServerInfo);

                var searchEndDateTime = DateTime.Now;
                // The window is the two hours ending now. For example, a refresh at 10:15 searches
                // from 08:15 to 10:15.
                var searchStartDateTime = searchEndDateTime.AddHours(-2);

                SummaryPageModel summaryPageModel = (SummaryPageModel)this.DataContext;
                AuditLogSearchConditions searchConditions = summaryPageModel.SearchConditions;
                // Results are sorted newest first. The period flags are set on both the conditions
                // and the model, so the period choice in the UI matches the search.
                searchConditions.is_desc_of_time_created = true;
                searchConditions.is_checked_all_period = false;
                summaryPageModel.IsCheckedAllPeriod = false;
                summaryPageModel.IsCheckedSpecifiedPeriod = true;

                summaryPageModel.TargetAgentServerInfo = targetAgentServerInfo;

                // The period must be set before SearchAuditLog runs, so the search uses it.
                SetSearchPeriod(searchStartDateTime, searchEndDateTime);
                SearchAuditLog(SearchConditions.SearchConditionsKind.AuditLog, targetAgentServerInfo);
            }
        }

        // 監査ログ 情報 閲覧する日 更新中
        private void UpdateWithAuditLogContents(ManagedAgentServerInfo selectedAgentServerInfo) {
            string targetServerID = selectedAgentServerInfo.ServerID;
            // SpecifiedDate is nullable, and .Value throws InvalidOperationException when it is
            // empty.
            DateTime targetSpecifiedDate = selectedAgentServerInfo.SpecifiedDate.Value;
            DataCountLog dataCountLog = this.GetDataCountLog(targetServerID, targetSpecifiedDate);
            this.SetDataCountLog(targetSpecifiedDate, dataCountLog);

            // The same reversed list feeds both the DB and the archive size steps, so it is
            // fetched once.
            List<EventLogTable> targetEventLogTableList = this.GetEventLogTableList(targetServerID);
            this.SetManagedDBDataInfo(targetServerID, targetEventLogTableList);
            this.SetManagedArchiveInfo(targetServerID, targetEventLogTableList);
            this.CheckManagedCSVOutput(targetServerID);

            this.SearchLatestAuditLog(selectedAgentServerInfo);
        }

        // 監査ログ 情報 閲覧する日 更新 非同期中
        private void UpdateWithAuditLogContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken) {
            string targetServerID = selectedAgentServerInfo.ServerID;

            DateTime targetSpecifiedDate = selectedAgentServerInfo.SpecifiedDate.Value;
            DataCountLog dataCountLog = this.GetDataCountLog(targetServerID, targetSpecifiedDate);
            // Checking after each read stops the method before it queues UI work for a cancelled
            // update. ThrowIfCancellationRequested raises OperationCanceledException to the
            // caller.
            if (cancellationToken.IsCancellationRequested) {
                cancellationToken.ThrowIfCancellationRequested();
            }
            // The action runs later on the UI thread, outside this method's call stack, so it
            // needs its own try/catch. All three actions use Normal priority, so the dispatcher
            // runs them in the order they were queued.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal
                                         , (Action)(() => {
                                             try {
                                                 this.SetDataCountLog(targetSpecifiedDate, dataCountLog);
                                             } catch (Exception exception) {
                                                 if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 内容 更新 非同期中", exception)) {
                                                     this.TargetMainOperationWindow.Logout();
                                                 }
                                             }
                                         }));


            List<EventLogTable> targetEventLogTableList = this.GetEventLogTableList(targetServerID);
            if (cancellationToken.IsCancellationRequested) {
                cancellationToken.ThrowIfCancellationRequested();
            }
            // The storage and CSV steps make their service calls inside this action, so those
            // calls run on the dispatcher thread.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal
                                         , (Action)(() => {
                                             try {
                                                 this.SetManagedDBDataInfo(targetServerID, targetEventLogTableList);
                                                 this.SetManagedArchiveInfo(targetServerID, targetEventLogTableList);
                                                 this.CheckManagedCSVOutput(targetServerID);
                                             } catch (Exception exception) {
                                                 if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 内容 更新 非同期中", exception)) {
                                                     this.TargetMainOperationWindow.Logout();
                                                 }
                                             }
                                         }));

            // The latest-log search is queued last, after the model updates, and no cancellation
            // check comes before it.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal
                                         , (Action)(() => {
                                             try {
                                                 this.SearchLatestAuditLog(selectedAgentServerInfo);
                                             } catch (Exception exception) {
                                                 if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 内容 更新 非同期中", exception)) {
                                                     this.TargetMainOperationWindow.Logout();
                                                 }
                                             }
                                         }));
        }

        // 監査ログを確認する日付を変えた
        private void ChangeDateToViewAuditLogInfo(object sender, SelectionChangedEventArgs selectionChangedEvent) {
            try {
                // GetWindow returns null while the page is not hosted in a window. In that case
                // the date change is ignored.
                Window window = Window.GetWindow(this);
                if (window != null) {
                    SummaryPageModel summaryPageModel = (SummaryPageModel)this.DataContext;
                    ManagedAgentServerInfo targetAgentServerInfo = this.TargetMainOperationWindow.GetSelectedAgentServerInfo();
                    string targetServerID = targetAgentServerInfo.ServerID;
                    // The new day's counts are fetched, and the date is written back to the
                    // selected server info so that later refreshes read the same day.
                    DataCountLog dataCountLog = this.GetDataCountLog(targetServerID, summaryPageModel.SpecifiedDate);
                    targetAgentServerInfo.SpecifiedDate = summaryPageModel.SpecifiedDate;
                    this.SetDataCountLog(summaryPageModel.SpecifiedDate, dataCountLog);
                }
            } catch (Exception exception) {
                if (ErrorManager.JudgeMainOperationWindowError(true, "監査ログ 情報 閲覧する日 変更中", exception)) {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }


        // 指定された日付で詳細検索の呼出
        private void CallAdvancedSearchContentsOfSpecifiedDate(object sender, RoutedEventArgs routedEvent) {
            try {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Window.GetWindow(this);

                SummaryPageModel summaryPageModel = (SummaryPageModel)this.DataContext;

                DateTime specifiedDate = summaryPageModel.SpecifiedDate;

                // The conditions cover the whole chosen day, from 00:00:00.000 to 23:59:59.999.
                // The date strings come from DateTime.ToString, so they use the current culture's
                // default format.
                AuditLogSearchConditions searchConditions = new AuditLogSearchConditions();
                searchConditions.is_checked_all_period = false;
                searchConditions.time_created_start_date = specifiedDate.ToString();
                searchConditions.time_created_start_hour = "00";
                searchConditions.time_created_start_minute = "00";
                searchConditions.time_created_start_second = "0";
                searchConditions.time_created_start_millisecond = "0";
                searchConditions.time_created_end_date = specifiedDate.ToString();
                searchConditions.time_created_end_hour = "23";
                searchConditions.time_created_end_minute = "59";
                searchConditions.time_created_end_second = "59";
                searchConditions.time_created_end_millisecond = "999";

                // Each server info is copied, so the target flags changed below do not touch the
                // entries in the model's own list.
                foreach (var sourceAgentServerInfo in summaryPageModel.SearchConditions.AgentServerInfoList) {
                    searchConditions.AgentServerInfoList.Add(new ManagedAgentServerInfo(sourceAgentServerInfo));
                }
                // All flags are cleared first, then only the first entry whose ServerID matches
                // the target is marked. If none matches, no server is a search target.
                foreach (var agentServerInfo in searchConditions.AgentServerInfoList) {
                    agentServerInfo.IsSerachTarget = false;
                }
                foreach (var agentServerInfo in searchConditions.AgentServerInfoList) {
                    // TargetAgentServerInfo is set by SearchLatestAuditLog. If it is still null
                    // here, the resulting exception is handled by the catch below.
                    if (agentServerInfo.ServerID == summaryPageModel.TargetAgentServerInfo.ServerID) {
                        agentServerInfo.IsSerachTarget = true;
                        break;
                    }
                }

                mainOperationWindow.CallAdvancedSearchContentsOfSpecifiedSearchConditions(searchConditions, false, true);
            } catch (Exception exception) {
                if (ErrorManager.JudgeMainOperationWindowError(true, "指定された日付で詳細検索 呼び出し中", exception)) {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }

        // 警告・障害レポート ページの呼出
        private void CallWarningAndFailureReportPage(object sender, RoutedEventArgs routedEvent) {
            try {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Window.GetWindow(this);
                // The report page is opened through the main window, and errors go through the
                // same logout check.
                mainOperationWindow.CallWarningAndFailureReportPageAsync();
            } catch (Exception exception) {
                if (ErrorManager.JudgeMainOperationWindowError(true, "警告・障害レポート ページ 呼び出し中", exception)) {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }

        // データ管理ページの呼出
        private void CallDataManagePage(object sender, RoutedEventArgs routedEvent) {
            try {
                MainOperationWindow mainOperationWindow = (MainOperationWindow)Window.GetWindow(this);
                // The data management page is opened through the main window in the same way.
                mainOperationWindow.CallDataManagePageAsync();
            } catch (Exception exception) {
                if (ErrorManager.JudgeMainOperationWindowError(true, "データ管理 ページ 呼び出し中", exception)) {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }

    }



}
