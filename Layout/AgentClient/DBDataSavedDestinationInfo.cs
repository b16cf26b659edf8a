namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DBDataSavedDestinationInfo", Namespace="wcf")]
    public partial class DBDataSavedDestinationInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long DBDataStorageCapacityField;
        
        private long DBDataStorageRemainingAmountField;
        
        private bool IsDBDataExceededThresholdField;
        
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
        public long DBDataStorageCapacity {
            get {
                return this.DBDataStorageCapacityField;
            }
            set {
                if ((this.DBDataStorageCapacityField.Equals(value) != true)) {
                    this.DBDataStorageCapacityField = value;
                    this.RaisePropertyChanged("DBDataStorageCapacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long DBDataStorageRemainingAmount {
            get {
                return this.DBDataStorageRemainingAmountField;
            }
            set {
                if ((this.DBDataStorageRemainingAmountField.Equals(value) != true)) {
                    this.DBDataStorageRemainingAmountField = value;
                    this.RaisePropertyChanged("DBDataStorageRemainingAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsDBDataExceededThreshold {
            get {
                return this.IsDBDataExceededThresholdField;
            }
            set {
                if ((this.IsDBDataExceededThresholdField.Equals(value) != true)) {
                    this.IsDBDataExceededThresholdField = value;
                    this.RaisePropertyChanged("IsDBDataExceededThreshold");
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
