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
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "AttackDetectionSettingBean")]
    public class AttackDetectionSettingBean : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool effectiveField;
        [OptionalField]
        private int job_intervalField;
        [OptionalField]
        private int continuous_numField;
        [OptionalField]
        private int read_minuteField;
        [OptionalField]
        private int read_countField;
        [OptionalField]
        private int write_minuteField;
        [OptionalField]
        private int write_countField;
        [OptionalField]
        private int delete_minuteField;
        [OptionalField]
        private int delete_countField;
        [OptionalField]
        private bool trans_kind_eventField;
        [OptionalField]
        private bool trans_kind_administratorField;
        [OptionalField]
        private bool trans_kind_specified_mailField;
        [OptionalField]
        private string mail_addrsField;
        [OptionalField]
        private bool auto_blockingField;

        /// <summary>
        /// 引数の攻撃検知アラート設定情報と、現在のインスタンスの各値がまったく同じかを確認します。
        /// </summary>
        /// <param name="bean"></param>
        /// <returns></returns>
        public bool Equals(AttackDetectionSettingBean bean)
        {
            bool r = (job_interval == bean.job_interval) &&
                     (continuous_num == bean.continuous_num) &&
                     (read_minute == bean.read_minute) &&
                     (read_count == bean.read_count) &&
                     (write_minute == bean.write_minute) &&
                     (write_count == bean.write_count) &&
                     (delete_minute == bean.delete_minute) &&
                     (delete_count == bean.delete_count) &&
                     (effective == bean.effective) &&
                     (trans_kind_event == bean.trans_kind_event) &&
                     (trans_kind_administrator == bean.trans_kind_administrator) &&
                     (trans_kind_specified_mail == bean.trans_kind_specified_mail) &&
                     string.Equals(mail_addrs, bean.mail_addrs) &&
                     (auto_blocking == bean.auto_blocking);
            return r;
        }
        /// <summary>
        /// 攻撃検知アラート設定情報のインスタンスをクローンして返却します。
        /// </summary>
        /// <returns></returns>
        public AttackDetectionSettingBean copyObj()
        {
            return (AttackDetectionSettingBean)MemberwiseClone();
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

        [DataMember]
        public bool effective
        {
            get
            {
                return this.effectiveField;
            }
            set
            {
                if ((this.effectiveField.Equals(value) != true))
                {
                    this.effectiveField = value;
                    this.RaisePropertyChanged("effective");
                }
            }
        }

        [DataMember]
        public int job_interval
        {
            get
            {
                return this.job_intervalField;
            }
            set
            {
                if ((this.job_intervalField.Equals(value) != true))
                {
                    this.job_intervalField = value;
                    this.RaisePropertyChanged("job_interval");
                }
            }
        }

        [DataMember(Order = 2)]
        public int continuous_num
        {
            get
            {
                return this.continuous_numField;
            }
            set
            {
                if ((this.continuous_numField.Equals(value) != true))
                {
                    this.continuous_numField = value;
                    this.RaisePropertyChanged("continuous_num");
                }
            }
        }

        [DataMember(Order = 3)]
        public int read_minute
        {
            get
            {
                return this.read_minuteField;
            }
            set
            {
                if ((this.read_minuteField.Equals(value) != true))
                {
                    this.read_minuteField = value;
                    this.RaisePropertyChanged("read_minute");
                }
            }
        }

        [DataMember(Order = 4)]
        public int read_count
        {
            get
            {
                return this.read_countField;
            }
            set
            {
                if ((this.read_countField.Equals(value) != true))
                {
                    this.read_countField = value;
                    this.RaisePropertyChanged("read_count");
                }
            }
        }

        [DataMember(Order = 5)]
        public int write_minute
        {
            get
            {
                return this.write_minuteField;
            }
            set
            {
                if ((this.write_minuteField.Equals(value) != true))
                {
                    this.write_minuteField = value;
                    this.RaisePropertyChanged("write_minute");
                }
            }
        }

        [DataMember(Order = 6)]
        public int write_count
        {
            get
            {
                return this.write_countField;
            }
            set
            {
                if ((this.write_countField.Equals(value) != true))
                {
                    this.write_countField = value;
                    this.RaisePropertyChanged("write_count");
                }
            }
        }

        [DataMember(Order = 7)]
        public int delete_minute
        {
            get
            {
                return this.delete_minuteField;
            }
            set
            {
                if ((this.delete_minuteField.Equals(value) != true))
                {
                    this.delete_minuteField = value;
                    this.RaisePropertyChanged("delete_minute");
                }
            }
        }

        [DataMember(Order = 8)]
        public int delete_count
        {
            get
            {
                return this.delete_countField;
            }
            set
            {
                if ((this.delete_countField.Equals(value) != true))
                {
                    this.delete_countField = value;
                    this.RaisePropertyChanged("delete_count");
                }
            }
        }

        [DataMember(Order = 9)]
        public bool trans_kind_event
        {
            get
            {
                return this.trans_kind_eventField;
            }
            set
            {
                if ((this.trans_kind_eventField.Equals(value) != true))
                {
                    this.trans_kind_eventField = value;
                    this.RaisePropertyChanged("trans_kind_event");
                }
            }
        }

        [DataMember(Order = 10)]
        public bool trans_kind_administrator
        {
            get
            {
                return this.trans_kind_administratorField;
            }
            set
            {
                if ((this.trans_kind_administratorField.Equals(value) != true))
                {
                    this.trans_kind_administratorField = value;
                    this.RaisePropertyChanged("trans_kind_administrator");
                }
            }
        }

        [DataMember(Order = 11)]
        public bool trans_kind_specified_mail
        {
            get
            {
                return this.trans_kind_specified_mailField;
            }
            set
            {
                if ((this.trans_kind_specified_mailField.Equals(value) != true))
                {
                    this.trans_kind_specified_mailField = value;
                    this.RaisePropertyChanged("trans_kind_specified_mail");
                }
            }
        }

        [DataMember(Order = 12)]
        public string mail_addrs
        {
            get
            {
                return this.mail_addrsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.mail_addrsField, value) != true))
                {
                    this.mail_addrsField = value;
                    this.RaisePropertyChanged("mail_addrs");
                }
            }
        }

        [DataMember(Order = 13)]
        public bool auto_blocking
        {
            get
            {
                return this.auto_blockingField;
            }
            set
            {
                if ((this.auto_blockingField.Equals(value) != true))
                {
                    this.auto_blockingField = value;
                    this.RaisePropertyChanged("auto_blocking");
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
