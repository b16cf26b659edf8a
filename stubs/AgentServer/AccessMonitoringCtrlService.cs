// Stand-in for the agent server (エージェントサーバーのスタンドイン): access-monitoring rules and detections
// (AccessMonitoringCtrl, base + sessionId + "/AccessMonitoring").
// Every operation answers the "not implemented in the stand-in" fault (AM00/99) for now;
// later steps fill them from the store.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class AccessMonitoringCtrlService : AccessMonitoringCtrl
    {
        private const string METHOD_CODE_NOT_IMPLEMENTED = "AM00";

        private readonly StandInStore store;

        public AccessMonitoringCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public AccessMonitoringRule[] getAccessMonitoringRuleList(string MAServerId, bool getDetectCount)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "getAccessMonitoringRuleList");
        }

        public Task<AccessMonitoringRule[]> getAccessMonitoringRuleListAsync(string MAServerId, bool getDetectCount)
        {
            return StandInTask.Run(() => getAccessMonitoringRuleList(MAServerId, getDetectCount));
        }

        public AccessMonitoringRuleEditOnly getAccessMonitoringRuleEditOnly(string MAServerId, string ruleID)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "getAccessMonitoringRuleEditOnly");
        }

        public Task<AccessMonitoringRuleEditOnly> getAccessMonitoringRuleEditOnlyAsync(string MAServerId, string ruleID)
        {
            return StandInTask.Run(() => getAccessMonitoringRuleEditOnly(MAServerId, ruleID));
        }

        public void makeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "makeAccessMonitoringRule");
        }

        public Task makeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            return StandInTask.Run(() => makeAccessMonitoringRule(MAServerId, rule));
        }

        public void changeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "changeAccessMonitoringRule");
        }

        public Task changeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule)
        {
            return StandInTask.Run(() => changeAccessMonitoringRule(MAServerId, rule));
        }

        public void deleteAccessMonitoringRule(string MAServerId, string ruleID)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "deleteAccessMonitoringRule");
        }

        public Task deleteAccessMonitoringRuleAsync(string MAServerId, string ruleID)
        {
            return StandInTask.Run(() => deleteAccessMonitoringRule(MAServerId, ruleID));
        }

        public ShareContentAccess[] getShareListAtAccessMonitoring(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "getShareListAtAccessMonitoring");
        }

        public Task<ShareContentAccess[]> getShareListAtAccessMonitoringAsync(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo)
        {
            return StandInTask.Run(() => getShareListAtAccessMonitoring(MAServerId, searchConditions, searchTargetInfo));
        }

        public void cancelGetShareListAtAccessMonitoring(string MAServerId, string CancelId)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "cancelGetShareListAtAccessMonitoring");
        }

        public Task cancelGetShareListAtAccessMonitoringAsync(string MAServerId, string CancelId)
        {
            return StandInTask.Run(() => cancelGetShareListAtAccessMonitoring(MAServerId, CancelId));
        }

        public AccessMonitoringRuleLog[] getAccessMonitoringRuleLogList(string MAServerId, string table_type, int table_number, long auditLogID)
        {
            throw StandInFault.NotImplemented(METHOD_CODE_NOT_IMPLEMENTED, "getAccessMonitoringRuleLogList");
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
