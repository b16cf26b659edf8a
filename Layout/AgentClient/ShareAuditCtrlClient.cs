namespace Layout.AgentClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ShareAuditCtrlClient : System.ServiceModel.ClientBase<ShareAuditCtrl>, ShareAuditCtrl {
        
        public ShareAuditCtrlClient() {
        }
        
        public ShareAuditCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShareAuditCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShareAuditCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShareAuditCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ShareContentAccess[] getSareList(string MAServerId, AuditLogSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo) {
            return base.Channel.getSareList(MAServerId, searchConditions, searchTargetInfo);
        }
        
        public System.Threading.Tasks.Task<ShareContentAccess[]> getSareListAsync(string MAServerId, AuditLogSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo) {
            return base.Channel.getSareListAsync(MAServerId, searchConditions, searchTargetInfo);
        }
        
        public void cancelGetShareList(string MAServerId, string CancelId) {
            base.Channel.cancelGetShareList(MAServerId, CancelId);
        }
        
        public System.Threading.Tasks.Task cancelGetShareListAsync(string MAServerId, string CancelId) {
            return base.Channel.cancelGetShareListAsync(MAServerId, CancelId);
        }
    }
}
