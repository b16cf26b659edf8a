namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessMonitoringRule", Namespace="wcf")]
    public partial class AccessMonitoringRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int measure_numbers_1Field;
        
        private int measure_numbers_2Field;
        
        private int measure_numbers_3Field;
        
        private bool operation_statusField;
        
        private string rule_idField;
        
        private string rule_nameField;
        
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
        public int measure_numbers_1 {
            get {
                return this.measure_numbers_1Field;
            }
            set {
                if ((this.measure_numbers_1Field.Equals(value) != true)) {
                    this.measure_numbers_1Field = value;
                    this.RaisePropertyChanged("measure_numbers_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int measure_numbers_2 {
            get {
                return this.measure_numbers_2Field;
            }
            set {
                if ((this.measure_numbers_2Field.Equals(value) != true)) {
                    this.measure_numbers_2Field = value;
                    this.RaisePropertyChanged("measure_numbers_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int measure_numbers_3 {
            get {
                return this.measure_numbers_3Field;
            }
            set {
                if ((this.measure_numbers_3Field.Equals(value) != true)) {
                    this.measure_numbers_3Field = value;
                    this.RaisePropertyChanged("measure_numbers_3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool operation_status {
            get {
                return this.operation_statusField;
            }
            set {
                if ((this.operation_statusField.Equals(value) != true)) {
                    this.operation_statusField = value;
                    this.RaisePropertyChanged("operation_status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string rule_id {
            get {
                return this.rule_idField;
            }
            set {
                if ((object.ReferenceEquals(this.rule_idField, value) != true)) {
                    this.rule_idField = value;
                    this.RaisePropertyChanged("rule_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string rule_name {
            get {
                return this.rule_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.rule_nameField, value) != true)) {
                    this.rule_nameField = value;
                    this.RaisePropertyChanged("rule_name");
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
