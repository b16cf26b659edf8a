namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArchiveSavedDestinationInfo", Namespace="wcf")]
    public partial class ArchiveSavedDestinationInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long ArchiveDataStorageCapacityField;
        
        private long ArchiveDataStorageRemainingAmountField;
        
        private bool IsArchiveDataExceededThresholdField;
        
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
        public long ArchiveDataStorageCapacity {
            get {
                return this.ArchiveDataStorageCapacityField;
            }
            set {
                if ((this.ArchiveDataStorageCapacityField.Equals(value) != true)) {
                    this.ArchiveDataStorageCapacityField = value;
                    this.RaisePropertyChanged("ArchiveDataStorageCapacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long ArchiveDataStorageRemainingAmount {
            get {
                return this.ArchiveDataStorageRemainingAmountField;
            }
            set {
                if ((this.ArchiveDataStorageRemainingAmountField.Equals(value) != true)) {
                    this.ArchiveDataStorageRemainingAmountField = value;
                    this.RaisePropertyChanged("ArchiveDataStorageRemainingAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsArchiveDataExceededThreshold {
            get {
                return this.IsArchiveDataExceededThresholdField;
            }
            set {
                if ((this.IsArchiveDataExceededThresholdField.Equals(value) != true)) {
                    this.IsArchiveDataExceededThresholdField = value;
                    this.RaisePropertyChanged("IsArchiveDataExceededThreshold");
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
