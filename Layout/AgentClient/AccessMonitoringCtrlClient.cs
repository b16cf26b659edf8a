namespace Layout.AgentClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AccessMonitoringCtrlClient : System.ServiceModel.ClientBase<AccessMonitoringCtrl>, AccessMonitoringCtrl {
        
        public AccessMonitoringCtrlClient() {
        }
        
        public AccessMonitoringCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AccessMonitoringCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccessMonitoringCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccessMonitoringCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public AccessMonitoringRule[] getAccessMonitoringRuleList(string MAServerId, bool getDetectCount) {
            return base.Channel.getAccessMonitoringRuleList(MAServerId, getDetectCount);
        }
        
        public System.Threading.Tasks.Task<AccessMonitoringRule[]> getAccessMonitoringRuleListAsync(string MAServerId, bool getDetectCount) {
            return base.Channel.getAccessMonitoringRuleListAsync(MAServerId, getDetectCount);
        }
        
        public AccessMonitoringRuleEditOnly getAccessMonitoringRuleEditOnly(string MAServerId, string ruleID) {
            return base.Channel.getAccessMonitoringRuleEditOnly(MAServerId, ruleID);
        }
        
        public System.Threading.Tasks.Task<AccessMonitoringRuleEditOnly> getAccessMonitoringRuleEditOnlyAsync(string MAServerId, string ruleID) {
            return base.Channel.getAccessMonitoringRuleEditOnlyAsync(MAServerId, ruleID);
        }
        
        public void makeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule) {
            base.Channel.makeAccessMonitoringRule(MAServerId, rule);
        }
        
        public System.Threading.Tasks.Task makeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule) {
            return base.Channel.makeAccessMonitoringRuleAsync(MAServerId, rule);
        }
        
        public void changeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule) {
            base.Channel.changeAccessMonitoringRule(MAServerId, rule);
        }
        
        public System.Threading.Tasks.Task changeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule) {
            return base.Channel.changeAccessMonitoringRuleAsync(MAServerId, rule);
        }
        
        public void deleteAccessMonitoringRule(string MAServerId, string ruleID) {
            base.Channel.deleteAccessMonitoringRule(MAServerId, ruleID);
        }
        
        public System.Threading.Tasks.Task deleteAccessMonitoringRuleAsync(string MAServerId, string ruleID) {
            return base.Channel.deleteAccessMonitoringRuleAsync(MAServerId, ruleID);
        }
        
        public ShareContentAccess[] getShareListAtAccessMonitoring(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo) {
            return base.Channel.getShareListAtAccessMonitoring(MAServerId, searchConditions, searchTargetInfo);
        }
        
        public System.Threading.Tasks.Task<ShareContentAccess[]> getShareListAtAccessMonitoringAsync(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo) {
            return base.Channel.getShareListAtAccessMonitoringAsync(MAServerId, searchConditions, searchTargetInfo);
        }
        
        public void cancelGetShareListAtAccessMonitoring(string MAServerId, string CancelId) {
            base.Channel.cancelGetShareListAtAccessMonitoring(MAServerId, CancelId);
        }
        
        public System.Threading.Tasks.Task cancelGetShareListAtAccessMonitoringAsync(string MAServerId, string CancelId) {
            return base.Channel.cancelGetShareListAtAccessMonitoringAsync(MAServerId, CancelId);
        }
        
        public AccessMonitoringRuleLog[] getAccessMonitoringRuleLogList(string MAServerId, string table_type, int table_number, long auditLogID) {
            return base.Channel.getAccessMonitoringRuleLogList(MAServerId, table_type, table_number, auditLogID);
        }
        
        public System.Threading.Tasks.Task<AccessMonitoringRuleLog[]> getAccessMonitoringRuleLogListAsync(string MAServerId, string table_type, int table_number, long auditLogID) {
            return base.Channel.getAccessMonitoringRuleLogListAsync(MAServerId, table_type, table_number, auditLogID);
        }
        
        public void setRestoreAtAccessMonitoring(string MAServerId, EventLogTable[] targets) {
            base.Channel.setRestoreAtAccessMonitoring(MAServerId, targets);
        }
        
        public System.Threading.Tasks.Task setRestoreAtAccessMonitoringAsync(string MAServerId, EventLogTable[] targets) {
            return base.Channel.setRestoreAtAccessMonitoringAsync(MAServerId, targets);
        }
        
        public void cancelRestoreAtAccessMonitoring(string MAServerId, string table_type, int table_number) {
            base.Channel.cancelRestoreAtAccessMonitoring(MAServerId, table_type, table_number);
        }
        
        public System.Threading.Tasks.Task cancelRestoreAtAccessMonitoringAsync(string MAServerId, string table_type, int table_number) {
            return base.Channel.cancelRestoreAtAccessMonitoringAsync(MAServerId, table_type, table_number);
        }
        
        public void deleteRestoredTableAtAccessMonitoring(string MAServerId, string table_type, int table_number) {
            base.Channel.deleteRestoredTableAtAccessMonitoring(MAServerId, table_type, table_number);
        }
        
        public System.Threading.Tasks.Task deleteRestoredTableAtAccessMonitoringAsync(string MAServerId, string table_type, int table_number) {
            return base.Channel.deleteRestoredTableAtAccessMonitoringAsync(MAServerId, table_type, table_number);
        }
        
        public void makeArchiveAtAccessMonitoring(string MAServerId, EventLogTable[] targets) {
            base.Channel.makeArchiveAtAccessMonitoring(MAServerId, targets);
        }
        
        public System.Threading.Tasks.Task makeArchiveAtAccessMonitoringAsync(string MAServerId, EventLogTable[] targets) {
            return base.Channel.makeArchiveAtAccessMonitoringAsync(MAServerId, targets);
        }
    }
}
