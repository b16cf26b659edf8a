// Stand-in for the agent server (エージェントサーバーのスタンドイン): attack detection. The setting is
// the managed server's (also in its ServiceSetting); every read runs the detection job over the
// stored audit records first (ManagedServerData.AttackDetection.cs). Lists are paged by page (from
// 1) and limit; a page or limit of 0 or less answers everything. What leaves the lock is a copy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class AttackDetectionCtrlService
    {
        /// <summary>指定の攻撃検知がない場合のコード</summary>
        public static readonly string CODE_NOT_FOUND = "01";

        /// <summary>引数が正しくない場合のコード</summary>
        public static readonly string CODE_INVALID = "02";

        public AttackDetectionSettingBean getAttackDetectionSetting(string MAServerId)
        {
            return store.WithServer(MAServerId, "AD01", data => data.AttackDetectionSetting.copyObj());
        }

        public void setAttackDetectionSetting(string MAServerId, AttackDetectionSettingBean setting)
        {
            store.WithServer(MAServerId, "AD02", data =>
            {
                if (setting == null || !IsInRange(setting.job_interval, 1, 60) || !IsInRange(setting.continuous_num, 1, 99)
                    || new[] { setting.read_minute, setting.write_minute, setting.delete_minute }.Any(minute => !IsInRange(minute, setting.job_interval, 60))
                    || new[] { setting.read_count, setting.write_count, setting.delete_count }.Any(count => !IsInRange(count, 0, 99999999)))
                {
                    throw StandInFault.Create("AD02", CODE_INVALID, "攻撃検知設定の値が正しくありません。");
                }
                data.AttackDetectionSetting = setting.copyObj();
                data.RunAttackDetection();
            });
        }

        public AttackDetectionList getAttackDetectionOccurring(string MAServerId, int page, int limit)
        {
            return GetList(MAServerId, "AD03", true, page, limit);
        }

        public AttackDetectionList getAttackDetectionLog(string MAServerId, int page, int limit)
        {
            return GetList(MAServerId, "AD04", false, page, limit);
        }

        public void clearAttackDetectionLog(string MAServerId)
        {
            store.WithServer(MAServerId, "AD05", data =>
            {
                data.RunAttackDetection();
                data.ClearAttackDetectionLog();
            });
        }

        public AttackDetectionDetailsBean[] getAttackDetectionOccurringDetails(string MAServerId, string detect_id, int page, int limit)
        {
            return GetDetails(MAServerId, "AD06", true, detect_id, page, limit);
        }

        public AttackDetectionDetailsBean[] getAttackDetectionLogDetails(string MAServerId, string detect_id, int page, int limit)
        {
            return GetDetails(MAServerId, "AD07", false, detect_id, page, limit);
        }

        /// <summary>
        /// code 1:発生中 2:検知履歴 のCSV(UTF-8、見出し行つき、検知の新しい順)
        /// </summary>
        public FileData getAttackDetectionCSV(AttackDetectionCSVRequest request)
        {
            string csv = store.WithServer(request.MAServerId, "AD08", data =>
            {
                if (request.code != 1 && request.code != 2)
                {
                    throw StandInFault.Create("AD08", CODE_INVALID, string.Format("出力する検知の種類が正しくありません。({0})", request.code));
                }
                data.RunAttackDetection();
                StringBuilder builder = new StringBuilder("検知ID,検知開始日時,最終検知日時,アカウントID,IPアドレス,連続検知回数,ブロック状態,ブロック日時\r\n");
                foreach (AttackDetectionBean detection in Sorted(request.code == 1 ? data.AttackDetections : data.AttackDetectionLog))
                {
                    builder.Append(string.Join(",", new[]
                    {
                        detection.detect_id, detection.detect_date_from.ToString("yyyy/MM/dd HH:mm:ss"), detection.detect_date_to.ToString("yyyy/MM/dd HH:mm:ss"),
                        detection.account_id, detection.address, detection.cont_num.ToString(), detection.block_status.ToString(),
                        detection.block_date.HasValue ? detection.block_date.Value.ToString("yyyy/MM/dd HH:mm:ss") : "",
                    }.Select(Quote))).Append("\r\n");
                }
                return builder.ToString();
            });
            byte[] bytes = Encoding.UTF8.GetBytes(csv);
            return new FileData(bytes.LongLength, new MemoryStream(bytes));
        }

        public AttackDetectionSettingBean getAttackDetectionDefaultSetting(string MAServerId)
        {
            return store.WithServer(MAServerId, "AD09", data => ManagedServerData.MakeDefaultAttackDetectionSetting());
        }

        public void setAttackBlock(string MAServerId, AttackDetectionBean target)
        {
            store.WithServer(MAServerId, "AD10", data => data.SetAttackBlock(FindTarget(data, "AD10", target), AttackDetectionBlockStatus.Block, DateTime.Now));
        }

        /// <summary>
        /// ブロックを解除し、解除したアドレスを返す
        /// </summary>
        public string cancelAttackBlock(string MAServerId, AttackDetectionBean target)
        {
            return store.WithServer(MAServerId, "AD11", data =>
            {
                AttackDetectionBean detection = FindTarget(data, "AD11", target);
                data.SetAttackBlock(detection, AttackDetectionBlockStatus.NotBlock, null);
                return detection.IpAddress;
            });
        }

        public AttackDetectionNotBlockBean[] getAttackDetectionNotBlockList(string MAServerId)
        {
            return store.WithServer(MAServerId, "AD12", data => data.AttackNotBlockList.Select(CopyNotBlock).ToArray());
        }

        public void saveAttackDetectionNotBlockList(string MAServerId, AttackDetectionNotBlockBean[] items)
        {
            store.WithServer(MAServerId, "AD13", data =>
            {
                AttackDetectionNotBlockBean[] list = items ?? new AttackDetectionNotBlockBean[0];
                string message = ManagedServerData.VerifyNotBlockList(list);
                if (message != null)
                {
                    throw StandInFault.Create("AD13", CODE_INVALID, message);
                }
                data.AttackNotBlockList.Clear();
                data.AttackNotBlockList.AddRange(list.Select(CopyNotBlock));
            });
        }

        private AttackDetectionList GetList(string serverID, string methodCode, bool isOccurring, int page, int limit)
        {
            return store.WithServer(serverID, methodCode, data =>
            {
                data.RunAttackDetection();
                AttackDetectionBean[] all = Sorted(isOccurring ? data.AttackDetections : data.AttackDetectionLog).ToArray();
                return new AttackDetectionList { list = Page(all, page, limit).Select(CopyDetection).ToArray(), total_count = all.Length };
            });
        }

        private AttackDetectionDetailsBean[] GetDetails(string serverID, string methodCode, bool isOccurring, string detectID, int page, int limit)
        {
            return store.WithServer(serverID, methodCode, data =>
            {
                data.RunAttackDetection();
                if (data.FindAttackDetection(detectID, isOccurring) == null)
                {
                    throw NotFound(methodCode, detectID);
                }
                return Page(data.GetAttackDetectionDetails(detectID), page, limit).Select(CopyDetails).ToArray();
            });
        }

        /// <summary>
        /// 発生中か履歴にある対象の検知(ロックの中で呼ぶ)。ない場合はコード01のエラー。
        /// </summary>
        private static AttackDetectionBean FindTarget(ManagedServerData data, string methodCode, AttackDetectionBean target)
        {
            data.RunAttackDetection();
            string detectID = target == null ? null : target.detect_id;
            AttackDetectionBean detection = data.FindAttackDetection(detectID, true) ?? data.FindAttackDetection(detectID, false);
            if (detection == null)
            {
                throw NotFound(methodCode, detectID);
            }
            return detection;
        }

        private static System.ServiceModel.FaultException<ErrorInfo> NotFound(string methodCode, string detectID)
        {
            return StandInFault.Create(methodCode, CODE_NOT_FOUND, string.Format("指定された攻撃検知が見つかりません。(ID:{0})", detectID));
        }

        private static bool IsInRange(int value, int min, int max)
        {
            return min <= value && value <= max;
        }

        /// <summary>最終検知日時の新しい順</summary>
        private static IEnumerable<AttackDetectionBean> Sorted(IEnumerable<AttackDetectionBean> detections)
        {
            return detections.OrderByDescending(detection => detection.detect_date_to).ThenBy(detection => detection.address);
        }

        private static IEnumerable<T> Page<T>(IEnumerable<T> items, int page, int limit)
        {
            return page <= 0 || limit <= 0 ? items : items.Skip((page - 1) * limit).Take(limit);
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "\"\"") + "\"";
        }

        private static AttackDetectionBean CopyDetection(AttackDetectionBean source)
        {
            return new AttackDetectionBean
            {
                detect_id = source.detect_id, account_id = source.account_id, address = source.address,
                detect_date_from = source.detect_date_from, detect_date_to = source.detect_date_to, cont_num = source.cont_num,
                block_status = source.block_status, block_date = source.block_date,
            };
        }

        private static AttackDetectionDetailsBean CopyDetails(AttackDetectionDetailsBean source)
        {
            return new AttackDetectionDetailsBean
            {
                detect_id = source.detect_id, detect_date = source.detect_date, detect_range_from = source.detect_range_from,
                detect_range_to = source.detect_range_to, read_num = source.read_num, write_num = source.write_num,
                delete_num = source.delete_num, block_status = source.block_status,
            };
        }

        private static AttackDetectionNotBlockBean CopyNotBlock(AttackDetectionNotBlockBean source)
        {
            return new AttackDetectionNotBlockBean { ip_address = source.ip_address, operation_status = source.operation_status };
        }
    }
}
