// Stand-in for the agent server (エージェントサーバーのスタンドイン): everything it holds, in memory,
// one store per host. Every read and change goes through Locked / WithServer, so the service
// classes (one call per thread) never see a half-made change. What leaves the lock is a copy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// スタンドインのメモリ上のデータ
    /// </summary>
    public partial class StandInStore
    {
        /// <summary>接続テストで待つ時間</summary>
        private static readonly TimeSpan CONNECTION_TEST_TIMEOUT = new TimeSpan(0, 0, 3);

        private readonly object sync = new object();

        private readonly List<ManagedServerData> servers = new List<ManagedServerData>();

        private int lastServerNumber;

        /// <summary>起動時の設定</summary>
        public StandInSettings Settings { get; private set; }

        /// <summary>スタンドインのバージョン</summary>
        public int[] Version { get; private set; }

        /// <summary>管理対象サーバーへの接続に使うプロキシ(ロックの中で使う)</summary>
        public ProxySetting ManagedAgentProxy { get; set; } = new ProxySetting();

        /// <summary>管理対象サーバー(ロックの中で使う)</summary>
        public List<ManagedServerData> Servers
        {
            get { return servers; }
        }

        /// <summary>
        /// 設定の管理対象サーバーと、その監査ログ・テーブルを作る
        /// </summary>
        /// <param name="settings">設定</param>
        /// <param name="now">監査ログを作る基準の時刻</param>
        public StandInStore(StandInSettings settings, DateTime now)
        {
            Settings = settings;
            Version = StandInSettings.ParseVersion(settings.Version);
            foreach (ManagedServerSetting serverSetting in settings.ManagedServers)
            {
                ManagedAgentServer server = new ManagedAgentServer();
                server.ServerID = serverSetting.Id;
                server.ServerName = serverSetting.Name;
                server.ServerAccessPoint = serverSetting.AccessPoint;
                server.IsUseProxy = serverSetting.UseProxy;
                server.UserName = serverSetting.UserName;
                server.UserPassWord = serverSetting.Password;
                int[] version = string.IsNullOrEmpty(serverSetting.Version) ? Version : StandInSettings.ParseVersion(serverSetting.Version);
                AddServer(server, version, now);
            }
        }

        /// <summary>
        /// ロックの中で処理し、その結果を返す
        /// </summary>
        public T Locked<T>(Func<T> operation)
        {
            lock (sync)
            {
                return operation();
            }
        }

        /// <summary>
        /// ロックの中で処理する
        /// </summary>
        public void Locked(Action operation)
        {
            lock (sync)
            {
                operation();
            }
        }

        /// <summary>
        /// ロックの中で指定の管理対象サーバーを処理する。ない場合はmethodCodeのエラー(コード90)。
        /// </summary>
        public T WithServer<T>(string serverID, string methodCode, Func<ManagedServerData, T> operation)
        {
            lock (sync)
            {
                return operation(GetServer(serverID, methodCode));
            }
        }

        /// <summary>
        /// ロックの中で指定の管理対象サーバーを処理する。ない場合はmethodCodeのエラー(コード90)。
        /// </summary>
        public void WithServer(string serverID, string methodCode, Action<ManagedServerData> operation)
        {
            lock (sync)
            {
                operation(GetServer(serverID, methodCode));
            }
        }

        /// <summary>
        /// 指定の管理対象サーバー(ロックの中で使う)。ない場合はnull。
        /// </summary>
        public ManagedServerData FindServer(string serverID)
        {
            return servers.FirstOrDefault(data => data.Server.ServerID == serverID);
        }

        /// <summary>
        /// 指定の管理対象サーバー(ロックの中で使う)。ない場合はmethodCodeのエラー(コード90)。
        /// </summary>
        public ManagedServerData GetServer(string serverID, string methodCode)
        {
            ManagedServerData data = FindServer(serverID);
            if (data == null)
            {
                throw StandInFault.ServerNotFound(methodCode, serverID);
            }
            return data;
        }

        /// <summary>
        /// 管理対象サーバーを加え、その監査ログとテーブルを作る。IDがなければ振る。
        /// </summary>
        /// <returns>加えたサーバーのデータ</returns>
        public ManagedServerData AddServer(ManagedAgentServer server, int[] version, DateTime now)
        {
            lock (sync)
            {
                ManagedAgentServer copy = ManagedServerData.CopyServer(server);
                if (string.IsNullOrEmpty(copy.ServerID) || FindServer(copy.ServerID) != null)
                {
                    copy.ServerID = NewServerID();
                }
                int number;
                if (int.TryParse(copy.ServerID, out number))
                {
                    lastServerNumber = Math.Max(lastServerNumber, number);
                }

                List<ShareContentAccess> records = AuditRecordMaker.MakeRecords(servers.Count, copy.ServerName, Settings.Domain.Name,
                    now, Settings.AuditDays, Settings.AuditRecordsPerDay);
                List<EventLogTable> tables = AuditRecordMaker.MakeTables(records, now);
                ManagedServerData data = new ManagedServerData(copy, version, records, tables);
                if (Settings.AttackDetection != null)
                {
                    data.AttackDetectionSetting = Settings.AttackDetection.copyObj();
                }
                servers.Add(data);
                return data;
            }
        }

        /// <summary>
        /// 管理対象サーバーのアクセスポイント(プロキシを使うサーバーでプロキシがあればプロキシ)がTCPで応答するか(ロックの外で呼ぶ)
        /// </summary>
        public bool IsReachable(ManagedAgentServer server)
        {
            ProxySetting proxy = Locked(() => new ProxySetting(ManagedAgentProxy));
            string host;
            int port;
            if (server.IsUseProxy && proxy.Use_Proxy && int.TryParse(proxy.Port, out port))
            {
                host = proxy.Server;
            }
            else if (!ParseAccessPoint(server.ServerAccessPoint, out host, out port))
            {
                return false;
            }
            return CanConnect(host, port);
        }

        /// <summary>
        /// 管理対象サーバーの接続状態を決め直す: アクセスポイントが応答すれば接続済み、しなければ切断(ロックの外で呼ぶ)
        /// </summary>
        public void CheckConnection(string serverID, string methodCode)
        {
            bool isReachable = IsReachable(WithServer(serverID, methodCode, data => data.CopyServer()));
            WithServer(serverID, methodCode, data => data.Status = isReachable ? ManagedAgentServerStatus.Connected : ManagedAgentServerStatus.Disconnection);
        }

        /// <summary>
        /// "ホスト:ポート"の形のアクセスポイントを分ける
        /// </summary>
        public static bool ParseAccessPoint(string accessPoint, out string host, out int port)
        {
            host = null;
            port = 0;
            if (string.IsNullOrEmpty(accessPoint))
            {
                return false;
            }
            int separator = accessPoint.LastIndexOf(':');
            if (separator <= 0)
            {
                return false;
            }
            host = accessPoint.Substring(0, separator);
            return int.TryParse(accessPoint.Substring(separator + 1), out port) && 0 < port && port <= 65535;
        }

        private static bool CanConnect(string host, int port)
        {
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    IAsyncResult connecting = client.BeginConnect(host, port, null, null);
                    if (!connecting.AsyncWaitHandle.WaitOne(CONNECTION_TEST_TIMEOUT))
                    {
                        return false;
                    }
                    client.EndConnect(connecting);
                    return client.Connected;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 使われていない次の番号のID
        /// </summary>
        private string NewServerID()
        {
            string serverID;
            do
            {
                lastServerNumber++;
                serverID = lastServerNumber.ToString();
            } while (FindServer(serverID) != null);
            return serverID;
        }
    }
}
