namespace Layout.AgentClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ManagedAgentServerCtrlClient : System.ServiceModel.ClientBase<ManagedAgentServerCtrl>, ManagedAgentServerCtrl {
        
        public ManagedAgentServerCtrlClient() {
        }
        
        public ManagedAgentServerCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ManagedAgentServerCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ManagedAgentServerCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ManagedAgentServerCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ManagedAgentServerInfo[] getManagedAgentServerInfoList() {
            return base.Channel.getManagedAgentServerInfoList();
        }
        
        public System.Threading.Tasks.Task<ManagedAgentServerInfo[]> getManagedAgentServerInfoListAsync() {
            return base.Channel.getManagedAgentServerInfoListAsync();
        }
        
        public ManagedAgentServer[] getManagedAgentServerList() {
            return base.Channel.getManagedAgentServerList();
        }
        
        public System.Threading.Tasks.Task<ManagedAgentServer[]> getManagedAgentServerListAsync() {
            return base.Channel.getManagedAgentServerListAsync();
        }
        
        public string addManagedAgentServer(ManagedAgentServer[] server) {
            return base.Channel.addManagedAgentServer(server);
        }
        
        public System.Threading.Tasks.Task<string> addManagedAgentServerAsync(ManagedAgentServer[] server) {
            return base.Channel.addManagedAgentServerAsync(server);
        }
        
        public void updateManagedAgentServer(ManagedAgentServer[] server) {
            base.Channel.updateManagedAgentServer(server);
        }
        
        public System.Threading.Tasks.Task updateManagedAgentServerAsync(ManagedAgentServer[] server) {
            return base.Channel.updateManagedAgentServerAsync(server);
        }
        
        public void deleteManagedAgentServer(string[] MAServerId) {
            base.Channel.deleteManagedAgentServer(MAServerId);
        }
        
        public System.Threading.Tasks.Task deleteManagedAgentServerAsync(string[] MAServerId) {
            return base.Channel.deleteManagedAgentServerAsync(MAServerId);
        }
        
        public bool checkManagedAgentServer(ManagedAgentServer server) {
            return base.Channel.checkManagedAgentServer(server);
        }
        
        public System.Threading.Tasks.Task<bool> checkManagedAgentServerAsync(ManagedAgentServer server) {
            return base.Channel.checkManagedAgentServerAsync(server);
        }
        
        public void stopConnection(string MAServerId) {
            base.Channel.stopConnection(MAServerId);
        }
        
        public System.Threading.Tasks.Task stopConnectionAsync(string MAServerId) {
            return base.Channel.stopConnectionAsync(MAServerId);
        }
        
        public void tryConnection(string MAServerId) {
            base.Channel.tryConnection(MAServerId);
        }
        
        public System.Threading.Tasks.Task tryConnectionAsync(string MAServerId) {
            return base.Channel.tryConnectionAsync(MAServerId);
        }
        
        public ManagedAgentServerInfo getManagedAgentServerInfo(string MAServerId) {
            return base.Channel.getManagedAgentServerInfo(MAServerId);
        }
        
        public System.Threading.Tasks.Task<ManagedAgentServerInfo> getManagedAgentServerInfoAsync(string MAServerId) {
            return base.Channel.getManagedAgentServerInfoAsync(MAServerId);
        }
        
        public void setManagedAgentProxy(ProxySetting proxy) {
            base.Channel.setManagedAgentProxy(proxy);
        }
        
        public System.Threading.Tasks.Task setManagedAgentProxyAsync(ProxySetting proxy) {
            return base.Channel.setManagedAgentProxyAsync(proxy);
        }
        
        public ProxySetting getManagedAgentProxy() {
            return base.Channel.getManagedAgentProxy();
        }
        
        public System.Threading.Tasks.Task<ProxySetting> getManagedAgentProxyAsync() {
            return base.Channel.getManagedAgentProxyAsync();
        }
        
        public ManagedAgentServerInfo ReloadManagedAgentServerInfo(string serverId) {
            return base.Channel.ReloadManagedAgentServerInfo(serverId);
        }
        
        public System.Threading.Tasks.Task<ManagedAgentServerInfo> ReloadManagedAgentServerInfoAsync(string serverId) {
            return base.Channel.ReloadManagedAgentServerInfoAsync(serverId);
        }
    }
}
