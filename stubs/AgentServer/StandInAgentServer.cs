// Stand-in for the agent server (エージェントサーバーのスタンドイン): the host. It answers the
// viewer's WCF (SOAP, BasicHttpBinding) calls on its own address and port from the settings
// (loopback), keeps its data in a StandInStore, and opens the services of each signed-in session.
//
//   base address  = http(s)://Address:Port/
//   sign-in       = base + "Login"                        (LoginCtrl)
//   after login2  = base + sessionId + "/ManagedAgentServer", "/SystemSetting", "/ShareAudit",
//                   "/AccessMonitoring", "/AttackDetection", "/WarnObstacle", "/LicenseSetting",
//                   "/Restoration"
//
// Any other path (for instance a session that has signed out) is answered 404 by a plain
// HttpListener at the base address, so the viewer gets EndpointNotFoundException there as from the
// agent server it stands in for (Mono's listener alone would answer 400).
//
// On .NET Framework it listens on the settings' address only. Mono's WCF cannot listen on one
// address (HostNameComparisonMode.Exact fails with "address already in use"), so under Mono it
// listens on every address of the port; the viewer and the tests still call the loopback address.
// Mono's WCF also keeps one thread-pool thread waiting in every open ServiceHost (9 per signed-in
// session), so under Mono Start raises the pool's minimum: otherwise calls wait many seconds for a
// thread and connections are dropped.
//
// https (Windows only): set <Https>true</Https> in the settings and bind a server certificate to
// the address and port beforehand, for example (as administrator)
//     netsh http add sslcert ipport=127.0.0.1:8090 certhash=<certificate thumbprint> appid={<any GUID>}
// When the stand-in does not run as administrator, also reserve the base address for its user:
//     netsh http add urlacl url=https://127.0.0.1:8090/ user=<DOMAIN\user>
// (the same with http:// for plain http on Windows). Under https the sign-in endpoint takes no
// client credential, and the session endpoints take Basic authentication with the user name and the
// session's one-time password (OneTimePasswordValidator).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using Layout.AgentPrmClient;

namespace AgentServer
{
    /// <summary>
    /// スタンドインのエージェントサーバー(Start で待ち受けを始め、Stop で終える)
    /// </summary>
    public class StandInAgentServer : IDisposable
    {
        /// <summary>送受信のタイムアウト(ビューワーの監査ログ転送に合わせる)</summary>
        private static readonly TimeSpan TRANSFER_TIMEOUT = new TimeSpan(0, 10, 0);

        /// <summary>ホストを閉じるときに待つ時間</summary>
        private static readonly TimeSpan CLOSE_TIMEOUT = new TimeSpan(0, 0, 5);

        /// <summary>Monoで動いているか(待ち受けるアドレスの決め方だけが変わる)</summary>
        private static readonly bool IS_MONO = Type.GetType("Mono.Runtime") != null;

        /// <summary>Monoでのスレッドプールの最小スレッド数</summary>
        private const int MONO_MIN_THREADS = 100;

        private readonly object sync = new object();

        private readonly Dictionary<int, StandInSession> sessions = new Dictionary<int, StandInSession>();

        private int lastSessionId;

        private ServiceHost loginHost;

        private HttpListener endedSessionListener;

        /// <summary>設定(Port 0 は Start で選んだポートに置き換わる)</summary>
        public StandInSettings Settings { get; private set; }

        /// <summary>メモリ上のデータ</summary>
        public StandInStore Store { get; private set; }

        /// <summary>待ち受けているか</summary>
        public bool IsRunning { get; private set; }

        /// <summary>待ち受けるポート</summary>
        public int Port
        {
            get { return Settings.Port; }
        }

        /// <summary>ベースアドレス(http://Address:Port/)</summary>
        public string BaseAddress
        {
            get { return (Settings.Https ? "https://" : "http://") + Settings.Address + ":" + Settings.Port + "/"; }
        }

        /// <summary>サインイン中のセッション数</summary>
        public int SessionCount
        {
            get
            {
                lock (sync)
                {
                    return sessions.Count;
                }
            }
        }

        public StandInAgentServer(StandInSettings settings)
            : this(settings, DateTime.Now)
        {
        }

        /// <param name="settings">設定</param>
        /// <param name="now">起動時の監査ログを作る基準の時刻</param>
        public StandInAgentServer(StandInSettings settings, DateTime now)
        {
            Settings = settings;
            Store = new StandInStore(settings, now);
        }

