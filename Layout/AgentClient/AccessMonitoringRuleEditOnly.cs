/*
 * Carries the editable fields of one access-monitoring rule in the WCF contract namespace "wcf":
 * its ID, name, on/off status, the audit-log search condition it watches, and whether a notice
 * goes to the administrator and/or to the addresses in mail_addrs.
 */
using System.Runtime.Serialization;

namespace Layout.AgentClient
{
    /// <summary>
    /// アクセス監視ルールの編集項目
    /// </summary>
    [DataContract(Name = "AccessMonitoringRuleEditOnly", Namespace = "wcf")]
    public class AccessMonitoringRuleEditOnly
    {
        [DataMember]
        public string rule_id { get; set; }
        [DataMember]
        public string rule_name { get; set; }
        [DataMember]
        public bool operation_status { get; set; }
        [DataMember]
        public AuditLogSearchConditions condition { get; set; }
        [DataMember]
        public bool trans_kind_administrator { get; set; }
        [DataMember]
        public bool trans_kind_specified_mail { get; set; }
        [DataMember]
        public string mail_addrs { get; set; }

        public AccessMonitoringRuleEditOnly()
        {
            // condition starts as an empty search condition, so a rule built in code never has a
            // null condition; DataContractSerializer does not run this constructor, so a
            // deserialized rule gets whatever the message holds.
            condition = new AuditLogSearchConditions();
        }
    }
}
