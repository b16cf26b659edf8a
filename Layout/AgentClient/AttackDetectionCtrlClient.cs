namespace Layout.AgentClient {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AttackDetectionCSVRequest", WrapperNamespace="wcf", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AttackDetectionCSVRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wcf", Order=0)]
        public string MAServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wcf", Order=1)]
        public int code;
        
        public AttackDetectionCSVRequest() {
        }
        
        public AttackDetectionCSVRequest(string MAServerId, int code) {
            this.MAServerId = MAServerId;
            this.code = code;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileData", WrapperNamespace="wcf", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class FileData {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public long length;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wcf", Order=0)]
        public System.IO.Stream data;
        
        public FileData() {
        }
        
        public FileData(long length, System.IO.Stream data) {
            this.length = length;
            this.data = data;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AttackDetectionCtrlClient : System.ServiceModel.ClientBase<AttackDetectionCtrl>, AttackDetectionCtrl {
        
        public AttackDetectionCtrlClient() {
        }
        
        public AttackDetectionCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AttackDetectionCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AttackDetectionCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AttackDetectionCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AttackDetectionSettingBean getAttackDetectionSetting(string MAServerId) {
            return base.Channel.getAttackDetectionSetting(MAServerId);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionSettingBean> getAttackDetectionSettingAsync(string MAServerId) {
            return base.Channel.getAttackDetectionSettingAsync(MAServerId);
        }
        
        public void setAttackDetectionSetting(string MAServerId, AttackDetectionSettingBean setting) {
            base.Channel.setAttackDetectionSetting(MAServerId, setting);
        }
        
        public System.Threading.Tasks.Task setAttackDetectionSettingAsync(string MAServerId, AttackDetectionSettingBean setting) {
            return base.Channel.setAttackDetectionSettingAsync(MAServerId, setting);
        }
        
        public AttackDetectionList getAttackDetectionOccurring(string MAServerId, int page, int limit) {
            return base.Channel.getAttackDetectionOccurring(MAServerId, page, limit);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionList> getAttackDetectionOccurringAsync(string MAServerId, int page, int limit) {
            return base.Channel.getAttackDetectionOccurringAsync(MAServerId, page, limit);
        }
        
        public AttackDetectionList getAttackDetectionLog(string MAServerId, int page, int limit) {
            return base.Channel.getAttackDetectionLog(MAServerId, page, limit);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionList> getAttackDetectionLogAsync(string MAServerId, int page, int limit) {
            return base.Channel.getAttackDetectionLogAsync(MAServerId, page, limit);
        }
        
        public void clearAttackDetectionLog(string MAServerId) {
            base.Channel.clearAttackDetectionLog(MAServerId);
        }
        
        public System.Threading.Tasks.Task clearAttackDetectionLogAsync(string MAServerId) {
            return base.Channel.clearAttackDetectionLogAsync(MAServerId);
        }
        
        public AttackDetectionDetailsBean[] getAttackDetectionOccurringDetails(string MAServerId, string detect_id, int page, int limit) {
            return base.Channel.getAttackDetectionOccurringDetails(MAServerId, detect_id, page, limit);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionDetailsBean[]> getAttackDetectionOccurringDetailsAsync(string MAServerId, string detect_id, int page, int limit) {
            return base.Channel.getAttackDetectionOccurringDetailsAsync(MAServerId, detect_id, page, limit);
        }
        
        public AttackDetectionDetailsBean[] getAttackDetectionLogDetails(string MAServerId, string detect_id, int page, int limit) {
            return base.Channel.getAttackDetectionLogDetails(MAServerId, detect_id, page, limit);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionDetailsBean[]> getAttackDetectionLogDetailsAsync(string MAServerId, string detect_id, int page, int limit) {
            return base.Channel.getAttackDetectionLogDetailsAsync(MAServerId, detect_id, page, limit);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Layout.AgentClient.FileData Layout.AgentClient.AttackDetectionCtrl.getAttackDetectionCSV(Layout.AgentClient.AttackDetectionCSVRequest request) {
            return base.Channel.getAttackDetectionCSV(request);
        }
        
        public long getAttackDetectionCSV(string MAServerId, int code, out System.IO.Stream data) {
            Layout.AgentClient.AttackDetectionCSVRequest inValue = new Layout.AgentClient.AttackDetectionCSVRequest();
            inValue.MAServerId = MAServerId;
            inValue.code = code;
            Layout.AgentClient.FileData retVal = ((Layout.AgentClient.AttackDetectionCtrl)(this)).getAttackDetectionCSV(inValue);
            data = retVal.data;
            return retVal.length;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Layout.AgentClient.FileData> Layout.AgentClient.AttackDetectionCtrl.getAttackDetectionCSVAsync(Layout.AgentClient.AttackDetectionCSVRequest request) {
            return base.Channel.getAttackDetectionCSVAsync(request);
        }
        
        public System.Threading.Tasks.Task<Layout.AgentClient.FileData> getAttackDetectionCSVAsync(string MAServerId, int code) {
            Layout.AgentClient.AttackDetectionCSVRequest inValue = new Layout.AgentClient.AttackDetectionCSVRequest();
            inValue.MAServerId = MAServerId;
            inValue.code = code;
            return ((Layout.AgentClient.AttackDetectionCtrl)(this)).getAttackDetectionCSVAsync(inValue);
        }
        
        public AttackDetectionSettingBean getAttackDetectionDefaultSetting(string MAServerId) {
            return base.Channel.getAttackDetectionDefaultSetting(MAServerId);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionSettingBean> getAttackDetectionDefaultSettingAsync(string MAServerId) {
            return base.Channel.getAttackDetectionDefaultSettingAsync(MAServerId);
        }
        
        public void setAttackBlock(string MAServerId, AttackDetectionBean target) {
            base.Channel.setAttackBlock(MAServerId, target);
        }
        
        public System.Threading.Tasks.Task setAttackBlockAsync(string MAServerId, AttackDetectionBean target) {
            return base.Channel.setAttackBlockAsync(MAServerId, target);
        }
        
        public string cancelAttackBlock(string MAServerId, AttackDetectionBean target) {
            return base.Channel.cancelAttackBlock(MAServerId, target);
        }
        
        public System.Threading.Tasks.Task<string> cancelAttackBlockAsync(string MAServerId, AttackDetectionBean target) {
            return base.Channel.cancelAttackBlockAsync(MAServerId, target);
        }
        
        public AttackDetectionNotBlockBean[] getAttackDetectionNotBlockList(string MAServerId) {
            return base.Channel.getAttackDetectionNotBlockList(MAServerId);
        }
        
        public System.Threading.Tasks.Task<AttackDetectionNotBlockBean[]> getAttackDetectionNotBlockListAsync(string MAServerId) {
            return base.Channel.getAttackDetectionNotBlockListAsync(MAServerId);
        }
        
        public void saveAttackDetectionNotBlockList(string MAServerId, AttackDetectionNotBlockBean[] items) {
            base.Channel.saveAttackDetectionNotBlockList(MAServerId, items);
        }
        
        public System.Threading.Tasks.Task saveAttackDetectionNotBlockListAsync(string MAServerId, AttackDetectionNotBlockBean[] items) {
            return base.Channel.saveAttackDetectionNotBlockListAsync(MAServerId, items);
        }
    }
}
