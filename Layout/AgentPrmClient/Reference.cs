namespace Layout.AgentPrmClient {
    using System.Runtime.Serialization;
    using System;
    
    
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wcf", ConfigurationName="AgentPrmClient.LoginCtrl")]
    public interface LoginCtrl {
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/login", ReplyAction="wcf/LoginCtrl/loginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentPrmClient.ErrorInfo), Action="wcf/LoginCtrl/loginErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentPrmClient.AppSrvAccessInfo login(string user_name, string passwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/login", ReplyAction="wcf/LoginCtrl/loginResponse")]
        System.Threading.Tasks.Task<Layout.AgentPrmClient.AppSrvAccessInfo> loginAsync(string user_name, string passwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/logout", ReplyAction="wcf/LoginCtrl/logoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentPrmClient.ErrorInfo), Action="wcf/LoginCtrl/logoutErrorInfoFault", Name="ErrorInfo")]
        void logout(Layout.AgentPrmClient.AppSrvAccessInfo appInf);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/logout", ReplyAction="wcf/LoginCtrl/logoutResponse")]
        System.Threading.Tasks.Task logoutAsync(Layout.AgentPrmClient.AppSrvAccessInfo appInf);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/getVersion", ReplyAction="wcf/LoginCtrl/getVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentPrmClient.ErrorInfo), Action="wcf/LoginCtrl/getVersionErrorInfoFault", Name="ErrorInfo")]
        string getVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/getVersion", ReplyAction="wcf/LoginCtrl/getVersionResponse")]
        System.Threading.Tasks.Task<string> getVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/login2", ReplyAction="wcf/LoginCtrl/login2Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentPrmClient.ErrorInfo), Action="wcf/LoginCtrl/login2ErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentPrmClient.AppSrvAccessInfo login2(string user_name, string passwd, int[] clientVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/login2", ReplyAction="wcf/LoginCtrl/login2Response")]
        System.Threading.Tasks.Task<Layout.AgentPrmClient.AppSrvAccessInfo> login2Async(string user_name, string passwd, int[] clientVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/check", ReplyAction="wcf/LoginCtrl/checkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Layout.AgentPrmClient.ErrorInfo), Action="wcf/LoginCtrl/checkErrorInfoFault", Name="ErrorInfo")]
        Layout.AgentPrmClient.ManagedAgentServerInfo check(string user_name, string passwd, string license, int id);
        
        [System.ServiceModel.OperationContractAttribute(Action="wcf/LoginCtrl/check", ReplyAction="wcf/LoginCtrl/checkResponse")]
        System.Threading.Tasks.Task<Layout.AgentPrmClient.ManagedAgentServerInfo> checkAsync(string user_name, string passwd, string license, int id);
    }
}
