namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInfo", Namespace="Bravolia.Audit")]
    public partial class LicenseInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool access_monitoringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string access_monitoring_rule_limitField;
        
        private bool archiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string confirmation_extraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string confirmation_limitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isAMRuleNumOverField;
        
        private bool isLapseField;
        
        private bool isMaxTableLmitOverField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isSuccessfulUpdateStatusDatField;
        
        private bool isValidityOverField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string last_confirmationField;
        
        private string license_codeField;
        
        private string license_descriptionField;
        
        private string license_typeField;
        
        private string max_table_lmitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool multi_controllerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string next_confirmationField;
        
        private string node_idField;
        
        private bool restoreField;
        
        private string serial_numberField;
        
        private string system_nameField;
        
        private string system_vendorField;
        
        private string system_versionField;
        
        private string user_login_idField;
        
        private string validityField;
        
        private string validity_notification_patternField;
        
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
        public bool access_monitoring {
            get {
                return this.access_monitoringField;
            }
            set {
                if ((this.access_monitoringField.Equals(value) != true)) {
                    this.access_monitoringField = value;
                    this.RaisePropertyChanged("access_monitoring");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string access_monitoring_rule_limit {
            get {
                return this.access_monitoring_rule_limitField;
            }
            set {
                if ((object.ReferenceEquals(this.access_monitoring_rule_limitField, value) != true)) {
                    this.access_monitoring_rule_limitField = value;
                    this.RaisePropertyChanged("access_monitoring_rule_limit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool archive {
            get {
                return this.archiveField;
            }
            set {
                if ((this.archiveField.Equals(value) != true)) {
                    this.archiveField = value;
                    this.RaisePropertyChanged("archive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string confirmation_extra {
            get {
                return this.confirmation_extraField;
            }
            set {
                if ((object.ReferenceEquals(this.confirmation_extraField, value) != true)) {
                    this.confirmation_extraField = value;
                    this.RaisePropertyChanged("confirmation_extra");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string confirmation_limit {
            get {
                return this.confirmation_limitField;
            }
            set {
                if ((object.ReferenceEquals(this.confirmation_limitField, value) != true)) {
                    this.confirmation_limitField = value;
                    this.RaisePropertyChanged("confirmation_limit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isAMRuleNumOver {
            get {
                return this.isAMRuleNumOverField;
            }
            set {
                if ((this.isAMRuleNumOverField.Equals(value) != true)) {
                    this.isAMRuleNumOverField = value;
                    this.RaisePropertyChanged("isAMRuleNumOver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isLapse {
            get {
                return this.isLapseField;
            }
            set {
                if ((this.isLapseField.Equals(value) != true)) {
                    this.isLapseField = value;
                    this.RaisePropertyChanged("isLapse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isMaxTableLmitOver {
            get {
                return this.isMaxTableLmitOverField;
            }
            set {
                if ((this.isMaxTableLmitOverField.Equals(value) != true)) {
                    this.isMaxTableLmitOverField = value;
                    this.RaisePropertyChanged("isMaxTableLmitOver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isSuccessfulUpdateStatusDat {
            get {
                return this.isSuccessfulUpdateStatusDatField;
            }
            set {
                if ((this.isSuccessfulUpdateStatusDatField.Equals(value) != true)) {
                    this.isSuccessfulUpdateStatusDatField = value;
                    this.RaisePropertyChanged("isSuccessfulUpdateStatusDat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isValidityOver {
            get {
                return this.isValidityOverField;
            }
            set {
                if ((this.isValidityOverField.Equals(value) != true)) {
                    this.isValidityOverField = value;
                    this.RaisePropertyChanged("isValidityOver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string last_confirmation {
            get {
                return this.last_confirmationField;
            }
            set {
                if ((object.ReferenceEquals(this.last_confirmationField, value) != true)) {
                    this.last_confirmationField = value;
                    this.RaisePropertyChanged("last_confirmation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string license_code {
            get {
                return this.license_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.license_codeField, value) != true)) {
                    this.license_codeField = value;
                    this.RaisePropertyChanged("license_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string license_description {
            get {
                return this.license_descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.license_descriptionField, value) != true)) {
                    this.license_descriptionField = value;
                    this.RaisePropertyChanged("license_description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string license_type {
            get {
                return this.license_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.license_typeField, value) != true)) {
                    this.license_typeField = value;
                    this.RaisePropertyChanged("license_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string max_table_lmit {
            get {
                return this.max_table_lmitField;
            }
            set {
                if ((object.ReferenceEquals(this.max_table_lmitField, value) != true)) {
                    this.max_table_lmitField = value;
                    this.RaisePropertyChanged("max_table_lmit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool multi_controller {
            get {
                return this.multi_controllerField;
            }
            set {
                if ((this.multi_controllerField.Equals(value) != true)) {
                    this.multi_controllerField = value;
                    this.RaisePropertyChanged("multi_controller");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string next_confirmation {
            get {
                return this.next_confirmationField;
            }
            set {
                if ((object.ReferenceEquals(this.next_confirmationField, value) != true)) {
                    this.next_confirmationField = value;
                    this.RaisePropertyChanged("next_confirmation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string node_id {
            get {
                return this.node_idField;
            }
            set {
                if ((object.ReferenceEquals(this.node_idField, value) != true)) {
                    this.node_idField = value;
                    this.RaisePropertyChanged("node_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool restore {
            get {
                return this.restoreField;
            }
            set {
                if ((this.restoreField.Equals(value) != true)) {
                    this.restoreField = value;
                    this.RaisePropertyChanged("restore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                if ((object.ReferenceEquals(this.serial_numberField, value) != true)) {
                    this.serial_numberField = value;
                    this.RaisePropertyChanged("serial_number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string system_name {
            get {
                return this.system_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.system_nameField, value) != true)) {
                    this.system_nameField = value;
                    this.RaisePropertyChanged("system_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string system_vendor {
            get {
                return this.system_vendorField;
            }
            set {
                if ((object.ReferenceEquals(this.system_vendorField, value) != true)) {
                    this.system_vendorField = value;
                    this.RaisePropertyChanged("system_vendor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string system_version {
            get {
                return this.system_versionField;
            }
            set {
                if ((object.ReferenceEquals(this.system_versionField, value) != true)) {
                    this.system_versionField = value;
                    this.RaisePropertyChanged("system_version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string user_login_id {
            get {
                return this.user_login_idField;
            }
            set {
                if ((object.ReferenceEquals(this.user_login_idField, value) != true)) {
                    this.user_login_idField = value;
                    this.RaisePropertyChanged("user_login_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string validity_notification_pattern {
            get {
                return this.validity_notification_patternField;
            }
            set {
                if ((object.ReferenceEquals(this.validity_notification_patternField, value) != true)) {
                    this.validity_notification_patternField = value;
                    this.RaisePropertyChanged("validity_notification_pattern");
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
