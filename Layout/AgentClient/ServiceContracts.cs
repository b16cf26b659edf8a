namespace Layout.AgentClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PerformanceDelayMode", Namespace="wcf")]
    public enum PerformanceDelayMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low = 1,
    }
    
    public enum ManagedAgentServerSearchStatus : int {
        
        Searching = 0,
        
        SearchCompleted = 1,
        
        WarningExist = 2,
        
        RuntimeError = 3,
        
        Disconnection = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ManagedAgentServerStatus", Namespace="wcf")]
    public enum ManagedAgentServerStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuringConection = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disconnection = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Connected = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotFound = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotRunning = 201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountNameOrPasswordInputMiss = 202,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSupportAgentVersion = 203,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStartTimeOver = 204,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionFailed = 205,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionClosed = 206,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 207,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.ManagedAgentServerCtrl")]
    public interface ManagedAgentServerCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoList", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoListErrorInfoFault", Name="ErrorInfo")]
        ManagedAgentServerInfo[] getManagedAgentServerInfoList();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoList", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoListResponse")]
        System.Threading.Tasks.Task<ManagedAgentServerInfo[]> getManagedAgentServerInfoListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerList", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentServerListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerListErrorInfoFault", Name="ErrorInfo")]
        ManagedAgentServer[] getManagedAgentServerList();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerList", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentServerListResponse")]
        System.Threading.Tasks.Task<ManagedAgentServer[]> getManagedAgentServerListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/addManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/addManagedAgentServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/addManagedAgentServerErrorInfoFault", Name="ErrorInfo")]
        string addManagedAgentServer(ManagedAgentServer[] server);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/addManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/addManagedAgentServerResponse")]
        System.Threading.Tasks.Task<string> addManagedAgentServerAsync(ManagedAgentServer[] server);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/updateManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/updateManagedAgentServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/updateManagedAgentServerErrorInfoFault", Name="ErrorInfo")]
        void updateManagedAgentServer(ManagedAgentServer[] server);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/updateManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/updateManagedAgentServerResponse")]
        System.Threading.Tasks.Task updateManagedAgentServerAsync(ManagedAgentServer[] server);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/deleteManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/deleteManagedAgentServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/deleteManagedAgentServerErrorInfoFault", Name="ErrorInfo")]
        void deleteManagedAgentServer(string[] MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/deleteManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/deleteManagedAgentServerResponse")]
        System.Threading.Tasks.Task deleteManagedAgentServerAsync(string[] MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/checkManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/checkManagedAgentServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/checkManagedAgentServerErrorInfoFault", Name="ErrorInfo")]
        bool checkManagedAgentServer(ManagedAgentServer server);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/checkManagedAgentServer", ReplyAction="wcf/ManagedAgentServerCtrl/checkManagedAgentServerResponse")]
        System.Threading.Tasks.Task<bool> checkManagedAgentServerAsync(ManagedAgentServer server);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/stopConnection", ReplyAction="wcf/ManagedAgentServerCtrl/stopConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/stopConnectionErrorInfoFault", Name="ErrorInfo")]
        void stopConnection(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/stopConnection", ReplyAction="wcf/ManagedAgentServerCtrl/stopConnectionResponse")]
        System.Threading.Tasks.Task stopConnectionAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/tryConnection", ReplyAction="wcf/ManagedAgentServerCtrl/tryConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/tryConnectionErrorInfoFault", Name="ErrorInfo")]
        void tryConnection(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/tryConnection", ReplyAction="wcf/ManagedAgentServerCtrl/tryConnectionResponse")]
        System.Threading.Tasks.Task tryConnectionAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfo", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoErrorInfoFault", Name="ErrorInfo")]
        ManagedAgentServerInfo getManagedAgentServerInfo(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfo", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentServerInfoResponse")]
        System.Threading.Tasks.Task<ManagedAgentServerInfo> getManagedAgentServerInfoAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/setManagedAgentProxy", ReplyAction="wcf/ManagedAgentServerCtrl/setManagedAgentProxyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/setManagedAgentProxyErrorInfoFault", Name="ErrorInfo")]
        void setManagedAgentProxy(ProxySetting proxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/setManagedAgentProxy", ReplyAction="wcf/ManagedAgentServerCtrl/setManagedAgentProxyResponse")]
        System.Threading.Tasks.Task setManagedAgentProxyAsync(ProxySetting proxy);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentProxy", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentProxyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/getManagedAgentProxyErrorInfoFault", Name="ErrorInfo")]
        ProxySetting getManagedAgentProxy();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/getManagedAgentProxy", ReplyAction="wcf/ManagedAgentServerCtrl/getManagedAgentProxyResponse")]
        System.Threading.Tasks.Task<ProxySetting> getManagedAgentProxyAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/ReloadManagedAgentServerInfo", ReplyAction="wcf/ManagedAgentServerCtrl/ReloadManagedAgentServerInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ManagedAgentServerCtrl/ReloadManagedAgentServerInfoErrorInfoFault", Name="ErrorInfo")]
        ManagedAgentServerInfo ReloadManagedAgentServerInfo(string serverId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ManagedAgentServerCtrl/ReloadManagedAgentServerInfo", ReplyAction="wcf/ManagedAgentServerCtrl/ReloadManagedAgentServerInfoResponse")]
        System.Threading.Tasks.Task<ManagedAgentServerInfo> ReloadManagedAgentServerInfoAsync(string serverId);
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.RestorationCtrl")]
    public interface RestorationCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/RestorationCtrl/forceRestoration", ReplyAction="wcf/RestorationCtrl/forceRestorationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/RestorationCtrl/forceRestorationErrorInfoFault", Name="ErrorInfo")]
        void forceRestoration(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/RestorationCtrl/forceRestoration", ReplyAction="wcf/RestorationCtrl/forceRestorationResponse")]
        System.Threading.Tasks.Task forceRestorationAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/RestorationCtrl/startCreateIndex", ReplyAction="wcf/RestorationCtrl/startCreateIndexResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/RestorationCtrl/startCreateIndexErrorInfoFault", Name="ErrorInfo")]
        void startCreateIndex(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/RestorationCtrl/startCreateIndex", ReplyAction="wcf/RestorationCtrl/startCreateIndexResponse")]
        System.Threading.Tasks.Task startCreateIndexAsync(string MAServerId, EventLogTable[] targets);
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.ShareAuditCtrl")]
    public interface ShareAuditCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ShareAuditCtrl/getSareList", ReplyAction="wcf/ShareAuditCtrl/getSareListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ShareAuditCtrl/getSareListErrorInfoFault", Name="ErrorInfo")]
        ShareContentAccess[] getSareList(string MAServerId, AuditLogSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ShareAuditCtrl/getSareList", ReplyAction="wcf/ShareAuditCtrl/getSareListResponse")]
        System.Threading.Tasks.Task<ShareContentAccess[]> getSareListAsync(string MAServerId, AuditLogSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ShareAuditCtrl/cancelGetShareList", ReplyAction="wcf/ShareAuditCtrl/cancelGetShareListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/ShareAuditCtrl/cancelGetShareListErrorInfoFault", Name="ErrorInfo")]
        void cancelGetShareList(string MAServerId, string CancelId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/ShareAuditCtrl/cancelGetShareList", ReplyAction="wcf/ShareAuditCtrl/cancelGetShareListResponse")]
        System.Threading.Tasks.Task cancelGetShareListAsync(string MAServerId, string CancelId);
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.SystemSettingCtrl")]
    public interface SystemSettingCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getTableList", ReplyAction="wcf/SystemSettingCtrl/getTableListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/getTableListErrorInfoFault", Name="ErrorInfo")]
        EventLogTable[] getTableList(string MAServerId, string table_type);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getTableList", ReplyAction="wcf/SystemSettingCtrl/getTableListResponse")]
        System.Threading.Tasks.Task<EventLogTable[]> getTableListAsync(string MAServerId, string table_type);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getAgentSetting", ReplyAction="wcf/SystemSettingCtrl/getAgentSettingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/getAgentSettingErrorInfoFault", Name="ErrorInfo")]
        ServiceSetting getAgentSetting(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getAgentSetting", ReplyAction="wcf/SystemSettingCtrl/getAgentSettingResponse")]
        System.Threading.Tasks.Task<ServiceSetting> getAgentSettingAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/setAgentSetting", ReplyAction="wcf/SystemSettingCtrl/setAgentSettingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/setAgentSettingErrorInfoFault", Name="ErrorInfo")]
        void setAgentSetting(string MAServerId, ServiceSetting setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/setAgentSetting", ReplyAction="wcf/SystemSettingCtrl/setAgentSettingResponse")]
        System.Threading.Tasks.Task setAgentSettingAsync(string MAServerId, ServiceSetting setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getDBDataSavedDistinationInfo", ReplyAction="wcf/SystemSettingCtrl/getDBDataSavedDistinationInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/getDBDataSavedDistinationInfoErrorInfoFault", Name="ErrorInfo")]
        DBDataSavedDestinationInfo getDBDataSavedDistinationInfo(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getDBDataSavedDistinationInfo", ReplyAction="wcf/SystemSettingCtrl/getDBDataSavedDistinationInfoResponse")]
        System.Threading.Tasks.Task<DBDataSavedDestinationInfo> getDBDataSavedDistinationInfoAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getArchiveSavedDestinationInfo", ReplyAction="wcf/SystemSettingCtrl/getArchiveSavedDestinationInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/getArchiveSavedDestinationInfoErrorInfoFault", Name="ErrorInfo")]
        ArchiveSavedDestinationInfo getArchiveSavedDestinationInfo(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getArchiveSavedDestinationInfo", ReplyAction="wcf/SystemSettingCtrl/getArchiveSavedDestinationInfoResponse")]
        System.Threading.Tasks.Task<ArchiveSavedDestinationInfo> getArchiveSavedDestinationInfoAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/sendMailTest", ReplyAction="wcf/SystemSettingCtrl/sendMailTestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/sendMailTestErrorInfoFault", Name="ErrorInfo")]
        void sendMailTest(string MAServerId, MailSetting mail);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/sendMailTest", ReplyAction="wcf/SystemSettingCtrl/sendMailTestResponse")]
        System.Threading.Tasks.Task sendMailTestAsync(string MAServerId, MailSetting mail);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/setRestore", ReplyAction="wcf/SystemSettingCtrl/setRestoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/setRestoreErrorInfoFault", Name="ErrorInfo")]
        void setRestore(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/setRestore", ReplyAction="wcf/SystemSettingCtrl/setRestoreResponse")]
        System.Threading.Tasks.Task setRestoreAsync(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/cancelRestore", ReplyAction="wcf/SystemSettingCtrl/cancelRestoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/cancelRestoreErrorInfoFault", Name="ErrorInfo")]
        void cancelRestore(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/cancelRestore", ReplyAction="wcf/SystemSettingCtrl/cancelRestoreResponse")]
        System.Threading.Tasks.Task cancelRestoreAsync(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/deleteRestoredTable", ReplyAction="wcf/SystemSettingCtrl/deleteRestoredTableResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/deleteRestoredTableErrorInfoFault", Name="ErrorInfo")]
        void deleteRestoredTable(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/deleteRestoredTable", ReplyAction="wcf/SystemSettingCtrl/deleteRestoredTableResponse")]
        System.Threading.Tasks.Task deleteRestoredTableAsync(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/makeArchive", ReplyAction="wcf/SystemSettingCtrl/makeArchiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/makeArchiveErrorInfoFault", Name="ErrorInfo")]
        void makeArchive(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/makeArchive", ReplyAction="wcf/SystemSettingCtrl/makeArchiveResponse")]
        System.Threading.Tasks.Task makeArchiveAsync(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getDataCountLog", ReplyAction="wcf/SystemSettingCtrl/getDataCountLogResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/getDataCountLogErrorInfoFault", Name="ErrorInfo")]
        DataCountLog getDataCountLog(string MAServerId, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getDataCountLog", ReplyAction="wcf/SystemSettingCtrl/getDataCountLogResponse")]
        System.Threading.Tasks.Task<DataCountLog> getDataCountLogAsync(string MAServerId, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getDomainName", ReplyAction="wcf/SystemSettingCtrl/getDomainNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/getDomainNameErrorInfoFault", Name="ErrorInfo")]
        string getDomainName(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/getDomainName", ReplyAction="wcf/SystemSettingCtrl/getDomainNameResponse")]
        System.Threading.Tasks.Task<string> getDomainNameAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/isBelongToDomain", ReplyAction="wcf/SystemSettingCtrl/isBelongToDomainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/isBelongToDomainErrorInfoFault", Name="ErrorInfo")]
        bool isBelongToDomain(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/isBelongToDomain", ReplyAction="wcf/SystemSettingCtrl/isBelongToDomainResponse")]
        System.Threading.Tasks.Task<bool> isBelongToDomainAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/conectDomainTest", ReplyAction="wcf/SystemSettingCtrl/conectDomainTestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/conectDomainTestErrorInfoFault", Name="ErrorInfo")]
        void conectDomainTest(string MAServerId, DomainSetting domainSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/conectDomainTest", ReplyAction="wcf/SystemSettingCtrl/conectDomainTestResponse")]
        System.Threading.Tasks.Task conectDomainTestAsync(string MAServerId, DomainSetting domainSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/RestartEventSurveillantMonitor", ReplyAction="wcf/SystemSettingCtrl/RestartEventSurveillantMonitorResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/RestartEventSurveillantMonitorErrorInfoFault", Name="ErrorInfo")]
        void RestartEventSurveillantMonitor(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/RestartEventSurveillantMonitor", ReplyAction="wcf/SystemSettingCtrl/RestartEventSurveillantMonitorResponse")]
        System.Threading.Tasks.Task RestartEventSurveillantMonitorAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/ExistsTmpDirFiles", ReplyAction="wcf/SystemSettingCtrl/ExistsTmpDirFilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/ExistsTmpDirFilesErrorInfoFault", Name="ErrorInfo")]
        bool ExistsTmpDirFiles(string MAServerId, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/ExistsTmpDirFiles", ReplyAction="wcf/SystemSettingCtrl/ExistsTmpDirFilesResponse")]
        System.Threading.Tasks.Task<bool> ExistsTmpDirFilesAsync(string MAServerId, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/checkCSVOutputSavedDestination", ReplyAction="wcf/SystemSettingCtrl/checkCSVOutputSavedDestinationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/checkCSVOutputSavedDestinationErrorInfoFault", Name="ErrorInfo")]
        void checkCSVOutputSavedDestination(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/checkCSVOutputSavedDestination", ReplyAction="wcf/SystemSettingCtrl/checkCSVOutputSavedDestinationResponse")]
        System.Threading.Tasks.Task checkCSVOutputSavedDestinationAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/controlCSVOutput", ReplyAction="wcf/SystemSettingCtrl/controlCSVOutputResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/controlCSVOutputErrorInfoFault", Name="ErrorInfo")]
        void controlCSVOutput(string MAServerId, int command);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/controlCSVOutput", ReplyAction="wcf/SystemSettingCtrl/controlCSVOutputResponse")]
        System.Threading.Tasks.Task controlCSVOutputAsync(string MAServerId, int command);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/GetTmpDirCompressed", ReplyAction="wcf/SystemSettingCtrl/GetTmpDirCompressedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/GetTmpDirCompressedErrorInfoFault", Name="ErrorInfo")]
        bool GetTmpDirCompressed(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/GetTmpDirCompressed", ReplyAction="wcf/SystemSettingCtrl/GetTmpDirCompressedResponse")]
        System.Threading.Tasks.Task<bool> GetTmpDirCompressedAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/CompressTmpDir", ReplyAction="wcf/SystemSettingCtrl/CompressTmpDirResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/SystemSettingCtrl/CompressTmpDirErrorInfoFault", Name="ErrorInfo")]
        void CompressTmpDir(string MAServerId, bool compressed);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/SystemSettingCtrl/CompressTmpDir", ReplyAction="wcf/SystemSettingCtrl/CompressTmpDirResponse")]
        System.Threading.Tasks.Task CompressTmpDirAsync(string MAServerId, bool compressed);
    }
}
