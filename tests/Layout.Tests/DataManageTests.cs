/*
 * Tests the data-manage page's storage figures and its archive, restore and warning/failure flows.
 * ManagedDataInfoTests feeds ManagedDBDataInfo and ManagedArchiveInfo hand-built settings and
 * tables and checks the four chart values each one derives. DataManageStandInTests signs in to the
 * fixture's SERVER_2, points its database, archive and CSV folders into a fresh temporary folder,
 * and drives the client calls the pages use. Its constructor saves the server's setting and table
 * list, and Dispose puts both back and deletes the folder, so each test starts from the same
 * server state. Restores finish later than the call, so the tests poll a table's status or sleep
 * past the job time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Layout.AgentClient;
using Layout.DataManage;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// データ管理: the storage use that the data-manage page shows (ManagedDBDataInfo /
    /// ManagedArchiveInfo).
    /// </summary>
    public class ManagedDataInfoTests
    {
        /// <summary>
        /// Minimal setting the info classes read: the DB folder, a retention value of 12 (surfaced
        /// as DataRetentionPeriod), the archive flag and the archive folder.
        /// </summary>
        private static ServiceSetting Setting(bool archive)
        {
            return new ServiceSetting
            {
                DB_Data_Dir = "/data/db",
                Basic = new BasicSetting { Table_Maintenance_W = 12, Arc_Maintenance_Exec = archive, Arc_Dir = "/data/arc" }
            };
        }

        /// <summary>
        /// Both archive sizes default to -1, which the archive test treats as "no archive" and
        /// leaves out of the sums.
        /// </summary>
        private static EventLogTable Table(EventLogTableDataStatus status, long size, EventLogTableDataStatus monitorStatus, long monitorSize, long archiveSize = -1, long monitorArchiveSize = -1)
        {
            return new EventLogTable
            {
                table_type = "share", DataStatus = status, data_size = size,
                MonitoringDataStatus = monitorStatus, monitor_data_size = monitorSize,
                ArchiveDataInfo = new ArchiveInfo { ArchiveDataSize = archiveSize },
                MonitoringArchiveDataInfo = new ArchiveInfo { ArchiveDataSize = monitorArchiveSize }
            };
        }

        /// <summary>The chart values in order: log, access monitoring, other, remaining.</summary>
        private static long[] Rates(ManagedDataInfo info)
        {
            // Keeps only the values, in DataRate's order, so the tests compare them by position.
            return info.DataRate.Select(pair => pair.Value).ToArray();
        }

        [Fact]
        public void ActiveDataUseSumsOnlyTablesHeldInTheDatabasePerKind()
        {
            var info = new ManagedDBDataInfo(Setting(false));
            // Only DuringRecording, Recorded and Restored parts count here: log 100 + 200 + 300 =
            // 600 (Deleted 4000 and RestoreError 5000 are skipped), and monitoring 10 + 30 + 50 =
            // 90 (Deleted 20 and DuringRestore 40 are skipped).
            var tables = new List<EventLogTable>
            {
                Table(EventLogTableDataStatus.DuringRecording, 100, EventLogTableDataStatus.DuringRecording, 10),
                Table(EventLogTableDataStatus.Recorded, 200, EventLogTableDataStatus.Deleted, 20),
                Table(EventLogTableDataStatus.Restored, 300, EventLogTableDataStatus.Restored, 30),
                Table(EventLogTableDataStatus.Deleted, 4000, EventLogTableDataStatus.DuringRestore, 40),
                Table(EventLogTableDataStatus.RestoreError, 5000, EventLogTableDataStatus.Recorded, 50),
            };

            // IsDBDataExceededThreshold is passed through and comes back as
            // IsDataExceededThreshold, checked below.
            info.setSize(new DBDataSavedDestinationInfo { DBDataStorageCapacity = 10000, DBDataStorageRemainingAmount = 8000, IsDBDataExceededThreshold = true }, tables);

            // log 600, monitoring 90, other = 10000 - 8000 - 600 - 90
            Assert.Equal(new long[] { 600, 90, 1310, 8000 }, Rates(info));
            // Usage amounts are formatted as text with a unit, here bytes.
            Assert.Equal(new[] { "600 B", "90 B" }, new[] { info.DataUsageAmount, info.MonitorUsageAmount });
            Assert.True(info.IsDataExceededThreshold);
            // The path and retention value come from the setting, not from the tables.
            Assert.Equal(new[] { "/data/db", "12" }, new[] { info.DataPath, info.DataRetentionPeriod });
        }

        [Fact]
        public void ArchiveUseSumsArchiveSizesWhateverTheStatusAndSkipsTablesWithoutArchive()
        {
            var info = new ManagedArchiveInfo(Setting(true));
            // Archive sizes count whatever the status: log 700 + 0 + 300 = 1000 and monitoring 70
            // + 30 = 100. Every -1 size is skipped (the whole first table and the third table's
            // monitoring part), while 0 counts as an archive that is present.
            var tables = new List<EventLogTable>
            {
                Table(EventLogTableDataStatus.DuringRecording, 100, EventLogTableDataStatus.DuringRecording, 10),
                Table(EventLogTableDataStatus.Deleted, 100, EventLogTableDataStatus.Deleted, 10, 700, 70),
                Table(EventLogTableDataStatus.Restored, 100, EventLogTableDataStatus.Recorded, 10, 0, -1),
                Table(EventLogTableDataStatus.Recorded, 100, EventLogTableDataStatus.Recorded, 10, 300, 30),
            };

            info.setSize(new ArchiveSavedDestinationInfo { ArchiveDataStorageCapacity = 5000, ArchiveDataStorageRemainingAmount = 1000 }, tables);

            // Other = 5000 - 1000 - 1000 - 100 = 2900, and the last value is the 1000 remaining.
            Assert.Equal(new long[] { 1000, 100, 2900, 1000 }, Rates(info));
            // Arc_Maintenance_Exec in the setting surfaces as IsEnabledArchive.
            Assert.True(info.IsEnabledArchive);
            Assert.Equal("/data/arc", info.DataPath);
        }
    }

    /// <summary>
    /// データ管理 and the warning and failure report through the clients after sign-in, on the
    /// second managed server of the stand-in, with its folders in a temporary folder of the test's own.
    /// </summary>
    [Collection("StandIn")]
    public class DataManageStandInTests : IDisposable
    {
        /// <summary>
        /// Every server call in this class targets this one server.
        /// </summary>
        private const string SERVER = StandInFixture.SERVER_2;

        private readonly StandInFixture fixture;
        private readonly AgentClientManager manager;
        /// <summary>
        /// Unique per instance, and xUnit builds a new instance for each test, so no two tests
        /// share folders.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "datamanage-test-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceSetting original;
        private readonly List<EventLogTable> originalTables;

        public DataManageStandInTests(StandInFixture fixture)
        {
            this.fixture = fixture;
            manager = fixture.SignIn();
            // Read before any change, so Dispose can put this setting back.
            original = Settings.getAgentSetting(SERVER);
            originalTables = Settings.getTableList(SERVER, "").ToList();

            // Turns archiving on and points all three folders into the test's own folder, where
            // tests can inspect or delete archive files.
            ServiceSetting setting = Settings.getAgentSetting(SERVER);
            setting.DB_Data_Dir = Folder("db");
            setting.Basic.Arc_Maintenance_Exec = true;
            setting.Basic.Arc_Dir = Folder("arc");
            setting.Basic.CSVOutputPath = Folder("csv");
            Settings.setAgentSetting(SERVER, setting);
        }

        /// <summary>Puts the server's setting and tables back for the other tests.</summary>
        public void Dispose()
        {
            // The setting goes back first, then the table list is replaced directly in the store
            // rather than through the client, and last the folder is deleted together with any
            // files the test left.
            Settings.setAgentSetting(SERVER, original);
            fixture.Server.Store.WithServer(SERVER, "TEST", data =>
            {
                data.Tables.Clear();
                data.Tables.AddRange(originalTables);
            });
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A client is fetched from the signed-in manager on each use.
        /// </summary>
        private SystemSettingCtrlClient Settings
        {
            get { return manager.GetSystemSettingCtrlClient(); }
        }

        private WarnObstacleCtrlClient Report
        {
            get { return manager.GetWarnObstacleCtrlClient(); }
        }

        private string Folder(string name)
        {
            // CreateDirectory returns the folder even if it already exists, so repeated calls with
            // one name yield the same path; the settings test relies on this to compare Arc_Dir.
            return Directory.CreateDirectory(Path.Combine(folder, name)).FullName;
        }

        private EventLogTable Table(int number)
        {
            // Single throws unless exactly one table has the number.
            return Settings.getTableList(SERVER, "").Single(table => table.table_number == number);
        }

        /// <summary>The oldest table, recorded and not archived.</summary>
        private EventLogTable Recorded()
        {
            // First throws when no Recorded table is left, and the list order decides which table
            // is taken.
            return Settings.getTableList(SERVER, "").First(table => table.DataStatus == EventLogTableDataStatus.Recorded);
        }

        /// <summary>Reads the table until its part leaves the status (the stand-in's jobs end a moment later).</summary>
        private EventLogTable WaitWhile(int number, Func<EventLogTable, EventLogTableDataStatus> status, EventLogTableDataStatus during)
        {
            // Polls at most 100 times with 100 ms between reads, about 10 seconds, then returns
            // the table whatever its status, so a stuck job shows up as a failed assertion rather
            // than a hang.
            for (int i = 0; i < 100 && status(Table(number)) == during; i++)
            {
                Thread.Sleep(100);
            }
            return Table(number);
        }

        private static void AssertFault(string methodCode, string code, Action call)
        {
            FaultException<ErrorInfo> fault = Assert.Throws<FaultException<ErrorInfo>>(call);
            // Both codes are joined, so a mismatch reports them together, e.g. SS10/02.
            Assert.Equal(methodCode + "/" + code, fault.Detail.MethodCode + "/" + fault.Detail.Code);
        }

        private static int StandInDataManageTime()
        {
            // The sleeps are tied to the server's job time rather than a fixed delay.
            return (int)AgentServer.StandInDataManage.JOB_TIME.TotalMilliseconds;
        }

        [Fact]
        public void ArchivingMovesATableFromTheActiveDataToTheArchiveAndARestoreBringsItBack()
        {
            EventLogTable table = Recorded();
            Func<ManagedDBDataInfo> dbInfo = () =>
            {
                var info = new ManagedDBDataInfo(Settings.getAgentSetting(SERVER));
                info.setSize(Settings.getDBDataSavedDistinationInfo(SERVER), Settings.getTableList(SERVER, "").ToList());
                return info;
            };
            // Index 0 of the DB chart is log use.
            long logUseBefore = dbInfo().DataRate[0].Value;

            Settings.makeArchive(SERVER, new[] { table });

            EventLogTable archived = Table(table.table_number);
            long fileSize = new FileInfo(Path.Combine(folder, "arc", archived.ArchiveDataInfo.ArchiveFileName)).Length;
            // After archiving, the active part reads Deleted, ArcFlag reads Recorded, and the
            // reported archive size equals the file's length on disk.
            Assert.Equal(new object[] { EventLogTableDataStatus.Deleted, EventLogTableArcFlag.Recorded, fileSize },
                new object[] { archived.DataStatus, archived.ArcFlag, archived.ArchiveDataInfo.ArchiveDataSize });
            // Log use drops by exactly the archived table's data_size.
            Assert.Equal(logUseBefore - table.data_size, dbInfo().DataRate[0].Value);
            var archiveInfo = new ManagedArchiveInfo(Settings.getAgentSetting(SERVER));
            archiveInfo.setSize(Settings.getArchiveSavedDestinationInfo(SERVER), Settings.getTableList(SERVER, "").ToList());
            // Archive log use equals the new file's size.
            Assert.Equal(fileSize, archiveInfo.DataRate[0].Value);

            Settings.setRestore(SERVER, new[] { archived });
            // Right after setRestore the status is DuringRestore; the job ends later, hence the
            // wait.
            Assert.Equal(EventLogTableDataStatus.DuringRestore, Table(table.table_number).DataStatus);
            Assert.Equal(EventLogTableDataStatus.Restored, WaitWhile(table.table_number, t => t.DataStatus, EventLogTableDataStatus.DuringRestore).DataStatus);

            // Deleting the restored copy returns the table's active part to Deleted.
            Settings.deleteRestoredTable(SERVER, table.table_type, table.table_number);
            Assert.Equal(EventLogTableDataStatus.Deleted, Table(table.table_number).DataStatus);
        }

        [Fact]
        public void ACancelledRestoreStaysDeletedAndOnlyDeletedArchivedTablesCanBeRestored()
        {
            EventLogTable table = Recorded();
            // A Recorded table with no archive yet is refused with SS10/02.
            AssertFault("SS10", "02", () => Settings.setRestore(SERVER, new[] { table }));
            Settings.makeArchive(SERVER, new[] { table });

            Settings.setRestore(SERVER, new[] { table });
            Settings.cancelRestore(SERVER, table.table_type, table.table_number);
            // Waits twice the job time, so a restore job that had ignored the cancel would have
            // finished before the check.
            Thread.Sleep(StandInDataManageTime() * 2);

            Assert.Equal(EventLogTableDataStatus.Deleted, Table(table.table_number).DataStatus);
            // With no restored copy, deleting one is refused with SS12/02.
            AssertFault("SS12", "02", () => Settings.deleteRestoredTable(SERVER, table.table_type, table.table_number));
        }

        [Fact]
        public void TheAccessDetectionTwinsChangeOnlyTheMonitoringPart()
        {
            EventLogTable table = Recorded();
            AccessMonitoringCtrlClient monitoring = manager.GetAccessMonitoringCtrlClient();

            // Both access-monitoring calls take the table's getMonitorRec() value rather than the
            // table itself.
            monitoring.makeArchiveAtAccessMonitoring(SERVER, new[] { table.getMonitorRec() });
            monitoring.setRestoreAtAccessMonitoring(SERVER, new[] { table.getMonitorRec() });
            EventLogTable restored = WaitWhile(table.table_number, t => t.MonitoringDataStatus, EventLogTableDataStatus.DuringRestore);

            // The active part stays Recorded and its archive size stays -1, so only the monitoring
            // part was archived and restored.
            Assert.Equal(new[] { EventLogTableDataStatus.Recorded, EventLogTableDataStatus.Restored }, new[] { restored.DataStatus, restored.MonitoringDataStatus });
            Assert.Equal(-1, restored.ArchiveDataInfo.ArchiveDataSize);
        }

        [Fact]
        public void ARestoreWithoutItsArchiveFileIsAFailureUntilCancelledThenItIsInTheHistory()
        {
            EventLogTable table = Recorded();
            Settings.makeArchive(SERVER, new[] { table });
            // Removing the archive file makes the restore job fail.
            File.Delete(Path.Combine(folder, "arc", Table(table.table_number).ArchiveDataInfo.ArchiveFileName));

            Settings.setRestore(SERVER, new[] { table });
            Assert.Equal(EventLogTableDataStatus.RestoreError, WaitWhile(table.table_number, t => t.DataStatus, EventLogTableDataStatus.DuringRestore).DataStatus);
            // The entry is matched by the table number in parentheses in its message, and Single
            // requires exactly one match.
            WarnObstacle failure = Report.getWarnObstacleList(SERVER, true).Single(warn => warn.message.Contains("(" + table.table_number + ")"));
            Assert.Equal(WarnObstacleLevel.Error, failure.Level);
            Assert.StartsWith("[テーブル復元] データテーブル(" + table.table_number + ")の復元に失敗しました。", failure.ErrorMessage);

            // Cancelling the failed restore removes the entry from the current list, and the same
            // id then appears in the history.
            Settings.cancelRestore(SERVER, table.table_type, table.table_number);
            Assert.DoesNotContain(Report.getWarnObstacleList(SERVER, true), warn => warn.id == failure.id);
            Assert.Contains(Report.getWarnObstacleLogList(SERVER, true), log => log.id == failure.id);
        }

        [Fact]
        public void AnUnreachableArchiveFolderRefusesRestoreAndArchiveWithTheCodesThePageTests()
        {
            EventLogTable table = Recorded();
            Settings.makeArchive(SERVER, new[] { table });
            // With the archive folder gone, the three calls below are each refused.
            Directory.Delete(Path.Combine(folder, "arc"), true);

            AssertFault("SS10", "04", () => Settings.setRestore(SERVER, new[] { table }));
            AssertFault("SS05", "01", () => Settings.getArchiveSavedDestinationInfo(SERVER));
            AssertFault("SS13", "01", () => Settings.makeArchive(SERVER, new[] { Recorded() }));
            // The refused archive also leaves a TableBackup error among the current warnings.
            Assert.Contains(Report.getWarnObstacleList(SERVER, true), warn => warn.JobType == WarnObstacleJobType.TableBackup && warn.Level == WarnObstacleLevel.Error);
        }

        [Fact]
        public void TheDataSettingsAreSavedAndReadBack()
        {
            ServiceSetting setting = Settings.getAgentSetting(SERVER);
            setting.Basic.Table_Maintenance_W = 26;
            setting.Basic.ArchiveDeleteCondition = ArchiveDeleteCondition.PeriodDesignation;
            setting.Basic.ArchiveRetentionPeriod = 3;
            setting.Basic.ArchiveRetentionPeriodUnit = ArchiveRetentionPeriodUnit.Months;
            setting.Basic.Arc_Dir_StorageType = (int)StorageType.Network;
            setting.Basic.IsAutoCSVOutput = true;
            setting.MaintenanceJobStartHM = "0230";
            // Saves changes both in Basic and at the top level, including a storage type stored as
            // an int.
            Settings.setAgentSetting(SERVER, setting);

            ServiceSetting saved = Settings.getAgentSetting(SERVER);
            // Arc_Dir is compared with Folder("arc") to show that a save keeps the folder set in
            // the constructor.
            Assert.Equal(new object[] { 26, ArchiveDeleteCondition.PeriodDesignation, 3, ArchiveRetentionPeriodUnit.Months, StorageType.Network, true, "0230", Folder("arc") },
                new object[] { saved.Basic.Table_Maintenance_W, saved.Basic.ArchiveDeleteCondition, saved.Basic.ArchiveRetentionPeriod, saved.Basic.ArchiveRetentionPeriodUnit,
                    (StorageType)saved.Basic.Arc_Dir_StorageType, saved.Basic.IsAutoCSVOutput, saved.MaintenanceJobStartHM, saved.Basic.Arc_Dir });
        }

        [Fact]
        public void TheReportListsCurrentWarningsAndDeletesOneOrAllOfTheHistory()
        {
            ServiceSetting setting = Settings.getAgentSetting(SERVER);
            // This folder is never created, so the DB destination query fails with SS04/01 and
            // raises a warning.
            setting.DB_Data_Dir = Path.Combine(folder, "missing");
            Settings.setAgentSetting(SERVER, setting);
            AssertFault("SS04", "01", () => Settings.getDBDataSavedDistinationInfo(SERVER));
            WarnObstacle warning = Report.getWarnObstacleList(SERVER, true).Single(warn => warn.ErrorMessage.Contains("アクティブデータ保存先にアクセスできません"));
            Assert.Equal(WarnObstacleLevel.Warning, warning.Level);

            // Pointing back at a real folder and querying again resolves the warning, and it
            // leaves the current list.
            setting.DB_Data_Dir = Folder("db");
            Settings.setAgentSetting(SERVER, setting);
            Settings.getDBDataSavedDistinationInfo(SERVER);
            Assert.DoesNotContain(Report.getWarnObstacleList(SERVER, true), warn => warn.id == warning.id);

            WarnObstacleLog[] history = Report.getWarnObstacleLogList(SERVER, true);
            Assert.True(history.Length >= 2);
            // History must already be in descending solved_date order, checked against a sorted
            // copy of itself.
            Assert.Equal(history.OrderByDescending(log => log.solved_date).Select(log => log.id), history.Select(log => log.id));
            // Deleting the newest entry leaves the rest in the same order.
            Report.deleteWarnObstacleLog(SERVER, history[0].id);
            Assert.Equal(history.Skip(1).Select(log => log.id), Report.getWarnObstacleLogList(SERVER, true).Select(log => log.id));
            // Deleting the same id a second time is refused with WO03/01.
            AssertFault("WO03", "01", () => Report.deleteWarnObstacleLog(SERVER, history[0].id));

            // Clears the whole history for the server.
            Report.deleteAllWarnObstacleLog(SERVER);
            Assert.Empty(Report.getWarnObstacleLogList(SERVER, true));
        }
    }
}
