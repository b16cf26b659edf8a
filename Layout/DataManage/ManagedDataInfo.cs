/*
 * View-model for a storage-location panel: it holds a path, threshold and access flags, and
 * capacity figures both as formatted strings and as raw numbers, all raising change notifications
 * for binding. The database and archive subclasses total the per-table sizes from an EventLogTable
 * list. They pass those totals with the location's capacity and remaining space to the shared
 * protected setSize. That method formats each figure, derives the "other" usage and rebuilds the
 * four-slice DataRate list.
 */
using System.Collections.Generic;
using Layout.Utility;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Layout.AgentClient;
using Common;

namespace Layout.DataManage
{
    /// <summary>
    /// Subclasses set Title and _dataType in their protected constructors; the public constructors
    /// chain to those first, so the chart names are ready before any settings are applied.
    /// </summary>
    public class ManagedDataInfo : ModelBase
    {
        /// <summary>
        /// The "-" strings are placeholders shown until setSize runs.
        /// </summary>
        private string dataPath = "-";
        private bool isDataPathAccessSuccess = true;
        private bool isDataExceededThreshold = false;
        private string dataStorageRemainingAmount = "-";
        private string dataStorageCapacity = "-";
        private string dataUsageAmount = "-";
        private string monitorUsageAmount = "-";
        private string othreUsageAmount = "-";
        /// <summary>
        /// Before any setSize call the chart has three zero slices and a remaining slice of 100, so
        /// it draws as entirely free space.
        /// </summary>
        private List<KeyValuePair<string, long>> dataRate = new List<KeyValuePair<string, long>>() {
                new KeyValuePair<string, long>("ログ使用量", 0),
                new KeyValuePair<string, long>("アクセス監視使用量", 0),
                new KeyValuePair<string, long>("その他使用量", 0),
                new KeyValuePair<string, long>("残り", 100)
            };

        private string dataRetentionPeriod = "";

        /// <summary>
        /// Each setter raises its change notification on every assignment, including when the value
        /// is unchanged.
        /// </summary>
        public string DataPath { 
            get{ return dataPath; } 
            set
            { 
                dataPath = value;
                OnPropertyChanged("DataPath");
            } 
        }

        public bool IsDataPathAccessSuccess 
        {
            get { return isDataPathAccessSuccess; }
            set { isDataPathAccessSuccess = value; OnPropertyChanged("IsDataPathAccessSuccess"); }
        }

        public bool IsDataExceededThreshold
        {
            get { return isDataExceededThreshold; }
            set 
            {
                isDataExceededThreshold = value;
                OnPropertyChanged("IsDataExceededThreshold");
            }
        }

        public string DataStorageRemainingAmount
        {
            get { return dataStorageRemainingAmount; }
            set
            {
                dataStorageRemainingAmount = value;
                OnPropertyChanged("DataStorageRemainingAmount");
            }
        }

        public string DataStorageCapacity
        {
            get { return dataStorageCapacity; }
            set
            {
                dataStorageCapacity = value;
                OnPropertyChanged("DataStorageCapacity");
            }
        }

        public string DataUsageAmount
        {
            get { return dataUsageAmount; }
            set
            {
                dataUsageAmount = value;
                OnPropertyChanged("DataUsageAmount");
            }
        }

        public string MonitorUsageAmount
        {
            get { return monitorUsageAmount; }
            set
            {
                monitorUsageAmount = value;
                OnPropertyChanged("MonitorUsageAmount");
            }
        }

        /// <summary>
        /// The backing field is othreUsageAmount, but the notification uses the property name
        /// OtherUsageAmount, which is what bindings listen for.
        /// </summary>
        public string OtherUsageAmount
        {
            get { return othreUsageAmount; }
            set
            {
                othreUsageAmount = value;
                OnPropertyChanged("OtherUsageAmount");
            }
        }

        /// <summary>
        /// setSize replaces this list with a new instance rather than editing it, so bound
        /// consumers receive a new reference along with the notification.
        /// </summary>
        public List<KeyValuePair<string, long>> DataRate
        {
            get { return dataRate; }
            set
            {
                dataRate = value;
                OnPropertyChanged("DataRate");
            }
        }

