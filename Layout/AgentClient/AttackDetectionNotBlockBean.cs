using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Layout.AgentClient
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "AttackDetectionNotBlockBean")]
    public class AttackDetectionNotBlockBean : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        private string ip_addressField;
        private int operation_statusField;

        /// <summary>
        /// 接続許可状態。チェックボックスの状態と対応。
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (operation_status == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value == true)
                {
                    operation_status = 1;
                }
                else
                {
                    operation_status = 0;
                }
            }
        }
        /// <summary>
        /// アタック検知した、ブロックしない除外IPアドレスの情報。
        /// </summary>
        /// <param name="bean"></param>
        /// <returns></returns>
        public bool Equals(AttackDetectionNotBlockBean bean)
        {
            bool r = (ip_address.Equals(bean.ip_address)) &&
                     (operation_status == bean.operation_status);
            return r;
        }
        /// <summary>
        /// 新規に監査対象とすることが決定している、サーバにアタック検知除外するかどうか入力しようとする場合に表示する入力欄。
        /// </summary>
        private bool isNewIpAddress = false;
        /// <summary>
        /// 新規にアタック検知例外IPとして追加するものかどうか
        /// </summary>
        public bool IsNewIpAddress
        {
            get { return this.isNewIpAddress; }
            set
            {
                this.isNewIpAddress = value;
                this.RaisePropertyChanged("IsNewIpAddress");
            }
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public string ip_address
        {
            get
            {
                return this.ip_addressField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ip_addressField, value) != true))
                {
                    this.ip_addressField = value;
                    this.RaisePropertyChanged("ip_address");
                }
            }
        }

        [DataMember(IsRequired = true)]
        public int operation_status
        {
            get
            {
                return this.operation_statusField;
            }
            set
            {
                if ((this.operation_statusField.Equals(value) != true))
                {
                    this.operation_statusField = value;
                    this.RaisePropertyChanged("operation_status");
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
