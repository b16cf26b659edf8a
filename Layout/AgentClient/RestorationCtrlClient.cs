namespace Layout.AgentClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RestorationCtrlClient : System.ServiceModel.ClientBase<RestorationCtrl>, RestorationCtrl {
        
        public RestorationCtrlClient() {
        }
        
        public RestorationCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public RestorationCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RestorationCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public RestorationCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void forceRestoration(string MAServerId) {
            base.Channel.forceRestoration(MAServerId);
        }
        
        public System.Threading.Tasks.Task forceRestorationAsync(string MAServerId) {
            return base.Channel.forceRestorationAsync(MAServerId);
        }
        
        public void startCreateIndex(string MAServerId, EventLogTable[] targets) {
            base.Channel.startCreateIndex(MAServerId, targets);
        }
        
        public System.Threading.Tasks.Task startCreateIndexAsync(string MAServerId, EventLogTable[] targets) {
            return base.Channel.startCreateIndexAsync(MAServerId, targets);
        }
    }
}
