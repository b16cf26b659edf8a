namespace Layout.AgentClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LicenseFileDataRequest", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class LicenseFileDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string LicenseCord;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string MAServerId;
        
        public LicenseFileDataRequest() {
        }
        
        public LicenseFileDataRequest(string LicenseCord, string MAServerId) {
            this.LicenseCord = LicenseCord;
            this.MAServerId = MAServerId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LicenseFileData", WrapperNamespace="wcf", IsWrapped=true)]
    public partial class LicenseFileData {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wcf")]
        public string MAServerId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wcf", Order=0)]
        public System.IO.Stream Data;
        
        public LicenseFileData() {
        }
        
        public LicenseFileData(string MAServerId, System.IO.Stream Data) {
            this.MAServerId = MAServerId;
            this.Data = Data;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class registerSpecifiedLicenseFileDataResponse {
        
        public registerSpecifiedLicenseFileDataResponse() {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LicenseSettingCtrlClient : System.ServiceModel.ClientBase<LicenseSettingCtrl>, LicenseSettingCtrl {
        
        public LicenseSettingCtrlClient() {
        }
        
        public LicenseSettingCtrlClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicenseSettingCtrlClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseSettingCtrlClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicenseSettingCtrlClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool isInExpirationDate(string MAServerId) {
            return base.Channel.isInExpirationDate(MAServerId);
        }
        
        public System.Threading.Tasks.Task<bool> isInExpirationDateAsync(string MAServerId) {
            return base.Channel.isInExpirationDateAsync(MAServerId);
        }
        
        public LicenseInfo getRegisteredLicenseInfo(string MAServerId) {
            return base.Channel.getRegisteredLicenseInfo(MAServerId);
        }
        
        public System.Threading.Tasks.Task<LicenseInfo> getRegisteredLicenseInfoAsync(string MAServerId) {
            return base.Channel.getRegisteredLicenseInfoAsync(MAServerId);
        }
        
        public bool isPossibleLogin(string MAServerId, string loginID, string password) {
            return base.Channel.isPossibleLogin(MAServerId, loginID, password);
        }
        
        public System.Threading.Tasks.Task<bool> isPossibleLoginAsync(string MAServerId, string loginID, string password) {
            return base.Channel.isPossibleLoginAsync(MAServerId, loginID, password);
        }
        
        public ActivationData[] getActivationDataList(string MAServerId, string loginID, string password) {
            return base.Channel.getActivationDataList(MAServerId, loginID, password);
        }
        
        public System.Threading.Tasks.Task<ActivationData[]> getActivationDataListAsync(string MAServerId, string loginID, string password) {
            return base.Channel.getActivationDataListAsync(MAServerId, loginID, password);
        }
        
        public LicenseMode getLicenseMode(string MAServerId, string loginID, string password, string licenseCode, string activationId) {
            return base.Channel.getLicenseMode(MAServerId, loginID, password, licenseCode, activationId);
        }
        
        public System.Threading.Tasks.Task<LicenseMode> getLicenseModeAsync(string MAServerId, string loginID, string password, string licenseCode, string activationId) {
            return base.Channel.getLicenseModeAsync(MAServerId, loginID, password, licenseCode, activationId);
        }
        
        public void registerSpecifiedActivationData(string MAServerId, string loginID, string password, string licenseCode, string activationId) {
            base.Channel.registerSpecifiedActivationData(MAServerId, loginID, password, licenseCode, activationId);
        }

        public System.Threading.Tasks.Task registerSpecifiedActivationDataAsync(string MAServerId, string loginID, string password, string licenseCode, string activationId) {
            return base.Channel.registerSpecifiedActivationDataAsync(MAServerId, loginID, password, licenseCode, activationId);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Layout.AgentClient.LicenseFileData Layout.AgentClient.LicenseSettingCtrl.getLicenseFileData(Layout.AgentClient.LicenseFileDataRequest request) {
            return base.Channel.getLicenseFileData(request);
        }
        
        public System.IO.Stream getLicenseFileData(string LicenseCord, ref string MAServerId) {
            Layout.AgentClient.LicenseFileDataRequest inValue = new Layout.AgentClient.LicenseFileDataRequest();
            inValue.LicenseCord = LicenseCord;
            inValue.MAServerId = MAServerId;
            Layout.AgentClient.LicenseFileData retVal = ((Layout.AgentClient.LicenseSettingCtrl)(this)).getLicenseFileData(inValue);
            MAServerId = retVal.MAServerId;
            return retVal.Data;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Layout.AgentClient.LicenseFileData> Layout.AgentClient.LicenseSettingCtrl.getLicenseFileDataAsync(Layout.AgentClient.LicenseFileDataRequest request) {
            return base.Channel.getLicenseFileDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<Layout.AgentClient.LicenseFileData> getLicenseFileDataAsync(string LicenseCord, string MAServerId) {
            Layout.AgentClient.LicenseFileDataRequest inValue = new Layout.AgentClient.LicenseFileDataRequest();
            inValue.LicenseCord = LicenseCord;
            inValue.MAServerId = MAServerId;
            return ((Layout.AgentClient.LicenseSettingCtrl)(this)).getLicenseFileDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Layout.AgentClient.registerSpecifiedLicenseFileDataResponse Layout.AgentClient.LicenseSettingCtrl.registerSpecifiedLicenseFileData(Layout.AgentClient.LicenseFileData request) {
            return base.Channel.registerSpecifiedLicenseFileData(request);
        }
        
        public void registerSpecifiedLicenseFileData(string MAServerId, System.IO.Stream Data) {
            Layout.AgentClient.LicenseFileData inValue = new Layout.AgentClient.LicenseFileData();
            inValue.MAServerId = MAServerId;
            inValue.Data = Data;
            Layout.AgentClient.registerSpecifiedLicenseFileDataResponse retVal = ((Layout.AgentClient.LicenseSettingCtrl)(this)).registerSpecifiedLicenseFileData(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Layout.AgentClient.registerSpecifiedLicenseFileDataResponse> Layout.AgentClient.LicenseSettingCtrl.registerSpecifiedLicenseFileDataAsync(Layout.AgentClient.LicenseFileData request) {
            return base.Channel.registerSpecifiedLicenseFileDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<Layout.AgentClient.registerSpecifiedLicenseFileDataResponse> registerSpecifiedLicenseFileDataAsync(string MAServerId, System.IO.Stream Data) {
            Layout.AgentClient.LicenseFileData inValue = new Layout.AgentClient.LicenseFileData();
            inValue.MAServerId = MAServerId;
            inValue.Data = Data;
            return ((Layout.AgentClient.LicenseSettingCtrl)(this)).registerSpecifiedLicenseFileDataAsync(inValue);
        }
        
        public bool isNextConfirmationDateOver(string MAServerId) {
            return base.Channel.isNextConfirmationDateOver(MAServerId);
        }
        
        public System.Threading.Tasks.Task<bool> isNextConfirmationDateOverAsync(string MAServerId) {
            return base.Channel.isNextConfirmationDateOverAsync(MAServerId);
        }
        
        public bool checkLicenseServerAccess(string MAServerId, ProxySetting psetting) {
            return base.Channel.checkLicenseServerAccess(MAServerId, psetting);
        }
        
        public System.Threading.Tasks.Task<bool> checkLicenseServerAccessAsync(string MAServerId, ProxySetting psetting) {
            return base.Channel.checkLicenseServerAccessAsync(MAServerId, psetting);
        }
        
        public bool reloadLicense(string MAServerId) {
            return base.Channel.reloadLicense(MAServerId);
        }
        
        public System.Threading.Tasks.Task<bool> reloadLicenseAsync(string MAServerId) {
            return base.Channel.reloadLicenseAsync(MAServerId);
        }
    }
}
