/*
 * Main window of a signed-in viewer. It keeps the list of managed agent servers in the
 * MainOperationWindowModel taken from its DataContext, tracks which server is selected, and owns
 * one instance of each dashboard and search page. Every page change goes through ShowContents,
 * which stops the old page's updating and starts the new one's; a refresh runs the current page's
 * UpdateOfContentsAsync on a background AsyncTaskProcessor, and only the newest processor clears
 * the server's updating flag. A one-second DispatcherTimer counts down to the next automatic
 * refresh, and Logout stops the timer, cancels any update and closes the agent clients before
 * returning to the connection window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using log4net;

using Layout.AgentClient;
using Layout.AccessMonitoring;
using Layout.AttackDetection;
using Layout.Connection;
using Layout.DataManage;
using Layout.License;
using Layout.Setup;
using Layout.Utility;
using Layout.Utility.Message;

namespace Layout.Operation
{
    /// <summary>
    /// MainOperationWindow.xaml の相互作用ロジック
    /// 選択中のエージェントサーバーの内容(ダッシュボード、検索)を表示し、一定時間ごとに更新する
    /// </summary>
    public partial class MainOperationWindow : Window
    {
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region プロパティ

        /// <summary>同時に検索するサーバー数</summary>
        public int NumberOfSimultaneousSearches { get; private set; }

        /// <summary>同時検索の繰り返し待ち時間(ミリ秒)</summary>
        public int RepetitionWaitTimeOfSimultaneousSearches { get; private set; }

        /// <summary>ライセンス登録サイトのURL</summary>
        public string WebSiteUrlSSL { get; private set; }

        /// <summary>一定時間ごとの更新の間隔(秒)</summary>
        private int ExecutionTimeOfRegularRun { get; set; }

        /// <summary>次の更新までの残り時間(秒)</summary>
        private int TimeLeftOfRegularRun { get; set; }

        /// <summary>
        /// Ticks once a second on the UI thread; each tick takes one from TimeLeftOfRegularRun, so
        /// the refresh interval is counted in whole seconds.
        /// </summary>
        private DispatcherTimer RegularRunTimer { get; set; }

        /// <summary>
        /// The update started last; callbacks of older processors compare against it to decide
        /// whether they may clear the updating flag.
        /// </summary>
        private AsyncTaskProcessor UpdateProcessor { get; set; }

        /// <summary>
        /// Set at the start of SignOut and never cleared, so Logout and the Closing handler sign
        /// out only once and sub-window callbacks skip their follow-up work.
        /// </summary>
        private bool IsLoggedOut { get; set; }

        /// <summary>画面のモデル(ワーカースレッドからも読めるよう、DataContextを保持する)</summary>
        private MainOperationWindowModel Model { get; set; }

        /// <summary>表示中のページ</summary>
        /// <remarks>アクセス監視ではタブのページ(サマリー/検知履歴)を更新し、表示はタブを持つページで行う</remarks>
        private ContentsUpdatePage CurrentPage { get; set; }

        /// <summary>
        /// Each page is created once in the constructor and reused when the selected server
        /// changes.
        /// </summary>
        public SummaryPage SummaryContents { get; private set; }
        public DataManageHeaderPage DataManageContents { get; private set; }
        public AccessMonitoringSummaryPage AccessMonitoringSummaryContents { get; private set; }
        public DetectionHistoryPage DetectionHistoryContents { get; private set; }
        public AccessMonitoringPage AccessMonitoringContents { get; private set; }
        public AttackDetectionPage AttackDetectionContents { get; private set; }
        public WarningAndFailureReportPage WarningAndFailureReportContents { get; private set; }
        public SystemSettingPage SystemSettingContents { get; private set; }
        public UserSearchPage UserSearchContents { get; private set; }
        public ContentsSearchPage ContentsSearchContents { get; private set; }
        public AdvancedSearchPage AdvancedSearchContents { get; private set; }
        public AgentServerConnectionPage AgentServerConnectionContents { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Order matters here: the model and server list are filled before the pages are built,
        /// because GetSearchableRange reads the selected server from the model, and the timer
        /// starts only after the first server is selected. An empty list leaves nothing selected,
        /// so SelectAgentServer does nothing and no page is current.
        /// </summary>
        public MainOperationWindow(string versionInfo, int executionTimeOfRegularRun, string accessMachine, string accessPort,
                                   List<ManagedAgentServerInfo> agentServerInfoList, string webSiteUrl,
                                   int numberOfSimultaneousSearches, int repetitionWaitTimeOfSimultaneousSearches)
        {
            InitializeComponent();
            // Cast after InitializeComponent; a DataContext of any other type throws
            // InvalidCastException here.
            Model = (MainOperationWindowModel)DataContext;

            ExecutionTimeOfRegularRun = executionTimeOfRegularRun;
            WebSiteUrlSSL = webSiteUrl;
            NumberOfSimultaneousSearches = numberOfSimultaneousSearches;
            RepetitionWaitTimeOfSimultaneousSearches = repetitionWaitTimeOfSimultaneousSearches;

            Model.VersionInfo = versionInfo;
            Model.AccessMachine = accessMachine;
            Model.AccessPort = accessPort;
            foreach (ManagedAgentServerInfo agentServerInfo in agentServerInfoList)
            {
                Model.AgentServerInfoList.Add(agentServerInfo);
            }
            // The first server in the list becomes the initial selection; an empty list gives a
            // null ID.
            ManagedAgentServerInfo first = Model.AgentServerInfoList.FirstOrDefault();
            Model.AgentServerID = first != null ? first.ServerID : null;

            // 各ページは選択中のサーバーを参照して表示する。アクセス監視ページは2つのタブのページを使うため後に作る
            SummaryContents = new SummaryPage(this);
            DataManageContents = new DataManageHeaderPage(this);
            AccessMonitoringSummaryContents = new AccessMonitoringSummaryPage(this);
            DetectionHistoryContents = new DetectionHistoryPage(this);
            AccessMonitoringContents = new AccessMonitoringPage(this);
            AttackDetectionContents = new AttackDetectionPage(this);
            WarningAndFailureReportContents = new WarningAndFailureReportPage(this);
            SystemSettingContents = new SystemSettingPage(this);
            // 検索ページの期間は選択中のサーバーの検索可能範囲から始める
            SearchableRangeInfo searchableRange = GetSearchableRange();
            // With no selected server or no complete range, the overloads without dates are used.
            if (searchableRange != null)
            {
                UserSearchContents = new UserSearchPage(this, searchableRange.SearchableStartDate, searchableRange.SearchableEndDate, accessMachine);
                ContentsSearchContents = new ContentsSearchPage(this, searchableRange.SearchableStartDate, searchableRange.SearchableEndDate, accessMachine);
                AdvancedSearchContents = new AdvancedSearchPage(this, searchableRange.SearchableStartDate, searchableRange.SearchableEndDate, accessMachine);
            }
            else
            {
                UserSearchContents = new UserSearchPage(this, accessMachine);
                ContentsSearchContents = new ContentsSearchPage(this, accessMachine);
                AdvancedSearchContents = new AdvancedSearchPage(this, accessMachine);
            }
            AgentServerConnectionContents = new AgentServerConnectionPage(this);

            RegularRunTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            RegularRunTimer.Tick += CountDownOfRegularRun;

            // Fills the model and shows the server's last dashboard but fetches nothing; the first
            // background update is started by MainOperationWindowLoaded.
            SelectAgentServer(Model.AgentServerID);
            RegularRunTimer.Start();
        }

        #endregion

        #region 選択中のエージェントサーバー

        /// <summary>選択中のサーバー情報(画面が保持している実体)</summary>
        public ManagedAgentServerInfo GetSelectedAgentServerInfo()
        {
            // Returns the object held in the model's list, so changes to it are seen by the
            // window; null when nothing is selected or the ID has left the list.
            return FindAgentServerInfo(Model.AgentServerID);
        }

        /// <summary>選択中のサーバー情報(サーバーへの問い合わせなし)</summary>
        public ManagedAgentServerInfo GetAgentServerInfoAtLocal()
        {
            // Same result as GetSelectedAgentServerInfo; no request is sent.
            return GetSelectedAgentServerInfo();
        }

        public void SetSelectedAgentServerInfo(string serverID)
        {
            SelectAgentServer(serverID);
        }

        public List<ManagedAgentServerInfo> GetAgentServerInfoList()
        {
            // A new list on each call, so callers can iterate it while the model's list changes;
            // the server objects themselves are shared.
            return new List<ManagedAgentServerInfo>(Model.AgentServerInfoList);
        }

        public int[] GetSelectedAgentServerVersion()
        {
            ManagedAgentServerInfo selected = GetSelectedAgentServerInfo();
            // Null when no server is selected.
            return selected != null ? selected.ServerVersion : null;
        }

        public bool IsSpecifiedAgentServerExist(string serverID)
        {
            return FindAgentServerInfo(serverID) != null;
        }

        /// <summary>
        /// エージェントサーバーから最新の情報を取得する(UIには触れないためワーカースレッドからも呼べる)
        /// </summary>
        public ManagedAgentServerInfo GetLatestAgentServerInfo(string serverID)
        {
            // Sends a request through the shared client manager; nothing here catches a failure of
            // the call.
            return AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentServerInfo(serverID);
        }

        /// <summary>
        /// 最新のサーバー情報を該当サーバーの情報に反映し、選択中であれば画面の表示を更新する
        /// </summary>
        public void SetLatestAgentServerInfo(ManagedAgentServerInfo latestAgentServerInfo)
        {
            // A null result or a server ID no longer in the list is ignored.
            if (latestAgentServerInfo == null)
            {
                return;
            }
            ManagedAgentServerInfo target = FindAgentServerInfo(latestAgentServerInfo.ServerID);
            if (target == null)
            {
                return;
            }
            // Read before copying, so a change between connected and not connected can be detected
            // afterwards.
            bool wasConnected = target.ServerStatus == ManagedAgentServerStatus.Connected;
            // The caller may pass the list's own object; copying it onto itself is skipped.
            if (!ReferenceEquals(target, latestAgentServerInfo))
            {
                CopyServerData(latestAgentServerInfo, target);
            }
            // Only the selected server updates the model; other servers just keep the new data.
            if (target.ServerID == Model.AgentServerID)
            {
                UpdateModelWithSelectedAgentServerInfo(target);
                // 接続状態が変わったら、ダッシュボードと接続管理ページを切り替える(一定時間ごとの更新でも)
                if (wasConnected != (target.ServerStatus == ManagedAgentServerStatus.Connected))
                {
                    // Passing the stored dashboard kind re-evaluates the connection: a server that
                    // disconnected moves to the connection page, one that reconnected returns to
                    // its last dashboard, and the new update cancels any update still running.
                    ShowDashboardContents(target.CurrentDashboardContents);
                    StartUpdateOfContentsAsync();
                }
            }
        }

        /// <summary>
        /// サーバーのイベントログテーブル一覧(日付の昇順)を取得する
        /// </summary>
        public List<EventLogTable> GetLatestEventLogTableList(string serverID)
        {
            // 種別の指定なし(空文字)で全てのテーブルを取得する
            EventLogTable[] tables;
            // On failure the message is shown for the selected server and the exception is
            // rethrown with its original stack.
            try
            {
                tables = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getTableList(serverID, "");
            }
            catch (Exception)
            {
                SetFailedToGetTableMessage(serverID, Visibility.Visible);
                throw;
            }
            // A successful read hides a message left by an earlier failure.
            SetFailedToGetTableMessage(serverID, Visibility.Collapsed);
            // A null result is treated as no tables.
            List<EventLogTable> result = new List<EventLogTable>(tables ?? new EventLogTable[0]);
            // Sorted by start date, then by table number, so two tables starting on the same date
            // come out in number order.
            return result.OrderBy(table => table.start_date).ThenBy(table => table.table_number).ToList();
        }

        /// <summary>
        /// 選択中のサーバーのテーブルが取得できなかったことを表示する(ワーカースレッドからも呼ばれる)
        /// </summary>
        private void SetFailedToGetTableMessage(string serverID, Visibility visibility)
        {
            // Failures of any other server are not shown.
            if (serverID == Model.AgentServerID)
            {
                Model.FailedToGetTableMessageVisibility = visibility;
            }
        }

        /// <summary>
        /// 選択中のサーバーの検索可能範囲(範囲がなければnull)
        /// </summary>
        public SearchableRangeInfo GetSearchableRange()
        {
            ManagedAgentServerInfo selected = GetSelectedAgentServerInfo();
            // Both ends are required; a server with only a start date counts as having no range.
            if (selected == null || !selected.SearchableStartDate.HasValue || !selected.SearchableEndDate.HasValue)
            {
                return null;
            }
            return new SearchableRangeInfo
            {
                SearchableStartDate = selected.SearchableStartDate.Value,
                SearchableEndDate = selected.SearchableEndDate.Value
            };
        }

        private ManagedAgentServerInfo FindAgentServerInfo(string serverID)
        {
            // First match by ServerID; if an ID appeared twice, only the first entry would be
            // found.
            return Model.AgentServerInfoList.FirstOrDefault(info => info.ServerID == serverID);
        }

        /// <summary>
        /// サーバーから受け取った項目だけを写す(画面の表示状態は保持する)
        /// </summary>
        private static void CopyServerData(ManagedAgentServerInfo source, ManagedAgentServerInfo target)
        {
            // IsSelected, CurrentDashboardContents and IsDuringUpdateContentsAsync are not among
            // the copied members, so the list object keeps its selection, last dashboard and
            // updating flag.
            target.ServerName = source.ServerName;
            target.ServerAccessPoint = source.ServerAccessPoint;
            target.ServerStatus = source.ServerStatus;
            target.ServerVersion = source.ServerVersion;
            target.ErrorMessage = source.ErrorMessage;
            target.IsLogin = source.IsLogin;
            target.SearchableStartDate = source.SearchableStartDate;
            target.LatestEndDate = source.LatestEndDate;
            target.IsSearchableRangeMissing = source.IsSearchableRangeMissing;
            target.WarningNumber = source.WarningNumber;
            target.ErrorNumber = source.ErrorNumber;
            target.DetectionNumber = source.DetectionNumber;
            target.AttackNumber = source.AttackNumber;
            target.AttackLogNumber = source.AttackLogNumber;
            target.AttackBlockNumber = source.AttackBlockNumber;
            target.AttackBlockFailureNumber = source.AttackBlockFailureNumber;
            target.EventSurveillantMonitorStatus = source.EventSurveillantMonitorStatus;
            target.LicenseType = source.LicenseType;
            target.LicenseCode = source.LicenseCode;
            target.LicenseSystemName = source.LicenseSystemName;
            target.IsLicenseInExpirationDate = source.IsLicenseInExpirationDate;
            target.IsLicenseLapse = source.IsLicenseLapse;
            target.IsLicenseOverlap = source.IsLicenseOverlap;
            target.LicenseLapseResonMessage = source.LicenseLapseResonMessage;
        }

        private void UpdateModelWithSelectedAgentServerInfo(ManagedAgentServerInfo selected)
        {
            MainOperationWindowModel model = Model;
            model.AgentVersionInfo = selected.ServerVersion != null ? string.Join(".", selected.ServerVersion) : "";
            model.LicenseType = selected.LicenseType;
            model.IsLicenseInExpirationDate = selected.IsLicenseInExpirationDate;
            model.IsLicenseLapse = selected.IsLicenseLapse;
            model.LicenseLapseResonMessage = selected.LicenseLapseResonMessage ?? "";
            model.StoppingEventSurveillantMonitor = selected.EventSurveillantMonitorStatus == EventSurveillantMonitorStatus.Stopping;
            // Missing counts are shown as "0".
            model.WarningNumber = selected.WarningNumber ?? "0";
            model.ErrorNumber = selected.ErrorNumber ?? "0";
            model.DetectionNumber = selected.DetectionNumber ?? "0";
            model.AttackDetectionNumber = selected.AttackNumber ?? "0";
            model.AttackDetectionLogNumber = selected.AttackLogNumber ?? "0";
            model.AttackDetectionBlockNumber = selected.AttackBlockNumber ?? "0";
            model.AttackDetectionBlocFailurekNumber = selected.AttackBlockFailureNumber ?? "0";

            // The range panel and the no-range message are shown one at a time, while the
            // range-missing notice follows IsSearchableRangeMissing on its own.
            SearchableRangeInfo searchableRange = GetSearchableRange();
            model.SearchableRangeMissingVisibility = selected.IsSearchableRangeMissing ? Visibility.Visible : Visibility.Collapsed;
            if (searchableRange != null)
            {
                model.SearchableStartDate = searchableRange.SearchableStartDate;
                model.SearchableEndDate = searchableRange.SearchableEndDate;
                model.RecordingRangeVisibility = Visibility.Visible;
                model.SearchableRangeNotExistMessageVisibility = Visibility.Collapsed;
            }
            else
            {
                model.RecordingRangeVisibility = Visibility.Collapsed;
                model.SearchableRangeNotExistMessageVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// サーバーを選択し、そのサーバーで最後に表示していたダッシュボードを表示する
        /// </summary>
        private void SelectAgentServer(string serverID)
        {
            // An unknown ID changes nothing, not even the current page.
            ManagedAgentServerInfo target = FindAgentServerInfo(serverID);
            if (target == null)
            {
                return;
            }
            // Compared by reference, so exactly one list item ends up marked as selected.
            foreach (ManagedAgentServerInfo info in Model.AgentServerInfoList)
            {
                info.IsSelected = ReferenceEquals(info, target);
            }
            Model.AgentServerID = target.ServerID;
            // Hides a table-read failure message left from the previously selected server.
            Model.FailedToGetTableMessageVisibility = Visibility.Collapsed;
            UpdateModelWithSelectedAgentServerInfo(target);
            // Shows the page but does not fetch data; callers start the update themselves.
            ShowDashboardContents(target.CurrentDashboardContents);
        }

        private void SelectAgentServer(object sender, SelectionChangedEventArgs selectionChangedEvent)
        {
            try
            {
                // A null item or the already selected server is ignored, so no second update is
                // started for the same server.
                ManagedAgentServerInfo selected = ((ComboBox)sender).SelectedItem as ManagedAgentServerInfo;
                if (selected != null && selected.ServerID != Model.AgentServerID)
                {
                    SelectAgentServer(selected.ServerID);
                    StartUpdateOfContentsAsync();
                }
            }
            catch (Exception exception)
            {
                // If the error handler returns true the window logs out; otherwise the error ends
                // here.
                if (ErrorManager.JudgeMainOperationWindowError(true, "エージェントサーバー 選択中", exception))
                {
                    Logout();
                }
            }
        }

        #endregion

        #region ページの切り替え

        /// <summary>
        /// ダッシュボードのページを表示する(未接続のサーバーでは接続管理ページ)
        /// </summary>
        private void ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind kind)
        {
            ManagedAgentServerInfo selected = GetSelectedAgentServerInfo();
            if (selected == null)
            {
                return;
            }
            // Stored even when the server is disconnected, so the same dashboard comes back once
            // it reconnects.
            selected.CurrentDashboardContents = kind;

            bool isConnected = selected.ServerStatus == ManagedAgentServerStatus.Connected;
            ContentsUpdatePage page;
            if (!isConnected)
            {
                // A disconnected server always gets the connection page, whatever kind was asked
                // for.
                page = AgentServerConnectionContents;
            }
            else
            {
                switch (kind)
                {
                    case ManagedAgentServerInfo.DashboardPageKind.DataManage:
                        page = DataManageContents;
                        break;
                    case ManagedAgentServerInfo.DashboardPageKind.AccessMonitoringSummary:
                        // Both access-monitoring kinds share AccessMonitoringPage, so its tab is
                        // switched before the inner page becomes current.
                        AccessMonitoringContents.SelectedContent = ManagedAgentServerInfo.AccessMonitoringTabContents.AccessMonitoringSummary;
                        page = AccessMonitoringSummaryContents;
                        break;
                    case ManagedAgentServerInfo.DashboardPageKind.DetectionHistory:
                        AccessMonitoringContents.SelectedContent = ManagedAgentServerInfo.AccessMonitoringTabContents.DetectionHistory;
                        page = DetectionHistoryContents;
                        break;
                    case ManagedAgentServerInfo.DashboardPageKind.AttackDetection:
                        page = AttackDetectionContents;
                        break;
                    case ManagedAgentServerInfo.DashboardPageKind.WarningAndFailureReport:
                        page = WarningAndFailureReportContents;
                        break;
                    case ManagedAgentServerInfo.DashboardPageKind.SystemSetting:
                        page = SystemSettingContents;
                        break;
                    // Summary and any kind not listed fall back to the summary page.
                    default:
                        page = SummaryContents;
                        break;
                }
            }

            MainOperationWindowModel model = Model;
            // Dashboard flags follow the kind only while connected, search page flags are cleared,
            // and the summary and search buttons are enabled only while connected.
            model.IsDisplayedDashboardContents = true;
            model.IsDisplayedAgentServerConnectionContents = !isConnected;
            model.IsDisplayedSummaryContents = isConnected && kind == ManagedAgentServerInfo.DashboardPageKind.Summary;
            model.IsDisplayedDataManageContents = isConnected && kind == ManagedAgentServerInfo.DashboardPageKind.DataManage;
            model.IsDisplayedAccessMonitoringContents = isConnected && (kind == ManagedAgentServerInfo.DashboardPageKind.AccessMonitoringSummary
                                                                        || kind == ManagedAgentServerInfo.DashboardPageKind.DetectionHistory);
            model.IsDisplayedAttackDetectionContents = isConnected && kind == ManagedAgentServerInfo.DashboardPageKind.AttackDetection;
            model.IsDisplayedWarningAndFailureReportContents = isConnected && kind == ManagedAgentServerInfo.DashboardPageKind.WarningAndFailureReport;
            model.IsDisplayedSystemSettingContents = isConnected && kind == ManagedAgentServerInfo.DashboardPageKind.SystemSetting;
            model.IsDisplayedContentsSearchContents = false;
            model.IsDisplayedUserSearchContents = false;
            model.IsDisplayedAdvancedSearchContents = false;
            model.IsEnabledSummaryButton = isConnected;
            model.IsEnabledEachSearchButton = isConnected;

            ShowContents(page);
        }

        /// <summary>
        /// 検索ページを表示する
        /// </summary>
        private void ShowSearchContents(SearchPage page)
        {
            // Clears every dashboard flag and sets the flag of whichever search page was passed,
            // compared by reference.
            MainOperationWindowModel model = Model;
            model.IsDisplayedDashboardContents = false;
            model.IsDisplayedAgentServerConnectionContents = false;
            model.IsDisplayedSummaryContents = false;
            model.IsDisplayedDataManageContents = false;
            model.IsDisplayedAccessMonitoringContents = false;
            model.IsDisplayedAttackDetectionContents = false;
            model.IsDisplayedWarningAndFailureReportContents = false;
            model.IsDisplayedSystemSettingContents = false;
            model.IsDisplayedUserSearchContents = ReferenceEquals(page, UserSearchContents);
            model.IsDisplayedContentsSearchContents = ReferenceEquals(page, ContentsSearchContents);
            model.IsDisplayedAdvancedSearchContents = ReferenceEquals(page, AdvancedSearchContents);

            ShowContents(page);
        }

        /// <summary>
        /// 表示中のページの更新を止め、指定のページを表示して更新を始める
        /// </summary>
        private void ShowContents(ContentsUpdatePage page)
        {
            // Showing the same page again does not end its updating, but StartUpdateOfContents is
            // still called on it.
            ContentsUpdatePage current = CurrentPage;
            if (current != null && !ReferenceEquals(current, page))
            {
                current.EndUpdateOfContents();
            }
            CurrentPage = page;
            // Example: with DetectionHistoryContents current, AccessMonitoringContents is what the
            // window displays.
            Model.CurrentContents = (ReferenceEquals(page, AccessMonitoringSummaryContents) || ReferenceEquals(page, DetectionHistoryContents)) ? AccessMonitoringContents : page;
            // A null page is allowed: the old page stops updating, nothing is displayed and
            // nothing starts.
            if (page != null)
            {
                page.StartUpdateOfContents();
            }
        }

        /// <summary>
        /// Each Call...PageAsync method switches the page synchronously and only the data fetch
        /// that follows runs in the background.
        /// </summary>
        public void CallSummaryPageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.Summary);
            StartUpdateOfContentsAsync();
        }

        public void CallDataManagePageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.DataManage);
            StartUpdateOfContentsAsync();
        }

        public void CallWarningAndFailureReportPageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.WarningAndFailureReport);
            StartUpdateOfContentsAsync();
        }

        public void CallSystemSettingPageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.SystemSetting);
            StartUpdateOfContentsAsync();
        }

        public void CallAttackDetectionPageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.AttackDetection);
            StartUpdateOfContentsAsync();
        }

        public void CallAccessMonitoringSummaryPageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.AccessMonitoringSummary);
            StartUpdateOfContentsAsync();
        }

        public void CallDetectionHistoryPageAsync()
        {
            ShowDashboardContents(ManagedAgentServerInfo.DashboardPageKind.DetectionHistory);
            StartUpdateOfContentsAsync();
        }

        public void CallDetectionHistoryPageAsyncOfSpecified4H(string ruleId)
        {
            // Presets the history page's search with the rule and period before the page is shown
            // and updated.
            DetectionHistoryContents.SetSearchContents4H(ruleId);
            CallDetectionHistoryPageAsync();
        }

        public void CallDetectionHistoryPageAsyncOfSpecified24H(string ruleId)
        {
            DetectionHistoryContents.SetSearchContents24H(ruleId);
            CallDetectionHistoryPageAsync();
        }

        public void CallDetectionHistoryPageAsyncOfSpecified7D(string ruleId)
        {
            DetectionHistoryContents.SetSearchContents7D(ruleId);
            CallDetectionHistoryPageAsync();
        }

        public void CallDetectionHistoryPageAsyncOfSpecifiedAllPeriod(string ruleId)
        {
            DetectionHistoryContents.SetSearchContentsAllPeriod(ruleId);
            CallDetectionHistoryPageAsync();
        }

        /// <summary>
        /// 指定の検索条件で詳細検索ページを表示し、検索を実行する
        /// </summary>
        public void CallAdvancedSearchContentsOfSpecifiedSearchConditions(AuditLogSearchConditions searchConditions, bool isCheckedAllPeriod, bool isCheckedDeskOfDate)
        {
            // The page is shown first, then conditions, period and order are applied and the
            // search runs; no background update of the page is started here.
            ShowSearchContents(AdvancedSearchContents);
            AdvancedSearchContents.SetSearchConditions(searchConditions);
            if (isCheckedAllPeriod)
            {
                AdvancedSearchContents.SpecifyAllPeriod();
            }
            else
            {
                AdvancedSearchContents.SpecifySpecifiedPeriod();
            }
            if (isCheckedDeskOfDate)
            {
                AdvancedSearchContents.SpecifyDeskOfDate();
            }
            else
            {
                AdvancedSearchContents.SpecifyAscOfDate();
            }
            AdvancedSearchContents.AutoSearchAuditLog();
        }

        #endregion

        #region 内容の更新

        /// <summary>
        /// 選択中のサーバーの情報と表示中のページを更新する(UIスレッドから呼ぶ)
        /// </summary>
        public void UpdateContents()
        {
            ManagedAgentServerInfo selected = GetSelectedAgentServerInfo();
            if (selected == null)
            {
                return;
            }
            // Fetches synchronously, so the calling thread waits for the agent, and a failure
            // leaves the page without its refresh.
            SetLatestAgentServerInfo(GetLatestAgentServerInfo(selected.ServerID));
            ContentsUpdatePage current = CurrentPage;
            if (current != null)
            {
                current.UpdateWithContents();
            }
            // Restarts the countdown after a manual refresh.
            UpdateTimeLeftOfRegularRun();
        }

        /// <summary>
        /// 一定時間ごとの更新までの残り時間を最初から数え直す
        /// </summary>
        public void UpdateTimeLeftOfRegularRun()
        {
            // Example: with an interval of 60 the next automatic refresh starts on the 60th tick
            // after this call.
            TimeLeftOfRegularRun = ExecutionTimeOfRegularRun;
        }

        private void CountDownOfRegularRun(object sender, EventArgs eventArgs)
        {
            // The countdown pauses while a background update is running and resumes once that
            // processor completes.
            if (UpdateProcessor != null && !UpdateProcessor.IsCompleted)
            {
                return;
            }
            // Example: with 60 seconds left the refresh starts on the 60th tick, and
            // StartUpdateOfContentsAsync then resets the count to 60.
            TimeLeftOfRegularRun--;
            if (TimeLeftOfRegularRun <= 0)
            {
                StartUpdateOfContentsAsync();

                // 検索結果を表示中の検索ページは、すべての検索が終わっていれば同じ条件で検索し直す
                SearchPage searchPage = CurrentPage as SearchPage;
                // The cast throws if a search page's DataContext is not a SearchPageModel.
                if (searchPage != null && ((SearchPageModel)searchPage.DataContext).IsDisplayedSearchResult && searchPage.IsCompletedAllSearchAuditLog())
                {
                    RunWithErrorHandling("監査ログ 自動 検索中", searchPage.AutoSearchAuditLog);
                }
            }
        }

        /// <summary>
        /// 選択中のサーバーの情報と表示中のページをバックグラウンドで更新する
        /// </summary>
        private void StartUpdateOfContentsAsync()
        {
            // Resets the countdown even when there is nothing to update.
            UpdateTimeLeftOfRegularRun();
            ContentsUpdatePage page = CurrentPage;
            ManagedAgentServerInfo selected = GetSelectedAgentServerInfo();
            if (page == null || selected == null)
            {
                return;
            }
            // A running update is cancelled without asking before a new one replaces it.
            if (UpdateProcessor != null && !UpdateProcessor.IsCompleted)
            {
                UpdateProcessor.CancelWithWithoutConfirmation();
            }
            SetDuringUpdateContentsAsync(selected, true);
            // processor is declared before it is assigned, so the callbacks capture the variable
            // and can compare it with UpdateProcessor to tell whether they belong to the latest
            // update.
            AsyncTaskProcessor processor = null;
            // Completion, cancellation and fault all end in EndOfUpdateContents; the fault path
            // also lets the error handler decide on logging out.
            processor = new AsyncTaskProcessor(page.UpdateOfContentsAsync, selected,
                                               cancellationToken => EndOfUpdateContents(processor, selected), () => { },
                                               canceledProcessor => EndOfUpdateContents(processor, selected),
                                               (problematicTask, cancellationToken) => FaultOfUpdateContents(processor, selected, problematicTask),
                                               AsyncTaskProcessor.ProcessMethod.AlwaysAsync, false);
            UpdateProcessor = processor;
            processor.Execution();
        }

        /// <summary>
        /// バックグラウンドで更新中かどうかをサーバー情報に記録し、接続管理ページの表示(中止/再試行)に反映する
        /// </summary>
        private void SetDuringUpdateContentsAsync(ManagedAgentServerInfo agentServerInfo, bool isDuringUpdateContentsAsync)
        {
            // The flag lives on the server object, so it stays with that server when the user
            // selects another one.
            agentServerInfo.IsDuringUpdateContentsAsync = isDuringUpdateContentsAsync;
            if (ReferenceEquals(CurrentPage, AgentServerConnectionContents))
            {
                AgentServerConnectionContents.UpdateWithContents();
            }
        }

        /// <summary>
        /// 更新の終了(取り消しを含む)。後から始まった更新が動いている間は、その表示を保つ
        /// </summary>
        private void EndOfUpdateContents(AsyncTaskProcessor processor, ManagedAgentServerInfo agentServerInfo)
        {
            // Example: update A is cancelled by update B; when A ends, UpdateProcessor is B, so
            // the flag stays set until B ends.
            if (ReferenceEquals(UpdateProcessor, processor))
            {
                SetDuringUpdateContentsAsync(agentServerInfo, false);
            }
            UpdateTimeLeftOfRegularRun();
        }

        private void FaultOfUpdateContents(AsyncTaskProcessor processor, ManagedAgentServerInfo agentServerInfo, Task problematicTask)
        {
            // The updating state is cleared before the error handler runs, so a logout starts from
            // a finished state.
            EndOfUpdateContents(processor, agentServerInfo);
            if (ErrorManager.JudgeMainOperationWindowAsyncError(true, problematicTask, "内容の更新中"))
            {
                Logout();
            }
        }

        #endregion

        #region 画面の操作

        /// <summary>
        /// Button handlers run each page switch through RunWithErrorHandling, so an exception goes
        /// to the error handler and possibly logout instead of leaving the event.
        /// </summary>
        private void CallSummaryPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("サマリーレポート ページ 呼び出し中", CallSummaryPageAsync);
        }

        private void CallDataManagePage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("データ管理 ページ 呼び出し中", CallDataManagePageAsync);
        }

        /// <summary>
        /// The access-monitoring button always opens the summary tab.
        /// </summary>
        private void CallAccessMonitoringPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("アクセス監視 ページ 呼び出し中", CallAccessMonitoringSummaryPageAsync);
        }

        private void CallAttackDetectionPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("攻撃検知 ページ 呼び出し中", CallAttackDetectionPageAsync);
        }

        private void CallWarningAndFailureReportPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("警告及び障害レポート ページ 呼び出し中", CallWarningAndFailureReportPageAsync);
        }

        private void CallSystemSettingPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("システム設定 ページ 呼び出し中", CallSystemSettingPageAsync);
        }

        private void CallUserSearchPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("ユーザー別検索 ページ 呼び出し中", () => CallSearchPageAsync(UserSearchContents));
        }

        private void CallContentsSearchPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("コンテンツ検索 ページ 呼び出し中", () => CallSearchPageAsync(ContentsSearchContents));
        }

        private void CallAdvancedSearchPage(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("詳細検索 ページ 呼び出し中", () => CallSearchPageAsync(AdvancedSearchContents));
        }

        private void CallManagedServerEditWindow(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("管理対象サーバー編集 画面 呼び出し中", () =>
            {
                // After ShowSubWindow returns, the server list is reloaded unless a logout
                // happened in between.
                ManagedServerEditWindow window = new ManagedServerEditWindow(Model.LicenseType);
                WindowUtility.ShowSubWindow(this, window);
                if (!IsLoggedOut)
                {
                    ReloadAgentServerInfoList();
                }
            });
        }

        private void CallLicenseRegisterWindow(object sender, RoutedEventArgs routedEvent)
        {
            RunWithErrorHandling("ライセンス登録 画面 呼び出し中", () =>
            {
                // The window gets the selected server's ID; afterwards the server data and current
                // page are refreshed synchronously unless a logout happened.
                LicenseRegisterWindow window = new LicenseRegisterWindow(Model.AgentServerID);
                WindowUtility.ShowSubWindow(this, window);
                if (!IsLoggedOut)
                {
                    UpdateContents();
                }
            });
        }

        private void CallSearchPageAsync(SearchPage page)
        {
            ShowSearchContents(page);
            StartUpdateOfContentsAsync();
        }

        private void MainOperationWindowLoaded(object sender, RoutedEventArgs routedEvent)
        {
            // 最初のページの内容を取得する
            RunWithErrorHandling("メイン画面 読み込み中", StartUpdateOfContentsAsync);
        }

        private void ClickLogout(object sender, RoutedEventArgs routedEvent)
        {
            Logout();
        }

        /// <summary>
        /// Any exception from the action goes to the error handler; when it returns true the window
        /// logs out, otherwise the exception ends here.
        /// </summary>
        private void RunWithErrorHandling(string occurrenceLocation, Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, occurrenceLocation, exception))
                {
                    Logout();
                }
            }
        }

        /// <summary>
        /// 管理対象サーバーの一覧を取り直す(選択中のサーバーが消えた場合は先頭を選択)
        /// </summary>
        private void ReloadAgentServerInfoList()
        {
            // Servers already in the list are updated in place and kept, so their selection, last
            // dashboard and updating flag survive; new servers are added as received, and servers
            // missing from the new list drop out.
            ManagedAgentServerInfo[] latestList = AgentClientManager.getInstance().GetManagedAgentServerCtrlClient().getManagedAgentServerInfoList();
            string selectedID = Model.AgentServerID;
            List<ManagedAgentServerInfo> newList = new List<ManagedAgentServerInfo>();
            foreach (ManagedAgentServerInfo latest in latestList)
            {
                ManagedAgentServerInfo existing = FindAgentServerInfo(latest.ServerID);
                if (existing != null)
                {
                    CopyServerData(latest, existing);
                    newList.Add(existing);
                }
                else
                {
                    newList.Add(latest);
                }
            }
            Model.AgentServerInfoList.Clear();
            foreach (ManagedAgentServerInfo info in newList)
            {
                Model.AgentServerInfoList.Add(info);
            }
            // Example: if the selected server was deleted, the first server of the new list is
            // selected.
            if (FindAgentServerInfo(selectedID) == null)
            {
                selectedID = newList.Count > 0 ? newList[0].ServerID : null;
            }
            // Stays null when no server remains, so later lookups of the selected server find
            // nothing and updates return early.
            Model.AgentServerID = null;
            if (selectedID == null)
            {
                // 管理対象サーバーがなくなったら、削除されたサーバーのページを閉じる
                Model.IsEnabledSummaryButton = false;
                Model.IsEnabledEachSearchButton = false;
                // Stops the current page's updating and leaves nothing displayed.
                ShowContents(null);
                return;
            }
            SelectAgentServer(selectedID);
            StartUpdateOfContentsAsync();
        }

        #endregion

        #region ログアウト

        /// <summary>
        /// サインアウトし、この画面と子画面を閉じて接続画面に戻る
        /// </summary>
        public void Logout()
        {
            // Runs once; later calls, such as from an update that fails after logout, return at
            // once.
            if (IsLoggedOut)
            {
                return;
            }
            SignOut();

            // 接続画面を先に開くことで、最後の画面が閉じてアプリケーションが終了することを防ぐ
            ConnectionWindow connectionWindow = new ConnectionWindow();
            connectionWindow.Show();
            // The owned windows are copied to a list before closing, so the loop does not walk a
            // collection that each Close changes.
            foreach (Window ownedWindow in OwnedWindows.Cast<Window>().ToList())
            {
                ownedWindow.Close();
            }
            // Close raises MainOperationWindowClosing, which skips SignOut because IsLoggedOut is
            // already true.
            Close();
        }

        private void MainOperationWindowClosing(object sender, System.ComponentModel.CancelEventArgs cancelEvent)
        {
            if (!IsLoggedOut)
            {
                // 閉じるボタンで終了する場合もサインアウトする
                SignOut();
            }
        }

        /// <summary>
        /// 一定時間ごとの更新を止めてサインアウトする(失敗しても画面は閉じる)
        /// </summary>
        private void SignOut()
        {
            // Set first, so the Closing handler and any later Logout call skip this work.
            IsLoggedOut = true;
            RegularRunTimer.Stop();
            // A running update is cancelled so it cannot write to the model after sign-out.
            if (UpdateProcessor != null && !UpdateProcessor.IsCompleted)
            {
                UpdateProcessor.CancelWithWithoutConfirmation();
            }
            try
            {
                AgentClientManager.getInstance().CloseAll();
            }
            catch (Exception exception)
            {
                Logger.Warn("ログアウトに失敗しました", exception);
            }
        }

        #endregion
    }
}
