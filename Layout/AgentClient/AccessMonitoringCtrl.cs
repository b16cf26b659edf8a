namespace Layout.AgentClient {
    using System.Runtime.Serialization;
    using System;

    /// <summary>
    /// 遮断ステータス
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttackDetectionBlockStatus", Namespace="wcf")]
    public enum AttackDetectionBlockStatus : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wait = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotBlock = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Block = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BlockFailure = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 9,
    }
    
    /// <summary>
    /// アーカイブの保存期間
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArchiveRetentionPeriodUnit", Namespace="http://schemas.datacontract.org/2004/07/Bravolia.Audit")]
    public enum ArchiveRetentionPeriodUnit : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Years = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Months = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weeks = 2,
    }
    
    /// <summary>
    /// アーカイブの削除条件
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArchiveDeleteCondition", Namespace="http://schemas.datacontract.org/2004/07/Bravolia.Audit")]
    public enum ArchiveDeleteCondition : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeriodDesignation = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotDelete = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.AccessMonitoringCtrl")]
    public interface AccessMonitoringCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleList", ReplyAction="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleListErrorInfoFault", Name="ErrorInfo")]
        AccessMonitoringRule[] getAccessMonitoringRuleList(string MAServerId, bool getDetectCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleList", ReplyAction="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleListResponse")]
        System.Threading.Tasks.Task<AccessMonitoringRule[]> getAccessMonitoringRuleListAsync(string MAServerId, bool getDetectCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleEditOnly", ReplyAction="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleEditOnlyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleEditOnlyErrorInfoFault", Name="ErrorInfo")]
        AccessMonitoringRuleEditOnly getAccessMonitoringRuleEditOnly(string MAServerId, string ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleEditOnly", ReplyAction="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleEditOnlyResponse")]
        System.Threading.Tasks.Task<AccessMonitoringRuleEditOnly> getAccessMonitoringRuleEditOnlyAsync(string MAServerId, string ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/makeAccessMonitoringRule", ReplyAction="wcf/AccessMonitoringCtrl/makeAccessMonitoringRuleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/makeAccessMonitoringRuleErrorInfoFault", Name="ErrorInfo")]
        void makeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/makeAccessMonitoringRule", ReplyAction="wcf/AccessMonitoringCtrl/makeAccessMonitoringRuleResponse")]
        System.Threading.Tasks.Task makeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/changeAccessMonitoringRule", ReplyAction="wcf/AccessMonitoringCtrl/changeAccessMonitoringRuleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/changeAccessMonitoringRuleErrorInfoFault", Name="ErrorInfo")]
        void changeAccessMonitoringRule(string MAServerId, AccessMonitoringRuleEditOnly rule);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/changeAccessMonitoringRule", ReplyAction="wcf/AccessMonitoringCtrl/changeAccessMonitoringRuleResponse")]
        System.Threading.Tasks.Task changeAccessMonitoringRuleAsync(string MAServerId, AccessMonitoringRuleEditOnly rule);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/deleteAccessMonitoringRule", ReplyAction="wcf/AccessMonitoringCtrl/deleteAccessMonitoringRuleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/deleteAccessMonitoringRuleErrorInfoFault", Name="ErrorInfo")]
        void deleteAccessMonitoringRule(string MAServerId, string ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/deleteAccessMonitoringRule", ReplyAction="wcf/AccessMonitoringCtrl/deleteAccessMonitoringRuleResponse")]
        System.Threading.Tasks.Task deleteAccessMonitoringRuleAsync(string MAServerId, string ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getShareListAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/getShareListAtAccessMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/getShareListAtAccessMonitoringErrorInfoFault", Name="ErrorInfo")]
        ShareContentAccess[] getShareListAtAccessMonitoring(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getShareListAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/getShareListAtAccessMonitoringResponse")]
        System.Threading.Tasks.Task<ShareContentAccess[]> getShareListAtAccessMonitoringAsync(string MAServerId, AccessMonitoringSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/cancelGetShareListAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/cancelGetShareListAtAccessMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/cancelGetShareListAtAccessMonitoringErrorInfoFault", Name="ErrorInfo")]
        void cancelGetShareListAtAccessMonitoring(string MAServerId, string CancelId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/cancelGetShareListAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/cancelGetShareListAtAccessMonitoringResponse")]
        System.Threading.Tasks.Task cancelGetShareListAtAccessMonitoringAsync(string MAServerId, string CancelId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleLogList", ReplyAction="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleLogListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleLogListErrorInfoFault", Name="ErrorInfo")]
        AccessMonitoringRuleLog[] getAccessMonitoringRuleLogList(string MAServerId, string table_type, int table_number, long auditLogID);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleLogList", ReplyAction="wcf/AccessMonitoringCtrl/getAccessMonitoringRuleLogListResponse")]
        System.Threading.Tasks.Task<AccessMonitoringRuleLog[]> getAccessMonitoringRuleLogListAsync(string MAServerId, string table_type, int table_number, long auditLogID);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/setRestoreAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/setRestoreAtAccessMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/setRestoreAtAccessMonitoringErrorInfoFault", Name="ErrorInfo")]
        void setRestoreAtAccessMonitoring(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/setRestoreAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/setRestoreAtAccessMonitoringResponse")]
        System.Threading.Tasks.Task setRestoreAtAccessMonitoringAsync(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/cancelRestoreAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/cancelRestoreAtAccessMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/cancelRestoreAtAccessMonitoringErrorInfoFault", Name="ErrorInfo")]
        void cancelRestoreAtAccessMonitoring(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/cancelRestoreAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/cancelRestoreAtAccessMonitoringResponse")]
        System.Threading.Tasks.Task cancelRestoreAtAccessMonitoringAsync(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/deleteRestoredTableAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/deleteRestoredTableAtAccessMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/deleteRestoredTableAtAccessMonitoringErrorInfoFault", Name="ErrorInfo")]
        void deleteRestoredTableAtAccessMonitoring(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/deleteRestoredTableAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/deleteRestoredTableAtAccessMonitoringResponse")]
        System.Threading.Tasks.Task deleteRestoredTableAtAccessMonitoringAsync(string MAServerId, string table_type, int table_number);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/makeArchiveAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/makeArchiveAtAccessMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ErrorInfo), Action="wcf/AccessMonitoringCtrl/makeArchiveAtAccessMonitoringErrorInfoFault", Name="ErrorInfo")]
        void makeArchiveAtAccessMonitoring(string MAServerId, EventLogTable[] targets);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AccessMonitoringCtrl/makeArchiveAtAccessMonitoring", ReplyAction="wcf/AccessMonitoringCtrl/makeArchiveAtAccessMonitoringResponse")]
        System.Threading.Tasks.Task makeArchiveAtAccessMonitoringAsync(string MAServerId, EventLogTable[] targets);
    }
}
