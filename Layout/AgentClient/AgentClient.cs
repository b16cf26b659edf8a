namespace Layout.AgentClient
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ManagedAgentServer", Namespace = "Bravolia.Audit")]
    public class ManagedAgentServer : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUseProxyField;

        private string ServerAccessPointField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerIDField;

        private string ServerNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserPassWordField;

        private bool isNewServer = false;

        public string ServerIPAddress
        {
            get
            {
                int partIndexOfServerAccessPoint = 0;
                string[] serverAccessPointParts = this.ServerAccessPoint.Split(':');
                string serverIPAddress = serverAccessPointParts[partIndexOfServerAccessPoint];
                return serverIPAddress;
            }
        }


        public bool IsNewServer
        {
            get
            {
                return this.isNewServer;
            }
            set
            {
                this.isNewServer = value;
                this.RaisePropertyChanged("IsNewServer");
            }
        }

        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUseProxy
        {
            get
            {
                return this.IsUseProxyField;
            }
            set
            {
                if ((this.IsUseProxyField.Equals(value) != true))
                {
                    this.IsUseProxyField = value;
                    this.RaisePropertyChanged("IsUseProxy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ServerAccessPoint
        {
            get
            {
                return this.ServerAccessPointField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerAccessPointField, value) != true))
                {
                    this.ServerAccessPointField = value;
                    this.RaisePropertyChanged("ServerAccessPoint");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerID
        {
            get
            {
                return this.ServerIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerIDField, value) != true))
                {
                    this.ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ServerName
        {
            get
            {
                return this.ServerNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true))
                {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserNameField, value) != true))
                {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserPassWord
        {
            get
            {
                return this.UserPassWordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserPassWordField, value) != true))
                {
                    this.UserPassWordField = value;
                    this.RaisePropertyChanged("UserPassWord");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ManagedAgentServerInfo", Namespace = "Bravolia.Audit")]
    public class ManagedAgentServerInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttackBlockFailureNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttackBlockNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttackLogNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttackNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DetectionNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;

        private string ErrorNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EventSurveillantMonitorStatus EventSurveillantMonitorStatusField;

        private bool IsLicenseInExpirationDateField;

        private bool IsLicenseLapseField;

        private bool IsLicenseOverlapField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsLoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSearchableRangeMissingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LatestEndDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseCodeField;

        private string LicenseLapseResonMessageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LicenseSystemNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LicenseTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SearchableStartDateField;

        private string ServerAccessPointField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerIDField;

        private string ServerNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ManagedAgentServerStatus ServerStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int[] ServerVersionField;

        private string WarningNumberField;

        private bool isSelected = false;

        private bool isSerachTarget = true;

        private bool isDuringUpdateContentsAsync = false;

        public string AdjustServerID
        {
            get
            {
                string adjustServerID = this.ServerID;
                if ((adjustServerID == null))
                {
                    adjustServerID = "";
                }
                return adjustServerID;
            }
        }

        public string AdjustServerVersion
        {
            get
            {
                string adjustServerVersion = "";
                if ((this.ServerVersion != null))
                {
                    adjustServerVersion = string.Format("{0}.{1}.{2}", this.ServerVersion[0].ToString(), this.ServerVersion[1].ToString(), this.ServerVersion[2].ToString());
                }
                return adjustServerVersion;
            }
        }

        public string ServerIPAddress
        {
            get
            {
                int partIndexOfServerAccessPoint = 0;
                string[] serverAccessPointParts = this.ServerAccessPoint.Split(':');
                string serverIPAddress = serverAccessPointParts[partIndexOfServerAccessPoint];
                return serverIPAddress;
            }
        }

        public bool IsSameWithServerNameAndSverIPAddress
        {
            get
            {
                bool isSameWithServerNameAndSverIPAddress = false;
                if ((this.ServerName == this.ServerIPAddress))
                {
                    isSameWithServerNameAndSverIPAddress = true;
                }
                return isSameWithServerNameAndSverIPAddress;
            }
        }

        public System.Nullable<System.DateTime> SearchableEndDate
        {
            get
            {
                System.Nullable<System.DateTime> searchableEndDate = null;
                if (this.LatestEndDate.HasValue)
                {
                    System.DateTime adjustLatestEndDate = this.LatestEndDate.Value.AddSeconds(1);
                    searchableEndDate = new System.Nullable<System.DateTime>(new System.DateTime(adjustLatestEndDate.Year, adjustLatestEndDate.Month, adjustLatestEndDate.Day, adjustLatestEndDate.Hour, adjustLatestEndDate.Minute, adjustLatestEndDate.Second));
                }
                return searchableEndDate;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsSerachTarget
        {
            get
            {
                return this.isSerachTarget;
            }
            set
            {
                this.isSerachTarget = value;
                this.RaisePropertyChanged("IsSerachTarget");
            }
        }

        public bool IsDuringUpdateContentsAsync
        {
            get
            {
                return this.isDuringUpdateContentsAsync;
            }
            set
            {
                this.isDuringUpdateContentsAsync = value;
                this.RaisePropertyChanged("IsDuringUpdateContentsAsync");
            }
        }


        #region ----- 以下、画面連動対応 -----
        /// <summary>
        /// 現在表示しているダッシュボードの内容を示すenumです。
        /// </summary>
        public enum DashboardPageKind
        {
            Summary = 0,
            DataManage = 1,
            AccessMonitoringSummary = 2,
            DetectionHistory = 3,
            AttackDetection = 4,
            WarningAndFailureReport = 5,
            SystemSetting = 6,
        }
        /// <summary>
        /// 現在表示しているダッシュボードの内容を示すenumです。
        /// </summary>
        private DashboardPageKind currentDashboardContents = DashboardPageKind.Summary;

        /// <summary>
        /// 現在表示しているダッシュボードの内容を取得・設定する際に使用します。
        /// </summary>
        public DashboardPageKind CurrentDashboardContents
        {
            get
            {
                return this.currentDashboardContents;
            }
            set
            {
                this.currentDashboardContents = value;
            }
        }

        /// <summary>
        /// アクセス監視のタブの内容を示すenumです。
        /// </summary>
        public enum AccessMonitoringTabContents
        {
            AccessMonitoringSummary = 0,
            DetectionHistory = 1,
        }
        /// <summary>
        /// アクセス監視のタブの内容を示すenumです。
        /// </summary>
        private AccessMonitoringTabContents currentAccessMonitoringTabContents = AccessMonitoringTabContents.AccessMonitoringSummary;

        /// <summary>
        /// アクセス監視のタブの内容を取得・設定する際に使用します。
        /// </summary>
        public AccessMonitoringTabContents CurrentAccessMonitoringTabContents
        {
            get
            {
                return this.currentAccessMonitoringTabContents;
            }
            set
            {
                this.currentAccessMonitoringTabContents = value;
            }
        }

        /// <summary>
        /// 警告と障害集計のタブの内容を示す値です。
        /// </summary>
        private int currentWarningAndFailureReportTabContents = 0;

        /// <summary>
        /// 警告と障害集計のタブの内容を取得・設定する際に使用します。
        /// </summary>
        public int CurrentWarningAndFailureReportTabContents
        {
            get
            {
                return this.currentWarningAndFailureReportTabContents;
            }
            set
            {
                this.currentWarningAndFailureReportTabContents = value;
            }
        }

        /// <summary>
        /// 日付指定がある場合は入力する項目
        /// </summary>
        private System.Nullable<System.DateTime> specifiedDate = System.DateTime.Now;

        /// <summary>
        /// 日付指定がある場合は入力する項目
        /// </summary>
        public System.Nullable<System.DateTime> SpecifiedDate
        {
            get
            {
                return this.specifiedDate;
            }
            set
            {
                this.specifiedDate = value;
            }
        }

        /// <summary>
        /// 現在表示できているデータが最後のデータかどうか
        /// </summary>
        private bool isLastData = false;
        
        /// <summary>
        /// 現在表示できているデータが最後のデータかどうかの取得・設定をする
        /// </summary>
        public bool IsLastData
        {
            get
            {
                return this.isLastData;
            }
            set
            {
                this.isLastData = value;
                this.RaisePropertyChanged("IsLastData");
            }
        }
        #endregion


        #region ----- 以下、ルール管理画面表示情報 -----
        /// <summary>
        /// アクセス監視ルールリスト
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AccessMonitoringRule> ruleList = new System.Collections.ObjectModel.ObservableCollection<AccessMonitoringRule>();

        /// <summary>
        /// アクセス監視ルールリストの取得/設定に使用する
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AccessMonitoringRule> RuleList
        {
            get
            {
                return this.ruleList;
            }
            set
            {
                this.ruleList = value;
                this.RaisePropertyChanged("RuleList");
            }
        }
        #endregion


        #region ----- 以下、アクセス監視画面表示情報 -----
        /// <summary>
        /// アクセス監視画面での検索条件
        /// </summary>
        private AccessMonitoringSearchConditions amSearchConditions = new AccessMonitoringSearchConditions();

        /// <summary>
        /// アクセス監視画面での検索条件
        /// </summary>
        public AccessMonitoringSearchConditions AMSearchConditions
        {
            get
            {
                return this.amSearchConditions;
            }
            set
            {
                this.amSearchConditions = value;
                this.RaisePropertyChanged("AMSearchConditions");
            }
        }

        /// <summary>
        /// 現在の検索の実行状況
        /// </summary>
        private ManagedAgentServerSearchStatus currentSearchStatus = ManagedAgentServerSearchStatus.Searching;

        /// <summary>
        /// 現在の検索の実行状況
        /// </summary>
        public ManagedAgentServerSearchStatus CurrentSearchStatus
        {
            get
            {
                return this.currentSearchStatus;
            }
            set
            {
                this.currentSearchStatus = value;
                this.RaisePropertyChanged("CurrentSearchStatus");
            }
        }

        private string searchErrorMessage = "";
        /// <summary>
        /// 検索時のエラーメッセージ
        /// </summary>
        public string SearchErrorMessage
        {
            get
            {
                return this.searchErrorMessage;
            }
            set
            {
                this.searchErrorMessage = value.Trim();
                this.RaisePropertyChanged("SearchErrorMessage");
            }
        }

        /// <summary>
        /// 検索がキャンセル要求中かどうか
        /// </summary>
        private bool isCanceledSearch = false;

        /// <summary>
        /// 検索がキャンセル要求中かどうか
        /// </summary>
        public bool IsCanceledSearch
        {
            get
            {
                return this.isCanceledSearch;
            }
            set
            {
                this.isCanceledSearch = value;
                this.RaisePropertyChanged("IsCanceledSearch");
            }
        }

        /// <summary>
        /// 検索範囲に検索対象でないイベントログテーブルを含んでいた場合のメッセージ
        /// </summary>
        private string searchRangeContainsEventLogTableNotSearchTargetMessage = "";

        /// <summary>
        /// 検索範囲に検索対象でないイベントログテーブルを含んでいた場合のメッセージ
        /// </summary>
        public string SearchRangeContainsEventLogTableNotSearchTargetMessage
        {
            get
            {
                return this.searchRangeContainsEventLogTableNotSearchTargetMessage;
            }
            set
            {
                this.searchRangeContainsEventLogTableNotSearchTargetMessage = value;
                this.RaisePropertyChanged("SearchRangeContainsEventLogTableNotSearchTargetMessage");
            }
        }

        /// <summary>
        /// アクセス検出ログリスト
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Layout.Audit.AuditLog> auditLogList = new System.Collections.ObjectModel.ObservableCollection<Layout.Audit.AuditLog>();

        /// <summary>
        /// アクセス検出ログリスト
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Layout.Audit.AuditLog> AuditLogList
        {
            get
            {
                return this.auditLogList;
            }
            set
            {
                this.auditLogList = value;
                this.RaisePropertyChanged("AuditLogList");
            }
        }

        /// <summary>
        /// ルール別アクセス検出状況リスト
        /// </summary>
        private System.Collections.Generic.List<Layout.Audit.AuditLog> summarizedAuditLogList = new System.Collections.Generic.List<Layout.Audit.AuditLog>();

        /// <summary>
        /// ルール別アクセス検出状況リスト
        /// </summary>
        public System.Collections.Generic.List<Layout.Audit.AuditLog> SummarizedAuditLogList
        {
            get
            {
                return this.summarizedAuditLogList;
            }
            set
            {
                this.summarizedAuditLogList = value;
            }
        }

        /// <summary>
        /// 検索結果欄を表示している
        /// </summary>
        private System.Windows.Visibility currentResultAreaVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// 検索結果欄を表示しているかどうか
        /// </summary>
        public System.Windows.Visibility CurrentResultAreaVisibility
        {
            get
            {
                return this.currentResultAreaVisibility;
            }
            set
            {
                this.currentResultAreaVisibility = value;
                this.RaisePropertyChanged("CurrentResultAreaVisibility");
            }
        }

        /// <summary>
        /// 開始件数
        /// </summary>
        private string currentResultStart = "-";

        /// <summary>
        /// 開始件数
        /// </summary>
        public string CurrentResultStart
        {
            get
            {
                return this.currentResultStart;
            }
            set
            {
                this.currentResultStart = value;
                this.RaisePropertyChanged("CurrentResultStart");
            }
        }

        /// <summary>
        /// 開始件数を表示しているかどうか
        /// </summary>
        private System.Windows.Visibility currentResultStartVisibility = System.Windows.Visibility.Hidden;  // 表示OFF

        /// <summary>
        /// 開始件数を表示しているかどうか
        /// </summary>
        public System.Windows.Visibility CurrentResultStartVisibility
        {
            get
            {
                return this.currentResultStartVisibility;
            }
            set
            {
                this.currentResultStartVisibility = value;
                this.RaisePropertyChanged("CurrentResultStartVisibility");
            }
        }

        /// <summary>
        /// 表示件数範囲設定
        /// </summary>
        private System.Windows.Visibility currentResultRangeVisibility = System.Windows.Visibility.Hidden;  // 表示OFF

        /// <summary>
        /// 表示件数範囲設定
        /// </summary>
        public System.Windows.Visibility CurrentResultRangeVisibility
        {
            get
            {
                return this.currentResultRangeVisibility;
            }
            set
            {
                this.currentResultRangeVisibility = value;
                this.RaisePropertyChanged("CurrentResultRangeVisibility");
            }
        }

        /// <summary>
        /// 終了件数
        /// </summary>
        private string currentResultEnd = "0";

        /// <summary>
        /// 終了件数
        /// </summary>
        public string CurrentResultEnd
        {
            get
            {
                return this.currentResultEnd;
            }
            set
            {
                this.currentResultEnd = value;
                this.RaisePropertyChanged("CurrentResultEnd");
            }
        }

        /// <summary>
        /// 終了件数を表示しているかどうか
        /// </summary>
        private System.Windows.Visibility currentResultEndVisibility = System.Windows.Visibility.Visible;

        /// <summary>
        /// 終了件数を表示しているかどうか
        /// </summary>
        public System.Windows.Visibility CurrentResultEndVisibility
        {
            get
            {
                return this.currentResultEndVisibility;
            }
            set
            {
                this.currentResultEndVisibility = value;
                this.RaisePropertyChanged("CurrentResultEndVisibility");
            }
        }

        /// <summary>
        /// 表示件数総数
        /// </summary>
        private string totalResult = "0";

        /// <summary>
        /// 表示件数総数
        /// </summary>
        public string TotalResult
        {
            get
            {
                return this.totalResult;
            }
            set
            {
                this.totalResult = value;
                this.RaisePropertyChanged("TotalResult");
            }
        }

        /// <summary>
        /// 検索中を表している表示件数総数を表示しているかどうか
        /// </summary>
        private System.Windows.Visibility totalNumberSearchingMessageVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// 検索中を表している表示件数総数を表示しているかどうか
        /// </summary>
        public System.Windows.Visibility TotalNumberSearchingMessageVisibility
        {
            get
            {
                return this.totalNumberSearchingMessageVisibility;
            }
            set
            {
                this.totalNumberSearchingMessageVisibility = value;
                this.RaisePropertyChanged("TotalNumberSearchingMessageVisibility");
            }
        }

        /// <summary>
        /// キャンセルなどで取りきれなかった件数を表しているかどうか
        /// </summary>
        private System.Windows.Visibility greaterThanTotalResultVisibility = System.Windows.Visibility.Hidden;  // 表示OFF

        /// <summary>
        /// キャンセルなどで取りきれなかった件数を表しているかどうか
        /// </summary>
        public System.Windows.Visibility GreaterThanTotalResultVisibility
        {
            get
            {
                return this.greaterThanTotalResultVisibility;
            }
            set
            {
                this.greaterThanTotalResultVisibility = value;
                this.RaisePropertyChanged("GreaterThanTotalResultVisibility");
            }
        }

        /// <summary>
        /// 総数が取れているかどうか
        /// </summary>
        private bool isTotalResultSuccess = true;

        /// <summary>
        /// 総数が取れているかどうか
        /// </summary>
        public bool IsTotalResultSuccess
        {
            get
            {
                return this.isTotalResultSuccess;
            }
            set
            {
                this.isTotalResultSuccess = value;
                this.RaisePropertyChanged("IsTotalResultSuccess");
            }
        }

        /// <summary>
        /// 検索結果が無い場合や0件だった場合に表示するメッセージを表示しているかどうか
        /// </summary>
        private System.Windows.Visibility searchResultNotExistMessageVisibility = System.Windows.Visibility.Visible;

        /// <summary>
        /// 検索結果が無い場合や0件だった場合に表示するメッセージを表示しているかどうか
        /// </summary>
        public System.Windows.Visibility SearchResultNotExistMessageVisibility
        {
            get
            {
                return this.searchResultNotExistMessageVisibility;
            }
            set
            {
                this.searchResultNotExistMessageVisibility = value;
                this.RaisePropertyChanged("SearchResultNotExistMessageVisibility");
            }
        }

        /// <summary>
        /// CSVボタン（CSVファイル出力ボタン）が押下可能な状態かどうか
        /// </summary>
        private bool isEnabledCSVButton = true;

        /// <summary>
        /// CSVボタン（CSVファイル出力ボタン）が押下可能な状態かどうか
        /// </summary>
        public bool IsEnabledCSVButton
        {
            get
            {
                return this.isEnabledCSVButton;
            }
            set
            {
                this.isEnabledCSVButton = value;
                this.RaisePropertyChanged("IsEnabledCSVButton");
            }
        }

        /// <summary>
        /// PREVボタン（前の表示範囲を表示）が押下可能な状態かどうか
        /// </summary>
        private bool isEnabledPrevButton = true;

        /// <summary>
        /// PREVボタン（前の表示範囲を表示）が押下可能な状態かどうか
        /// </summary>
        public bool IsEnabledPrevButton
        {
            get
            {
                return this.isEnabledPrevButton;
            }
            set
            {
                this.isEnabledPrevButton = value;
                this.RaisePropertyChanged("IsEnabledPrevButton");
            }
        }

        /// <summary>
        /// PREVボタンを表示しているかどうか
        /// </summary>
        private System.Windows.Visibility prevButtonVisibility = System.Windows.Visibility.Visible;

        /// <summary>
        /// PREVボタンを表示しているかどうか
        /// </summary>
        public System.Windows.Visibility PrevButtonVisibility
        {
            get
            {
                return this.prevButtonVisibility;
            }
            set
            {
                this.prevButtonVisibility = value;
                this.RaisePropertyChanged("PrevButtonVisibility");
            }
        }

        /// <summary>
        /// PREVキャンセルボタンを表示しているかどうか
        /// </summary>
        private System.Windows.Visibility prevCancelButtonVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// PREVキャンセルボタンを表示しているかどうか
        /// </summary>
        public System.Windows.Visibility PrevCancelButtonVisibility
        {
            get
            {
                return this.prevCancelButtonVisibility;
            }
            set
            {
                this.prevCancelButtonVisibility = value;
                this.RaisePropertyChanged("PrevCancelButtonVisibility");
            }
        }

        /// <summary>
        /// NEXTボタン（次の表示範囲を表示）が押下可能な状態かどうか
        /// </summary>
        private bool isEnabledNextButton = true;

        /// <summary>
        /// NEXTボタン（次の表示範囲を表示）が押下可能な状態かどうか
        /// </summary>
        public bool IsEnabledNextButton
        {
            get
            {
                return this.isEnabledNextButton;
            }
            set
            {
                this.isEnabledNextButton = value;
                this.RaisePropertyChanged("IsEnabledNextButton");
            }
        }

        /// <summary>
        /// NEXTボタンを表示しているかどうか
        /// </summary>
        private System.Windows.Visibility nextButtonVisibility = System.Windows.Visibility.Visible;

        /// <summary>
        /// NEXTボタンを表示しているかどうか
        /// </summary>
        public System.Windows.Visibility NextButtonVisibility
        {
            get
            {
                return this.nextButtonVisibility;
            }
            set
            {
                this.nextButtonVisibility = value;
                this.RaisePropertyChanged("NextButtonVisibility");
            }
        }

        /// <summary>
        /// NEXTキャンセルボタンを表示しているかどうか
        /// </summary>
        private System.Windows.Visibility nextCancelButtonVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// NEXTキャンセルボタンを表示しているかどうか
        /// </summary>
        public System.Windows.Visibility NextCancelButtonVisibility
        {
            get
            {
                return this.nextCancelButtonVisibility;
            }
            set
            {
                this.nextCancelButtonVisibility = value;
                this.RaisePropertyChanged("NextCancelButtonVisibility");
            }
        }
        #endregion

        #region ----- 以下、検出履歴詳細表示情報 -----
        /// <summary>
        /// 検出履歴詳細のページを表示中かどうか
        /// </summary>
        private bool isDispOfDetectionHistoryPage = false;

        /// <summary>
        /// 検出履歴詳細のページを表示中かどうか
        /// </summary>
        public bool IsDispOfDetectionHistoryPage
        {
            get
            {
                return this.isDispOfDetectionHistoryPage;
            }
            set
            {
                this.isDispOfDetectionHistoryPage = value;
            }
        }

        /// <summary>
        /// 検出履歴詳細検索の検索条件を変更できる状態かどうか
        /// </summary>
        private bool isEnabledDetectionHistorySearchConditions = true;

        /// <summary>
        /// 検出履歴詳細検索の検索条件を変更できる状態かどうか
        /// </summary>
        public bool IsEnabledDetectionHistorySearchConditions
        {
            get
            {
                return this.isEnabledDetectionHistorySearchConditions;
            }
            set
            {
                this.isEnabledDetectionHistorySearchConditions = value;
                this.RaisePropertyChanged("IsEnabledDetectionHistorySearchConditions");
            }
        }

        #endregion

        /// <summary>
        /// 受信したインスタンスはコンストラクタもフィールドの初期値も通らないため、画面用の項目を初期値にする
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void InitViewItemsOnDeserializing(System.Runtime.Serialization.StreamingContext context)
        {
            this.copyManagedAgentServerInfo(new ManagedAgentServerInfo());
            this.RuleList = new System.Collections.ObjectModel.ObservableCollection<AccessMonitoringRule>();
            this.AMSearchConditions = new AccessMonitoringSearchConditions();
            this.CurrentResultAreaVisibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ManagedAgentServerInfo()
        {

        }

        /// <summary>
        /// 複製コンストラクタ
        /// </summary>
        /// <param name="originalManagedAgentServerInfo">複製対象</param>
        public ManagedAgentServerInfo(ManagedAgentServerInfo originalManagedAgentServerInfo)
        {
            this.copyManagedAgentServerInfo(originalManagedAgentServerInfo);
        }

        /// <summary>
        /// 対象のインスタンスを指定元のインスタンスの内容で上書きする
        /// </summary>
        /// <param name="originalManagedAgentServerInfo">指定元</param>
        public void copyManagedAgentServerInfo(ManagedAgentServerInfo originalManagedAgentServerInfo)
        {
            this.ServerID = originalManagedAgentServerInfo.ServerID;
            this.ServerVersion = originalManagedAgentServerInfo.ServerVersion;
            this.ServerStatus = originalManagedAgentServerInfo.ServerStatus;
            this.ServerName = originalManagedAgentServerInfo.ServerName;
            this.ServerAccessPoint = originalManagedAgentServerInfo.ServerAccessPoint;
            this.ErrorMessage = originalManagedAgentServerInfo.ErrorMessage;
            this.SearchableStartDate = originalManagedAgentServerInfo.SearchableStartDate;
            this.LatestEndDate = originalManagedAgentServerInfo.LatestEndDate;
            this.IsSearchableRangeMissing = originalManagedAgentServerInfo.IsSearchableRangeMissing;
            this.WarningNumber = originalManagedAgentServerInfo.WarningNumber;
            this.ErrorNumber = originalManagedAgentServerInfo.ErrorNumber;
            this.LicenseType = originalManagedAgentServerInfo.LicenseType;
            this.IsLicenseInExpirationDate = originalManagedAgentServerInfo.IsLicenseInExpirationDate;
            this.IsLicenseLapse = originalManagedAgentServerInfo.IsLicenseLapse;
            this.IsSelected = originalManagedAgentServerInfo.IsSelected;
            this.IsSerachTarget = originalManagedAgentServerInfo.IsSerachTarget;
            this.IsDuringUpdateContentsAsync = originalManagedAgentServerInfo.IsDuringUpdateContentsAsync;
            /* 画面連動対応 */
            this.CurrentDashboardContents = originalManagedAgentServerInfo.CurrentDashboardContents;
            this.CurrentAccessMonitoringTabContents = originalManagedAgentServerInfo.CurrentAccessMonitoringTabContents;
            this.CurrentWarningAndFailureReportTabContents = originalManagedAgentServerInfo.CurrentWarningAndFailureReportTabContents;
            this.SpecifiedDate = originalManagedAgentServerInfo.SpecifiedDate;
            this.IsLastData = originalManagedAgentServerInfo.IsLastData;

            /* 集約独自情報の初期化 */
            this.CurrentSearchStatus = ManagedAgentServerSearchStatus.Searching;
            this.AuditLogList = new System.Collections.ObjectModel.ObservableCollection<Layout.Audit.AuditLog>();
            this.SummarizedAuditLogList = new System.Collections.Generic.List<Layout.Audit.AuditLog>();
            this.SearchErrorMessage = "";
            this.IsCanceledSearch = false;
            this.SearchRangeContainsEventLogTableNotSearchTargetMessage = "";
            this.CurrentResultStart = "-";
            this.CurrentResultStartVisibility = System.Windows.Visibility.Hidden;   // 表示OFF
            this.CurrentResultRangeVisibility = System.Windows.Visibility.Hidden;   // 表示OFF
            this.CurrentResultEnd = "0";
            this.CurrentResultEndVisibility = System.Windows.Visibility.Visible;
            this.TotalResult = "0";
            this.TotalNumberSearchingMessageVisibility = System.Windows.Visibility.Collapsed;
            this.GreaterThanTotalResultVisibility = System.Windows.Visibility.Hidden;   // 表示OFF
            this.IsTotalResultSuccess = true;
            this.SearchResultNotExistMessageVisibility = System.Windows.Visibility.Visible;
            this.IsEnabledCSVButton = false;    // 押下可能状態 ⇒ 押下不可能状態
            this.IsEnabledPrevButton = false;   // 押下可能状態 ⇒ 押下不可能状態
            this.PrevButtonVisibility = System.Windows.Visibility.Visible;
            this.PrevCancelButtonVisibility = System.Windows.Visibility.Collapsed;
            this.IsEnabledNextButton = false;   // 押下可能状態 ⇒ 押下不可能状態
            this.NextButtonVisibility = System.Windows.Visibility.Visible;
            this.NextCancelButtonVisibility = System.Windows.Visibility.Collapsed;
            this.IsEnabledDetectionHistorySearchConditions = false;
        }

        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackBlockFailureNumber
        {
            get
            {
                return this.AttackBlockFailureNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AttackBlockFailureNumberField, value) != true))
                {
                    this.AttackBlockFailureNumberField = value;
                    this.RaisePropertyChanged("AttackBlockFailureNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackBlockNumber
        {
            get
            {
                return this.AttackBlockNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AttackBlockNumberField, value) != true))
                {
                    this.AttackBlockNumberField = value;
                    this.RaisePropertyChanged("AttackBlockNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackLogNumber
        {
            get
            {
                return this.AttackLogNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AttackLogNumberField, value) != true))
                {
                    this.AttackLogNumberField = value;
                    this.RaisePropertyChanged("AttackLogNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackNumber
        {
            get
            {
                return this.AttackNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AttackNumberField, value) != true))
                {
                    this.AttackNumberField = value;
                    this.RaisePropertyChanged("AttackNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DetectionNumber
        {
            get
            {
                return this.DetectionNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DetectionNumberField, value) != true))
                {
                    this.DetectionNumberField = value;
                    this.RaisePropertyChanged("DetectionNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage
        {
            get
            {
                return this.ErrorMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true))
                {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ErrorNumber
        {
            get
            {
                return this.ErrorNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ErrorNumberField, value) != true))
                {
                    this.ErrorNumberField = value;
                    this.RaisePropertyChanged("ErrorNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EventSurveillantMonitorStatus EventSurveillantMonitorStatus
        {
            get
            {
                return this.EventSurveillantMonitorStatusField;
            }
            set
            {
                if ((this.EventSurveillantMonitorStatusField.Equals(value) != true))
                {
                    this.EventSurveillantMonitorStatusField = value;
                    this.RaisePropertyChanged("EventSurveillantMonitorStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool IsLicenseInExpirationDate
        {
            get
            {
                return this.IsLicenseInExpirationDateField;
            }
            set
            {
                if ((this.IsLicenseInExpirationDateField.Equals(value) != true))
                {
                    this.IsLicenseInExpirationDateField = value;
                    this.RaisePropertyChanged("IsLicenseInExpirationDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool IsLicenseLapse
        {
            get
            {
                return this.IsLicenseLapseField;
            }
            set
            {
                if ((this.IsLicenseLapseField.Equals(value) != true))
                {
                    this.IsLicenseLapseField = value;
                    this.RaisePropertyChanged("IsLicenseLapse");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public bool IsLicenseOverlap
        {
            get
            {
                return this.IsLicenseOverlapField;
            }
            set
            {
                if ((this.IsLicenseOverlapField.Equals(value) != true))
                {
                    this.IsLicenseOverlapField = value;
                    this.RaisePropertyChanged("IsLicenseOverlap");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLogin
        {
            get
            {
                return this.IsLoginField;
            }
            set
            {
                if ((this.IsLoginField.Equals(value) != true))
                {
                    this.IsLoginField = value;
                    this.RaisePropertyChanged("IsLogin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSearchableRangeMissing
        {
            get
            {
                return this.IsSearchableRangeMissingField;
            }
            set
            {
                if ((this.IsSearchableRangeMissingField.Equals(value) != true))
                {
                    this.IsSearchableRangeMissingField = value;
                    this.RaisePropertyChanged("IsSearchableRangeMissing");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LatestEndDate
        {
            get
            {
                return this.LatestEndDateField;
            }
            set
            {
                if ((this.LatestEndDateField.Equals(value) != true))
                {
                    this.LatestEndDateField = value;
                    this.RaisePropertyChanged("LatestEndDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseCode
        {
            get
            {
                return this.LicenseCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LicenseCodeField, value) != true))
                {
                    this.LicenseCodeField = value;
                    this.RaisePropertyChanged("LicenseCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string LicenseLapseResonMessage
        {
            get
            {
                return this.LicenseLapseResonMessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LicenseLapseResonMessageField, value) != true))
                {
                    this.LicenseLapseResonMessageField = value;
                    this.RaisePropertyChanged("LicenseLapseResonMessage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseSystemName
        {
            get
            {
                return this.LicenseSystemNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LicenseSystemNameField, value) != true))
                {
                    this.LicenseSystemNameField = value;
                    this.RaisePropertyChanged("LicenseSystemName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseType
        {
            get
            {
                return this.LicenseTypeField;
            }
            set
            {
                if ((this.LicenseTypeField.Equals(value) != true))
                {
                    this.LicenseTypeField = value;
                    this.RaisePropertyChanged("LicenseType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SearchableStartDate
        {
            get
            {
                return this.SearchableStartDateField;
            }
            set
            {
                if ((this.SearchableStartDateField.Equals(value) != true))
                {
                    this.SearchableStartDateField = value;
                    this.RaisePropertyChanged("SearchableStartDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ServerAccessPoint
        {
            get
            {
                return this.ServerAccessPointField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerAccessPointField, value) != true))
                {
                    this.ServerAccessPointField = value;
                    this.RaisePropertyChanged("ServerAccessPoint");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerID
        {
            get
            {
                return this.ServerIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerIDField, value) != true))
                {
                    this.ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ServerName
        {
            get
            {
                return this.ServerNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true))
                {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ManagedAgentServerStatus ServerStatus
        {
            get
            {
                return this.ServerStatusField;
            }
            set
            {
                if ((this.ServerStatusField.Equals(value) != true))
                {
                    this.ServerStatusField = value;
                    this.RaisePropertyChanged("ServerStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] ServerVersion
        {
            get
            {
                return this.ServerVersionField;
            }
            set
            {
                if ((this.ServerVersionField != value))
                {
                    this.ServerVersionField = value;
                    this.RaisePropertyChanged("ServerVersion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string WarningNumber
        {
            get
            {
                return this.WarningNumberField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WarningNumberField, value) != true))
                {
                    this.WarningNumberField = value;
                    this.RaisePropertyChanged("WarningNumber");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
