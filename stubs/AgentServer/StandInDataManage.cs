// Stand-in for the agent server (エージェントサーバーのスタンドイン): the data-management work shared by
// SystemSettingCtrl (the operation-log part of each table) and AccessMonitoringCtrl
// (...AtAccessMonitoring, the access-detection part of the same tables):
// - the DB, archive and CSV folders are real folders of this machine; their capacity and free space
//   are those of the disk that holds them, and a folder that cannot be reached is a fault and a
//   warning until it can be reached again;
// - archiving writes the part's records to a file in the archive folder and moves the part out of
//   the active data (Deleted); a restore reads that file back a moment later (Restored), or fails
//   (RestoreError and a failure) when the file is missing or changed;
// - re-indexing and the CSV output also finish a moment later; a CSV output that cannot write is a
//   failure.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// データ管理(保存先、アーカイブ、復元、インデックス、CSV出力)
    /// </summary>
    public class StandInDataManage
    {
        /// <summary>復元・インデックス作成・CSV出力が終わるまでの時間</summary>
        public static readonly TimeSpan JOB_TIME = TimeSpan.FromSeconds(1);

        /// <summary>空き容量がこの割合を下回るとしきい値超え</summary>
        private const double THRESHOLD_OF_FREE_SPACE = 0.1;

        /// <summary>
        /// Each public operation runs its checks and state changes through store.WithServer, which
        /// passes in the managed server's data, and raises faults whose code is the caller's method
        /// code plus 01 to 04. Restore, re-indexing and CSV output then finish through Later, which
        /// after JOB_TIME re-enters the store's lock, looks the server up again and does nothing if
        /// it is gone. The delayed step only touches tables or settings still in the status set
        /// earlier, so a cancel or stop in between wins. TablePart lets one routine serve either
        /// the log half or the monitoring half of a table by switching which status, size, archive
        /// and file name it uses. Archive files are tab-separated lines, and a restore succeeds
        /// only if the file still has its recorded length. Destination checks raise a warning when
        /// a folder cannot be reached and solve it once it can; a drive counts as low when its free
        /// space is under a tenth of its size.
        /// </summary>
        private readonly StandInStore store;

        public StandInDataManage(StandInStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// テーブルの操作ログの部分(Log)かアクセス検知の部分(Monitoring)
        /// </summary>
        public class TablePart
        {
            public static readonly TablePart Log = new TablePart(false);
            public static readonly TablePart Monitoring = new TablePart(true);

            private readonly bool isMonitoring;

            private TablePart(bool isMonitoring)
            {
                this.isMonitoring = isMonitoring;
            }

            public EventLogTableDataStatus GetStatus(EventLogTable table)
            {
                return isMonitoring ? table.MonitoringDataStatus : table.DataStatus;
            }

            public void SetStatus(EventLogTable table, EventLogTableDataStatus status)
            {
                if (isMonitoring) table.MonitoringDataStatus = status; else table.DataStatus = status;
            }

            public long GetSize(EventLogTable table)
            {
                return isMonitoring ? table.monitor_data_size : table.data_size;
            }

            /// <summary>アーカイブの大きさ(アーカイブがなければ-1)</summary>
            public long GetArchiveSize(EventLogTable table)
            {
                ArchiveInfo archive = isMonitoring ? table.MonitoringArchiveDataInfo : table.ArchiveDataInfo;
                return archive == null ? -1 : archive.ArchiveDataSize;
            }

            public void SetArchive(EventLogTable table, string fileName, long size)
            {
                ArchiveInfo archive = new ArchiveInfo();
                archive.ArchiveFileName = fileName;
                archive.ArchiveDataSize = size;
                if (isMonitoring)
                {
                    table.MonitoringArchiveDataInfo = archive;
                    table.MonitoringArcFlag = EventLogTableArcFlag.Recorded;
                }
                else
                {
                    table.ArchiveDataInfo = archive;
                    table.ArcFlag = EventLogTableArcFlag.Recorded;
                }
            }

            public string GetFileName(EventLogTable table)
            {
                return table.table_type + "_" + table.table_number + (isMonitoring ? "_monitor.arc" : ".arc");
            }

            /// <summary>この部分に入る監査ログ(操作ログは全件、アクセス検知は検出されたもの)</summary>
            public IEnumerable<ShareContentAccess> GetRecords(ManagedServerData data, EventLogTable table)
            {
                IEnumerable<ShareContentAccess> records = isMonitoring ? data.MonitoringDetections : data.AuditRecords;
                return records.Where(record => table.start_date <= record.time_created && record.time_created <= table.end_date);
            }

            /// <summary>警告・障害の原因の名前</summary>
            public string GetCause(string job, EventLogTable table)
            {
                return job + "/" + table.table_type + "/" + table.table_number + (isMonitoring ? "/monitor" : "");
            }

            public string Name
            {
                get { return isMonitoring ? "アクセス検知テーブル" : "データテーブル"; }
            }
        }

        #region 保存先

        /// <summary>
        /// フォルダがあるディスク(フォルダにアクセスできなければnull)
        /// </summary>
        public static DriveInfo FindDrive(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return null;
            }
            string fullPath = Path.GetFullPath(folder);
            return DriveInfo.GetDrives()
                .Where(drive => drive.IsReady && fullPath.StartsWith(drive.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(drive => drive.RootDirectory.FullName.Length)
                .FirstOrDefault();
        }

        /// <summary>
        /// 保存先のフォルダのディスク。アクセスできなければ警告を記録してmethodCode/01のエラー、できれば警告を解決する。
        /// </summary>
        private static DriveInfo GetDestinationDrive(ManagedServerData data, string folder, string name, string methodCode)
        {
            DriveInfo drive = FindDrive(folder);
            string cause = "destination/" + name;
            if (drive == null)
            {
                string message = string.Format("{0}にアクセスできません。({1})", name, folder);
                data.RaiseWarnObstacle(cause, WarnObstacleJobType.EnvironmentCheck, WarnObstacleLevel.Warning, message);
                throw StandInFault.Create(methodCode, "01", message);
            }
            data.SolveWarnObstacle(cause);
            return drive;
        }

        private static bool IsExceededThreshold(DriveInfo drive)
        {
            return drive.AvailableFreeSpace < drive.TotalSize * THRESHOLD_OF_FREE_SPACE;
        }

        public DBDataSavedDestinationInfo GetDBDataSavedDestinationInfo(string serverID, string methodCode)
        {
            return store.WithServer(serverID, methodCode, data =>
            {
                DriveInfo drive = GetDestinationDrive(data, data.Setting.DB_Data_Dir, "アクティブデータ保存先", methodCode);
                DBDataSavedDestinationInfo info = new DBDataSavedDestinationInfo();
                info.DBDataStorageCapacity = drive.TotalSize;
                info.DBDataStorageRemainingAmount = drive.AvailableFreeSpace;
                info.IsDBDataExceededThreshold = IsExceededThreshold(drive);
                return info;
            });
        }

        public ArchiveSavedDestinationInfo GetArchiveSavedDestinationInfo(string serverID, string methodCode)
        {
            return store.WithServer(serverID, methodCode, data =>
            {
                DriveInfo drive = GetDestinationDrive(data, data.Setting.Basic.Arc_Dir, "アーカイブ保存先", methodCode);
                ArchiveSavedDestinationInfo info = new ArchiveSavedDestinationInfo();
                info.ArchiveDataStorageCapacity = drive.TotalSize;
                info.ArchiveDataStorageRemainingAmount = drive.AvailableFreeSpace;
                info.IsArchiveDataExceededThreshold = IsExceededThreshold(drive);
                return info;
            });
        }

        public void CheckCSVOutputSavedDestination(string serverID, string methodCode)
        {
            store.WithServer(serverID, methodCode, data =>
            {
                GetDestinationDrive(data, data.Setting.Basic.CSVOutputPath, "CSV出力先", methodCode);
            });
        }

        #endregion

        #region テーブル

        private static List<EventLogTable> FindTables(ManagedServerData data, EventLogTable[] targets, string methodCode)
        {
            return (targets ?? new EventLogTable[0]).Select(target => data.FindTable(target.table_type, target.table_number, methodCode, "01")).ToList();
        }

        private static void CheckStatus(TablePart part, EventLogTable table, string methodCode, string operation, params EventLogTableDataStatus[] statuses)
        {
            if (!statuses.Contains(part.GetStatus(table)))
            {
                throw StandInFault.Create(methodCode, "02", string.Format("この{0}は{1}できない状態です。({2} {3})", part.Name, operation, table.table_number, part.GetStatus(table)));
            }
        }

        /// <summary>
        /// 少し後にロックの中で処理する(サーバーが削除されていれば何もしない)
        /// </summary>
        private void Later(string serverID, Action<ManagedServerData> job)
        {
            Task.Delay(JOB_TIME).ContinueWith(task => store.Locked(() =>
            {
                ManagedServerData data = store.FindServer(serverID);
                if (data != null)
                {
                    job(data);
                }
            }));
        }

        /// <summary>
        /// アーカイブからの復元を始める。容量不足はmethodCode/03、アーカイブ保存先にアクセスできなければ/04。
        /// </summary>
        public void SetRestore(string serverID, EventLogTable[] targets, TablePart part, string methodCode)
        {
            List<EventLogTable> tables = store.WithServer(serverID, methodCode, data =>
            {
                List<EventLogTable> found = FindTables(data, targets, methodCode);
                foreach (EventLogTable table in found)
                {
                    CheckStatus(part, table, methodCode, "復元", EventLogTableDataStatus.Deleted, EventLogTableDataStatus.RestoreError);
                    if (part.GetArchiveSize(table) < 0)
                    {
                        throw StandInFault.Create(methodCode, "02", string.Format("この{0}にはアーカイブがありません。({1})", part.Name, table.table_number));
                    }
                }
                DriveInfo drive = FindDrive(data.Setting.DB_Data_Dir);
                if (drive == null || drive.AvailableFreeSpace < found.Sum(part.GetSize))
                {
                    throw StandInFault.Create(methodCode, "03", "アクティブデータ保存先の空き容量が足りません。");
                }
                if (FindDrive(data.Setting.Basic.Arc_Dir) == null)
                {
                    throw StandInFault.Create(methodCode, "04", string.Format("アーカイブ保存先にアクセスできません。({0})", data.Setting.Basic.Arc_Dir));
                }
                found.ForEach(table => part.SetStatus(table, EventLogTableDataStatus.DuringRestore));
                return found;
            });

            Later(serverID, data =>
            {
                foreach (EventLogTable table in tables.Where(table => part.GetStatus(table) == EventLogTableDataStatus.DuringRestore))
                {
                    string path = Path.Combine(data.Setting.Basic.Arc_Dir ?? "", part.GetFileName(table));
                    string cause = part.GetCause("restore", table);
                    if (File.Exists(path) && new FileInfo(path).Length == part.GetArchiveSize(table))
                    {
                        part.SetStatus(table, EventLogTableDataStatus.Restored);
                        data.SolveWarnObstacle(cause);
                    }
                    else
                    {
                        part.SetStatus(table, EventLogTableDataStatus.RestoreError);
                        data.RaiseWarnObstacle(cause, WarnObstacleJobType.TableRestore, WarnObstacleLevel.Error,
                            string.Format("{0}({1})の復元に失敗しました。アーカイブファイルが見つからないか、作成後に変更されています。({2})", part.Name, table.table_number, path));
                    }
                }
            });
        }

        /// <summary>
        /// 復元中または復元に失敗したテーブルを削除済みに戻す
        /// </summary>
        public void CancelRestore(string serverID, string tableType, int tableNumber, TablePart part, string methodCode)
        {
            store.WithServer(serverID, methodCode, data =>
            {
                EventLogTable table = data.FindTable(tableType, tableNumber, methodCode, "01");
                CheckStatus(part, table, methodCode, "復元取消", EventLogTableDataStatus.DuringRestore, EventLogTableDataStatus.RestoreError);
                part.SetStatus(table, EventLogTableDataStatus.Deleted);
                data.SolveWarnObstacle(part.GetCause("restore", table));
            });
        }

        /// <summary>
        /// 復元済みのテーブルをアクティブデータから削除する(アーカイブは残る)
        /// </summary>
        public void DeleteRestoredTable(string serverID, string tableType, int tableNumber, TablePart part, string methodCode)
        {
            store.WithServer(serverID, methodCode, data =>
            {
                EventLogTable table = data.FindTable(tableType, tableNumber, methodCode, "01");
                CheckStatus(part, table, methodCode, "削除", EventLogTableDataStatus.Restored);
                part.SetStatus(table, EventLogTableDataStatus.Deleted);
            });
        }

        /// <summary>
        /// 記録済み・復元済みのテーブルをアーカイブファイルに書き、アクティブデータから外す。
        /// 書けなければ障害を記録してmethodCode/01のエラー。
        /// </summary>
        public void MakeArchive(string serverID, EventLogTable[] targets, TablePart part, string methodCode)
        {
            store.WithServer(serverID, methodCode, data =>
            {
                List<EventLogTable> tables = FindTables(data, targets, methodCode);
                tables.ForEach(table => CheckStatus(part, table, methodCode, "アーカイブ", EventLogTableDataStatus.Recorded, EventLogTableDataStatus.Restored));

                string folder = data.Setting.Basic.Arc_Dir;
                try
                {
                    if (FindDrive(folder) == null)
                    {
                        throw new DirectoryNotFoundException(folder);
                    }
                    foreach (EventLogTable table in tables)
                    {
                        string fileName = part.GetFileName(table);
                        string path = Path.Combine(folder, fileName);
                        File.WriteAllLines(path, part.GetRecords(data, table).Select(FormatRecord), new UTF8Encoding(false));
                        part.SetArchive(table, fileName, new FileInfo(path).Length);
                        part.SetStatus(table, EventLogTableDataStatus.Deleted);
                        data.SolveWarnObstacle(part.GetCause("restore", table));
                    }
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
                {
                    string message = string.Format("アーカイブの作成に失敗しました。アーカイブ保存先に書き込めません。({0})", folder);
                    data.RaiseWarnObstacle("archive", WarnObstacleJobType.TableBackup, WarnObstacleLevel.Error, message);
                    throw StandInFault.Create(methodCode, "01", message);
                }
                data.SolveWarnObstacle("archive");
            });
        }

        private static string FormatRecord(ShareContentAccess record)
        {
            return string.Join("\t", record.id, record.time_created.ToString("yyyy/MM/dd HH:mm:ss"),
                record.subject_domain_name + "\\" + record.subject_user_name, record.ip_address,
                record.share_name + "\\" + record.relative_target_name, (record.access_list ?? "").Replace("\r\n\t\t\t\t", " "));
        }

        #endregion

        #region インデックス

        /// <summary>
        /// インデックスを作成する。少し後に、インデックスを削除する前の状態(アーカイブから戻したものは
        /// 復元済み、最新のテーブルは記録中、ほかは記録済み)に戻る。
        /// </summary>
        public void StartCreateIndex(string serverID, EventLogTable[] targets, string methodCode)
        {
            List<EventLogTable> tables = store.WithServer(serverID, methodCode, data =>
            {
                List<EventLogTable> found = FindTables(data, targets, methodCode);
                found.ForEach(table => CheckStatus(TablePart.Log, table, methodCode, "インデックス作成", EventLogTableDataStatus.NecessaryToReindex, EventLogTableDataStatus.ErrorReindex));
                found.ForEach(table => table.DataStatus = EventLogTableDataStatus.DuringReindex);
                return found;
            });

            Later(serverID, data =>
            {
                foreach (EventLogTable table in tables.Where(table => table.DataStatus == EventLogTableDataStatus.DuringReindex))
                {
                    bool isLatest = !data.Tables.Any(other => other.table_type == table.table_type && other.table_number > table.table_number);
                    table.DataStatus = TablePart.Log.GetArchiveSize(table) >= 0 ? EventLogTableDataStatus.Restored
                        : isLatest ? EventLogTableDataStatus.DuringRecording : EventLogTableDataStatus.Recorded;
                }
            });
        }

        #endregion

        #region CSV出力

        /// <summary>
        /// CSV出力を今すぐ実行する(1)か中止する(2)。実行は少し後に、検索できる監査ログを日ごとのファイルに書く。
        /// </summary>
        public void ControlCSVOutput(string serverID, int command, string methodCode)
        {
            store.WithServer(serverID, methodCode, data =>
            {
                if (command == 2)
                {
                    if (data.Setting.CSVOutputStatus == CSVOutputStatus.Running)
                    {
                        data.Setting.CSVOutputStatus = CSVOutputStatus.Stopping;
                    }
                    return;
                }
                if (command != 1)
                {
                    throw StandInFault.Create(methodCode, "01", string.Format("CSV出力の指示が正しくありません。({0})", command));
                }
                if (!data.Setting.Basic.IsAutoCSVOutput)
                {
                    throw StandInFault.Create(methodCode, "02", "CSV出力が有効になっていません。");
                }
                data.Setting.CSVOutputStatus = CSVOutputStatus.Running;
            });

            if (command == 1)
            {
                Later(serverID, data =>
                {
                    if (data.Setting.CSVOutputStatus == CSVOutputStatus.Running)
                    {
                        data.Setting.CSVOutputStatus = WriteCSV(data) ? CSVOutputStatus.Waiting : CSVOutputStatus.Stopping;
                    }
                });
            }
        }

        private static bool WriteCSV(ManagedServerData data)
        {
            BasicSetting basic = data.Setting.Basic;
            DateTime from = basic.CSVOutputDays > 0 ? DateTime.Today.AddDays(-basic.CSVOutputDays) : DateTime.MinValue;
            List<EventLogTable> tables = data.SearchableTables.ToList();
            try
            {
                if (FindDrive(basic.CSVOutputPath) == null)
                {
                    throw new DirectoryNotFoundException(basic.CSVOutputPath);
                }
                var days = data.AuditRecords
                    .Where(record => record.time_created >= from && tables.Any(table => table.start_date <= record.time_created && record.time_created <= table.end_date))
                    .GroupBy(record => record.time_created.Date);
                foreach (var day in days)
                {
                    string path = Path.Combine(basic.CSVOutputPath, (basic.CSVFilePrefix ?? "") + day.Key.ToString("yyyyMMdd") + ".csv");
                    File.WriteAllLines(path, day.Select(record => FormatRecord(record).Replace("\t", ",")), Encoding.UTF8);
                }
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                data.RaiseWarnObstacle("csv", WarnObstacleJobType.CSVOutput, WarnObstacleLevel.Error,
                    string.Format("CSV出力に失敗しました。CSV出力先に書き込めません。({0})", basic.CSVOutputPath));
                return false;
            }
            data.SolveWarnObstacle("csv");
            return true;
        }

        #endregion
    }
}
