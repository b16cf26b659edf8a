namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventLogBase", Namespace="http://schemas.datacontract.org/2004/07/Common.eventlog")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Layout.AgentClient.EventLogBase1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Layout.AgentClient.ShareContentAccess))]
    public partial class EventLogBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long event_record_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long keywordsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int levelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime time_createdField;
        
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
        public long event_record_id {
            get {
                return this.event_record_idField;
            }
            set {
                if ((this.event_record_idField.Equals(value) != true)) {
                    this.event_record_idField = value;
                    this.RaisePropertyChanged("event_record_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long keywords {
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
        public int level {
            get {
                return this.levelField;
            }
            set {
                if ((this.levelField.Equals(value) != true)) {
                    this.levelField = value;
                    this.RaisePropertyChanged("level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime time_created {
            get {
                return this.time_createdField;
            }
            set {
                if ((this.time_createdField.Equals(value) != true)) {
                    this.time_createdField = value;
                    this.RaisePropertyChanged("time_created");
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
