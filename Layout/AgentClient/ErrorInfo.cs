namespace Layout.AgentClient
{
    using System.Runtime.Serialization;

    // データ コントラクト クラス ErrorInfo に演算を追加する場合は、次の手順を使用します。
    // 1. 下にある 1 つまたは複数のデータ メンバーを使用して特定のデータ表現を表すように ErrorInfo を設計します。
    // 2. ErrorInfo にデータ コントラクト演算を実装します。つまり、ErrorInfo インスタンスにアクセスまたは変更する演算のクラス定義の外部にメソッドを作成します。
    // 3. 後方互換性を維持するために、新しい演算の実装が失敗したり、既存のアクセス演算がデータを変更する可能性のあるものと異なる動作になったり , 初期化されていないデータを返すことがないように , フィールドまたはプロパティを設計します。
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorInfo", Namespace="wcf")]
    [System.SerializableAttribute()]
    public class ErrorInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        private string CodeField;
        private string MessageField;
        private string MethodCodeField;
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
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string MethodCode {
            get {
                return this.MethodCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MethodCodeField, value) != true)) {
                    this.MethodCodeField = value;
                    this.RaisePropertyChanged("MethodCode");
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
