namespace Layout.AgentClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventLogTable", Namespace="Orega.Audit")]
    [System.SerializableAttribute()]
    public class EventLogTable : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.EventLogTableArcFlag MonitoringArcFlagField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.ArchiveInfo MonitoringArchiveDataInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.EventLogTableDataStatus MonitoringDataStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long monitor_data_sizeField;

        private string table_typeField;

        private int table_numberField;

        private System.DateTime start_dateField;

        private System.DateTime end_dateField;

        private Layout.AgentClient.EventLogTableDataStatus DataStatusField;

        private long data_sizeField;

        private Layout.AgentClient.ArchiveInfo ArchiveDataInfoField;

        private Layout.AgentClient.EventLogTableArcFlag ArcFlagField;

        public string RetentionPeriod
        {
            get
            {
                string ret = this.table_number.ToString();
                var start = DateTime.ParseExact(ret, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                var end = start.AddDays(6);
                string st = start.ToString("yyyy/MM/dd（ddd）") + " ～ " + end.ToString("yyyy/MM/dd（ddd）");
                return st;
            }
        }

        public string converted_data_size
        {
            get {
                string size = "";
                size = Common.Utility.ConvertUniSizetFromFileSize(this.data_size);
                return size;
            }
        }

        private bool isRestorationTarget = false;
        public bool IsRestorationTarget
        {
            get { return isRestorationTarget; }
            set {
                isRestorationTarget = value;
                this.RaisePropertyChanged("IsRestorationTarget");
            }
        }

        private bool isRestorationTargetOfSimultaneousRestoration = false;
        public bool IsRestorationTargetOfSimultaneousRestoration
        {
            get { return isRestorationTargetOfSimultaneousRestoration; }
            set
            {
                isRestorationTargetOfSimultaneousRestoration = value;
                this.RaisePropertyChanged("IsRestorationTargetOfSimultaneousRestoration");
            }
        }

        private bool isLastData = false;
        public bool IsLastData
        {
            get { return isLastData; }
            set
            {
                isLastData = value;
                this.RaisePropertyChanged("IsLastData");
            }
        }

        public EventLogTable getMonitorRec()
        {
            EventLogTable tmp = new EventLogTable();
            tmp.table_type = this.table_type;
            tmp.table_number = this.table_number;
            tmp.start_date = this.start_date;
            tmp.end_date = this.end_date;
            tmp.data_size = this.monitor_data_size;
            tmp.ArcFlagField = this.MonitoringArcFlag;
            tmp.ArchiveDataInfo = this.MonitoringArchiveDataInfo;
            tmp.DataStatus = this.MonitoringDataStatus;
            tmp.MonitoringDataStatus = this.MonitoringDataStatus;

            return tmp;
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.EventLogTableArcFlag MonitoringArcFlag {
            get {
                return this.MonitoringArcFlagField;
            }
            set {
                if ((this.MonitoringArcFlagField.Equals(value) != true)) {
                    this.MonitoringArcFlagField = value;
                    this.RaisePropertyChanged("MonitoringArcFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.ArchiveInfo MonitoringArchiveDataInfo {
            get {
                return this.MonitoringArchiveDataInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.MonitoringArchiveDataInfoField, value) != true)) {
                    this.MonitoringArchiveDataInfoField = value;
                    this.RaisePropertyChanged("MonitoringArchiveDataInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.EventLogTableDataStatus MonitoringDataStatus {
            get {
                return this.MonitoringDataStatusField;
            }
            set {
                if ((this.MonitoringDataStatusField.Equals(value) != true)) {
                    this.MonitoringDataStatusField = value;
                    this.RaisePropertyChanged("MonitoringDataStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long monitor_data_size {
            get {
                return this.monitor_data_sizeField;
            }
            set {
                if ((this.monitor_data_sizeField.Equals(value) != true)) {
                    this.monitor_data_sizeField = value;
                    this.RaisePropertyChanged("monitor_data_size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string table_type {
            get {
                return this.table_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.table_typeField, value) != true)) {
                    this.table_typeField = value;
                    this.RaisePropertyChanged("table_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int table_number {
            get {
                return this.table_numberField;
            }
            set {
                if ((this.table_numberField.Equals(value) != true)) {
                    this.table_numberField = value;
                    this.RaisePropertyChanged("table_number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime start_date {
            get {
                return this.start_dateField;
            }
            set {
                if ((this.start_dateField.Equals(value) != true)) {
                    this.start_dateField = value;
                    this.RaisePropertyChanged("start_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime end_date {
            get {
                return this.end_dateField;
            }
            set {
                if ((this.end_dateField.Equals(value) != true)) {
                    this.end_dateField = value;
                    this.RaisePropertyChanged("end_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public Layout.AgentClient.EventLogTableDataStatus DataStatus {
            get {
                return this.DataStatusField;
            }
            set {
                if ((this.DataStatusField.Equals(value) != true)) {
                    this.DataStatusField = value;
                    this.RaisePropertyChanged("DataStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public long data_size {
            get {
                return this.data_sizeField;
            }
            set {
                if ((this.data_sizeField.Equals(value) != true)) {
                    this.data_sizeField = value;
                    this.RaisePropertyChanged("data_size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public Layout.AgentClient.ArchiveInfo ArchiveDataInfo {
            get {
                return this.ArchiveDataInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArchiveDataInfoField, value) != true)) {
                    this.ArchiveDataInfoField = value;
                    this.RaisePropertyChanged("ArchiveDataInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public Layout.AgentClient.EventLogTableArcFlag ArcFlag {
            get {
                return this.ArcFlagField;
            }
            set {
                if ((this.ArcFlagField.Equals(value) != true)) {
                    this.ArcFlagField = value;
                    this.RaisePropertyChanged("ArcFlag");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArchiveInfo", Namespace="wcf")]
    [System.SerializableAttribute()]
    public class ArchiveInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private long ArchiveDataSizeField;

        private string ArchiveFileNameField;

        public string ConvertedArchiveDataSize
        {
            get
            {
                string size = "";
                if (this.ArchiveDataSize >= 0)
                {
                    size = Common.Utility.ConvertUniSizetFromFileSize(this.ArchiveDataSize);
                }
                else
                {
                    size = "-1";
                }
                return size;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ArchiveDataSize {
            get {
                return this.ArchiveDataSizeField;
            }
            set {
                if ((this.ArchiveDataSizeField.Equals(value) != true)) {
                    this.ArchiveDataSizeField = value;
                    this.RaisePropertyChanged("ArchiveDataSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ArchiveFileName {
            get {
                return this.ArchiveFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ArchiveFileNameField, value) != true)) {
                    this.ArchiveFileNameField = value;
                    this.RaisePropertyChanged("ArchiveFileName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ShareContentAccess", Namespace="Orega.Audit")]
    [System.SerializableAttribute()]
    public class ShareContentAccess : Layout.AgentClient.EventLogBase1 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string access_listField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int access_maskField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string access_reasonField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ip_addressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ip_portField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string object_typeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relative_target_nameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string share_local_pathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string share_nameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subject_group_namesField;

        private long idField;

        public string converted_keywords
        {
            get
            {
                return Common.eventlog.AuditEventUtil.convertKeyWords(keywords);
            }
        }

        public string converted_access_list
        {
            get
            {
                string ret = "";
                Common.eventlog.AuditEventUtil.convertAccessList(access_list, out ret);
                return ret;
            }
        }

        public string converted_access_reason
        {
            get
            {
                string ret = "";
                Common.eventlog.AuditEventUtil.convertAccessReason(access_reason, out ret);
                return ret;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string access_list {
            get {
                return this.access_listField;
            }
            set {
                if ((object.ReferenceEquals(this.access_listField, value) != true)) {
                    this.access_listField = value;
                    this.RaisePropertyChanged("access_list");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int access_mask {
            get {
                return this.access_maskField;
            }
            set {
                if ((this.access_maskField.Equals(value) != true)) {
                    this.access_maskField = value;
                    this.RaisePropertyChanged("access_mask");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string access_reason {
            get {
                return this.access_reasonField;
            }
            set {
                if ((object.ReferenceEquals(this.access_reasonField, value) != true)) {
                    this.access_reasonField = value;
                    this.RaisePropertyChanged("access_reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                if ((object.ReferenceEquals(this.ip_addressField, value) != true)) {
                    this.ip_addressField = value;
                    this.RaisePropertyChanged("ip_address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ip_port {
            get {
                return this.ip_portField;
            }
            set {
                if ((object.ReferenceEquals(this.ip_portField, value) != true)) {
                    this.ip_portField = value;
                    this.RaisePropertyChanged("ip_port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string object_type {
            get {
                return this.object_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.object_typeField, value) != true)) {
                    this.object_typeField = value;
                    this.RaisePropertyChanged("object_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string relative_target_name {
            get {
                return this.relative_target_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.relative_target_nameField, value) != true)) {
                    this.relative_target_nameField = value;
                    this.RaisePropertyChanged("relative_target_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string share_local_path {
            get {
                return this.share_local_pathField;
            }
            set {
                if ((object.ReferenceEquals(this.share_local_pathField, value) != true)) {
                    this.share_local_pathField = value;
                    this.RaisePropertyChanged("share_local_path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string share_name {
            get {
                return this.share_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.share_nameField, value) != true)) {
                    this.share_nameField = value;
                    this.RaisePropertyChanged("share_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject_group_names {
            get {
                return this.subject_group_namesField;
            }
            set {
                if ((object.ReferenceEquals(this.subject_group_namesField, value) != true)) {
                    this.subject_group_namesField = value;
                    this.RaisePropertyChanged("subject_group_names");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public long id {
            get {
                return this.idField;
            }
            set {
                if ((this.idField.Equals(value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("id");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuditLogSearchConditions", Namespace="wcf")]
    [System.SerializableAttribute()]
    public class AuditLogSearchConditions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool access_list_deleteField;

        private bool access_list_otherField;

        private bool access_list_readField;

        private bool access_list_writeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ip_addressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.DetailCondition ip_address_detail_conditionField;

        private bool is_desc_of_time_createdField;

        private System.Diagnostics.Eventing.Reader.StandardEventKeywords keywordsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string path_keywordField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.DetailCondition path_keyword_detail_conditionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string share_pathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subject_group_namesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.DetailCondition subject_group_names_detail_conditionField;

        private System.DateTime time_created_endField;

        private System.DateTime time_created_startField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string user_domain_nameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Layout.AgentClient.DetailCondition user_domain_name_detail_conditionField;

        // 以下の項目は画面表示処理でのみ使用される項目(データメンバーではない)
        // Dateの部分に入力された文字列 yyyy/mm/dd形式
        public string time_created_start_date { get; set; }
        // Hourの部分に入力された数値
        public string time_created_start_hour { get; set; }
        // Minuteの部分に入力された数値
        public string time_created_start_minute { get; set; }
        // Secondの部分に入力された数値
        public string time_created_start_second { get; set; }
        // Millisecondの部分に入力された数値
        public string time_created_start_millisecond { get; set; }
        // Dateの部分に入力された文字列 yyyy/mm/dd形式
        public string time_created_end_date { get; set; }
        // Hourの部分に入力された数値 
        public string time_created_end_hour { get; set; }
        // Minuteの部分に入力された数値 
        public string time_created_end_minute { get; set; }
        // Secondの部分に入力された数値 
        public string time_created_end_second { get; set; }
        // Millisecondの部分に入力された数値 
        public string time_created_end_millisecond { get; set; }

        /// <summary>
        /// 指定された全期間をサーチに利用するかどうか
        /// デフォルトは利用する
        /// </summary>
        private bool _is_checked_all_period = true;
        public bool is_checked_all_period
        {
            get
            {
                return _is_checked_all_period;
            }
            set
            {
                _is_checked_all_period = value;
            }
        }
        /// <summary>
        /// 成功ログチェックされているかどうか
        /// </summary>
        private bool _is_keywords_success = true;
        public bool is_keywords_success
        {
            get
            {
                return _is_keywords_success;
            }
            set
            {
                _is_keywords_success = value;
                this.RaisePropertyChanged("is_keywords_success");
            }
        }
        /// <summary>
        /// 失敗ログチェックされているかどうか
        /// </summary>
        private bool _is_keywords_failure = true;
        public bool is_keywords_failure
        {
            get
            {
                return _is_keywords_failure;
            }
            set
            {
                _is_keywords_failure = value;
                this.RaisePropertyChanged("is_keywords_failure");
            }
        }

        private System.Collections.Generic.List<Layout.AgentClient.ManagedAgentServerInfo> agentServerInfoList = new System.Collections.Generic.List<Layout.AgentClient.ManagedAgentServerInfo>();
        public System.Collections.Generic.List<Layout.AgentClient.ManagedAgentServerInfo> AgentServerInfoList
        {
            get { return agentServerInfoList; }
            set { agentServerInfoList = value; }
        }

        public AuditLogSearchConditions()
        {
            this.is_desc_of_time_created = true;
            this.access_list_read = true;
            this.access_list_write = true;
            this.access_list_delete = true;
            this.access_list_other = true;

        }

        public AuditLogSearchConditions(AuditLogSearchConditions originalAuditLogSearchConditions)
        {
            this.time_created_start = originalAuditLogSearchConditions.time_created_start;
            this.time_created_end = originalAuditLogSearchConditions.time_created_end;
            this.is_desc_of_time_created = originalAuditLogSearchConditions.is_desc_of_time_created;
            this.ip_address = originalAuditLogSearchConditions.ip_address;
            this.ip_address_detail_condition = originalAuditLogSearchConditions.ip_address_detail_condition;
            this.user_domain_name = originalAuditLogSearchConditions.user_domain_name;
            this.user_domain_name_detail_condition = originalAuditLogSearchConditions.user_domain_name_detail_condition;
            this.share_path = originalAuditLogSearchConditions.share_path;
            this.access_list_read = originalAuditLogSearchConditions.access_list_read;
            this.access_list_write = originalAuditLogSearchConditions.access_list_write;
            this.access_list_delete = originalAuditLogSearchConditions.access_list_delete;
            this.access_list_other = originalAuditLogSearchConditions.access_list_other;
            this.keywords = originalAuditLogSearchConditions.keywords;
            this.path_keyword = originalAuditLogSearchConditions.path_keyword;
            this.path_keyword_detail_condition = originalAuditLogSearchConditions.path_keyword_detail_condition;
            this.subject_group_names = originalAuditLogSearchConditions.subject_group_names;
            this.subject_group_names_detail_condition = originalAuditLogSearchConditions.subject_group_names_detail_condition;
            // （GUI用項目）
            this.time_created_start_date = originalAuditLogSearchConditions.time_created_start_date;
            this.time_created_start_hour = originalAuditLogSearchConditions.time_created_start_hour;
            this.time_created_start_minute = originalAuditLogSearchConditions.time_created_start_minute;
            this.time_created_start_second = originalAuditLogSearchConditions.time_created_start_second;
            this.time_created_start_millisecond = originalAuditLogSearchConditions.time_created_start_millisecond;
            this.time_created_end_date = originalAuditLogSearchConditions.time_created_end_date;
            this.time_created_end_hour = originalAuditLogSearchConditions.time_created_end_hour;
            this.time_created_end_minute = originalAuditLogSearchConditions.time_created_end_minute;
            this.time_created_end_second = originalAuditLogSearchConditions.time_created_end_second;
            this.time_created_end_millisecond = originalAuditLogSearchConditions.time_created_end_millisecond;
            // 識別フラグ・制限項目・チェック項目
            this.is_checked_all_period = originalAuditLogSearchConditions.is_checked_all_period;
            this.is_keywords_success = originalAuditLogSearchConditions.is_keywords_success;
            this.is_keywords_failure = originalAuditLogSearchConditions.is_keywords_failure;
            // 複写対象のサーバ情報を参照扱いではなくディープコピー
            foreach (ManagedAgentServerInfo server in originalAuditLogSearchConditions.AgentServerInfoList)
            {
                this.AgentServerInfoList.Add(new ManagedAgentServerInfo(server));
            }
        }

        /// <summary>
        /// あらかじめ設定された抽出条件に対し抽出日時を設定する
        /// </summary>
        /// <param name="searchConditionsOriginal">AuditLogSearchConditionsオリジナルインスタンス</param>
        /// <param name="startDate">設定対象の抽出開始日時</param>
        /// <param name="endDate">設定対象の抽出終了日時</param>
        public static AuditLogSearchConditions SetSearchPeriod(
            AuditLogSearchConditions searchConditionsOriginal,
            DateTime startDate,
            DateTime endDate
            )
        {
            searchConditionsOriginal.time_created_start_date = startDate.ToString();
            searchConditionsOriginal.time_created_start_second = "0";
            searchConditionsOriginal.time_created_start_millisecond = "0";
            searchConditionsOriginal.time_created_end_date = endDate.ToString();
            searchConditionsOriginal.time_created_end_second = "59";
            searchConditionsOriginal.time_created_end_millisecond = "999";
            if (0 <= startDate.Hour && startDate.Hour <= 9)
            {
                searchConditionsOriginal.time_created_start_hour = "0" + startDate.Hour;
            }
            else
            {
                searchConditionsOriginal.time_created_start_hour = startDate.Hour.ToString();
            }
            if (0 <= startDate.Minute && startDate.Minute <= 9)
            {
                searchConditionsOriginal.time_created_start_minute = "0" + startDate.Minute;
            }
            else
            {
                searchConditionsOriginal.time_created_start_minute = startDate.Minute.ToString();
            }
            if (0 <= endDate.Hour && endDate.Hour <= 9)
            {
                searchConditionsOriginal.time_created_end_hour = "0" + endDate.Hour;
            }
            else
            {
                searchConditionsOriginal.time_created_end_hour = endDate.Hour.ToString();
            }
            if (0 <= endDate.Minute && endDate.Minute <= 9)
            {
                searchConditionsOriginal.time_created_end_minute = "0" + endDate.Minute;
            }
            else
            {
                searchConditionsOriginal.time_created_end_minute = endDate.Minute.ToString();
            }
            return searchConditionsOriginal;
        }

        // 日時の入力項目をDateTime形式に変換してインスタンスを生成
        public static DateTime MakeDateTime(string date, string hour, string minute, string second, string millisecond)
        {
            // 入力項目が不正入力の場合のデフォルト設定
            int year = 1;
            int month = 1;
            int day = 1;
            int hour_int = 0;
            int minite = 0;
            int second_int = 0;
            int milli = 0;

            DateTime date_number;
            // YYYY/MM/DD形式なのでDateTime型で年月日を受ける
            if (DateTime.TryParse(date, out date_number))
            {
                year = date_number.Year;
                month = date_number.Month;
                day = date_number.Day;
            }

            int tmp_number;
            if (int.TryParse(hour, out tmp_number))
            {
                hour_int = tmp_number;
            }
            if (int.TryParse(minute, out tmp_number))
            {
                minite = tmp_number;
            }
            if (int.TryParse(second, out tmp_number))
            {
                second_int = tmp_number;
            }
            if (int.TryParse(millisecond, out tmp_number))
            {
                milli = tmp_number;
            }
            // 時分秒の補正処理
            if (hour_int >= 24)
            {
                try
                {
                    date_number = date_number.AddDays(1);

                    year = date_number.Year;
                    month = date_number.Month;
                    day = date_number.Day;
                    hour_int = 0;
                    minite = 0;
                    second_int = 59;
                    milli = 999;
                }
                catch (ArgumentOutOfRangeException)
                {
                    hour_int = 23;
                    minite = 59;
                    second_int = 59;
                    milli = 999;
                }
            }
            else
            {
                if (minite >= 60)
                {
                    minite = 59;
                }
                if (second_int >= 60)
                {
                    second_int = 59;
                }
                if (milli >= 1000)
                {
                    milli = 999;
                }
            }
            return new DateTime(year, month, day, hour_int, minite, second_int, milli);
        }

        // 入力画面の初期の入力値から抽出条件を生成
        public static AuditLogSearchConditions MakeSearchConditions(AuditLogSearchConditions inputSearchConditions, DateTime latestLogDateTime)
        {
            AuditLogSearchConditions cond = new AuditLogSearchConditions(inputSearchConditions);

            // 抽出日時の指定
            string date_start = cond.time_created_start_date;
            string hour_start = cond.time_created_start_hour;
            string minute_start = cond.time_created_start_minute;
            string second_start = cond.time_created_start_second;
            string millisecond_start = cond.time_created_start_millisecond;
            cond.time_created_start = MakeDateTime(date_start, hour_start, minute_start, second_start, millisecond_start);

            string date_end = cond.time_created_end_date;
            string hour_end = cond.time_created_end_hour;
            string minute_end = cond.time_created_end_minute;
            string second_end = cond.time_created_end_second;
            string millisecond_end = cond.time_created_end_millisecond;
            DateTime temp_latestDateTime = MakeDateTime(date_end, hour_end, minute_end, second_end, millisecond_end);
            // 引数で指定された最新のログ記録日時を超えていたら、最新のログ日時を最終抽出日時とする
            if (temp_latestDateTime > latestLogDateTime)
            {
                temp_latestDateTime = latestLogDateTime;
            }
            cond.time_created_end = temp_latestDateTime;

            // 抽出対象がnullの場合は空文字に初期化する
            if (cond.ip_address == null)
            {
                cond.ip_address = "";
            }
            if (cond.share_path == null)
            {
                cond.share_path = "";
            }

            // 成功ログと失敗ログのどちらか一方だけチェックされている場合はチェックした方のログのみを対象
            if (cond.is_keywords_success == true && cond.is_keywords_failure == true)
            {
                cond.keywords = System.Diagnostics.Eventing.Reader.StandardEventKeywords.None;
            }
            else if (cond.is_keywords_success == true)
            {
                cond.keywords = System.Diagnostics.Eventing.Reader.StandardEventKeywords.AuditSuccess;
            }
            else if (cond.is_keywords_failure == true)
            {
                cond.keywords = System.Diagnostics.Eventing.Reader.StandardEventKeywords.AuditFailure;
            }
            else
            {
                cond.keywords = System.Diagnostics.Eventing.Reader.StandardEventKeywords.None;  // どちらもチェックしてない
            }

            return cond;
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool access_list_delete {
            get {
                return this.access_list_deleteField;
            }
            set {
                if ((this.access_list_deleteField.Equals(value) != true)) {
                    this.access_list_deleteField = value;
                    this.RaisePropertyChanged("access_list_delete");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool access_list_other {
            get {
                return this.access_list_otherField;
            }
            set {
                if ((this.access_list_otherField.Equals(value) != true)) {
                    this.access_list_otherField = value;
                    this.RaisePropertyChanged("access_list_other");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool access_list_read {
            get {
                return this.access_list_readField;
            }
            set {
                if ((this.access_list_readField.Equals(value) != true)) {
                    this.access_list_readField = value;
                    this.RaisePropertyChanged("access_list_read");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool access_list_write {
            get {
                return this.access_list_writeField;
            }
            set {
                if ((this.access_list_writeField.Equals(value) != true)) {
                    this.access_list_writeField = value;
                    this.RaisePropertyChanged("access_list_write");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                if ((object.ReferenceEquals(this.ip_addressField, value) != true)) {
                    this.ip_addressField = value;
                    this.RaisePropertyChanged("ip_address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.DetailCondition ip_address_detail_condition {
            get {
                return this.ip_address_detail_conditionField;
            }
            set {
                if ((this.ip_address_detail_conditionField.Equals(value) != true)) {
                    this.ip_address_detail_conditionField = value;
                    this.RaisePropertyChanged("ip_address_detail_condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool is_desc_of_time_created {
            get {
                return this.is_desc_of_time_createdField;
            }
            set {
                if ((this.is_desc_of_time_createdField.Equals(value) != true)) {
                    this.is_desc_of_time_createdField = value;
                    this.RaisePropertyChanged("is_desc_of_time_created");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Diagnostics.Eventing.Reader.StandardEventKeywords keywords {
            get {
                return this.keywordsField;
            }
            set {
                if ((this.keywordsField.Equals(value) != true)) {
                    this.keywordsField = value;
                    this.RaisePropertyChanged("keywords");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string path_keyword {
            get {
                return this.path_keywordField;
            }
            set {
                if ((object.ReferenceEquals(this.path_keywordField, value) != true)) {
                    this.path_keywordField = value;
                    this.RaisePropertyChanged("path_keyword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.DetailCondition path_keyword_detail_condition {
            get {
                return this.path_keyword_detail_conditionField;
            }
            set {
                if ((this.path_keyword_detail_conditionField.Equals(value) != true)) {
                    this.path_keyword_detail_conditionField = value;
                    this.RaisePropertyChanged("path_keyword_detail_condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string share_path {
            get {
                return this.share_pathField;
            }
            set {
                if ((object.ReferenceEquals(this.share_pathField, value) != true)) {
                    this.share_pathField = value;
                    this.RaisePropertyChanged("share_path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject_group_names {
            get {
                return this.subject_group_namesField;
            }
            set {
                if ((object.ReferenceEquals(this.subject_group_namesField, value) != true)) {
                    this.subject_group_namesField = value;
                    this.RaisePropertyChanged("subject_group_names");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.DetailCondition subject_group_names_detail_condition {
            get {
                return this.subject_group_names_detail_conditionField;
            }
            set {
                if ((this.subject_group_names_detail_conditionField.Equals(value) != true)) {
                    this.subject_group_names_detail_conditionField = value;
                    this.RaisePropertyChanged("subject_group_names_detail_condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime time_created_end {
            get {
                return this.time_created_endField;
            }
            set {
                if ((this.time_created_endField.Equals(value) != true)) {
                    this.time_created_endField = value;
                    this.RaisePropertyChanged("time_created_end");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime time_created_start {
            get {
                return this.time_created_startField;
            }
            set {
                if ((this.time_created_startField.Equals(value) != true)) {
                    this.time_created_startField = value;
                    this.RaisePropertyChanged("time_created_start");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string user_domain_name {
            get {
                return this.user_domain_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.user_domain_nameField, value) != true)) {
                    this.user_domain_nameField = value;
                    this.RaisePropertyChanged("user_domain_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Layout.AgentClient.DetailCondition user_domain_name_detail_condition {
            get {
                return this.user_domain_name_detail_conditionField;
            }
            set {
                if ((this.user_domain_name_detail_conditionField.Equals(value) != true)) {
                    this.user_domain_name_detail_conditionField = value;
                    this.RaisePropertyChanged("user_domain_name_detail_condition");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