        /// <summary>
        /// 待ち受けを始める(サインインのサービスと、それ以外のパスへの404応答)
        /// </summary>
        public void Start()
        {
            if (IsRunning)
            {
                return;
            }
            if (Settings.Port == 0)
            {
                Settings.Port = FindFreePort(Settings.Address);
            }
            if (IS_MONO)
            {
                // MonoのWCFはホストごとにスレッドプールのスレッドを1本待たせ続ける
                int workerThreads;
                int completionPortThreads;
                ThreadPool.GetMinThreads(out workerThreads, out completionPortThreads);
                ThreadPool.SetMinThreads(Math.Max(workerThreads, MONO_MIN_THREADS), Math.Max(completionPortThreads, MONO_MIN_THREADS));
            }

            // Monoはベースアドレスで待ち受けるので、ベースアドレスそのものを"Login"にする(ベースアドレスの
            // 直下は404の応答が受け持つ)
            loginHost = new ServiceHost(new LoginCtrlService(this), new Uri(BaseAddress + "Login"));
            loginHost.AddServiceEndpoint(typeof(LoginCtrl), CreateBinding(false), "");
            loginHost.Open();

            endedSessionListener = new HttpListener();
            endedSessionListener.Prefixes.Add(BaseAddress);
            endedSessionListener.Start();
            HttpListener listener = endedSessionListener;
            Thread responder = new Thread(() => AnswerNotFound(listener));
            responder.IsBackground = true;
            responder.Name = "StandInAgentServer 404";
            responder.Start();

            // 管理対象サーバーは、待ち受けを始めてから(スタンドイン自身を指すものもあるので)接続を確かめる
            foreach (string serverID in Store.Locked(() => Store.Servers.Select(data => data.Server.ServerID).ToList()))
            {
                Store.CheckConnection(serverID, "MA08");
            }
            IsRunning = true;
        }

        /// <summary>
        /// すべてのセッションとサービスを閉じ、待ち受けを終える
        /// </summary>
        public void Stop()
        {
            List<StandInSession> openSessions;
            lock (sync)
            {
                openSessions = sessions.Values.ToList();
                sessions.Clear();
            }
            foreach (StandInSession session in openSessions)
            {
                session.Close();
            }
            if (loginHost != null)
            {
                CloseHost(loginHost);
                loginHost = null;
            }
            if (endedSessionListener != null)
            {
                endedSessionListener.Close();
                endedSessionListener = null;
            }
            IsRunning = false;
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// 設定のアカウントならセッションを開く(新しいId、ワンタイムパスワード、スタンドインのバージョン)。
        /// それ以外はnull。
        /// </summary>
        public AppSrvAccessInfo OpenSession(string userName, string password)
        {
            bool isAccount = Settings.Accounts.Any(account => account.Name == userName && account.Password == password);
            if (!isAccount)
            {
                return null;
            }

            int id;
            lock (sync)
            {
                id = ++lastSessionId;
            }
            StandInSession session = new StandInSession(id, userName, MakeOneTimePassword());
            session.Open(this);
            lock (sync)
            {
                sessions.Add(id, session);
            }

            AppSrvAccessInfo accessInfo = new AppSrvAccessInfo();
            accessInfo.Id = id;
            accessInfo.Onetime_Passwd = session.OneTimePassword;
            accessInfo.Version = (int[])Store.Version.Clone();
            return accessInfo;
        }

        /// <summary>
        /// セッションを終える(Idとワンタイムパスワードが合うもの)。そのサービスは以後応答しない。
        /// </summary>
        public void CloseSession(AppSrvAccessInfo accessInfo)
        {
            if (accessInfo == null)
            {
                return;
            }
            StandInSession session;
            lock (sync)
            {
                if (!sessions.TryGetValue(accessInfo.Id, out session) || session.OneTimePassword != accessInfo.Onetime_Passwd)
                {
                    return;
                }
                sessions.Remove(accessInfo.Id);
            }
            session.Close();
        }

        /// <summary>
        /// ビューワーのバインディングに合わせたバインディング
        /// </summary>
        /// <param name="isSignedIn">サインイン後のサービスか(httpsではBasic認証を求める)</param>
        public BasicHttpBinding CreateBinding(bool isSignedIn)
        {
            BasicHttpBinding binding = new BasicHttpBinding(Settings.Https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            // 設定のアドレスだけで待ち受ける
            binding.HostNameComparisonMode = HostNameComparisonMode.Exact;
            binding.SendTimeout = TRANSFER_TIMEOUT;
            binding.ReceiveTimeout = TRANSFER_TIMEOUT;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            if (Settings.Https && isSignedIn)
            {
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            }
            return binding;
        }

        /// <summary>
        /// ホストを閉じる(閉じられなければ打ち切る)
        /// </summary>
        public static void CloseHost(ServiceHost host)
        {
            try
            {
                if (host.State == CommunicationState.Opened)
                {
                    host.Close(CLOSE_TIMEOUT);
                }
                else
                {
                    host.Abort();
                }
            }
            catch (Exception)
            {
                host.Abort();
            }
        }

        /// <summary>
        /// 指定のアドレスで空いているポート
        /// </summary>
        public static int FindFreePort(string address)
        {
            IPAddress ipAddress;
            if (!IPAddress.TryParse(address, out ipAddress))
            {
                ipAddress = IPAddress.Loopback;
            }
            TcpListener listener = new TcpListener(ipAddress, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// ワンタイムパスワード(乱数32桁の16進)
        /// </summary>
        private static string MakeOneTimePassword()
        {
            byte[] bytes = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return string.Concat(bytes.Select(value => value.ToString("x2")));
        }

        /// <summary>
        /// どのサービスにも当たらない要求に404を返す(リスナーが閉じられるまで)
        /// </summary>
        private static void AnswerNotFound(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // 応答中に切断された要求は無視する
                }
            }
        }
    }
}
