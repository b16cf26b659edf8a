// Stand-in for the agent server (エージェントサーバーのスタンドイン): makes the audit records and
// event-log tables of a managed server at start, by plain deterministic code (the same settings and
// start time give the same records). The values follow the file-share access events
// (ReadData, WriteData, AppendData, DELETE, as %%nnnn message numbers) that the viewer converts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// 起動時の監査ログとイベントログテーブルを作る
    /// </summary>
    public static class AuditRecordMaker
    {
        /// <summary>監査ログのテーブルの種別</summary>
        public static readonly string TABLE_TYPE = "ShareContentAccess";

        // StandardEventKeywords.AuditSuccess / AuditFailure の値
        public const long KEYWORD_AUDIT_SUCCESS = 0x20000000000000;
        public const long KEYWORD_AUDIT_FAILURE = 0x10000000000000;

        // アクセスの種類: アクセスリスト、アクセスマスク
        private static readonly string[][] ACCESS_KINDS =
        {
            new[] { "%%4416", "%%4423" },   // ReadData, ReadAttributes
            new[] { "%%4417", "%%4424" },   // WriteData, WriteAttributes
            new[] { "%%4416" },             // ReadData
            new[] { "%%4418" },             // AppendData
            new[] { "%%1537" },             // DELETE
        };
        private static readonly int[] ACCESS_MASKS = { 0x81, 0x102, 0x1, 0x4, 0x10000 };

        private static readonly string[] USERS = { "tanaka", "suzuki", "sato", "yamada", "takahashi", "ito" };
        private static readonly string[] DEPARTMENTS = { "営業部", "開発部", "総務部" };
        private static readonly string[] SHARES = { "Sales", "Develop", "Common", "総務" };
        private static readonly string[] FILES =
        {
            @"見積書\見積書_A社.xlsx", @"report\weekly.docx", @"design\spec.pdf", "議事録.txt",
            @"image\logo.png", "予算.xlsx", @"report", @"design\draft\構成案.pptx",
        };

        /// <summary>
        /// 監査ログを作る。end までの days 日間に perDay 件ずつ、idとtime_createdの昇順。
        /// </summary>
        /// <param name="serverIndex">管理対象サーバーの番号(サーバーごとに値の並びを変える)</param>
        /// <param name="serverName">ローカルアカウントのドメイン名にするサーバー名</param>
        /// <param name="domainName">Active Directoryのドメイン名</param>
        public static List<ShareContentAccess> MakeRecords(int serverIndex, string serverName, string domainName, DateTime end, int days, int perDay)
        {
            List<ShareContentAccess> records = new List<ShareContentAccess>();
            int total = Math.Max(0, days * perDay);
            if (total == 0)
            {
                return records;
            }

            string domain = MakeNetBiosName(domainName);
            string localDomain = (serverName ?? "FILESERVER").ToUpperInvariant();
            DateTime start = end.AddDays(-days);
            long interval = (end - start).Ticks / total;

            for (int i = 0; i < total; i++)
            {
                int n = i + serverIndex * 7;
                // 間隔の3分の1までずらしても順序は変わらない
                long jitter = (n * 7919L % 300) * (interval / 900);
                DateTime time = new DateTime(start.Ticks + interval * i + jitter, DateTimeKind.Local);

                int kind = n % ACCESS_KINDS.Length;
                bool isFailure = (n % 9) == 4;
                // 8件に1件はサーバーのローカル管理者
                bool isLocal = (n % 8) == 7;
                int user = (n * 5 + n / 11) % USERS.Length;
                int share = (n / 3 + serverIndex) % SHARES.Length;
                string file = FILES[(n * 3) % FILES.Length];

                ShareContentAccess record = new ShareContentAccess();
                record.id = i + 1;
                record.event_record_id = 1000000L * (serverIndex + 1) + i + 1;
                record.time_created = time;
                record.level = 0;
                record.keywords = isFailure ? KEYWORD_AUDIT_FAILURE : KEYWORD_AUDIT_SUCCESS;

                if (isLocal)
                {
                    record.subject_user_name = "Administrator";
                    record.subject_domain_name = localDomain;
                    record.subject_user_sid = "S-1-5-21-3623811015-3361044348-30300820-500";
                    record.subject_group_names = localDomain + @"\Administrators";
                }
                else
                {
                    record.subject_user_name = USERS[user];
                    record.subject_domain_name = domain;
                    record.subject_user_sid = "S-1-5-21-1004336348-1177238915-682003330-" + (1104 + user);
                    record.subject_group_names = domain + @"\Domain Users," + domain + @"\" + DEPARTMENTS[user % DEPARTMENTS.Length];
                }
                record.subject_logon_id = "0x" + (0x3A5F00 + user * 0x111 + i / 50).ToString("X");

                // 利用者ごとに端末を分ける(文書用アドレス範囲)
                record.ip_address = isLocal ? "192.0.2.10" : "192.0.2." + (21 + user);
                record.ip_port = (49152 + (n * 37 % 16000)).ToString(CultureInfo.InvariantCulture);

                record.share_name = @"\\*\" + SHARES[share];
                record.share_local_path = @"\??\D:\Shares\" + SHARES[share];
                record.relative_target_name = file;
                record.object_type = file.Contains(".") ? "File" : "Directory";

                string[] accessList = ACCESS_KINDS[kind];
                record.access_list = string.Join("\r\n\t\t\t\t", accessList);
                record.access_mask = ACCESS_MASKS[kind];
                string result = isFailure ? "%%1802" : "%%1801";
                record.access_reason = string.Join("\r\n\t\t\t\t", accessList.Select(access => access + ":\t" + result));

                records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// 監査ログを収める週ごとのテーブルを作る(日曜日始まり、table_numberは開始日のyyyyMMdd)。
        /// 最後のテーブルは記録中、それより前は記録済み。
        /// </summary>
        public static List<EventLogTable> MakeTables(List<ShareContentAccess> records, DateTime now)
        {
            List<EventLogTable> tables = new List<EventLogTable>();
            if (records.Count == 0)
            {
                return tables;
            }

            DateTime firstWeek = WeekStart(records.First().time_created);
            DateTime lastWeek = WeekStart(now);
            for (DateTime week = firstWeek; week <= lastWeek; week = week.AddDays(7))
            {
                DateTime weekEnd = week.AddDays(7);
                bool isCurrent = week == lastWeek;
                int count = records.Count(record => week <= record.time_created && record.time_created < weekEnd);

                EventLogTable table = new EventLogTable();
                table.table_type = TABLE_TYPE;
                table.table_number = int.Parse(week.ToString("yyyyMMdd", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                table.start_date = week;
                table.end_date = isCurrent ? now : weekEnd.AddSeconds(-1);
                table.DataStatus = isCurrent ? EventLogTableDataStatus.DuringRecording : EventLogTableDataStatus.Recorded;
                table.MonitoringDataStatus = table.DataStatus;
                table.ArcFlag = EventLogTableArcFlag.NONE;
                table.MonitoringArcFlag = EventLogTableArcFlag.NONE;
                // アーカイブなし(大きさ-1)。ビューワーはアーカイブ情報があるものとして読む
                table.ArchiveDataInfo = new ArchiveInfo { ArchiveDataSize = -1, ArchiveFileName = "" };
                table.MonitoringArchiveDataInfo = new ArchiveInfo { ArchiveDataSize = -1, ArchiveFileName = "" };
                // 1件あたりおよそ1KB、監視用はその4分の1
                table.data_size = 8192L * 1024 + count * 1024L;
                table.monitor_data_size = 2048L * 1024 + count * 256L;
                tables.Add(table);
            }
            return tables;
        }

        /// <summary>
        /// その日を含む週の日曜日の0時
        /// </summary>
        public static DateTime WeekStart(DateTime time)
        {
            return time.Date.AddDays(-(int)time.DayOfWeek);
        }

        /// <summary>
        /// 監査ログのアカウント(ビューワーの監査ログと同じ「ユーザー@ドメイン」)。検索と攻撃検知が使う
        /// </summary>
        public static string AccountID(ShareContentAccess record)
        {
            return string.Format("{0}@{1}", record.subject_user_name, record.subject_domain_name);
        }

        /// <summary>
        /// "standin.local"から"STANDIN"を作る
        /// </summary>
        private static string MakeNetBiosName(string domainName)
        {
            if (string.IsNullOrEmpty(domainName))
            {
                return "WORKGROUP";
            }
            return domainName.Split('.')[0].ToUpperInvariant();
        }
    }
}
