/*
 * Sign-in data contracts: AppSrvAccessInfo carries the session ID, one-time password and server
 * version parts, and ErrorInfo the code, message and method code of a failure, each of which must
 * be present or deserialization fails.
 */
using System.Runtime.Serialization;

namespace Layout.AgentPrmClient
{
    /// <summary>
    /// サインインで得るセッション情報
    /// </summary>
    [DataContract(Name = "AppSrvAccessInfo", Namespace = "wcf")]
    public class AppSrvAccessInfo
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Onetime_Passwd { get; set; }
        /// <summary>
        /// Version parts in order, the same shape that Utility.Compare takes.
        /// </summary>
        [DataMember]
        public int[] Version { get; set; }
    }

    /// <summary>
    /// サインイン系サービスのエラー情報
    /// </summary>
    [DataContract(Name = "ErrorInfo", Namespace = "wcf")]
    public class ErrorInfo
    {
        [DataMember(IsRequired = true)]
        public string Code { get; set; }
        [DataMember(IsRequired = true)]
        public string Message { get; set; }
        [DataMember(IsRequired = true)]
        public string MethodCode { get; set; }
    }
}
