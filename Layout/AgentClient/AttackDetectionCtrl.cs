namespace Layout.AgentClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.AttackDetectionCtrl")]
    public interface AttackDetectionCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionSetting", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionSettingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionSettingErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionSettingBean getAttackDetectionSetting(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionSetting", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionSettingResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionSettingBean> getAttackDetectionSettingAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/setAttackDetectionSetting", ReplyAction="wcf/AttackDetectionCtrl/setAttackDetectionSettingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/setAttackDetectionSettingErrorInfoFault", Name="ErrorInfo")]
        void setAttackDetectionSetting(string MAServerId, Layout.AgentClient.AttackDetectionSettingBean setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/setAttackDetectionSetting", ReplyAction="wcf/AttackDetectionCtrl/setAttackDetectionSettingResponse")]
        System.Threading.Tasks.Task setAttackDetectionSettingAsync(string MAServerId, Layout.AgentClient.AttackDetectionSettingBean setting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionOccurring", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionOccurringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionOccurringErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionList getAttackDetectionOccurring(string MAServerId, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionOccurring", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionOccurringResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionList> getAttackDetectionOccurringAsync(string MAServerId, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionLog", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionLogResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionLogErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionList getAttackDetectionLog(string MAServerId, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionLog", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionLogResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionList> getAttackDetectionLogAsync(string MAServerId, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/clearAttackDetectionLog", ReplyAction="wcf/AttackDetectionCtrl/clearAttackDetectionLogResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/clearAttackDetectionLogErrorInfoFault", Name="ErrorInfo")]
        void clearAttackDetectionLog(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/clearAttackDetectionLog", ReplyAction="wcf/AttackDetectionCtrl/clearAttackDetectionLogResponse")]
        System.Threading.Tasks.Task clearAttackDetectionLogAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionOccurringDetails", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionOccurringDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionOccurringDetailsErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionDetailsBean[] getAttackDetectionOccurringDetails(string MAServerId, string detect_id, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionOccurringDetails", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionOccurringDetailsResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionDetailsBean[]> getAttackDetectionOccurringDetailsAsync(string MAServerId, string detect_id, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionLogDetails", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionLogDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionLogDetailsErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionDetailsBean[] getAttackDetectionLogDetails(string MAServerId, string detect_id, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionLogDetails", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionLogDetailsResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionDetailsBean[]> getAttackDetectionLogDetailsAsync(string MAServerId, string detect_id, int page, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionCSV", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionCSVResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionCSVErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.FileData getAttackDetectionCSV(Layout.AgentClient.AttackDetectionCSVRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionCSV", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionCSVResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.FileData> getAttackDetectionCSVAsync(Layout.AgentClient.AttackDetectionCSVRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionDefaultSetting", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionDefaultSettingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionDefaultSettingErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionSettingBean getAttackDetectionDefaultSetting(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionDefaultSetting", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionDefaultSettingResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionSettingBean> getAttackDetectionDefaultSettingAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/setAttackBlock", ReplyAction="wcf/AttackDetectionCtrl/setAttackBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/setAttackBlockErrorInfoFault", Name="ErrorInfo")]
        void setAttackBlock(string MAServerId, Layout.AgentClient.AttackDetectionBean target);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/setAttackBlock", ReplyAction="wcf/AttackDetectionCtrl/setAttackBlockResponse")]
        System.Threading.Tasks.Task setAttackBlockAsync(string MAServerId, Layout.AgentClient.AttackDetectionBean target);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/cancelAttackBlock", ReplyAction="wcf/AttackDetectionCtrl/cancelAttackBlockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/cancelAttackBlockErrorInfoFault", Name="ErrorInfo")]
        string cancelAttackBlock(string MAServerId, Layout.AgentClient.AttackDetectionBean target);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/cancelAttackBlock", ReplyAction="wcf/AttackDetectionCtrl/cancelAttackBlockResponse")]
        System.Threading.Tasks.Task<string> cancelAttackBlockAsync(string MAServerId, Layout.AgentClient.AttackDetectionBean target);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionNotBlockList", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionNotBlockListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/getAttackDetectionNotBlockListErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.AttackDetectionNotBlockBean[] getAttackDetectionNotBlockList(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/getAttackDetectionNotBlockList", ReplyAction="wcf/AttackDetectionCtrl/getAttackDetectionNotBlockListResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.AttackDetectionNotBlockBean[]> getAttackDetectionNotBlockListAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/saveAttackDetectionNotBlockList", ReplyAction="wcf/AttackDetectionCtrl/saveAttackDetectionNotBlockListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/AttackDetectionCtrl/saveAttackDetectionNotBlockListErrorInfoFault", Name="ErrorInfo")]
        void saveAttackDetectionNotBlockList(string MAServerId, Layout.AgentClient.AttackDetectionNotBlockBean[] items);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/AttackDetectionCtrl/saveAttackDetectionNotBlockList", ReplyAction="wcf/AttackDetectionCtrl/saveAttackDetectionNotBlockListResponse")]
        System.Threading.Tasks.Task saveAttackDetectionNotBlockListAsync(string MAServerId, Layout.AgentClient.AttackDetectionNotBlockBean[] items);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CSVOutputStatus", Namespace="wcf")]
    public enum CSVOutputStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stopping = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Waiting = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetailCondition", Namespace="wcf")]
    public enum DetailCondition : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Include = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Match = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartFrom = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInclude = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Except = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventLogTableArcFlag", Namespace="wcf")]
    public enum EventLogTableArcFlag : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        During = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recorded = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventLogTableDataStatus", Namespace="wcf")]
    public enum EventLogTableDataStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuringRecording = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recorded = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuringRestore = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Restored = 201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestoreError = 202,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 400,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NecessaryToReindex = 1000,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuringReindex = 1001,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorReindex = 1002,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventSurveillantMonitorStatus", Namespace="wcf")]
    public enum EventSurveillantMonitorStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stopping = 1,
    }
}
