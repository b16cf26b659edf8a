// Stand-in for the agent server (エージェントサーバーのスタンドイン): the faults it answers with.
// The viewer shows MethodCode + Code and tests some pairs (e.g. SA01/02, SS05/01), so every fault
// carries the pair of the operation that raised it.
using System.ServiceModel;

namespace AgentServer
{
    /// <summary>
    /// ErrorInfoを詳細に持つFaultExceptionを作る
    /// </summary>
    public static class StandInFault
    {
        /// <summary>指定の管理対象サーバーがない場合のコード(ビューワーが調べるコードと重ならない値)</summary>
        public static readonly string CODE_SERVER_NOT_FOUND = "90";

        /// <summary>
        /// 管理系サービス(Layout.AgentClient)のエラー
        /// </summary>
        public static FaultException<Layout.AgentClient.ErrorInfo> Create(string methodCode, string code, string message)
        {
            Layout.AgentClient.ErrorInfo errorInfo = new Layout.AgentClient.ErrorInfo();
            errorInfo.MethodCode = methodCode;
            errorInfo.Code = code;
            errorInfo.Message = message;
            return new FaultException<Layout.AgentClient.ErrorInfo>(errorInfo, new FaultReason(message));
        }

        /// <summary>
        /// サインイン系サービス(Layout.AgentPrmClient)のエラー
        /// </summary>
        public static FaultException<Layout.AgentPrmClient.ErrorInfo> CreateOfLogin(string methodCode, string code, string message)
        {
            Layout.AgentPrmClient.ErrorInfo errorInfo = new Layout.AgentPrmClient.ErrorInfo();
            errorInfo.MethodCode = methodCode;
            errorInfo.Code = code;
            errorInfo.Message = message;
            return new FaultException<Layout.AgentPrmClient.ErrorInfo>(errorInfo, new FaultReason(message));
        }

        /// <summary>
        /// 指定された管理対象サーバーがない場合のエラー
        /// </summary>
        public static FaultException<Layout.AgentClient.ErrorInfo> ServerNotFound(string methodCode, string serverID)
        {
            return Create(methodCode, CODE_SERVER_NOT_FOUND,
                string.Format("指定された管理対象のエージェントサーバーが見つかりません。(ID:{0})", serverID));
        }
    }
}
