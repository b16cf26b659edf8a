// Stand-in for the agent server (エージェントサーバーのスタンドイン): the managed agent servers
// (ManagedAgentServerCtrl, base + sessionId + "/ManagedAgentServer"). It lists, adds, updates and
// deletes the servers of its store, and tests an access point with a TCP connection. A server is
// connected while its access point answers (StandInStore.CheckConnection): checked at start, when it
// is added or its access point changes, and by tryConnection; stopConnection disconnects it.
//
// Method codes: MA01 getManagedAgentServerInfoList ... MA12 ReloadManagedAgentServerInfo, in the
// order of the contract. Codes: 01 invalid access point, 02 not reachable, 90 no such server.
// ManagedAgentServerInfo has WPF-typed members, so it is made only in the methods that return it.
// Under Mono (no WPF) it cannot load: those three calls then answer the fault MAxx/91 instead of
// breaking the connection (Mono's listener may then bring the whole process down); the other
// operations of this service work there.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// 管理対象のエージェントサーバーのサービス
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ManagedAgentServerCtrlService : ManagedAgentServerCtrl
    {
        private const string METHOD_CODE_GET_INFO_LIST = "MA01";
        private const string METHOD_CODE_ADD = "MA03";
        private const string METHOD_CODE_UPDATE = "MA04";
        private const string METHOD_CODE_DELETE = "MA05";
        private const string METHOD_CODE_CHECK = "MA06";
        private const string METHOD_CODE_STOP_CONNECTION = "MA07";
        private const string METHOD_CODE_TRY_CONNECTION = "MA08";
        private const string METHOD_CODE_GET_INFO = "MA09";
        private const string METHOD_CODE_RELOAD_INFO = "MA12";

        private readonly StandInStore store;

        public ManagedAgentServerCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public ManagedAgentServerInfo[] getManagedAgentServerInfoList()
        {
            return AnswerInfo(METHOD_CODE_GET_INFO_LIST, () => store.Locked(() => store.Servers.Select(MakeInfo).ToArray()));
        }

        public Task<ManagedAgentServerInfo[]> getManagedAgentServerInfoListAsync()
        {
            return StandInTask.Run(() => getManagedAgentServerInfoList());
        }

        public ManagedAgentServer[] getManagedAgentServerList()
        {
            return store.Locked(() => store.Servers.Select(data => data.CopyServer()).ToArray());
        }

        public Task<ManagedAgentServer[]> getManagedAgentServerListAsync()
        {
            return StandInTask.Run(() => getManagedAgentServerList());
        }

        /// <summary>
        /// 管理対象サーバーを加える(IDはスタンドインが振る)
        /// </summary>
        /// <returns>振ったID(","区切り)</returns>
        public string addManagedAgentServer(ManagedAgentServer[] server)
        {
            ManagedAgentServer[] targets = server ?? new ManagedAgentServer[0];
            foreach (ManagedAgentServer target in targets)
            {
                VerifyAccessPoint(METHOD_CODE_ADD, target);
            }
            DateTime now = DateTime.Now;
            List<string> addedIDs = store.Locked(() =>
            {
                List<string> serverIDs = new List<string>();
                foreach (ManagedAgentServer target in targets)
                {
                    ManagedAgentServer copy = ManagedServerData.CopyServer(target);
                    copy.ServerID = null;
                    if (string.IsNullOrEmpty(copy.ServerName))
                    {
                        copy.ServerName = copy.ServerIPAddress;
                    }
                    serverIDs.Add(store.AddServer(copy, store.Version, now).Server.ServerID);
                }
                return serverIDs;
            });
            foreach (string serverID in addedIDs)
            {
                store.CheckConnection(serverID, METHOD_CODE_ADD);
            }
            return string.Join(",", addedIDs);
        }

        public Task<string> addManagedAgentServerAsync(ManagedAgentServer[] server)
        {
            return StandInTask.Run(() => addManagedAgentServer(server));
        }

        /// <summary>
        /// IDの合う管理対象サーバーの名前、アクセスポイント、プロキシ使用、アカウントを置き換える
        /// </summary>
        public void updateManagedAgentServer(ManagedAgentServer[] server)
        {
            ManagedAgentServer[] targets = server ?? new ManagedAgentServer[0];
            foreach (ManagedAgentServer target in targets)
            {
                VerifyAccessPoint(METHOD_CODE_UPDATE, target);
            }
            List<string> movedIDs = store.Locked(() =>
            {
                // 1台でもなければ何も変えない
                List<ManagedServerData> found = targets.Select(target => store.GetServer(target.ServerID, METHOD_CODE_UPDATE)).ToList();
                List<string> serverIDs = new List<string>();
                for (int i = 0; i < targets.Length; i++)
                {
                    if (found[i].Server.ServerAccessPoint != targets[i].ServerAccessPoint)
                    {
                        serverIDs.Add(found[i].Server.ServerID);
                    }
                    found[i].UpdateServer(targets[i]);
                }
                return serverIDs;
            });
            // アクセスポイントを変えたサーバーは接続し直す
            foreach (string serverID in movedIDs)
            {
                store.CheckConnection(serverID, METHOD_CODE_UPDATE);
            }
        }

        public Task updateManagedAgentServerAsync(ManagedAgentServer[] server)
        {
            return StandInTask.Run(() => updateManagedAgentServer(server));
        }

        public void deleteManagedAgentServer(string[] MAServerId)
        {
            string[] serverIDs = MAServerId ?? new string[0];
            store.Locked(() =>
            {
                // 1台でもなければ何も消さない
                List<ManagedServerData> found = serverIDs.Select(serverID => store.GetServer(serverID, METHOD_CODE_DELETE)).ToList();
                foreach (ManagedServerData data in found)
                {
                    store.Servers.Remove(data);
                }
            });
        }

        public Task deleteManagedAgentServerAsync(string[] MAServerId)
        {
            return StandInTask.Run(() => deleteManagedAgentServer(MAServerId));
        }

        /// <summary>
        /// 接続テスト: アクセスポイント(プロキシを使うサーバーでプロキシがあればプロキシ)にTCPで
        /// つながるか試す。つながらなければエラー(MA06/02)。
        /// </summary>
        public bool checkManagedAgentServer(ManagedAgentServer server)
        {
            VerifyAccessPoint(METHOD_CODE_CHECK, server);
            if (!store.IsReachable(server))
            {
                throw StandInFault.Create(METHOD_CODE_CHECK, "02",
                    string.Format("管理対象のエージェントサーバー({0})に接続できませんでした。アクセスポイントとエージェントサーバーの起動を確認してください。", server.ServerAccessPoint));
            }
            return true;
        }

        public Task<bool> checkManagedAgentServerAsync(ManagedAgentServer server)
        {
            return StandInTask.Run(() => checkManagedAgentServer(server));
        }

        public void stopConnection(string MAServerId)
        {
            store.WithServer(MAServerId, METHOD_CODE_STOP_CONNECTION, data => data.Status = ManagedAgentServerStatus.Disconnection);
        }

        public Task stopConnectionAsync(string MAServerId)
        {
            return StandInTask.Run(() => stopConnection(MAServerId));
        }

        public void tryConnection(string MAServerId)
        {
            // アクセスポイントが応答すれば接続済み、しなければ切断のまま
            store.CheckConnection(MAServerId, METHOD_CODE_TRY_CONNECTION);
        }

        public Task tryConnectionAsync(string MAServerId)
        {
            return StandInTask.Run(() => tryConnection(MAServerId));
        }

        public ManagedAgentServerInfo getManagedAgentServerInfo(string MAServerId)
        {
            return AnswerInfo(METHOD_CODE_GET_INFO, () => store.WithServer(MAServerId, METHOD_CODE_GET_INFO, MakeInfo));
        }

        public Task<ManagedAgentServerInfo> getManagedAgentServerInfoAsync(string MAServerId)
        {
            return StandInTask.Run(() => getManagedAgentServerInfo(MAServerId));
        }

        public void setManagedAgentProxy(ProxySetting proxy)
        {
            ProxySetting copy = proxy != null ? new ProxySetting(proxy) : new ProxySetting();
            store.Locked(() => store.ManagedAgentProxy = copy);
        }

        public Task setManagedAgentProxyAsync(ProxySetting proxy)
        {
            return StandInTask.Run(() => setManagedAgentProxy(proxy));
        }

        public ProxySetting getManagedAgentProxy()
        {
            return store.Locked(() => new ProxySetting(store.ManagedAgentProxy));
        }

        public Task<ProxySetting> getManagedAgentProxyAsync()
        {
            return StandInTask.Run(() => getManagedAgentProxy());
        }

        public ManagedAgentServerInfo ReloadManagedAgentServerInfo(string serverId)
        {
            return AnswerInfo(METHOD_CODE_RELOAD_INFO, () => store.WithServer(serverId, METHOD_CODE_RELOAD_INFO, MakeInfo));
        }

        public Task<ManagedAgentServerInfo> ReloadManagedAgentServerInfoAsync(string serverId)
        {
            return StandInTask.Run(() => ReloadManagedAgentServerInfo(serverId));
        }

        /// <summary>
        /// 管理対象サーバーの情報を返す。その型を読み込めない実行環境(WPFのないMono)ではエラー(コード91)。
        /// </summary>
        private static T AnswerInfo<T>(string methodCode, Func<T> operation)
        {
            try
            {
                return operation();
            }
            catch (TypeLoadException exception)
            {
                throw StandInFault.Create(methodCode, "91",
                    "この実行環境では管理対象サーバーの情報(ManagedAgentServerInfo)を読み込めません。" + exception.Message);
            }
        }

        /// <summary>
        /// 管理対象サーバーの情報(ロックの中で呼ぶ)。ライセンスは何も許可しない。
        /// </summary>
        private static ManagedAgentServerInfo MakeInfo(ManagedServerData data)
        {
            ManagedAgentServerInfo info = new ManagedAgentServerInfo();
            info.ServerID = data.Server.ServerID;
            info.ServerName = data.Server.ServerName;
            info.ServerAccessPoint = data.Server.ServerAccessPoint;
            info.ServerStatus = data.Status;
            info.ServerVersion = (int[])data.Version.Clone();
            info.IsLogin = data.Status == ManagedAgentServerStatus.Connected;
            info.EventSurveillantMonitorStatus = EventSurveillantMonitorStatus.Running;
            info.ErrorMessage = "";

            List<EventLogTable> searchable = data.SearchableTables.ToList();
            info.SearchableStartDate = searchable.Count > 0 ? searchable.Min(table => table.start_date) : (DateTime?)null;
            info.LatestEndDate = searchable.Count > 0 ? searchable.Max(table => table.end_date) : (DateTime?)null;
            info.IsSearchableRangeMissing = false;

            info.WarningNumber = data.WarnObstacles.Count(warn => warn.Level == WarnObstacleLevel.Warning).ToString();
            info.ErrorNumber = data.WarnObstacles.Count(warn => warn.Level == WarnObstacleLevel.Error).ToString();
            info.DetectionNumber = data.MonitoringDetections.Count.ToString();
            data.RunAttackDetection();
            info.AttackNumber = data.AttackDetections.Count.ToString();
            info.AttackLogNumber = data.AttackDetectionLog.Count.ToString();
            info.AttackBlockNumber = data.AttackDetections.Count(attack => attack.block_status == AttackDetectionBlockStatus.Block).ToString();
            info.AttackBlockFailureNumber = data.AttackDetections.Count(attack => attack.block_status == AttackDetectionBlockStatus.BlockFailure).ToString();

            // スタンドインはライセンスを持たない
            info.LicenseCode = "";
            info.LicenseSystemName = "";
            info.LicenseType = 0;
            info.IsLicenseInExpirationDate = false;
            info.IsLicenseLapse = true;
            info.IsLicenseOverlap = false;
            info.LicenseLapseResonMessage = "ライセンスが登録されていません。";
            return info;
        }

        /// <summary>
        /// アクセスポイントが"ホスト:ポート"の形でなければエラー(コード01)
        /// </summary>
        private static void VerifyAccessPoint(string methodCode, ManagedAgentServer server)
        {
            string host;
            int port;
            if (server == null || !StandInStore.ParseAccessPoint(server.ServerAccessPoint, out host, out port))
            {
                throw StandInFault.Create(methodCode, "01",
                    string.Format("アクセスポイント({0})は「ホスト:ポート」の形で指定してください。", server != null ? server.ServerAccessPoint : ""));
            }
        }
    }
}
