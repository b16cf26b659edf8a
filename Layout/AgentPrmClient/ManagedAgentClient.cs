namespace Layout.AgentPrmClient {
    using System.Runtime.Serialization;
    using System;
    using Layout.AgentClient;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ManagedAgentServerInfo", Namespace="Bravolia.Audit")]
    [System.SerializableAttribute()]
    public class ManagedAgentServerInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        public string AttackBlockFailureNumber {
            get {
                return this.AttackBlockFailureNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AttackBlockFailureNumberField, value) != true)) {
                    this.AttackBlockFailureNumberField = value;
                    this.RaisePropertyChanged("AttackBlockFailureNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackBlockNumber {
            get {
                return this.AttackBlockNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AttackBlockNumberField, value) != true)) {
                    this.AttackBlockNumberField = value;
                    this.RaisePropertyChanged("AttackBlockNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackLogNumber {
            get {
                return this.AttackLogNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AttackLogNumberField, value) != true)) {
                    this.AttackLogNumberField = value;
                    this.RaisePropertyChanged("AttackLogNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttackNumber {
            get {
                return this.AttackNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AttackNumberField, value) != true)) {
                    this.AttackNumberField = value;
                    this.RaisePropertyChanged("AttackNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DetectionNumber {
            get {
                return this.DetectionNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.DetectionNumberField, value) != true)) {
                    this.DetectionNumberField = value;
                    this.RaisePropertyChanged("DetectionNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ErrorNumber {
            get {
                return this.ErrorNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorNumberField, value) != true)) {
                    this.ErrorNumberField = value;
                    this.RaisePropertyChanged("ErrorNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EventSurveillantMonitorStatus EventSurveillantMonitorStatus {
            get {
                return this.EventSurveillantMonitorStatusField;
            }
            set {
                if ((this.EventSurveillantMonitorStatusField.Equals(value) != true)) {
                    this.EventSurveillantMonitorStatusField = value;
                    this.RaisePropertyChanged("EventSurveillantMonitorStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsLicenseInExpirationDate {
            get {
                return this.IsLicenseInExpirationDateField;
            }
            set {
                if ((this.IsLicenseInExpirationDateField.Equals(value) != true)) {
                    this.IsLicenseInExpirationDateField = value;
                    this.RaisePropertyChanged("IsLicenseInExpirationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsLicenseLapse {
            get {
                return this.IsLicenseLapseField;
            }
            set {
                if ((this.IsLicenseLapseField.Equals(value) != true)) {
                    this.IsLicenseLapseField = value;
                    this.RaisePropertyChanged("IsLicenseLapse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsLicenseOverlap {
            get {
                return this.IsLicenseOverlapField;
            }
            set {
                if ((this.IsLicenseOverlapField.Equals(value) != true)) {
                    this.IsLicenseOverlapField = value;
                    this.RaisePropertyChanged("IsLicenseOverlap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLogin {
            get {
                return this.IsLoginField;
            }
            set {
                if ((this.IsLoginField.Equals(value) != true)) {
                    this.IsLoginField = value;
                    this.RaisePropertyChanged("IsLogin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSearchableRangeMissing {
            get {
                return this.IsSearchableRangeMissingField;
            }
            set {
                if ((this.IsSearchableRangeMissingField.Equals(value) != true)) {
                    this.IsSearchableRangeMissingField = value;
                    this.RaisePropertyChanged("IsSearchableRangeMissing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LatestEndDate {
            get {
                return this.LatestEndDateField;
            }
            set {
                if ((this.LatestEndDateField.Equals(value) != true)) {
                    this.LatestEndDateField = value;
                    this.RaisePropertyChanged("LatestEndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseCode {
            get {
                return this.LicenseCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseCodeField, value) != true)) {
                    this.LicenseCodeField = value;
                    this.RaisePropertyChanged("LicenseCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LicenseLapseResonMessage {
            get {
                return this.LicenseLapseResonMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseLapseResonMessageField, value) != true)) {
                    this.LicenseLapseResonMessageField = value;
                    this.RaisePropertyChanged("LicenseLapseResonMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseSystemName {
            get {
                return this.LicenseSystemNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseSystemNameField, value) != true)) {
                    this.LicenseSystemNameField = value;
                    this.RaisePropertyChanged("LicenseSystemName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseType {
            get {
                return this.LicenseTypeField;
            }
            set {
                if ((this.LicenseTypeField.Equals(value) != true)) {
                    this.LicenseTypeField = value;
                    this.RaisePropertyChanged("LicenseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SearchableStartDate {
            get {
                return this.SearchableStartDateField;
            }
            set {
                if ((this.SearchableStartDateField.Equals(value) != true)) {
                    this.SearchableStartDateField = value;
                    this.RaisePropertyChanged("SearchableStartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ServerAccessPoint {
            get {
                return this.ServerAccessPointField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerAccessPointField, value) != true)) {
                    this.ServerAccessPointField = value;
                    this.RaisePropertyChanged("ServerAccessPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerID {
            get {
                return this.ServerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerIDField, value) != true)) {
                    this.ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ServerName {
            get {
                return this.ServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true)) {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ManagedAgentServerStatus ServerStatus {
            get {
                return this.ServerStatusField;
            }
            set {
                if ((this.ServerStatusField.Equals(value) != true)) {
                    this.ServerStatusField = value;
                    this.RaisePropertyChanged("ServerStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] ServerVersion {
            get {
                return this.ServerVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerVersionField, value) != true)) {
                    this.ServerVersionField = value;
                    this.RaisePropertyChanged("ServerVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WarningNumber {
            get {
                return this.WarningNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.WarningNumberField, value) != true)) {
                    this.WarningNumberField = value;
                    this.RaisePropertyChanged("WarningNumber");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LoginCtrlClient : System.ServiceModel.ClientBase<LoginCtrl>, LoginCtrl {
        
        public LoginCtrlClient() {
        }
        
        public LoginCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LoginCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LoginCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LoginCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AppSrvAccessInfo login(string user_name, string passwd) {
            return base.Channel.login(user_name, passwd);
        }
        
        public System.Threading.Tasks.Task<AppSrvAccessInfo> loginAsync(string user_name, string passwd) {
            return base.Channel.loginAsync(user_name, passwd);
        }
        
        public void logout(AppSrvAccessInfo appInf) {
            base.Channel.logout(appInf);
        }
        
        public System.Threading.Tasks.Task logoutAsync(AppSrvAccessInfo appInf) {
            return base.Channel.logoutAsync(appInf);
        }
        
        public string getVersion() {
            return base.Channel.getVersion();
        }
        
        public System.Threading.Tasks.Task<string> getVersionAsync() {
            return base.Channel.getVersionAsync();
        }
        
        public AppSrvAccessInfo login2(string user_name, string passwd, int[] clientVer) {
            return base.Channel.login2(user_name, passwd, clientVer);
        }
        
        public System.Threading.Tasks.Task<AppSrvAccessInfo> login2Async(string user_name, string passwd, int[] clientVer) {
            return base.Channel.login2Async(user_name, passwd, clientVer);
        }
        
        public ManagedAgentServerInfo check(string user_name, string passwd, string license, int id) {
            return base.Channel.check(user_name, passwd, license, id);
        }
        
        public System.Threading.Tasks.Task<ManagedAgentServerInfo> checkAsync(string user_name, string passwd, string license, int id) {
            return base.Channel.checkAsync(user_name, passwd, license, id);
        }
    }
}
