/*
 * Holds the bindable state of the audit log search page: the access machine, the searchable range,
 * the agent server list and the chosen server, per-server progress counts, the search conditions,
 * and the visibility or enabled flags of the buttons and of the period, date-time and sort
 * controls. Every setter stores the value in its backing field and then calls OnPropertyChanged
 * with the property's name, so a binding sees each assignment. Nothing here ties one property to
 * another, so the code driving the page must keep paired flags and counters consistent itself.
 */
namespace Layout.Operation
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using Layout.AgentClient;
    using Layout.Utility;

    /// <summary>監査ログ検索サーバーのモデルクラス です。</summary>
    public class SearchPageModel : ModelBase
    {
        #region フィールド

        /// <summary>
        /// Shows "-" until AccessMachine is assigned.
        /// </summary>
        private string accessMachine = "-";
        private bool isDisplayedSearchResult = false;

        /// <summary>
        /// Starts null, so anything reading SearchableRange must handle the time before a range has
        /// been assigned.
        /// </summary>
        private SearchableRangeInfo searchableRange = null;
        /// <summary>
        /// Created once here. Adding or removing items notifies through the collection itself,
        /// while assigning a new collection through the setter raises AgentServerInfoList instead,
        /// so bindings follow either route.
        /// </summary>
        private ObservableCollection<ManagedAgentServerInfo> agentServerInfoList = new ObservableCollection<ManagedAgentServerInfo>();
        /// <summary>
        /// Starts as an empty instance rather than null, so bindings to its members have an object
        /// to read before a server is chosen.
        /// </summary>
        private ManagedAgentServerInfo targetAgentServerInfo = new ManagedAgentServerInfo();
        /// <summary>
        /// The completed count and the subject count are set separately, and nothing here keeps the
        /// completed count at or below the subject count. For example, "2 of 5 servers done" takes
        /// two separate assignments.
        /// </summary>
        private int searchCompletedServerNumber = 0;
        private int searchSubjectServerNumber = 0; // 検索対象サーバー数
        /// <summary>
        /// This is a stored flag, not derived from the two counters above, so setting the completed
        /// count equal to the subject count does not change it.
        /// </summary>
        private bool isAllOfSearchCompleted = false;
        private AuditLogSearchConditions searchConditions = new AuditLogSearchConditions();
        /// <summary>
        /// Search starts visible and cancel starts collapsed. This class never changes one when the
        /// other is set, so swapping them during a search is up to the caller.
        /// </summary>
        private Visibility searchButtonVisibility = Visibility.Visible;
        private Visibility cancelButtonVisibility = Visibility.Collapsed;
        private bool isEnabledClearButton = true;

        /// <summary>
        /// The period choice and the sort order are each held as two separate booleans. The
        /// defaults are all period on, specified period off, descending on and ascending off. Each
        /// setter changes only its own field, so a caller that turns one side on must also turn the
        /// other off.
        /// </summary>
        private bool isCheckedAllPeriod = true;
        private bool isCheckedSpecifiedPeriod = false;
        /// <summary>
        /// All eight date and time enable flags start true, whichever period option is checked.
        /// </summary>
        private bool isEnabledStartDate = true;
        private bool isEnabledStartHour = true;
        private bool isEnabledStartMinute = true;
        private bool isEnabledStartSecond = true;
        private bool isEnabledEndDate = true;
        private bool isEnabledEndHour = true;
        private bool isEnabledEndMinute = true;
        private bool isEnabledEndSecond = true;
        private bool isCheckedDeskOfDate = true;
        private bool isCheckedAscOfDate = false;
        private bool isAdvancedSelected = false;

        #endregion

        #region プロパティ

        /// <summary>監査ログの参照元のマシン名 について取得、設定を行います。</summary>
        public string AccessMachine
        {
            get { return this.accessMachine; }
            // The notification is raised after the value is stored, so a handler reading
            // AccessMachine sees the new value. The name string must match the property name
            // exactly, or bindings to it will not refresh.
            set { this.accessMachine = value; this.OnPropertyChanged("AccessMachine"); }
        }

        /// <summary>検索結果 の表示 について取得、設定を行います。</summary>
        public bool IsDisplayedSearchResult
        {
            get { return this.isDisplayedSearchResult; }
            // No setter in this class compares against the current value, so assigning the same
            // value again still calls OnPropertyChanged.
            set { this.isDisplayedSearchResult = value; this.OnPropertyChanged("IsDisplayedSearchResult"); }
        }

        /// <summary>検索可能期間 について取得、設定を行います。</summary>
        public SearchableRangeInfo SearchableRange
        {
            get { return this.searchableRange; }
            set { this.searchableRange = value; this.OnPropertyChanged("SearchableRange"); }
        }

        /// <summary>エージェントサーバー情報リスト について取得、設定を行います。</summary>
        public ObservableCollection<ManagedAgentServerInfo> AgentServerInfoList
        {
            get { return this.agentServerInfoList; }
            set { this.agentServerInfoList = value; this.OnPropertyChanged("AgentServerInfoList"); }
        }

        /// <summary>操作対象のエージェントサーバー情報 について取得、設定を行います。</summary>
        public ManagedAgentServerInfo TargetAgentServerInfo
        {
            get { return this.targetAgentServerInfo; }
            set { this.targetAgentServerInfo = value; this.OnPropertyChanged("TargetAgentServerInfo"); }
        }

        /// <summary>検索が完了したサーバーの数 について取得、設定を行います。</summary>
        public int SearchCompletedServerNumber
        {
            get { return this.searchCompletedServerNumber; }
            set { this.searchCompletedServerNumber = value; this.OnPropertyChanged("SearchCompletedServerNumber"); }
        }

        /// <summary>検索対象サーバーの数 について取得、設定を行います。</summary>
        public int SearchSubjectServerNumber
        {
            get { return this.searchSubjectServerNumber; }
            set { this.searchSubjectServerNumber = value; this.OnPropertyChanged("SearchSubjectServerNumber"); }
        }

        /// <summary>全体の検索が完了している か について取得、設定を行います。</summary>
        /// <remarks>
        /// ※検索対象の全サーバーの検索が完了しているか、
        /// 　「検索結果 欠損項目図解」が表示されていれば、完了していると判定しています。
        /// </remarks>
        public bool IsAllOfSearchCompleted
        {
            get { return this.isAllOfSearchCompleted; }
            set { this.isAllOfSearchCompleted = value; this.OnPropertyChanged("IsAllOfSearchCompleted"); }
        }

        /// <summary>監査ログ検索条件 について取得、設定を行います。</summary>
        public AuditLogSearchConditions SearchConditions
        {
            get { return this.searchConditions; }
            // Only replacing the whole conditions object raises SearchConditions. Changes to
            // members of the current object do not pass through this setter.
            set { this.searchConditions = value; this.OnPropertyChanged("SearchConditions"); }
        }

        /// <summary>検索 ボタン の 表示 について取得、設定を行います。</summary>
        public Visibility SearchButtonVisibility
        {
            get { return this.searchButtonVisibility; }
            set { this.searchButtonVisibility = value; this.OnPropertyChanged("SearchButtonVisibility"); }
        }

        /// <summary>キャンセル ボタン の 表示 について取得、設定を行います。</summary>
        public Visibility CancelButtonVisibility
        {
            get { return this.cancelButtonVisibility; }
            set { this.cancelButtonVisibility = value; this.OnPropertyChanged("CancelButtonVisibility"); }
        }

        /// <summary>クリア ボタン の Ability について取得、設定を行います。</summary>
        public bool IsEnabledClearButton
        {
            get { return this.isEnabledClearButton; }
            set { this.isEnabledClearButton = value; this.OnPropertyChanged("IsEnabledClearButton"); }
        }

        /// <summary>対象期間の全指定 の Check について取得、設定を行います。</summary>
        public bool IsCheckedAllPeriod
        {
            get { return this.isCheckedAllPeriod; }
            set { this.isCheckedAllPeriod = value; this.OnPropertyChanged("IsCheckedAllPeriod"); }
        }

        /// <summary>対象期間の期間指定 の Check について取得、設定を行います。</summary>
        public bool IsCheckedSpecifiedPeriod
        {
            get { return this.isCheckedSpecifiedPeriod; }
            set { this.isCheckedSpecifiedPeriod = value; this.OnPropertyChanged("IsCheckedSpecifiedPeriod"); }
        }

        /// <summary>対象期間の開始日付 について取得、設定を行います。</summary>
        public bool IsEnabledStartDate
        {
            get { return this.isEnabledStartDate; }
            set { this.isEnabledStartDate = value; this.OnPropertyChanged("IsEnabledStartDate"); }
        }

        /// <summary>対象期間の開始時間(時) について取得、設定を行います。</summary>
        public bool IsEnabledStartHour
        {
            get { return this.isEnabledStartHour; }
            set { this.isEnabledStartHour = value; this.OnPropertyChanged("IsEnabledStartHour"); }
        }

        /// <summary>対象期間の開始時間(分) について取得、設定を行います。</summary>
        public bool IsEnabledStartMinute
        {
            get { return this.isEnabledStartMinute; }
            set { this.isEnabledStartMinute = value; this.OnPropertyChanged("IsEnabledStartMinute"); }
        }

        /// <summary>対象期間の開始時間(秒) について取得、設定を行います。</summary>
        public bool IsEnabledStartSecond
        {
            get { return this.isEnabledStartSecond; }
            set { this.isEnabledStartSecond = value; this.OnPropertyChanged("IsEnabledStartSecond"); }
        }

        /// <summary>対象期間の終了日付 について取得、設定を行います。</summary>
        public bool IsEnabledEndDate
        {
            get { return this.isEnabledEndDate; }
            set { this.isEnabledEndDate = value; this.OnPropertyChanged("IsEnabledEndDate"); }
        }

        /// <summary>対象期間の終了時間(時) について取得、設定を行います。</summary>
        public bool IsEnabledEndHour
        {
            get { return this.isEnabledEndHour; }
            set { this.isEnabledEndHour = value; this.OnPropertyChanged("IsEnabledEndHour"); }
        }

        /// <summary>対象期間の終了時間(分) について取得、設定を行います。</summary>
        public bool IsEnabledEndMinute
        {
            get { return this.isEnabledEndMinute; }
            set { this.isEnabledEndMinute = value; this.OnPropertyChanged("IsEnabledEndMinute"); }
        }

        /// <summary>対象期間の終了時間(秒) について取得、設定を行います。</summary>
        public bool IsEnabledEndSecond
        {
            get { return this.isEnabledEndSecond; }
            set { this.isEnabledEndSecond = value; this.OnPropertyChanged("IsEnabledEndSecond"); }
        }

        /// <summary>発生日時の降順表示 について取得、設定を行います。</summary>
        public bool IsCheckedDeskOfDate
        {
            get { return this.isCheckedDeskOfDate; }
            set { this.isCheckedDeskOfDate = value; this.OnPropertyChanged("IsCheckedDeskOfDate"); }
        }

        /// <summary>発生日時の昇順表示 について取得、設定を行います。</summary>
        public bool IsCheckedAscOfDate
        {
            get { return this.isCheckedAscOfDate; }
            set { this.isCheckedAscOfDate = value; this.OnPropertyChanged("IsCheckedAscOfDate"); }
        }

        /// <summary>項目絞り込みの詳細検索 について取得、設定を行います。</summary>
        public bool IsAdvancedSelected
        {
            get { return this.isAdvancedSelected; }
            set { this.isAdvancedSelected = value; this.OnPropertyChanged("IsAdvancedSelected"); }
        }

        #endregion
    }
}
