#pragma warning disable 1591

namespace Layout.AgentClient {
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Orega.Audit", Name="WarnObstacle")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WarnObstacleLog))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WarnObstacle : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private WarnObstacleJobType JobTypeField;

        private WarnObstacleLevel LevelField;

        /// <summary>
        /// エラーコネクションメッセージ表示用プロパティ
        /// </summary>
        public string ErrorMessage{
            get{
                string errorMessage = MakeErrorMessage();
                errorMessage = errorMessage.Replace( "\n", " " );
                errorMessage = errorMessage.Replace( "\r", " " );
                return errorMessage;
            }
        }

        /// <summary>
        /// 次回取得判別用
        /// </summary>
        public bool IsLastData {
            get {
                return this.isLastData;
            }
            set {
                this.isLastData = value;
                this.RaisePropertyChanged( "IsLastData" );
            }
        }

        private bool isLastData = false;

        private string MakeErrorMessage() {
            string formattedMessage = "";
            Orega.Audit.Message.WarnObstacleMessage formatter = Orega.Audit.Message.WarnObstacleMessage.getDefault();
            int job_type = (int)( this.JobType );
            int ret_code = this.ret_code;
            string code_ext = this.code_ext;
            string messageText = this.message;
            formattedMessage = formatter.getFormattedMessage( job_type, ret_code, code_ext, messageText );
            return formattedMessage;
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
        public WarnObstacleJobType JobType {
            get {
                return this.JobTypeField;
            }
            set {
                if ((this.JobTypeField.Equals(value) != true)) {
                    this.JobTypeField = value;
                    this.RaisePropertyChanged("JobType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public WarnObstacleLevel Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }
        
        private string code_extField;
        
        private long idField;
        
        private string messageField;

        private System.DateTime occurr_dateField;
        
        private int ret_codeField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string code_ext {
            get {
                return this.code_extField;
            }
            set {
                if ((object.ReferenceEquals(this.code_extField, value) != true)) {
                    this.code_extField = value;
                    this.RaisePropertyChanged("code_ext");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                if ((object.ReferenceEquals(this.messageField, value) != true)) {
                    this.messageField = value;
                    this.RaisePropertyChanged("message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime occurr_date {
            get {
                return this.occurr_dateField;
            }
            set {
                if ((this.occurr_dateField.Equals(value) != true)) {
                    this.occurr_dateField = value;
                    this.RaisePropertyChanged("occurr_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ret_code {
            get {
                return this.ret_codeField;
            }
            set {
                if ((this.ret_codeField.Equals(value) != true)) {
                    this.ret_codeField = value;
                    this.RaisePropertyChanged("ret_code");
                }
            }
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="Orega.Audit", Name="ActivationData")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ActivationData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string activationIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string countField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string customerIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string depositDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string enableFlgField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string extendStatusField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string formerIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string formerNodeIDField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string formerServerNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string formerValidityField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string idField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string invoiceNoField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string itemCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string itemNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string licenseCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string licenseDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string licenseIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string licenseNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string licenseTypeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string nodeIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string orderDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string quoteIdField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string requestDateField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string salesChannelCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string serverNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string statusField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string validityField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string versionField;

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
        public string activationId {
            get {
                return this.activationIdField;
            }
            set {
                if ((object.ReferenceEquals(this.activationIdField, value) != true)) {
                    this.activationIdField = value;
                    this.RaisePropertyChanged("activationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string count {
            get {
                return this.countField;
            }
            set {
                if ((object.ReferenceEquals(this.countField, value) != true)) {
                    this.countField = value;
                    this.RaisePropertyChanged("count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customerId {
            get {
                return this.customerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.customerIdField, value) != true)) {
                    this.customerIdField = value;
                    this.RaisePropertyChanged("customerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string depositDate {
            get {
                return this.depositDateField;
            }
            set {
                if ((object.ReferenceEquals(this.depositDateField, value) != true)) {
                    this.depositDateField = value;
                    this.RaisePropertyChanged("depositDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string enableFlg {
            get {
                return this.enableFlgField;
            }
            set {
                if ((object.ReferenceEquals(this.enableFlgField, value) != true)) {
                    this.enableFlgField = value;
                    this.RaisePropertyChanged("enableFlg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string extendStatus {
            get {
                return this.extendStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.extendStatusField, value) != true)) {
                    this.extendStatusField = value;
                    this.RaisePropertyChanged("extendStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string formerID {
            get {
                return this.formerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.formerIDField, value) != true)) {
                    this.formerIDField = value;
                    this.RaisePropertyChanged("formerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string formerNodeID {
            get {
                return this.formerNodeIDField;
            }
            set {
                if ((object.ReferenceEquals(this.formerNodeIDField, value) != true)) {
                    this.formerNodeIDField = value;
                    this.RaisePropertyChanged("formerNodeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string formerServerName {
            get {
                return this.formerServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.formerServerNameField, value) != true)) {
                    this.formerServerNameField = value;
                    this.RaisePropertyChanged("formerServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string formerValidity {
            get {
                return this.formerValidityField;
            }
            set {
                if ((object.ReferenceEquals(this.formerValidityField, value) != true)) {
                    this.formerValidityField = value;
                    this.RaisePropertyChanged("formerValidity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                if ((object.ReferenceEquals(this.idField, value) != true)) {
                    this.idField = value;
                    this.RaisePropertyChanged("id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string invoiceNo {
            get {
                return this.invoiceNoField;
            }
            set {
                if ((object.ReferenceEquals(this.invoiceNoField, value) != true)) {
                    this.invoiceNoField = value;
                    this.RaisePropertyChanged("invoiceNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string itemCode {
            get {
                return this.itemCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.itemCodeField, value) != true)) {
                    this.itemCodeField = value;
                    this.RaisePropertyChanged("itemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string itemName {
            get {
                return this.itemNameField;
            }
            set {
                if ((object.ReferenceEquals(this.itemNameField, value) != true)) {
                    this.itemNameField = value;
                    this.RaisePropertyChanged("itemName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseCode {
            get {
                return this.licenseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseCodeField, value) != true)) {
                    this.licenseCodeField = value;
                    this.RaisePropertyChanged("licenseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseDate {
            get {
                return this.licenseDateField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseDateField, value) != true)) {
                    this.licenseDateField = value;
                    this.RaisePropertyChanged("licenseDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseId {
            get {
                return this.licenseIdField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseIdField, value) != true)) {
                    this.licenseIdField = value;
                    this.RaisePropertyChanged("licenseId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseName {
            get {
                return this.licenseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseNameField, value) != true)) {
                    this.licenseNameField = value;
                    this.RaisePropertyChanged("licenseName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string licenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.licenseTypeField, value) != true)) {
                    this.licenseTypeField = value;
                    this.RaisePropertyChanged("licenseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string nodeId {
            get {
                return this.nodeIdField;
            }
            set {
                if ((object.ReferenceEquals(this.nodeIdField, value) != true)) {
                    this.nodeIdField = value;
                    this.RaisePropertyChanged("nodeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string orderDate {
            get {
                return this.orderDateField;
            }
            set {
                if ((object.ReferenceEquals(this.orderDateField, value) != true)) {
                    this.orderDateField = value;
                    this.RaisePropertyChanged("orderDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string quoteId {
            get {
                return this.quoteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.quoteIdField, value) != true)) {
                    this.quoteIdField = value;
                    this.RaisePropertyChanged("quoteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string requestDate {
            get {
                return this.requestDateField;
            }
            set {
                if ((object.ReferenceEquals(this.requestDateField, value) != true)) {
                    this.requestDateField = value;
                    this.RaisePropertyChanged("requestDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string salesChannelCode {
            get {
                return this.salesChannelCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.salesChannelCodeField, value) != true)) {
                    this.salesChannelCodeField = value;
                    this.RaisePropertyChanged("salesChannelCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serverName {
            get {
                return this.serverNameField;
            }
            set {
                if ((object.ReferenceEquals(this.serverNameField, value) != true)) {
                    this.serverNameField = value;
                    this.RaisePropertyChanged("serverName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string status {
            get {
                return this.statusField;
            }
            set {
                if ((object.ReferenceEquals(this.statusField, value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string validity {
            get {
                return this.validityField;
            }
            set {
                if ((object.ReferenceEquals(this.validityField, value) != true)) {
                    this.validityField = value;
                    this.RaisePropertyChanged("validity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                if ((object.ReferenceEquals(this.versionField, value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 有効期限表示用プロパティ
        /// </summary>
        public string ConvertedValidity {
            get {
                string validityDate = "";
                if(! string.IsNullOrEmpty(validity)){
                    validityDate = validity.Substring( 0, validity.IndexOf( " " ) );
                }
                return validityDate;
            }
        }

        /// <summary>
        /// ラジオボタンが選択されたか否かを示す値
        /// </summary>
        public bool IsActivationDataChecked {
            get {
                return this.isActivationDataChecked;
            }
            set {
                this.isActivationDataChecked = value;
                this.RaisePropertyChanged("IsActivationDataChecked");
            }
        }

        private bool isActivationDataChecked = false;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Orega.Audit", Name = "LicenseMode")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LicenseMode : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string itemCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string limitCountField;

        [System.Runtime.Serialization.OptionalField()]
        private string lowerCountField;

        [System.Runtime.Serialization.OptionalField()]
        private string lowerLicenseCodeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string lowerProductNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string lowerSyouhinNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string lowerValidityField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string messageField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string modeField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string upperCountField;

        [System.Runtime.Serialization.OptionalField()]
        private string upperLicenseCodeField;

        [System.Runtime.Serialization.OptionalField()]
        private string upperProductNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string upperSyouhinNameField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string upperValidityField;

        /// <summary>
        /// 上位ユーザの利用可能数表示用プロパティ
        /// </summary>
        public string UpperActivationPossibleNumber {
            get {
                string restNumber = "";
                if(this.upperCount != null && this.limitCount != null ){
                    int useNumber = System.Int32.Parse( this.upperCount );
                    int limitNumber = System.Int32.Parse( this.limitCount );
                    restNumber = ( limitNumber - useNumber ).ToString();
                }
                return restNumber;
            }
        }

        /// <summary>
        /// 下位ユーザの利用可能数表示用プロパティ
        /// </summary>
        public string LowerActivationPossibleNumber {
            get {
                string restNumber = "";
                if (this.lowerCount != null && this.limitCount != null) {
                    int useNumber = System.Int32.Parse( this.lowerCount );
                    int limitNumber = System.Int32.Parse( this.limitCount );
                    restNumber = ( limitNumber - useNumber ).ToString();
                }
                return restNumber;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string itemCode {
            get {
                return this.itemCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.itemCodeField, value) != true)) {
                    this.itemCodeField = value;
                    this.RaisePropertyChanged("itemCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string limitCount {
            get {
                return this.limitCountField;
            }
            set {
                if ((object.ReferenceEquals(this.limitCountField, value) != true)) {
                    this.limitCountField = value;
                    this.RaisePropertyChanged("limitCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lowerCount {
            get {
                return this.lowerCountField;
            }
            set {
                if ((object.ReferenceEquals(this.lowerCountField, value) != true)) {
                    this.lowerCountField = value;
                    this.RaisePropertyChanged("lowerCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lowerLicenseCode {
            get {
                return this.lowerLicenseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.lowerLicenseCodeField, value) != true)) {
                    this.lowerLicenseCodeField = value;
                    this.RaisePropertyChanged("lowerLicenseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lowerProductName {
            get {
                return this.lowerProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.lowerProductNameField, value) != true)) {
                    this.lowerProductNameField = value;
                    this.RaisePropertyChanged("lowerProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lowerSyouhinName {
            get {
                return this.lowerSyouhinNameField;
            }
            set {
                if ((object.ReferenceEquals(this.lowerSyouhinNameField, value) != true)) {
                    this.lowerSyouhinNameField = value;
                    this.RaisePropertyChanged("lowerSyouhinName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string lowerValidity {
            get {
                return this.lowerValidityField;
            }
            set {
                if ((object.ReferenceEquals(this.lowerValidityField, value) != true)) {
                    this.lowerValidityField = value;
                    this.RaisePropertyChanged("lowerValidity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string message {
            get {
                return this.messageField;
            }
            set {
                if ((object.ReferenceEquals(this.messageField, value) != true)) {
                    this.messageField = value;
                    this.RaisePropertyChanged("message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                if ((object.ReferenceEquals(this.modeField, value) != true)) {
                    this.modeField = value;
                    this.RaisePropertyChanged("mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string upperCount {
            get {
                return this.upperCountField;
            }
            set {
                if ((object.ReferenceEquals(this.upperCountField, value) != true)) {
                    this.upperCountField = value;
                    this.RaisePropertyChanged("upperCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string upperLicenseCode {
            get {
                return this.upperLicenseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.upperLicenseCodeField, value) != true)) {
                    this.upperLicenseCodeField = value;
                    this.RaisePropertyChanged("upperLicenseCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string upperProductName {
            get {
                return this.upperProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.upperProductNameField, value) != true)) {
                    this.upperProductNameField = value;
                    this.RaisePropertyChanged("upperProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string upperSyouhinName {
            get {
                return this.upperSyouhinNameField;
            }
            set {
                if ((object.ReferenceEquals(this.upperSyouhinNameField, value) != true)) {
                    this.upperSyouhinNameField = value;
                    this.RaisePropertyChanged("upperSyouhinName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string upperValidity {
            get {
                return this.upperValidityField;
            }
            set {
                if ((object.ReferenceEquals(this.upperValidityField, value) != true)) {
                    this.upperValidityField = value;
                    this.RaisePropertyChanged("upperValidity");
                }
            }
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/Orega.Audit", Name="AttackDetectionDetailsBean")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AttackDetectionDetailsBean : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AttackDetectionBlockStatus block_statusField;
        
        private int delete_numField;
        
        private System.DateTime detect_dateField;
        
        private string detect_idField;
        
        private System.DateTime detect_range_fromField;
        
        private System.DateTime detect_range_toField;
        
        private int read_numField;
        
        private int write_numField;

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
        public AttackDetectionBlockStatus block_status {
            get {
                return this.block_statusField;
            }
            set {
                if ((this.block_statusField.Equals(value) != true)) {
                    this.block_statusField = value;
                    this.RaisePropertyChanged("block_status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int delete_num {
            get {
                return this.delete_numField;
            }
            set {
                if ((this.delete_numField.Equals(value) != true)) {
                    this.delete_numField = value;
                    this.RaisePropertyChanged("delete_num");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime detect_date {
            get {
                return this.detect_dateField;
            }
            set {
                if ((this.detect_dateField.Equals(value) != true)) {
                    this.detect_dateField = value;
                    this.RaisePropertyChanged("detect_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string detect_id {
            get {
                return this.detect_idField;
            }
            set {
                if ((object.ReferenceEquals(this.detect_idField, value) != true)) {
                    this.detect_idField = value;
                    this.RaisePropertyChanged("detect_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime detect_range_from {
            get {
                return this.detect_range_fromField;
            }
            set {
                if ((this.detect_range_fromField.Equals(value) != true)) {
                    this.detect_range_fromField = value;
                    this.RaisePropertyChanged("detect_range_from");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime detect_range_to {
            get {
                return this.detect_range_toField;
            }
            set {
                if ((this.detect_range_toField.Equals(value) != true)) {
                    this.detect_range_toField = value;
                    this.RaisePropertyChanged("detect_range_to");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int read_num {
            get {
                return this.read_numField;
            }
            set {
                if ((this.read_numField.Equals(value) != true)) {
                    this.read_numField = value;
                    this.RaisePropertyChanged("read_num");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int write_num {
            get {
                return this.write_numField;
            }
            set {
                if ((this.write_numField.Equals(value) != true)) {
                    this.write_numField = value;
                    this.RaisePropertyChanged("write_num");
                }
            }
        }

        /// <summary>
        /// 検知期間表示用プロパティ
        /// </summary>
        public string DetectRange {
            get {
                return string.Format( "{0:yyyy/MM/dd HH:mm:ss} ～ {1:yyyy/MM/dd HH:mm:ss}", this.detect_range_from, this.detect_range_to );
            }
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private bool isCheckedCSVCheckBox = true;

        /// <summary>
        /// 読み書き数、削除数、読込書込数をCSVに加える場合はtrue
        /// それ以外はfalse
        /// </summary>
        public bool IsCheckedCSVCheckBox {
            get{
                return this.isCheckedCSVCheckBox;
            }
            set{
                this.isCheckedCSVCheckBox = value;
                this.RaisePropertyChanged( "IsCheckedCSVCheckBox" );
            }
        }

        private bool isEnabledCSVCheckBox = true;

        /// <summary>
        /// チェックボックスを有効化
        /// </summary>
        public bool IsEnabledCSVCheckBox {
            get{
                return this.isEnabledCSVCheckBox;
            }
            set{
                this.isEnabledCSVCheckBox = value;
                this.RaisePropertyChanged( "IsEnabledCSVCheckBox" );
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/Orega.Audit", Name="AttackDetectionBean")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AttackDetectionBean : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string account_idField;
        
        private string addressField;

        [System.Runtime.Serialization.OptionalField()]
        private System.Nullable<System.DateTime> block_dateField;
        
        private AttackDetectionBlockStatus block_statusField;
        
        private int cont_numField;
        
        private System.DateTime detect_date_fromField;
        
        private System.DateTime detect_date_toField;
        
        private string detect_idField;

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
        public string account_id {
            get {
                return this.account_idField;
            }
            set {
                if ((object.ReferenceEquals(this.account_idField, value) != true)) {
                    this.account_idField = value;
                    this.RaisePropertyChanged("account_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                if ((object.ReferenceEquals(this.addressField, value) != true)) {
                    this.addressField = value;
                    this.RaisePropertyChanged("address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> block_date {
            get {
                return this.block_dateField;
            }
            set {
                if ((this.block_dateField.Equals(value) != true)) {
                    this.block_dateField = value;
                    this.RaisePropertyChanged("block_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AttackDetectionBlockStatus block_status {
            get {
                return this.block_statusField;
            }
            set {
                if ((this.block_statusField.Equals(value) != true)) {
                    this.block_statusField = value;
                    this.RaisePropertyChanged("block_status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int cont_num {
            get {
                return this.cont_numField;
            }
            set {
                if ((this.cont_numField.Equals(value) != true)) {
                    this.cont_numField = value;
                    this.RaisePropertyChanged("cont_num");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime detect_date_from {
            get {
                return this.detect_date_fromField;
            }
            set {
                if ((this.detect_date_fromField.Equals(value) != true)) {
                    this.detect_date_fromField = value;
                    this.RaisePropertyChanged("detect_date_from");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime detect_date_to {
            get {
                return this.detect_date_toField;
            }
            set {
                if ((this.detect_date_toField.Equals(value) != true)) {
                    this.detect_date_toField = value;
                    this.RaisePropertyChanged("detect_date_to");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string detect_id {
            get {
                return this.detect_idField;
            }
            set {
                if ((object.ReferenceEquals(this.detect_idField, value) != true)) {
                    this.detect_idField = value;
                    this.RaisePropertyChanged("detect_id");
                }
            }
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// IPアドレス表示用プロパティ
        /// </summary>
        public string IpAddress {
            get {
                return System.Text.RegularExpressions.Regex.Replace( this.address ?? "", "（.*）", "" ).Trim();
            }
        }
    }

}

#pragma warning restore 1591
