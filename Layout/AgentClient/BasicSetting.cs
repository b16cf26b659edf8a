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
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "BasicSetting")]
    public class BasicSetting : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string Arc_DirField;
        [OptionalField]
        private string Arc_Dir_NasUserNameField;
        [OptionalField]
        private int Arc_Dir_StorageTypeField;
        [OptionalField]
        private bool Arc_Maintenance_ExecField;
        [OptionalField]
        private ArchiveDeleteCondition ArchiveDeleteConditionField;
        [OptionalField]
        private int ArchiveRetentionPeriodField;
        [OptionalField]
        private ArchiveRetentionPeriodUnit ArchiveRetentionPeriodUnitField;
        [OptionalField]
        private string CSVFilePrefixField;
        [OptionalField]
        private int CSVOutputDaysField;
        [OptionalField]
        private bool CSVOutputIsConvField;
        [OptionalField]
        private string CSVOutputNasUserNameField;
        [OptionalField]
        private string CSVOutputPathField;
        [OptionalField]
        private int CSVOutputStorageTypeField;
        [OptionalField]
        private bool CanBackupErrorTemporaryFileField;
        [OptionalField]
        private PerformanceDelayMode DBRegDelayModeField;
        [OptionalField]
        private string ExportFilter_ShareField;
        [OptionalField]
        private int IndexTypeField;
        [OptionalField]
        private bool IndexType_GIN_NoCheckField;
        [OptionalField]
        private bool IsAutoCSVOutputField;
        [OptionalField]
        private int Table_Maintenance_WField;
        [OptionalField]
        private string Tmp_DirField;
        [OptionalField]
        private string Arc_Dir_NasPasswordField;
        [OptionalField]
        private string CSVOutputNasPasswordField;

        public bool _tmpDirCompressed = false;
        [DataMember]
        public bool TmpDirCompressed
        {
            //取得用
            get { return this._tmpDirCompressed; }

            //設定用
            set
            {
                this._tmpDirCompressed = value;
                RaisePropertyChanged("TmpDirCompressed");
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

        [DataMember]
        public string Arc_Dir
        {
            get
            {
                return this.Arc_DirField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Arc_DirField, value) != true))
                {
                    this.Arc_DirField = value;
                    this.RaisePropertyChanged("Arc_Dir");
                }
            }
        }

        [DataMember]
        public string Arc_Dir_NasUserName
        {
            get
            {
                return this.Arc_Dir_NasUserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Arc_Dir_NasUserNameField, value) != true))
                {
                    this.Arc_Dir_NasUserNameField = value;
                    this.RaisePropertyChanged("Arc_Dir_NasUserName");
                }
            }
        }

        [DataMember]
        public int Arc_Dir_StorageType
        {
            get
            {
                return this.Arc_Dir_StorageTypeField;
            }
            set
            {
                if ((this.Arc_Dir_StorageTypeField.Equals(value) != true))
                {
                    this.Arc_Dir_StorageTypeField = value;
                    this.RaisePropertyChanged("Arc_Dir_StorageType");
                }
            }
        }

        [DataMember]
        public bool Arc_Maintenance_Exec
        {
            get
            {
                return this.Arc_Maintenance_ExecField;
            }
            set
            {
                if ((this.Arc_Maintenance_ExecField.Equals(value) != true))
                {
                    this.Arc_Maintenance_ExecField = value;
                    this.RaisePropertyChanged("Arc_Maintenance_Exec");
                }
            }
        }

        [DataMember]
        public ArchiveDeleteCondition ArchiveDeleteCondition
        {
            get
            {
                return this.ArchiveDeleteConditionField;
            }
            set
            {
                if ((this.ArchiveDeleteConditionField.Equals(value) != true))
                {
                    this.ArchiveDeleteConditionField = value;
                    this.RaisePropertyChanged("ArchiveDeleteCondition");
                }
            }
        }

        [DataMember]
        public int ArchiveRetentionPeriod
        {
            get
            {
                return this.ArchiveRetentionPeriodField;
            }
            set
            {
                if ((this.ArchiveRetentionPeriodField.Equals(value) != true))
                {
                    this.ArchiveRetentionPeriodField = value;
                    this.RaisePropertyChanged("ArchiveRetentionPeriod");
                }
            }
        }

        [DataMember]
        public ArchiveRetentionPeriodUnit ArchiveRetentionPeriodUnit
        {
            get
            {
                return this.ArchiveRetentionPeriodUnitField;
            }
            set
            {
                if ((this.ArchiveRetentionPeriodUnitField.Equals(value) != true))
                {
                    this.ArchiveRetentionPeriodUnitField = value;
                    this.RaisePropertyChanged("ArchiveRetentionPeriodUnit");
                }
            }
        }

        [DataMember]
        public string CSVFilePrefix
        {
            get
            {
                return this.CSVFilePrefixField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CSVFilePrefixField, value) != true))
                {
                    this.CSVFilePrefixField = value;
                    this.RaisePropertyChanged("CSVFilePrefix");
                }
            }
        }

        [DataMember]
        public int CSVOutputDays
        {
            get
            {
                return this.CSVOutputDaysField;
            }
            set
            {
                if ((this.CSVOutputDaysField.Equals(value) != true))
                {
                    this.CSVOutputDaysField = value;
                    this.RaisePropertyChanged("CSVOutputDays");
                }
            }
        }

        [DataMember]
        public bool CSVOutputIsConv
        {
            get
            {
                return this.CSVOutputIsConvField;
            }
            set
            {
                if ((this.CSVOutputIsConvField.Equals(value) != true))
                {
                    this.CSVOutputIsConvField = value;
                    this.RaisePropertyChanged("CSVOutputIsConv");
                }
            }
        }

        [DataMember]
        public string CSVOutputNasUserName
        {
            get
            {
                return this.CSVOutputNasUserNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CSVOutputNasUserNameField, value) != true))
                {
                    this.CSVOutputNasUserNameField = value;
                    this.RaisePropertyChanged("CSVOutputNasUserName");
                }
            }
        }

        [DataMember]
        public string CSVOutputPath
        {
            get
            {
                return this.CSVOutputPathField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CSVOutputPathField, value) != true))
                {
                    this.CSVOutputPathField = value;
                    this.RaisePropertyChanged("CSVOutputPath");
                }
            }
        }

        [DataMember]
        public int CSVOutputStorageType
        {
            get
            {
                return this.CSVOutputStorageTypeField;
            }
            set
            {
                if ((this.CSVOutputStorageTypeField.Equals(value) != true))
                {
                    this.CSVOutputStorageTypeField = value;
                    this.RaisePropertyChanged("CSVOutputStorageType");
                }
            }
        }

        [DataMember]
        public bool CanBackupErrorTemporaryFile
        {
            get
            {
                return this.CanBackupErrorTemporaryFileField;
            }
            set
            {
                if ((this.CanBackupErrorTemporaryFileField.Equals(value) != true))
                {
                    this.CanBackupErrorTemporaryFileField = value;
                    this.RaisePropertyChanged("CanBackupErrorTemporaryFile");
                }
            }
        }

        [DataMember]
        public PerformanceDelayMode DBRegDelayMode
        {
            get
            {
                return this.DBRegDelayModeField;
            }
            set
            {
                if ((this.DBRegDelayModeField.Equals(value) != true))
                {
                    this.DBRegDelayModeField = value;
                    this.RaisePropertyChanged("DBRegDelayMode");
                }
            }
        }

        [DataMember]
        public string ExportFilter_Share
        {
            get
            {
                return this.ExportFilter_ShareField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ExportFilter_ShareField, value) != true))
                {
                    this.ExportFilter_ShareField = value;
                    this.RaisePropertyChanged("ExportFilter_Share");
                }
            }
        }

        [DataMember]
        public int IndexType
        {
            get
            {
                return this.IndexTypeField;
            }
            set
            {
                if ((this.IndexTypeField.Equals(value) != true))
                {
                    this.IndexTypeField = value;
                    this.RaisePropertyChanged("IndexType");
                }
            }
        }

        [DataMember]
        public bool IndexType_GIN_NoCheck
        {
            get
            {
                return this.IndexType_GIN_NoCheckField;
            }
            set
            {
                if ((this.IndexType_GIN_NoCheckField.Equals(value) != true))
                {
                    this.IndexType_GIN_NoCheckField = value;
                    this.RaisePropertyChanged("IndexType_GIN_NoCheck");
                }
            }
        }

        [DataMember]
        public bool IsAutoCSVOutput
        {
            get
            {
                return this.IsAutoCSVOutputField;
            }
            set
            {
                if ((this.IsAutoCSVOutputField.Equals(value) != true))
                {
                    this.IsAutoCSVOutputField = value;
                    this.RaisePropertyChanged("IsAutoCSVOutput");
                }
            }
        }

        [DataMember]
        public int Table_Maintenance_W
        {
            get
            {
                return this.Table_Maintenance_WField;
            }
            set
            {
                if ((this.Table_Maintenance_WField.Equals(value) != true))
                {
                    this.Table_Maintenance_WField = value;
                    this.RaisePropertyChanged("Table_Maintenance_W");
                }
            }
        }

        [DataMember]
        public string Tmp_Dir
        {
            get
            {
                return this.Tmp_DirField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Tmp_DirField, value) != true))
                {
                    this.Tmp_DirField = value;
                    this.RaisePropertyChanged("Tmp_Dir");
                }
            }
        }

        [DataMember(Order = 21)]
        public string Arc_Dir_NasPassword
        {
            get
            {
                return this.Arc_Dir_NasPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Arc_Dir_NasPasswordField, value) != true))
                {
                    this.Arc_Dir_NasPasswordField = value;
                    this.RaisePropertyChanged("Arc_Dir_NasPassword");
                }
            }
        }

        [DataMember(Order = 22)]
        public string CSVOutputNasPassword
        {
            get
            {
                return this.CSVOutputNasPasswordField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CSVOutputNasPasswordField, value) != true))
                {
                    this.CSVOutputNasPasswordField = value;
                    this.RaisePropertyChanged("CSVOutputNasPassword");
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
