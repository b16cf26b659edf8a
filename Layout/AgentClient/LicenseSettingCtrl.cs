namespace Layout.AgentClient {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentClient.LicenseSettingCtrl")]
    public interface LicenseSettingCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/isInExpirationDate", ReplyAction="wcf/LicenseSettingCtrl/isInExpirationDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/isInExpirationDateErrorInfoFault", Name="ErrorInfo")]
        bool isInExpirationDate(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/isInExpirationDate", ReplyAction="wcf/LicenseSettingCtrl/isInExpirationDateResponse")]
        System.Threading.Tasks.Task<bool> isInExpirationDateAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getRegisteredLicenseInfo", ReplyAction="wcf/LicenseSettingCtrl/getRegisteredLicenseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/getRegisteredLicenseInfoErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.LicenseInfo getRegisteredLicenseInfo(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getRegisteredLicenseInfo", ReplyAction="wcf/LicenseSettingCtrl/getRegisteredLicenseInfoResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.LicenseInfo> getRegisteredLicenseInfoAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/isPossibleLogin", ReplyAction="wcf/LicenseSettingCtrl/isPossibleLoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/isPossibleLoginErrorInfoFault", Name="ErrorInfo")]
        bool isPossibleLogin(string MAServerId, string loginID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/isPossibleLogin", ReplyAction="wcf/LicenseSettingCtrl/isPossibleLoginResponse")]
        System.Threading.Tasks.Task<bool> isPossibleLoginAsync(string MAServerId, string loginID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getActivationDataList", ReplyAction="wcf/LicenseSettingCtrl/getActivationDataListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/getActivationDataListErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.ActivationData[] getActivationDataList(string MAServerId, string loginID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getActivationDataList", ReplyAction="wcf/LicenseSettingCtrl/getActivationDataListResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.ActivationData[]> getActivationDataListAsync(string MAServerId, string loginID, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getLicenseMode", ReplyAction="wcf/LicenseSettingCtrl/getLicenseModeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/getLicenseModeErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.LicenseMode getLicenseMode(string MAServerId, string loginID, string password, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getLicenseMode", ReplyAction="wcf/LicenseSettingCtrl/getLicenseModeResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.LicenseMode> getLicenseModeAsync(string MAServerId, string loginID, string password, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/registerSpecifiedActivationData", ReplyAction="wcf/LicenseSettingCtrl/registerSpecifiedActivationDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/registerSpecifiedActivationDataErrorInfoFault", Name="ErrorInfo")]
        void registerSpecifiedActivationData(string MAServerId, string loginID, string password, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/registerSpecifiedActivationData", ReplyAction="wcf/LicenseSettingCtrl/registerSpecifiedActivationDataResponse")]
        System.Threading.Tasks.Task registerSpecifiedActivationDataAsync(string MAServerId, string loginID, string password, string licenseCode, string activationId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getLicenseFileData", ReplyAction="wcf/LicenseSettingCtrl/getLicenseFileDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/getLicenseFileDataErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.LicenseFileData getLicenseFileData(Layout.AgentClient.LicenseFileDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/getLicenseFileData", ReplyAction="wcf/LicenseSettingCtrl/getLicenseFileDataResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.LicenseFileData> getLicenseFileDataAsync(Layout.AgentClient.LicenseFileDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/registerSpecifiedLicenseFileData", ReplyAction="wcf/LicenseSettingCtrl/registerSpecifiedLicenseFileDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/registerSpecifiedLicenseFileDataErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentClient.registerSpecifiedLicenseFileDataResponse registerSpecifiedLicenseFileData(Layout.AgentClient.LicenseFileData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/registerSpecifiedLicenseFileData", ReplyAction="wcf/LicenseSettingCtrl/registerSpecifiedLicenseFileDataResponse")]
        System.Threading.Tasks.Task<Layout.AgentClient.registerSpecifiedLicenseFileDataResponse> registerSpecifiedLicenseFileDataAsync(Layout.AgentClient.LicenseFileData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/isNextConfirmationDateOver", ReplyAction="wcf/LicenseSettingCtrl/isNextConfirmationDateOverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/isNextConfirmationDateOverErrorInfoFault", Name="ErrorInfo")]
        bool isNextConfirmationDateOver(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/isNextConfirmationDateOver", ReplyAction="wcf/LicenseSettingCtrl/isNextConfirmationDateOverResponse")]
        System.Threading.Tasks.Task<bool> isNextConfirmationDateOverAsync(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/checkLicenseServerAccess", ReplyAction="wcf/LicenseSettingCtrl/checkLicenseServerAccessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/checkLicenseServerAccessErrorInfoFault", Name="ErrorInfo")]
        bool checkLicenseServerAccess(string MAServerId, Layout.AgentClient.ProxySetting psetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/checkLicenseServerAccess", ReplyAction="wcf/LicenseSettingCtrl/checkLicenseServerAccessResponse")]
        System.Threading.Tasks.Task<bool> checkLicenseServerAccessAsync(string MAServerId, Layout.AgentClient.ProxySetting psetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/reloadLicense", ReplyAction="wcf/LicenseSettingCtrl/reloadLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentClient.ErrorInfo), Action="wcf/LicenseSettingCtrl/reloadLicenseErrorInfoFault", Name="ErrorInfo")]
        bool reloadLicense(string MAServerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LicenseSettingCtrl/reloadLicense", ReplyAction="wcf/LicenseSettingCtrl/reloadLicenseResponse")]
        System.Threading.Tasks.Task<bool> reloadLicenseAsync(string MAServerId);
    }
}
