namespace Layout.AgentClient {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WarnObstacleJobType", Namespace="wcf")]
    public enum WarnObstacleJobType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EventSurveillant = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataRegister = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TableBackup = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TableRestore = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnvironmentCheck = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DairyReport = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserBelongGroup = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonitoringDetect = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DBDamageError = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestorationInit = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestorationReIndex = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CSVOutput = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ArchiveDelete = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LogImportChecker = 14,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.WarnObstacleCtrl")]
    public interface WarnObstacleCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/getWarnObstacleList", ReplyAction="wcf/WarnObstacleCtrl/getWarnObstacleListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/WarnObstacleCtrl/getWarnObstacleListErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.WarnObstacle[] getWarnObstacleList(string MAServerId, bool is_desc_of_occurr_date);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/getWarnObstacleList", ReplyAction="wcf/WarnObstacleCtrl/getWarnObstacleListResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.WarnObstacle[]> getWarnObstacleListAsync(string MAServerId, bool is_desc_of_occurr_date);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/getWarnObstacleLogList", ReplyAction="wcf/WarnObstacleCtrl/getWarnObstacleLogListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/WarnObstacleCtrl/getWarnObstacleLogListErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.WarnObstacleLog[] getWarnObstacleLogList(string MAServerId, bool is_desc_of_solved_date);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/getWarnObstacleLogList", ReplyAction="wcf/WarnObstacleCtrl/getWarnObstacleLogListResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.WarnObstacleLog[]> getWarnObstacleLogListAsync(string MAServerId, bool is_desc_of_solved_date);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/deleteWarnObstacleLog", ReplyAction="wcf/WarnObstacleCtrl/deleteWarnObstacleLogResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/WarnObstacleCtrl/deleteWarnObstacleLogErrorInfoFault", Name="ErrorInfo")]
        void deleteWarnObstacleLog(string MAServerId, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/deleteWarnObstacleLog", ReplyAction="wcf/WarnObstacleCtrl/deleteWarnObstacleLogResponse")]
        System.Threading.Tasks.Task deleteWarnObstacleLogAsync(string MAServerId, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/deleteAllWarnObstacleLog", ReplyAction="wcf/WarnObstacleCtrl/deleteAllWarnObstacleLogResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/WarnObstacleCtrl/deleteAllWarnObstacleLogErrorInfoFault", Name="ErrorInfo")]
        void deleteAllWarnObstacleLog(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/WarnObstacleCtrl/deleteAllWarnObstacleLog", ReplyAction="wcf/WarnObstacleCtrl/deleteAllWarnObstacleLogResponse")]
        System.Threading.Tasks.Task deleteAllWarnObstacleLogAsync(string MAServerId);
    }
}
