// Stand-in for the agent server (エージェントサーバーのスタンドイン): access-monitoring rules and their
// detections (AccessMonitoringCtrl). Rules are kept per managed server (ManagedServerData); a rule
// detects the stored audit records its condition matches while it is set to run. The rule list
// counts each rule's detections of the last 4 hours, 24 hours and 7 days; the detection history
// reads one event-log table's access-detection part, filtered by rule (rule_id "" means every rule)
// and period, and pages it by record id as getSareList does (same cancel registry).
//
// Method codes: AM01 getAccessMonitoringRuleList, AM02 getAccessMonitoringRuleEditOnly (02 no such
// rule), AM03 makeAccessMonitoringRule (02 no rule or condition), AM04 changeAccessMonitoringRule
// (02 no such rule, 03 no rule or condition), AM05 deleteAccessMonitoringRule (02 no such rule),
// AM07 cancelGetShareListAtAccessMonitoring, AM08 getAccessMonitoringRuleLogList (02 no such table
// or record); 90 is always "no such server". getShareListAtAccessMonitoring answers the codes of
// getSareList (SA01: 01 no such table, 02 table being restored, 03 table not in the database),
// which the viewer's search tests for both searches.
using System;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class AccessMonitoringCtrlService
    {
        private const string METHOD_CODE_GET_RULE_LIST = "AM01";
        private const string METHOD_CODE_GET_RULE = "AM02";
        private const string METHOD_CODE_MAKE_RULE = "AM03";
        private const string METHOD_CODE_CHANGE_RULE = "AM04";
        private const string METHOD_CODE_DELETE_RULE = "AM05";
        private const string METHOD_CODE_GET_SHARE_LIST = "SA01";
        private const string METHOD_CODE_CANCEL_GET_SHARE_LIST = "AM07";
        private const string METHOD_CODE_GET_RULE_LOG_LIST = "AM08";

        /// <summary>
        /// ルールの一覧(作成順)。getDetectCount のときは直近4時間・24時間・7日間の検出数を付ける。
        /// </summary>
        public AccessMonitoringRule[] getAccessMonitoringRuleList(string MAServerId, bool getDetectCount)
        {
            DateTime now = DateTime.Now;
            return store.WithServer(MAServerId, METHOD_CODE_GET_RULE_LIST, data => data.AccessMonitoringRules.Select(rule =>
            {
                AccessMonitoringRule item = new AccessMonitoringRule();
                item.rule_id = rule.rule_id;
                item.rule_name = rule.rule_name;
                item.operation_status = rule.operation_status;
                if (getDetectCount)
                {
                    List<ShareContentAccess> detected = data.MonitoringDetections.Where(record => ManagedServerData.IsDetected(rule, record)).ToList();
                    item.measure_numbers_1 = detected.Count(record => now.AddHours(-4) <= record.time_created && record.time_created <= now);
                    item.measure_numbers_2 = detected.Count(record => now.AddHours(-24) <= record.time_created && record.time_created <= now);
                    item.measure_numbers_3 = detected.Count(record => now.AddDays(-7) <= record.time_created && record.time_created <= now);
                }
                return item;
            }).ToArray());
        }

        public AccessMonitoringRuleEditOnly getAccessMonitoringRuleEditOnly(string MAServerId, string ruleID)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_RULE, data =>
            {
                AccessMonitoringRuleEditOnly rule = data.FindAccessMonitoringRule(ruleID);
                if (rule == null)
                {
                    throw RuleNotFound(METHOD_CODE_GET_RULE, ruleID);
                }
                return rule;
            });
        }

        /// <summary>
        /// ルールを新しいIDで加える(送られたIDは使わない)
        /// </summary>
        public void makeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            VerifyRule(METHOD_CODE_MAKE_RULE, "02", rule);
            rule.rule_id = null;
            store.WithServer(MAServerId, METHOD_CODE_MAKE_RULE, data => data.SaveAccessMonitoringRule(rule, DateTime.Now));
        }

        public void changeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            VerifyRule(METHOD_CODE_CHANGE_RULE, "03", rule);
            store.WithServer(MAServerId, METHOD_CODE_CHANGE_RULE, data =>
            {
                if (rule.rule_id == null || !data.SaveAccessMonitoringRule(rule, DateTime.Now))
                {
                    throw RuleNotFound(METHOD_CODE_CHANGE_RULE, rule.rule_id);
                }
            });
        }

        public void deleteAccessMonitoringRule(string MAServerId, string ruleID)
        {
            store.WithServer(MAServerId, METHOD_CODE_DELETE_RULE, data =>
            {
                if (!data.DeleteAccessMonitoringRule(ruleID))
                {
                    throw RuleNotFound(METHOD_CODE_DELETE_RULE, ruleID);
                }
            });
        }

        /// <summary>
        /// テーブルのアクセス検知の部分から、ルールと期間に合う監査ログを、指定のIDより後(前)から指定の件数まで
        /// </summary>
        public ShareContentAccess[] getShareListAtAccessMonitoring(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo)
        {
            List<AccessMonitoringRuleEditOnly> rules = null;
            List<ShareContentAccess> tableRecords = store.WithServer(MAServerId, METHOD_CODE_GET_SHARE_LIST, data =>
            {
                EventLogTable table = data.FindTable(searchTargetInfo.EventLogTableType, searchTargetInfo.EventLogTableNumber, METHOD_CODE_GET_SHARE_LIST, "01");
                EventLogTableDataStatus status = StandInDataManage.TablePart.Monitoring.GetStatus(table);
                if (status == EventLogTableDataStatus.DuringRestore)
                {
                    throw StandInFault.Create(METHOD_CODE_GET_SHARE_LIST, "02", string.Format("テーブルは復元中です。({0})", table.table_number));
                }
                if (status == EventLogTableDataStatus.Deleted || status == EventLogTableDataStatus.RestoreError)
                {
                    throw StandInFault.Create(METHOD_CODE_GET_SHARE_LIST, "03", string.Format("テーブルのデータは削除されています。({0})", table.table_number));
                }
                // 空のルールIDは全てのルール(検出された監査ログすべて)
                rules = string.IsNullOrEmpty(searchConditions.rule_id) ? null
                    : data.AccessMonitoringRules.Where(rule => rule.rule_id == searchConditions.rule_id).ToList();
                return StandInDataManage.TablePart.Monitoring.GetRecords(data, table).ToList();
            });

            return store.SearchRecords(MAServerId, tableRecords, searchConditions.is_desc_of_time_created, searchTargetInfo,
                record => searchConditions.time_created_start <= record.time_created && record.time_created <= searchConditions.time_created_end
                          && (rules == null || rules.Any(rule => ManagedServerData.IsDetected(rule, record))));
        }

        public void cancelGetShareListAtAccessMonitoring(string MAServerId, string CancelId)
        {
            store.WithServer(MAServerId, METHOD_CODE_CANCEL_GET_SHARE_LIST, data => { });
            store.CancelSearch(MAServerId, CancelId);
        }

        /// <summary>
        /// 監査ログを検出したルール(その保存日時と条件)
        /// </summary>
        public AccessMonitoringRuleLog[] getAccessMonitoringRuleLogList(string MAServerId, string table_type, int table_number, long auditLogID)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_RULE_LOG_LIST, data =>
            {
                EventLogTable table = data.FindTable(table_type, table_number, METHOD_CODE_GET_RULE_LOG_LIST, "02");
                ShareContentAccess record = StandInDataManage.TablePart.Log.GetRecords(data, table).FirstOrDefault(candidate => candidate.id == auditLogID);
                if (record == null)
                {
                    throw StandInFault.Create(METHOD_CODE_GET_RULE_LOG_LIST, "02",
                        string.Format("監査ログが見つかりません。({0} {1} ID:{2})", table_type, table_number, auditLogID));
                }
                return data.AccessMonitoringRules.Where(rule => ManagedServerData.IsDetected(rule, record)).Select(rule =>
                {
                    AccessMonitoringRuleLog log = new AccessMonitoringRuleLog();
                    log.rule_id = rule.rule_id;
                    log.rule_name = rule.rule_name;
                    log.condition = rule.condition;
                    log.save_date = data.GetAccessMonitoringRuleSaveDate(rule.rule_id);
                    return log;
                }).ToArray();
            });
        }

        /// <summary>
        /// ルールと条件が送られたか
        /// </summary>
        private static void VerifyRule(string methodCode, string code, AccessMonitoringRuleEditOnly rule)
        {
            if (rule == null || rule.condition == null)
            {
                throw StandInFault.Create(methodCode, code, "アクセス監視ルールの内容が指定されていません。");
            }
        }

        /// <summary>
        /// 指定のルールがない場合のエラー(methodCodeとコード02)。
        /// </summary>
        private static System.ServiceModel.FaultException<ErrorInfo> RuleNotFound(string methodCode, string ruleID)
        {
            return StandInFault.Create(methodCode, "02", string.Format("アクセス監視ルールが見つかりません。(ID:{0})", ruleID));
        }
    }
}
