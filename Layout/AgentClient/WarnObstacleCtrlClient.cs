namespace Layout.AgentClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WarnObstacleCtrlClient : System.ServiceModel.ClientBase<WarnObstacleCtrl>, WarnObstacleCtrl {
        
        public WarnObstacleCtrlClient() {
        }
        
        public WarnObstacleCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WarnObstacleCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WarnObstacleCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WarnObstacleCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public WarnObstacle[] getWarnObstacleList(string MAServerId, bool is_desc_of_occurr_date) {
            return base.Channel.getWarnObstacleList(MAServerId, is_desc_of_occurr_date);
        }
        
        public System.Threading.Tasks.Task<WarnObstacle[]> getWarnObstacleListAsync(string MAServerId, bool is_desc_of_occurr_date) {
            return base.Channel.getWarnObstacleListAsync(MAServerId, is_desc_of_occurr_date);
        }
        
        public WarnObstacleLog[] getWarnObstacleLogList(string MAServerId, bool is_desc_of_solved_date) {
            return base.Channel.getWarnObstacleLogList(MAServerId, is_desc_of_solved_date);
        }
        
        public System.Threading.Tasks.Task<WarnObstacleLog[]> getWarnObstacleLogListAsync(string MAServerId, bool is_desc_of_solved_date) {
            return base.Channel.getWarnObstacleLogListAsync(MAServerId, is_desc_of_solved_date);
        }
        
        public void deleteWarnObstacleLog(string MAServerId, long id) {
            base.Channel.deleteWarnObstacleLog(MAServerId, id);
        }
        
        public System.Threading.Tasks.Task deleteWarnObstacleLogAsync(string MAServerId, long id) {
            return base.Channel.deleteWarnObstacleLogAsync(MAServerId, id);
        }
        
        public void deleteAllWarnObstacleLog(string MAServerId) {
            base.Channel.deleteAllWarnObstacleLog(MAServerId);
        }
        
        public System.Threading.Tasks.Task deleteAllWarnObstacleLogAsync(string MAServerId) {
            return base.Channel.deleteAllWarnObstacleLogAsync(MAServerId);
        }
    }
}
