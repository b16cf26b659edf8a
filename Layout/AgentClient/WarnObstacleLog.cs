namespace Layout.AgentClient {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WarnObstacleLog", Namespace="Bravolia.Audit")]
    public partial class WarnObstacleLog : Layout.AgentClient.WarnObstacle {
        
        private System.DateTime solved_dateField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime solved_date {
            get {
                return this.solved_dateField;
            }
            set {
                if ((this.solved_dateField.Equals(value) != true)) {
                    this.solved_dateField = value;
                    this.RaisePropertyChanged("solved_date");
                }
            }
        }
    }
}
