namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataCountLog", Namespace="Bravolia.Audit")]
    public partial class DataCountLog : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int count_failureField;
        
        private int count_successField;
        
        private string table_typeField;
        
        private int ymdField;
        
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
        public int count_failure {
            get {
                return this.count_failureField;
            }
            set {
                if ((this.count_failureField.Equals(value) != true)) {
                    this.count_failureField = value;
                    this.RaisePropertyChanged("count_failure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int count_success {
            get {
                return this.count_successField;
            }
            set {
                if ((this.count_successField.Equals(value) != true)) {
                    this.count_successField = value;
                    this.RaisePropertyChanged("count_success");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int ymd {
            get {
                return this.ymdField;
            }
            set {
                if ((this.ymdField.Equals(value) != true)) {
                    this.ymdField = value;
                    this.RaisePropertyChanged("ymd");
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
