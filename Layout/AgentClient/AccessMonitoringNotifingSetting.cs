namespace Layout.AgentClient {
    using System.Runtime.Serialization;

    // データ コントラクト クラス AccessMonitoringNotifingSetting に演算を追加する場合は、次の手順を使用します。
    // 1. 下にある 1 つまたは複数のデータ メンバーを使用して特定のデータ表現を表すように AccessMonitoringNotifingSetting を設計します。
    // 2. AccessMonitoringNotifingSetting にデータ コントラクト演算を実装します。つまり、AccessMonitoringNotifingSetting インスタンスにアクセスまたは変更する演算のクラス定義の外部にメソッドを作成します。
    // 3. 後方互換性を維持するために、新しい演算の実装が失敗したり、既存のアクセス演算がデータを変更する可能性のあるものと異なる動作になったり , 初期化されていないデータを返すことがないように , フィールドまたはプロパティを設計します。
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessMonitoringNotifingSetting", Namespace="http://schemas.datacontract.org/2004/07/Bravolia.Audit")]
    [System.SerializableAttribute()]
    public class AccessMonitoringNotifingSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSendReportMailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReportMailSendingHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ReportMailSendingMinuteField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NotifingMailSendingIntervalMinuteField;
        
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
        public bool IsSendReportMail {
            get {
                return this.IsSendReportMailField;
            }
            set {
                if ((this.IsSendReportMailField.Equals(value) != true)) {
                    this.IsSendReportMailField = value;
                    this.RaisePropertyChanged("IsSendReportMail");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReportMailSendingHour {
            get {
                return this.ReportMailSendingHourField;
            }
            set {
                if ((this.ReportMailSendingHourField.Equals(value) != true)) {
                    this.ReportMailSendingHourField = value;
                    this.RaisePropertyChanged("ReportMailSendingHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReportMailSendingMinute {
            get {
                return this.ReportMailSendingMinuteField;
            }
            set {
                if ((this.ReportMailSendingMinuteField.Equals(value) != true)) {
                    this.ReportMailSendingMinuteField = value;
                    this.RaisePropertyChanged("ReportMailSendingMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int NotifingMailSendingIntervalMinute {
            get {
                return this.NotifingMailSendingIntervalMinuteField;
            }
            set {
                if ((this.NotifingMailSendingIntervalMinuteField.Equals(value) != true)) {
                    this.NotifingMailSendingIntervalMinuteField = value;
                    this.RaisePropertyChanged("NotifingMailSendingIntervalMinute");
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
