// Stand-in for the agent server (エージェントサーバーのスタンドイン): the access-monitoring rules of one
// managed agent server. An audit record is detected when a rule set to run (operation_status) has a
// condition that matches it (the audit-log search filter of getSareList). The detections
// (MonitoringDetections, the access-detection part of the tables) are made again from the rules
// whenever a rule is made, changed or deleted. A saved rule is never changed in place, only
// replaced, so a rule read inside the lock can be used after it. Read and change it only inside
// StandInStore.Locked / WithServer.
using System;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class ManagedServerData
    {
        private int lastAccessMonitoringRuleNumber;

        /// <summary>アクセス監視ルール(作成順)</summary>
        public List<AccessMonitoringRuleEditOnly> AccessMonitoringRules { get; private set; } = new List<AccessMonitoringRuleEditOnly>();

        /// <summary>ルールIDごとの保存日時</summary>
        private readonly Dictionary<string, DateTime> accessMonitoringRuleSaveDates = new Dictionary<string, DateTime>();

        /// <summary>
        /// 指定のルール。ない場合はnull。
        /// </summary>
        public AccessMonitoringRuleEditOnly FindAccessMonitoringRule(string ruleID)
        {
            return AccessMonitoringRules.FirstOrDefault(rule => rule.rule_id == ruleID);
        }

        /// <summary>
        /// ルールを保存する。IDのないルールは新しいIDで加え、IDのあるルールは同じIDのものと置き換える。
        /// </summary>
        /// <returns>置き換えるルールがない場合はfalse</returns>
        public bool SaveAccessMonitoringRule(AccessMonitoringRuleEditOnly rule, DateTime now)
        {
            if (rule.rule_id == null)
            {
                lastAccessMonitoringRuleNumber++;
                rule.rule_id = lastAccessMonitoringRuleNumber.ToString();
                AccessMonitoringRules.Add(rule);
            }
            else
            {
                int index = AccessMonitoringRules.FindIndex(saved => saved.rule_id == rule.rule_id);
                if (index < 0)
                {
                    return false;
                }
                AccessMonitoringRules[index] = rule;
            }
            accessMonitoringRuleSaveDates[rule.rule_id] = now;
            UpdateMonitoringDetections();
            return true;
        }

        /// <summary>
        /// ルールを削除する
        /// </summary>
        /// <returns>削除するルールがない場合はfalse</returns>
        public bool DeleteAccessMonitoringRule(string ruleID)
        {
            if (AccessMonitoringRules.RemoveAll(rule => rule.rule_id == ruleID) == 0)
            {
                return false;
            }
            accessMonitoringRuleSaveDates.Remove(ruleID);
            UpdateMonitoringDetections();
            return true;
        }

        /// <summary>
        /// ルールの保存日時
        /// </summary>
        public DateTime GetAccessMonitoringRuleSaveDate(string ruleID)
        {
            return accessMonitoringRuleSaveDates[ruleID];
        }

        /// <summary>
        /// ルールが監査ログを検出するか(実行するルールで、その条件に合う)
        /// </summary>
        public static bool IsDetected(AccessMonitoringRuleEditOnly rule, ShareContentAccess record)
        {
            return rule.operation_status && rule.condition != null && ShareAuditCtrlService.IsMatched(rule.condition, record);
        }

        /// <summary>
        /// 検出された監査ログをルールから作り直す
        /// </summary>
        private void UpdateMonitoringDetections()
        {
            MonitoringDetections = AuditRecords.Where(record => AccessMonitoringRules.Any(rule => IsDetected(rule, record))).ToList();
        }
    }
}
