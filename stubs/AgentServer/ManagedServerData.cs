// Stand-in for the agent server (エージェントサーバーのスタンドイン): what it keeps for one managed
// agent server. Read and change it only inside StandInStore.Locked / WithServer.
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// 管理対象のエージェントサーバー1台分のデータ
    /// </summary>
    public partial class ManagedServerData
    {
        /// <summary>ID、名前、アクセスポイント、プロキシ使用、アカウント</summary>
        public ManagedAgentServer Server { get; private set; }

        /// <summary>報告する接続状態(StandInStore.CheckConnectionで決まるまでは接続中)</summary>
        public ManagedAgentServerStatus Status { get; set; }

        /// <summary>報告するバージョン</summary>
        public int[] Version { get; set; }

        /// <summary>サービスの設定</summary>
        public ServiceSetting Setting { get; set; }

        /// <summary>イベントログのテーブル(古い順)</summary>
        public List<EventLogTable> Tables { get; private set; }

        /// <summary>監査ログ(idとtime_createdの昇順)</summary>
        public List<ShareContentAccess> AuditRecords { get; private set; }

        /// <summary>警告・障害(警告数・エラー数の元)</summary>
        public List<WarnObstacle> WarnObstacles { get; private set; } = new List<WarnObstacle>();

        /// <summary>アクセス監視ルールに検出された監査ログ(検出数の元)</summary>
        public List<ShareContentAccess> MonitoringDetections { get; private set; } = new List<ShareContentAccess>();

        /// <summary>発生中の攻撃検知(攻撃検知数・遮断数の元)</summary>
        public List<AttackDetectionBean> AttackDetections { get; private set; } = new List<AttackDetectionBean>();

        /// <summary>攻撃検知の履歴(攻撃検知履歴数の元)</summary>
        public List<AttackDetectionBean> AttackDetectionLog { get; private set; } = new List<AttackDetectionBean>();

        public ManagedServerData(ManagedAgentServer server, int[] version, List<ShareContentAccess> auditRecords, List<EventLogTable> tables)
        {
            Server = server;
            Version = version;
            Status = ManagedAgentServerStatus.DuringConection;
            AuditRecords = auditRecords;
            Tables = tables;
            Setting = MakeDefaultSetting(server.ServerID);
        }

        /// <summary>
        /// 検索できる状態のテーブル(記録中、記録済み、復元済み)
        /// </summary>
        public IEnumerable<EventLogTable> SearchableTables
        {
            get
            {
                return Tables.Where(table => table.DataStatus == EventLogTableDataStatus.DuringRecording
                    || table.DataStatus == EventLogTableDataStatus.Recorded
                    || table.DataStatus == EventLogTableDataStatus.Restored);
            }
        }

        /// <summary>
        /// インデックスを削除する: 検索できたテーブルを要再インデックスにする
        /// </summary>
        public void DeleteIndexes()
        {
            foreach (EventLogTable table in SearchableTables.ToList())
            {
                table.DataStatus = EventLogTableDataStatus.NecessaryToReindex;
            }
        }

        /// <summary>
        /// 管理対象サーバーの情報の写し(呼び出し側がロックの外で使えるように)
        /// </summary>
        public ManagedAgentServer CopyServer()
        {
            return CopyServer(Server);
        }

        /// <summary>
        /// 管理対象サーバーの情報をほかの値で置き換える(IDは変えない)
        /// </summary>
        public void UpdateServer(ManagedAgentServer source)
        {
            string serverID = Server.ServerID;
            Server = CopyServer(source);
            Server.ServerID = serverID;
        }

        public static ManagedAgentServer CopyServer(ManagedAgentServer source)
        {
            ManagedAgentServer copy = new ManagedAgentServer();
            copy.ServerID = source.ServerID;
            copy.ServerName = source.ServerName;
            copy.ServerAccessPoint = source.ServerAccessPoint;
            copy.IsUseProxy = source.IsUseProxy;
            copy.UserName = source.UserName;
            copy.UserPassWord = source.UserPassWord;
            return copy;
        }

        /// <summary>
        /// 種別と番号の合うテーブル(なければ指定のコードのエラー)
        /// </summary>
        public EventLogTable FindTable(string tableType, int tableNumber, string methodCode, string code)
        {
            EventLogTable table = Tables.FirstOrDefault(candidate => candidate.table_type == tableType && candidate.table_number == tableNumber);
            if (table == null)
            {
                throw StandInFault.Create(methodCode, code, string.Format("テーブルが見つかりません。({0} {1})", tableType, tableNumber));
            }
            return table;
        }

        public static EventLogTable CopyTable(EventLogTable source)
        {
            EventLogTable copy = new EventLogTable();
            copy.table_type = source.table_type;
            copy.table_number = source.table_number;
            copy.start_date = source.start_date;
            copy.end_date = source.end_date;
            copy.DataStatus = source.DataStatus;
            copy.data_size = source.data_size;
            copy.ArcFlag = source.ArcFlag;
            copy.ArchiveDataInfo = source.ArchiveDataInfo;
            copy.MonitoringDataStatus = source.MonitoringDataStatus;
            copy.monitor_data_size = source.monitor_data_size;
            copy.MonitoringArcFlag = source.MonitoringArcFlag;
            copy.MonitoringArchiveDataInfo = source.MonitoringArchiveDataInfo;
            return copy;
        }

        /// <summary>
        /// 起動時のサービス設定(テーブルの切り替えは日曜日、DBの保存期間は12週、SMTPのポートは25)
        /// </summary>
        private static ServiceSetting MakeDefaultSetting(string serverID)
        {
            ServiceSetting setting = new ServiceSetting();
            // 保存先はスタンドインのフォルダの下にサーバーごとに作る(このマシンのディスクの容量と空きを報告する)
            string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AuditData", serverID);
            setting.DB_Data_Dir = Directory.CreateDirectory(Path.Combine(dataFolder, "DB")).FullName;
            setting.Install_DOW = (int)DayOfWeek.Sunday;
            setting.MaintenanceJobStartHM = "0300";
            setting.Basic = new BasicSetting();
            setting.Basic.Table_Maintenance_W = 12;
            setting.Basic.Tmp_Dir = Directory.CreateDirectory(Path.Combine(dataFolder, "Tmp")).FullName;
            setting.Basic.Arc_Dir = Directory.CreateDirectory(Path.Combine(dataFolder, "Archive")).FullName;
            setting.Domain = new DomainSetting();
            setting.Mail = new MailSetting { port = 25 };
            setting.ReportMail = new ReportMailSetting();
            setting.LicenseProxy = new ProxySetting();
            setting.AccessMonitoringNotifing = new AccessMonitoringNotifingSetting();
            setting.AttackDetectionSettingBean = MakeDefaultAttackDetectionSetting();
            return setting;
        }
    }
}
