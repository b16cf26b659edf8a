namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventLogBase", Namespace="Bravolia.Audit")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Layout.AgentClient.ShareContentAccess))]
    public partial class EventLogBase1 : Layout.AgentClient.EventLogBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subject_domain_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subject_logon_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subject_user_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string subject_user_sidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject_domain_name {
            get {
                return this.subject_domain_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.subject_domain_nameField, value) != true)) {
                    this.subject_domain_nameField = value;
                    this.RaisePropertyChanged("subject_domain_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject_logon_id {
            get {
                return this.subject_logon_idField;
            }
            set {
                if ((object.ReferenceEquals(this.subject_logon_idField, value) != true)) {
                    this.subject_logon_idField = value;
                    this.RaisePropertyChanged("subject_logon_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject_user_name {
            get {
                return this.subject_user_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.subject_user_nameField, value) != true)) {
                    this.subject_user_nameField = value;
                    this.RaisePropertyChanged("subject_user_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subject_user_sid {
            get {
                return this.subject_user_sidField;
            }
            set {
                if ((object.ReferenceEquals(this.subject_user_sidField, value) != true)) {
                    this.subject_user_sidField = value;
                    this.RaisePropertyChanged("subject_user_sid");
                }
            }
        }
    }
}
