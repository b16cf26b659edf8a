// Stand-in for the agent server (エージェントサーバーのスタンドイン): access-monitoring rules and detections
// (AccessMonitoringCtrl, base + sessionId + "/AccessMonitoring").
// The operations are in the partial files (AccessMonitoring: rules and detections, DataManage: the
// table operations); here are their Task-based twins.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class AccessMonitoringCtrlService : AccessMonitoringCtrl
    {
        private readonly StandInStore store;

        public AccessMonitoringCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public Task<AccessMonitoringRule[]> getAccessMonitoringRuleListAsync(string MAServerId, bool getDetectCount)
        {
            return StandInTask.Run(() => getAccessMonitoringRuleList(MAServerId, getDetectCount));
        }

        public Task<AccessMonitoringRuleEditOnly> getAccessMonitoringRuleEditOnlyAsync(string MAServerId, string ruleID)
        {
            return StandInTask.Run(() => getAccessMonitoringRuleEditOnly(MAServerId, ruleID));
        }

        public Task makeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            return StandInTask.Run(() => makeAccessMonitoringRule(MAServerId, rule));
        }

        public Task changeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            return StandInTask.Run(() => changeAccessMonitoringRule(MAServerId, rule));
        }

        public Task deleteAccessMonitoringRuleAsync(string MAServerId, string ruleID)
        {
            return StandInTask.Run(() => deleteAccessMonitoringRule(MAServerId, ruleID));
        }

        public Task<ShareContentAccess[]> getShareListAtAccessMonitoringAsync(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo)
        {
            return StandInTask.Run(() => getShareListAtAccessMonitoring(MAServerId, searchConditions, searchTargetInfo));
        }

        public Task cancelGetShareListAtAccessMonitoringAsync(string MAServerId, string CancelId)
        {
            return StandInTask.Run(() => cancelGetShareListAtAccessMonitoring(MAServerId, CancelId));
        }

        public Task<AccessMonitoringRuleLog[]> getAccessMonitoringRuleLogListAsync(string MAServerId, string table_type, int table_number, long auditLogID)
        {
            return StandInTask.Run(() => getAccessMonitoringRuleLogList(MAServerId, table_type, table_number, auditLogID));
        }

        public Task setRestoreAtAccessMonitoringAsync(string MAServerId, EventLogTable[] targets)
        {
            return StandInTask.Run(() => setRestoreAtAccessMonitoring(MAServerId, targets));
        }

        public Task cancelRestoreAtAccessMonitoringAsync(string MAServerId, string table_type, int table_number)
        {
            return StandInTask.Run(() => cancelRestoreAtAccessMonitoring(MAServerId, table_type, table_number));
        }

        public Task deleteRestoredTableAtAccessMonitoringAsync(string MAServerId, string table_type, int table_number)
        {
            return StandInTask.Run(() => deleteRestoredTableAtAccessMonitoring(MAServerId, table_type, table_number));
        }

        public Task makeArchiveAtAccessMonitoringAsync(string MAServerId, EventLogTable[] targets)
        {
            return StandInTask.Run(() => makeArchiveAtAccessMonitoring(MAServerId, targets));
        }
    }
}
