// Stand-in for the agent server (エージェントサーバーのスタンドイン): sign-in (LoginCtrl, base +
// "Login"). login2 opens a session for an account of the settings and returns its Id, one-time
// password and the stand-in's version; a wrong account gets null (the viewer then raises
// AuthenticationException). logout ends the session.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentPrmClient;

namespace AgentServer
{
    /// <summary>
    /// サインインのサービス
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LoginCtrlService : LoginCtrl
    {
        private const string METHOD_CODE_CHECK = "LG05";

        private readonly StandInAgentServer server;

        public LoginCtrlService(StandInAgentServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// 旧形式のサインイン(クライアントのバージョンなし)。login2と同じ。
        /// </summary>
        public AppSrvAccessInfo login(string user_name, string passwd)
        {
            return server.OpenSession(user_name, passwd);
        }

        public Task<AppSrvAccessInfo> loginAsync(string user_name, string passwd)
        {
            return StandInTask.Run(() => login(user_name, passwd));
        }

        public void logout(AppSrvAccessInfo appInf)
        {
            server.CloseSession(appInf);
        }

        public Task logoutAsync(AppSrvAccessInfo appInf)
        {
            return StandInTask.Run(() => logout(appInf));
        }

        public string getVersion()
        {
            return string.Join(".", server.Store.Version);
        }

        public Task<string> getVersionAsync()
        {
            return StandInTask.Run(() => getVersion());
        }

        public AppSrvAccessInfo login2(string user_name, string passwd, int[] clientVer)
        {
            return server.OpenSession(user_name, passwd);
        }

        public Task<AppSrvAccessInfo> login2Async(string user_name, string passwd, int[] clientVer)
        {
            return StandInTask.Run(() => login2(user_name, passwd, clientVer));
        }

        /// <summary>
        /// ライセンス付きの確認。スタンドインはライセンスを持たないので受け付けない。
        /// </summary>
        public ManagedAgentServerInfo check(string user_name, string passwd, string license, int id)
        {
            throw StandInFault.CreateOfLogin(METHOD_CODE_CHECK, "01", "スタンドインのエージェントサーバーはライセンスの確認を受け付けません。");
        }

        public Task<ManagedAgentServerInfo> checkAsync(string user_name, string passwd, string license, int id)
        {
            return StandInTask.Run(() => check(user_name, passwd, license, id));
        }
    }
}