        public string DataRetentionPeriod
        {
            get { return dataRetentionPeriod; }
            set
            {
                dataRetentionPeriod = value;
                OnPropertyChanged("DataRetentionPeriod");
            }
        }

        
        public string Title { get; protected set; }

        /// <summary>
        /// Built from _dataType, so each subclass's chart labels follow the text its constructor
        /// stores there.
        /// </summary>
        public string ChartLogName
        {
            get { return "ログ" + _dataType; }
        }
        
        public string ChartAMName
        {
            get { return "アクセス監視" + _dataType; }
        }

        protected string _dataType = "";
        /// <summary>
        /// Raw, unformatted counterparts of the display strings, written only by setSize and
        /// readable by other code in the assembly.
        /// </summary>
        internal long _DataStorageCapacity = 0, _DataStorageRemainingAmount = 0, _DataUsageAmount = 0, _MonitorUsageAmount = 0;
        public ManagedDataInfo()
        {
            Title = "Title未設定";
            _dataType = "タイプ未設定";
        }

        /// <summary>
        /// usage must hold at least two entries: index 0 is log data and index 1 is monitoring
        /// data. Every entry, including any beyond the second, is subtracted when computing the
        /// other usage.
        /// </summary>
        protected void setSize(long capacity, long remainin , long[] usage)
        {
            //使用状況を取得
            DataStorageCapacity = Common.Utility.ConvertUniSizetFromFileSize(capacity);
            DataStorageRemainingAmount = Common.Utility.ConvertUniSizetFromFileSize(remainin);
            DataUsageAmount = Common.Utility.ConvertUniSizetFromFileSize(usage[0]);
            MonitorUsageAmount = Common.Utility.ConvertUniSizetFromFileSize(usage[1]);
            _DataStorageCapacity = capacity;
            _DataStorageRemainingAmount = remainin;
            _DataUsageAmount = usage[0];
            _MonitorUsageAmount = usage[1] ;
            // Other usage is whatever occupied space the listed usages do not explain, e.g.
            // capacity 100, remaining 30, usage {40, 10} gives 100 − 30 − 40 − 10 = 20. No
            // clamping is applied, so it is negative when the usages sum to more than capacity
            // minus remaining.
            long othre = capacity - remainin;
            foreach (long l in usage) 
            {
                othre -= l;
            }
            OtherUsageAmount = Common.Utility.ConvertUniSizetFromFileSize(othre);

            // Slice order and labels match the initial dataRate list, so the chart keeps the same
            // series positions after the first update.
            List<KeyValuePair<string, long>> dr = new List<KeyValuePair<string, long>>();
            dr.Add(new KeyValuePair<string, long>("ログ使用量", usage[0]));
            dr.Add(new KeyValuePair<string, long>("アクセス監視使用量", usage[1]));
            dr.Add(new KeyValuePair<string, long>("その他使用量", othre));
            dr.Add(new KeyValuePair<string, long>("残り", remainin));
            DataRate = dr;
        }
    }

    /// <summary>
    /// Database-backed data location; its path and retention period come from ServiceSetting.
    /// </summary>
    public class ManagedDBDataInfo : ManagedDataInfo
    {
        /// <summary>
        /// Protected so that only the chained public constructor and subclasses such as
        /// ManagedViewDataInfo can create an instance without settings.
        /// </summary>
        protected ManagedDBDataInfo() {
            Title = "アクティブデータ保存先";
            _dataType = "データ";
        }

        public ManagedDBDataInfo(ServiceSetting serviceSetting)
            : this()
        {
            resetBaseInf(serviceSetting);
        }

