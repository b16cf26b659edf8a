namespace Layout.AgentClient {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SystemSettingCtrlClient : System.ServiceModel.ClientBase<SystemSettingCtrl>, SystemSettingCtrl {
        
        public SystemSettingCtrlClient() {
        }
        
        public SystemSettingCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SystemSettingCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SystemSettingCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SystemSettingCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public EventLogTable[] getTableList(string MAServerId, string table_type) {
            return base.Channel.getTableList(MAServerId, table_type);
        }
        
        public System.Threading.Tasks.Task<EventLogTable[]> getTableListAsync(string MAServerId, string table_type) {
            return base.Channel.getTableListAsync(MAServerId, table_type);
        }
        
        public ServiceSetting getAgentSetting(string MAServerId) {
            return base.Channel.getAgentSetting(MAServerId);
        }
        
        public System.Threading.Tasks.Task<ServiceSetting> getAgentSettingAsync(string MAServerId) {
            return base.Channel.getAgentSettingAsync(MAServerId);
        }
        
        public void setAgentSetting(string MAServerId, ServiceSetting setting) {
            base.Channel.setAgentSetting(MAServerId, setting);
        }
        
        public System.Threading.Tasks.Task setAgentSettingAsync(string MAServerId, ServiceSetting setting) {
            return base.Channel.setAgentSettingAsync(MAServerId, setting);
        }
        
        public DBDataSavedDestinationInfo getDBDataSavedDistinationInfo(string MAServerId) {
            return base.Channel.getDBDataSavedDistinationInfo(MAServerId);
        }
        
        public System.Threading.Tasks.Task<DBDataSavedDestinationInfo> getDBDataSavedDistinationInfoAsync(string MAServerId) {
            return base.Channel.getDBDataSavedDistinationInfoAsync(MAServerId);
        }
        
        public ArchiveSavedDestinationInfo getArchiveSavedDestinationInfo(string MAServerId) {
            return base.Channel.getArchiveSavedDestinationInfo(MAServerId);
        }
        
        public System.Threading.Tasks.Task<ArchiveSavedDestinationInfo> getArchiveSavedDestinationInfoAsync(string MAServerId) {
            return base.Channel.getArchiveSavedDestinationInfoAsync(MAServerId);
        }
        
        public void sendMailTest(string MAServerId, MailSetting mail) {
            base.Channel.sendMailTest(MAServerId, mail);
        }
        
        public System.Threading.Tasks.Task sendMailTestAsync(string MAServerId, MailSetting mail) {
            return base.Channel.sendMailTestAsync(MAServerId, mail);
        }
        
        public void setRestore(string MAServerId, EventLogTable[] targets) {
            base.Channel.setRestore(MAServerId, targets);
        }
        
        public System.Threading.Tasks.Task setRestoreAsync(string MAServerId, EventLogTable[] targets) {
            return base.Channel.setRestoreAsync(MAServerId, targets);
        }
        
        public void cancelRestore(string MAServerId, string table_type, int table_number) {
            base.Channel.cancelRestore(MAServerId, table_type, table_number);
        }
        
        public System.Threading.Tasks.Task cancelRestoreAsync(string MAServerId, string table_type, int table_number) {
            return base.Channel.cancelRestoreAsync(MAServerId, table_type, table_number);
        }
        
        public void deleteRestoredTable(string MAServerId, string table_type, int table_number) {
            base.Channel.deleteRestoredTable(MAServerId, table_type, table_number);
        }
        
        public System.Threading.Tasks.Task deleteRestoredTableAsync(string MAServerId, string table_type, int table_number) {
            return base.Channel.deleteRestoredTableAsync(MAServerId, table_type, table_number);
        }
        
        public void makeArchive(string MAServerId, EventLogTable[] targets) {
            base.Channel.makeArchive(MAServerId, targets);
        }
        
        public System.Threading.Tasks.Task makeArchiveAsync(string MAServerId, EventLogTable[] targets) {
            return base.Channel.makeArchiveAsync(MAServerId, targets);
        }
        
        public DataCountLog getDataCountLog(string MAServerId, System.DateTime date) {
            return base.Channel.getDataCountLog(MAServerId, date);
        }
        
        public System.Threading.Tasks.Task<DataCountLog> getDataCountLogAsync(string MAServerId, System.DateTime date) {
            return base.Channel.getDataCountLogAsync(MAServerId, date);
        }
        
        public string getDomainName(string MAServerId) {
            return base.Channel.getDomainName(MAServerId);
        }
        
        public System.Threading.Tasks.Task<string> getDomainNameAsync(string MAServerId) {
            return base.Channel.getDomainNameAsync(MAServerId);
        }
        
        public bool isBelongToDomain(string MAServerId) {
            return base.Channel.isBelongToDomain(MAServerId);
        }
        
        public System.Threading.Tasks.Task<bool> isBelongToDomainAsync(string MAServerId) {
            return base.Channel.isBelongToDomainAsync(MAServerId);
        }
        
        public void conectDomainTest(string MAServerId, DomainSetting domainSetting) {
            base.Channel.conectDomainTest(MAServerId, domainSetting);
        }
        
        public System.Threading.Tasks.Task conectDomainTestAsync(string MAServerId, DomainSetting domainSetting) {
            return base.Channel.conectDomainTestAsync(MAServerId, domainSetting);
        }
        
        public void RestartEventSurveillantMonitor(string MAServerId) {
            base.Channel.RestartEventSurveillantMonitor(MAServerId);
        }
        
        public System.Threading.Tasks.Task RestartEventSurveillantMonitorAsync(string MAServerId) {
            return base.Channel.RestartEventSurveillantMonitorAsync(MAServerId);
        }
        
        public bool ExistsTmpDirFiles(string MAServerId, string path) {
            return base.Channel.ExistsTmpDirFiles(MAServerId, path);
        }
        
        public System.Threading.Tasks.Task<bool> ExistsTmpDirFilesAsync(string MAServerId, string path) {
            return base.Channel.ExistsTmpDirFilesAsync(MAServerId, path);
        }
        
        public void checkCSVOutputSavedDestination(string MAServerId) {
            base.Channel.checkCSVOutputSavedDestination(MAServerId);
        }
        
        public System.Threading.Tasks.Task checkCSVOutputSavedDestinationAsync(string MAServerId) {
            return base.Channel.checkCSVOutputSavedDestinationAsync(MAServerId);
        }
        
        public void controlCSVOutput(string MAServerId, int command) {
            base.Channel.controlCSVOutput(MAServerId, command);
        }
        
        public System.Threading.Tasks.Task controlCSVOutputAsync(string MAServerId, int command) {
            return base.Channel.controlCSVOutputAsync(MAServerId, command);
        }

        public bool GetTmpDirCompressed(string MAServerId) {
            return base.Channel.GetTmpDirCompressed(MAServerId);
        }
        
        public System.Threading.Tasks.Task<bool> GetTmpDirCompressedAsync(string MAServerId) {
            return base.Channel.GetTmpDirCompressedAsync(MAServerId);
        }
        
        public void CompressTmpDir(string MAServerId, bool compressed) {
            base.Channel.CompressTmpDir(MAServerId, compressed);
        }

        public System.Threading.Tasks.Task CompressTmpDirAsync(string MAServerId, bool compressed) {
            return base.Channel.CompressTmpDirAsync(MAServerId, compressed);
        }
    }
}
