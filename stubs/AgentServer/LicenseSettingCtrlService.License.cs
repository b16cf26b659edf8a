// Stand-in for the agent server (エージェントサーバーのスタンドイン): licence settings. The stand-in
// holds no licence and reaches no licence server: every step that needs the licence site refuses
// (an ErrorInfo fault, or false), the registered licence licenses nothing and is not in force. Only
// the offline request file, which needs no licence server, is made: from the server's own ID and
// the licence code sent.
using System.IO;
using System.Text;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class LicenseSettingCtrlService
    {
        /// <summary>ライセンスサーバーが登録を断ったときのコード</summary>
        public static readonly string CODE_REFUSED = "02";

        public bool isInExpirationDate(string MAServerId)
        {
            return store.WithServer(MAServerId, "LS01", data => false);
        }

        public LicenseInfo getRegisteredLicenseInfo(string MAServerId)
        {
            return store.WithServer(MAServerId, "LS02", data => new LicenseInfo
            {
                node_id = data.Server.ServerID,
                license_code = "",
                access_monitoring_rule_limit = "0",
                max_table_lmit = "0",
                isLapse = true,
                isValidityOver = true,
            });
        }

        public bool isPossibleLogin(string MAServerId, string loginID, string password)
        {
            return store.WithServer(MAServerId, "LS03", data => false);
        }

        public ActivationData[] getActivationDataList(string MAServerId, string loginID, string password)
        {
            throw Refuse(MAServerId, "LS04");
        }

        public LicenseMode getLicenseMode(string MAServerId, string loginID, string password, string licenseCode, string activationId)
        {
            throw Refuse(MAServerId, "LS05");
        }

        public void registerSpecifiedActivationData(string MAServerId, string loginID, string password, string licenseCode, string activationId)
        {
            throw Refuse(MAServerId, "LS06");
        }

        public LicenseFileData getLicenseFileData(LicenseFileDataRequest request)
        {
            string serverID = store.WithServer(request.MAServerId, "LS07", data => data.Server.ServerID);
            string content = "MAServerId=" + serverID + "\r\nLicenseCode=" + request.LicenseCord + "\r\n";
            return new LicenseFileData(serverID, new MemoryStream(Encoding.UTF8.GetBytes(content)));
        }

        public registerSpecifiedLicenseFileDataResponse registerSpecifiedLicenseFileData(LicenseFileData request)
        {
            throw Refuse(request.MAServerId, "LS08");
        }

        public bool isNextConfirmationDateOver(string MAServerId)
        {
            return store.WithServer(MAServerId, "LS09", data => true);
        }

        /// <summary>
        /// ライセンスサーバーへの接続テスト: スタンドインはライセンスサーバーに接続しないので、常にエラー
        /// </summary>
        public bool checkLicenseServerAccess(string MAServerId, ProxySetting psetting)
        {
            store.WithServer(MAServerId, "LS10", data => { });
            throw StandInFault.Create("LS10", CODE_REFUSED,
                "ライセンスサーバーに接続できませんでした。(スタンドインはライセンスサーバーに接続しません)");
        }

        public bool reloadLicense(string MAServerId)
        {
            return store.WithServer(MAServerId, "LS11", data => false);
        }

        /// <summary>
        /// ライセンスサーバーの拒否(管理対象サーバーがなければそのエラー)
        /// </summary>
        private System.ServiceModel.FaultException<ErrorInfo> Refuse(string serverID, string methodCode)
        {
            store.WithServer(serverID, methodCode, data => { });
            return StandInFault.Create(methodCode, CODE_REFUSED,
                "ライセンスサーバーに登録を受け付けられませんでした。(スタンドインはライセンスを登録しません)");
        }
    }
}