        /// <summary>
        /// Can be called again after settings change to refresh the path and retention period
        /// without rebuilding the object.
        /// </summary>
        public void resetBaseInf(ServiceSetting serviceSetting)
        {
            DataPath = serviceSetting.DB_Data_Dir;
            DataRetentionPeriod = serviceSetting.Basic.Table_Maintenance_W.ToString();
        }
        public void setSize(DBDataSavedDestinationInfo dsdInf, List<EventLogTable> EventLogTableList)
        {
            //保存先情報更新
            IsDataExceededThreshold = dsdInf.IsDBDataExceededThreshold;

            long usageAmountt = 0, monitorUsageAmountt = 0;
            // A table's data size counts only while its data status is recording, recorded or
            // restored. Its monitoring size is counted independently by its own status, so a table
            // can contribute to one total and not the other.
            foreach(EventLogTable e in EventLogTableList){
                if (e.DataStatus == EventLogTableDataStatus.DuringRecording ||
                    e.DataStatus == EventLogTableDataStatus.Recorded ||
                    e.DataStatus == EventLogTableDataStatus.Restored)
                {
                    usageAmountt += e.data_size;
                }
                if (e.MonitoringDataStatus == EventLogTableDataStatus.DuringRecording ||
                    e.MonitoringDataStatus == EventLogTableDataStatus.Recorded ||
                    e.MonitoringDataStatus == EventLogTableDataStatus.Restored)
                {
                    monitorUsageAmountt += e.monitor_data_size;
                }
            }
            
            // Index order matters: log data first, then monitoring, matching what the base setSize
            // reads.
            setSize(dsdInf.DBDataStorageCapacity, dsdInf.DBDataStorageRemainingAmount,
                new[]{usageAmountt, monitorUsageAmountt});
        }
    }
    /// <summary>
    /// Archive location; sizes come from each table's archive info instead of its live data status.
    /// </summary>
    public class ManagedArchiveInfo : ManagedDataInfo
    {
        private bool isEnabledArchive = false;
        public bool IsEnabledArchive
        {
            get { return isEnabledArchive; }
            set
            {
                isEnabledArchive = value;
            }
        }

        private bool isAutoArchive = false;
        public bool IsAutoArchive
        {
            get { return isAutoArchive; }
            set{
                isAutoArchive = value;
            }
        }

        protected ManagedArchiveInfo()
        {
            Title = "アーカイブ保存先";
            _dataType = "アーカイブ";
        }

        public ManagedArchiveInfo(ServiceSetting serviceSetting)
            : this()
        {
            resetBaseInf(serviceSetting);
        }
        
        /// <summary>
        /// IsAutoArchive and IsEnabledArchive are both read from the same Arc_Maintenance_Exec
        /// setting. DataRetentionPeriod is not set here and stays empty.
        /// </summary>
        public void resetBaseInf(ServiceSetting serviceSetting){
            IsAutoArchive = serviceSetting.Basic.Arc_Maintenance_Exec;
            DataPath = serviceSetting.Basic.Arc_Dir;
            IsEnabledArchive = serviceSetting.Basic.Arc_Maintenance_Exec;
        }
        public void setSize(ArchiveSavedDestinationInfo asdInf, List<EventLogTable> EventLogTableList)
        {
            //保存先情報更新
            IsDataExceededThreshold = asdInf.IsArchiveDataExceededThreshold;
            long usageAmountt = 0, monitorUsageAmountt = 0;
            foreach (EventLogTable e in EventLogTableList)
            {
                // A negative archive size is skipped rather than subtracted, while zero is added
                // as is; e.g. sizes 5, −1 and 3 total 8.
                long size = e.ArchiveDataInfo.ArchiveDataSize;
                if (!(size < 0))
                {
                    usageAmountt += size;
                }
                long monitorSize = e.MonitoringArchiveDataInfo.ArchiveDataSize;
                if (!(monitorSize < 0))
                {
                    monitorUsageAmountt += monitorSize;
                }
            }

            setSize(asdInf.ArchiveDataStorageCapacity, asdInf.ArchiveDataStorageRemainingAmount,
                new[] { usageAmountt, 
                        monitorUsageAmountt});
        }
    }

    /// <summary>
    /// Has no settings-taking constructor, so DataPath stays "-" until assigned, and the path
    /// starts out marked as not accessible.
    /// </summary>
    public class ManagedViewDataInfo : ManagedDBDataInfo
    {
        public ManagedViewDataInfo()
        {
            IsDataPathAccessSuccess = false;
        }
    }
}
