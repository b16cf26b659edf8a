namespace Layout.AgentClient
{
    using System.Runtime.Serialization;

    // データ コントラクト クラス ServiceSetting に演算を追加する場合は、次の手順を使用します。
    // 1. 下にある 1 つまたは複数のデータ メンバーを使用して特定のデータ表現を表すように ServiceSetting を設計します。
    // 2. ServiceSetting にデータ コントラクト演算を実装します。つまり、ServiceSetting インスタンスにアクセスまたは変更する演算のクラス定義の外部にメソッドを作成します。
    // 3. 後方互換性を維持するために、新しい演算の実装が失敗したり、既存のアクセス演算がデータを変更する可能性のあるものと異なる動作になったり , 初期化されていないデータを返すことがないように , フィールドまたはプロパティを設計します。
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceSetting", Namespace="wcf")]
    [System.SerializableAttribute()]
    public class ServiceSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AccessMonitoringNotifingSetting AccessMonitoringNotifingField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AttackDetectionSettingBean AttackDetectionSettingBeanField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BasicSetting BasicField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CSVOutputStatus CSVOutputStatusField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DB_Data_DirField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DomainSetting DomainField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Install_DOWField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ProxySetting LicenseProxyField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MailSetting MailField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaintenanceJobStartHMField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReportMailSetting ReportMailField;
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
        public AccessMonitoringNotifingSetting AccessMonitoringNotifing {
            get {
                return this.AccessMonitoringNotifingField;
            }
            set {
                if ((object.ReferenceEquals(this.AccessMonitoringNotifingField, value) != true)) {
                    this.AccessMonitoringNotifingField = value;
                    this.RaisePropertyChanged("AccessMonitoringNotifing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AttackDetectionSettingBean AttackDetectionSettingBean {
            get {
                return this.AttackDetectionSettingBeanField;
            }
            set {
                if ((object.ReferenceEquals(this.AttackDetectionSettingBeanField, value) != true)) {
                    this.AttackDetectionSettingBeanField = value;
                    this.RaisePropertyChanged("AttackDetectionSettingBean");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BasicSetting Basic {
            get {
                return this.BasicField;
            }
            set {
                if ((object.ReferenceEquals(this.BasicField, value) != true)) {
                    this.BasicField = value;
                    this.RaisePropertyChanged("Basic");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CSVOutputStatus CSVOutputStatus {
            get {
                return this.CSVOutputStatusField;
            }
            set {
                if ((this.CSVOutputStatusField.Equals(value) != true)) {
                    this.CSVOutputStatusField = value;
                    this.RaisePropertyChanged("CSVOutputStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DB_Data_Dir {
            get {
                return this.DB_Data_DirField;
            }
            set {
                if ((object.ReferenceEquals(this.DB_Data_DirField, value) != true)) {
                    this.DB_Data_DirField = value;
                    this.RaisePropertyChanged("DB_Data_Dir");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DomainSetting Domain {
            get {
                return this.DomainField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainField, value) != true)) {
                    this.DomainField = value;
                    this.RaisePropertyChanged("Domain");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Install_DOW {
            get {
                return this.Install_DOWField;
            }
            set {
                if ((this.Install_DOWField.Equals(value) != true)) {
                    this.Install_DOWField = value;
                    this.RaisePropertyChanged("Install_DOW");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProxySetting LicenseProxy {
            get {
                return this.LicenseProxyField;
            }
            set {
                if ((object.ReferenceEquals(this.LicenseProxyField, value) != true)) {
                    this.LicenseProxyField = value;
                    this.RaisePropertyChanged("LicenseProxy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MailSetting Mail {
            get {
                return this.MailField;
            }
            set {
                if ((object.ReferenceEquals(this.MailField, value) != true)) {
                    this.MailField = value;
                    this.RaisePropertyChanged("Mail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaintenanceJobStartHM {
            get {
                return this.MaintenanceJobStartHMField;
            }
            set {
                if ((object.ReferenceEquals(this.MaintenanceJobStartHMField, value) != true)) {
                    this.MaintenanceJobStartHMField = value;
                    this.RaisePropertyChanged("MaintenanceJobStartHM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReportMailSetting ReportMail {
            get {
                return this.ReportMailField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportMailField, value) != true)) {
                    this.ReportMailField = value;
                    this.RaisePropertyChanged("ReportMail");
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
