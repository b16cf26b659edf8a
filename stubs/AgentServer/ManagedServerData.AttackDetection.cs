// Stand-in for the agent server (エージェントサーバーのスタンドイン): attack detection of one managed
// server. The detection job runs over the stored audit records by the server's attack-detection
// setting: every job_interval minutes (on a grid from the first record's day), one address exceeds
// when its reads, writes or deletes within the last read/write/delete_minute minutes reach the
// count (a count of 0 is not counted); continuous_num or more exceeding jobs in a row make one
// detection. A detection still exceeding at the latest job (the one at the newest record) is
// occurring, the others are the log. Read and change it only inside StandInStore.Locked / WithServer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class ManagedServerData
    {
        /// <summary>自動ブロックの除外リスト</summary>
        public List<AttackDetectionNotBlockBean> AttackNotBlockList { get; private set; } = new List<AttackDetectionNotBlockBean>();

        /// <summary>利用者が設定・解除したブロック(detect_idごと)</summary>
        private readonly Dictionary<string, Tuple<AttackDetectionBlockStatus, DateTime?>> attackBlocks = new Dictionary<string, Tuple<AttackDetectionBlockStatus, DateTime?>>();

        /// <summary>消去された履歴のdetect_id</summary>
        private readonly HashSet<string> clearedAttackDetections = new HashSet<string>();

        /// <summary>検知ごとの詳細(detect_idごと、検知日時の昇順)</summary>
        private readonly Dictionary<string, List<AttackDetectionDetailsBean>> attackDetails = new Dictionary<string, List<AttackDetectionDetailsBean>>();

        /// <summary>
        /// 攻撃検知設定の初期値
        /// </summary>
        public static AttackDetectionSettingBean MakeDefaultAttackDetectionSetting()
        {
            return new AttackDetectionSettingBean
            {
                effective = false,
                job_interval = 5,
                continuous_num = 3,
                read_minute = 5,
                read_count = 1000,
                write_minute = 5,
                write_count = 500,
                delete_minute = 5,
                delete_count = 100,
                trans_kind_event = true,
                trans_kind_administrator = false,
                trans_kind_specified_mail = false,
                mail_addrs = "",
                auto_blocking = false,
            };
        }

        /// <summary>
        /// 攻撃検知設定(サービス設定の一部)
        /// </summary>
        public AttackDetectionSettingBean AttackDetectionSetting
        {
            get
            {
                if (Setting.AttackDetectionSettingBean == null)
                {
                    Setting.AttackDetectionSettingBean = MakeDefaultAttackDetectionSetting();
                }
                return Setting.AttackDetectionSettingBean;
            }
            set { Setting.AttackDetectionSettingBean = value; }
        }

        /// <summary>
        /// 検知ジョブ: 設定が有効なら監査ログから発生中と履歴を作り直す。無効なら前の結果のまま。
        /// </summary>
        public void RunAttackDetection()
        {
            AttackDetectionSettingBean setting = AttackDetectionSetting;
            if (!setting.effective)
            {
                return;
            }
            AttackDetections.Clear();
            AttackDetectionLog.Clear();
            attackDetails.Clear();
            if (AuditRecords.Count == 0)
            {
                return;
            }

            int interval = Math.Max(1, setting.job_interval);
            // 種類ごとの (時間(分), 件数の閾値)。閾値0は数えない
            int[][] kinds =
            {
                new[] { setting.read_minute, setting.read_count },
                new[] { setting.write_minute, setting.write_count },
                new[] { setting.delete_minute, setting.delete_count },
            };
            int rangeMinutes = kinds.Where(kind => kind[1] > 0).Select(kind => kind[0]).DefaultIfEmpty(0).Max();
            DateTime origin = AuditRecords.Min(record => record.time_created).Date;
            long latestJob = JobAtOrAfter(origin, interval, AuditRecords.Max(record => record.time_created));

            foreach (IGrouping<string, ShareContentAccess> address in AuditRecords.Where(record => !string.IsNullOrEmpty(record.ip_address)).GroupBy(record => record.ip_address))
            {
                List<ShareContentAccess> records = address.OrderBy(record => record.time_created).ToList();
                // 種類ごとのアクセス日時(昇順)
                DateTime[][] times = Enumerable.Range(0, 3).Select(kind => records.Where(record => IsAccessKind(record, kind)).Select(record => record.time_created).ToArray()).ToArray();

                // 件数が0でない可能性があるジョブ(どれかの記録がその時間内に入る。最新のジョブより後はまだ動いていない)
                SortedSet<long> jobs = new SortedSet<long>();
                for (int kind = 0; kind < 3; kind++)
                {
                    if (kinds[kind][1] <= 0) continue;
                    foreach (DateTime time in times[kind])
                    {
                        for (long job = JobAtOrAfter(origin, interval, time); JobTime(origin, interval, job) < time.AddMinutes(kinds[kind][0]) && job <= latestJob; job++)
                        {
                            jobs.Add(job);
                        }
                    }
                }

                // 閾値を超えたジョブを続いている区間にまとめる
                List<List<Tuple<long, int[]>>> runs = new List<List<Tuple<long, int[]>>>();
                foreach (long job in jobs)
                {
                    DateTime jobTime = JobTime(origin, interval, job);
                    int[] counts = Enumerable.Range(0, 3).Select(kind => CountUntil(times[kind], jobTime) - CountUntil(times[kind], jobTime.AddMinutes(-kinds[kind][0]))).ToArray();
                    if (!Enumerable.Range(0, 3).Any(kind => kinds[kind][1] > 0 && counts[kind] >= kinds[kind][1])) continue;
                    if (runs.Count == 0 || runs.Last().Last().Item1 != job - 1)
                    {
                        runs.Add(new List<Tuple<long, int[]>>());
                    }
                    runs.Last().Add(Tuple.Create(job, counts));
                }

                foreach (List<Tuple<long, int[]>> run in runs.Where(run => run.Count >= Math.Max(1, setting.continuous_num)))
                {
                    AddAttackDetection(setting, origin, interval, rangeMinutes, latestJob, address.Key, records, run);
                }
            }
        }

        /// <summary>
        /// 続いて閾値を超えたジョブの区間から検知を1件作り、発生中か履歴に加える
        /// </summary>
        private void AddAttackDetection(AttackDetectionSettingBean setting, DateTime origin, int interval, int rangeMinutes, long latestJob,
            string address, List<ShareContentAccess> records, List<Tuple<long, int[]>> run)
        {
            DateTime from = JobTime(origin, interval, run.First().Item1);
            DateTime to = JobTime(origin, interval, run.Last().Item1);
            string detectID = string.Format("{0}-{1:yyyyMMddHHmm}", address, from);
            bool isOccurring = run.Last().Item1 == latestJob;
            if (!isOccurring && clearedAttackDetections.Contains(detectID))
            {
                return;
            }

            ShareContentAccess last = records.Last(record => record.time_created <= to);
            AttackDetectionBean detection = new AttackDetectionBean();
            detection.detect_id = detectID;
            detection.address = address;
            // 詳細画面はこのアカウントで監査ログを検索する
            detection.account_id = AuditRecordMaker.AccountID(last);
            detection.detect_date_from = from;
            detection.detect_date_to = to;
            detection.cont_num = run.Count;

            Tuple<AttackDetectionBlockStatus, DateTime?> block;
            if (attackBlocks.TryGetValue(detectID, out block))
            {
                detection.block_status = block.Item1;
                detection.block_date = block.Item2;
            }
            else if (setting.auto_blocking && !IsNotBlockAddress(address))
            {
                // 自動ブロックは検知した(continuous_num回目の)ジョブの時刻
                detection.block_status = AttackDetectionBlockStatus.Block;
                detection.block_date = JobTime(origin, interval, run[Math.Max(1, setting.continuous_num) - 1].Item1);
            }
            else
            {
                detection.block_status = AttackDetectionBlockStatus.NotBlock;
            }

            attackDetails[detectID] = run.Select(job =>
            {
                DateTime jobTime = JobTime(origin, interval, job.Item1);
                return new AttackDetectionDetailsBean
                {
                    detect_id = detectID,
                    detect_date = jobTime,
                    detect_range_from = jobTime.AddMinutes(-rangeMinutes),
                    detect_range_to = jobTime,
                    read_num = job.Item2[0],
                    write_num = job.Item2[1],
                    delete_num = job.Item2[2],
                    block_status = detection.block_status,
                };
            }).ToList();
            (isOccurring ? AttackDetections : AttackDetectionLog).Add(detection);
        }

        /// <summary>
        /// 発生中(isOccurring)または履歴の検知。ない場合はnull。
        /// </summary>
        public AttackDetectionBean FindAttackDetection(string detectID, bool isOccurring)
        {
            return (isOccurring ? AttackDetections : AttackDetectionLog).FirstOrDefault(detection => detection.detect_id == detectID);
        }

        /// <summary>
        /// 検知の詳細(検知日時の昇順)
        /// </summary>
        public List<AttackDetectionDetailsBean> GetAttackDetectionDetails(string detectID)
        {
            return attackDetails[detectID];
        }

        /// <summary>
        /// 検知のブロック状態を変える(以後の検知ジョブでも保たれる)
        /// </summary>
        public void SetAttackBlock(AttackDetectionBean detection, AttackDetectionBlockStatus status, DateTime? date)
        {
            attackBlocks[detection.detect_id] = Tuple.Create(status, date);
            detection.block_status = status;
            detection.block_date = date;
            foreach (AttackDetectionDetailsBean detail in attackDetails[detection.detect_id])
            {
                detail.block_status = status;
            }
        }

        /// <summary>
        /// 履歴を消去する(発生中の検知は残る)
        /// </summary>
        public void ClearAttackDetectionLog()
        {
            foreach (AttackDetectionBean detection in AttackDetectionLog)
            {
                clearedAttackDetections.Add(detection.detect_id);
                attackDetails.Remove(detection.detect_id);
            }
            AttackDetectionLog.Clear();
        }

        /// <summary>
        /// 有効な除外設定にあるアドレスか
        /// </summary>
        public bool IsNotBlockAddress(string address)
        {
            return AttackNotBlockList.Any(item => item.IsEnabled && item.ip_address == address);
        }

        /// <summary>
        /// 監査ログのアクセスの種類 0:読み取り(ReadData) 1:書き込み(WriteData、AppendData) 2:削除(DELETE)
        /// </summary>
        private static bool IsAccessKind(ShareContentAccess record, int kind)
        {
            string accessList = record.access_list ?? "";
            switch (kind)
            {
                case 0: return accessList.Contains("%%4416");
                case 1: return accessList.Contains("%%4417") || accessList.Contains("%%4418");
                default: return accessList.Contains("%%1537");
            }
        }

        /// <summary>
        /// 昇順の日時のうちその時刻まで(その時刻を含む)の件数
        /// </summary>
        private static int CountUntil(DateTime[] sorted, DateTime time)
        {
            int low = 0, high = sorted.Length;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (sorted[middle] <= time) low = middle + 1; else high = middle;
            }
            return low;
        }

        private static DateTime JobTime(DateTime origin, int interval, long job)
        {
            return origin.AddMinutes(job * interval);
        }

        /// <summary>
        /// その時刻かその後の最初のジョブの番号
        /// </summary>
        private static long JobAtOrAfter(DateTime origin, int interval, DateTime time)
        {
            return (long)Math.Ceiling((time - origin).TotalMinutes / interval);
        }

        /// <summary>
        /// 除外リストの検証。正しくなければそのメッセージ、正しければnull。
        /// </summary>
        public static string VerifyNotBlockList(AttackDetectionNotBlockBean[] items)
        {
            IPAddress parsed;
            foreach (AttackDetectionNotBlockBean item in items)
            {
                if (item == null || !IPAddress.TryParse(item.ip_address ?? "", out parsed))
                {
                    return "IPアドレスが正しくありません。";
                }
                if (items.Count(other => other != null && other.ip_address == item.ip_address) > 1)
                {
                    return string.Format("IPアドレスが重複しています。({0})", item.ip_address);
                }
            }
            return null;
        }
    }
}
