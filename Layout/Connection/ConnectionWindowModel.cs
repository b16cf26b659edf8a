/*
 * Holds the login window's inputs and connection results for binding. Version text, access point,
 * account name and the proxy summary raise OnPropertyChanged. The regular run time, proxy
 * settings, host, port, server list, site URL and search settings are plain properties.
 * ConnectionWindow fills the model from the settings file and copies it for each connection
 * attempt. TryConnection then sets AccessMachine, AccessPort and AgentServerInfoList on the copy,
 * which later supplies the values for MainOperationWindow.
 */
using System.Collections.Generic;
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.Connection
{
    public class ConnectionWindowModel : ModelBase
    {
        /// <summary>
        /// Filled from AssemblyInfoUtility when the window opens. Its setter notifies, so the bound
        /// text shows the version once it is set.
        /// </summary>
        private string versionInfo = "";
        /// <summary>
        /// バージョン情報を表示するためのプロパティ
        /// </summary>
        public string VersionInfo
        {
            get
            {
                return this.versionInfo;
            }
            set
            {
                this.versionInfo = value;
                this.OnPropertyChanged("VersionInfo");
            }
        }

        /// <summary>
        /// The defaults 90, 3 and 500 for this property and the two search properties hold only
        /// until SetConnectionInfo overwrites them from the viewer settings.
        /// </summary>
        private int executionTimeOfRegularRun = 90;
        /// <summary>
        /// 接続先の定時実行時点を入力するためのプロパティ
        /// </summary>
        public int ExecutionTimeOfRegularRun
        {
            get
            {
                return this.executionTimeOfRegularRun;
            }
            set
            {
                this.executionTimeOfRegularRun = value;
            }
        }

        /// <summary>
        /// The raw "host:port" text. TryConnection splits it on ':' and rejects it unless there are
        /// exactly two parts, a numeric port and no spaces.
        /// </summary>
        private string accessPoint = "";
        /// <summary>
        /// 接続先を入力するためのプロパティ
        /// </summary>
        public string AccessPoint
        {
            get
            {
                return this.accessPoint;
            }
            set
            {
                this.accessPoint = value;
                this.OnPropertyChanged("AccessPoint");
            }
        }

        private string accountName = "";
        /// <summary>
        /// ユーザー名を入力するためのプロパティ
        /// </summary>
        public string AccountName
        {
            get
            {
                return this.accountName;
            }
            set
            {
                this.accountName = value;
                this.OnPropertyChanged("AccountName");
            }
        }

        /// <summary>
        /// Starts as a new ProxySetting, so it is not null before SetConnectionInfo assigns the
        /// stored one. ResetConnection receives whatever this property holds.
        /// </summary>
        private ProxySetting vaServerProxy = new ProxySetting();
        /// <summary>
        /// VAサーバープロキシ情報を入力するためのプロパティ
        /// </summary>
        public ProxySetting VAServerProxy
        {
            get
            {
                return this.vaServerProxy;
            }
            set
            {
                this.vaServerProxy = value;
            }
        }

        /// <summary>
        /// IsUseProxy and ProxyServerAddress mirror VAServerProxy.Use_Proxy and
        /// VAServerProxy.Server for display. Assigning VAServerProxy does not update them, so
        /// SetConnectionInfo and UpdateVAServerProxy set all three together.
        /// </summary>
        private bool isUseProxy = false;
        /// <summary>
        /// VAサーバープロキシ情報のプロキシ使用情報を表示するためのプロパティ
        /// </summary>
        public bool IsUseProxy
        {
            get
            {
                return this.isUseProxy;
            }
            set
            {
                this.isUseProxy = value;
                this.OnPropertyChanged("IsUseProxy");
            }
        }

        private string proxyServerAddress = "";
        /// <summary>
        /// VAサーバープロキシ情報のサーバアドレスを表示するためのプロパティ
        /// </summary>
        public string ProxyServerAddress
        {
            get
            {
                return this.proxyServerAddress;
            }
            set
            {
                this.proxyServerAddress = value;
                this.OnPropertyChanged("ProxyServerAddress");
            }
        }

        /// <summary>
        /// Shows "-" until TryConnection stores the host part of the access point. AccessPort stays
        /// an empty string until then.
        /// </summary>
        private string accessMachine = "-";
        /// <summary>
        /// 接続先のマシンを参照するためのプロパティ
        /// </summary>
        public string AccessMachine
        {
            get
            {
                return this.accessMachine;
            }
            set
            {
                this.accessMachine = value;
            }
        }

        private string accessPort = "";
        /// <summary>
        /// 接続先のポートを参照するためのプロパティ
        /// </summary>
        public string AccessPort
        {
            get
            {
                return this.accessPort;
            }
            set
            {
                this.accessPort = value;
            }
        }

        /// <summary>
        /// Null until TryConnection stores the list returned by the server.
        /// TryToConnectionToMachine reads its first entry after a successful attempt.
        /// </summary>
        private List<ManagedAgentServerInfo> agentServerInfoList = null;
        /// <summary>
        /// MAサーバ一覧情報を取得する
        /// </summary>
        public List<ManagedAgentServerInfo> AgentServerInfoList
        {
            get
            {
                return this.agentServerInfoList;
            }
            set
            {
                this.agentServerInfoList = value;
            }
        }
        
        /// <summary>
        /// WebSiteUrl and the two search settings are only read from settings and passed on to
        /// MainOperationWindow. None of them notifies on change.
        /// </summary>
        private string webSiteUrl = "";
        /// <summary>
        /// サイトのURLを参照するためのプロパティ
        /// </summary>
        public string WebSiteUrl
        {
            get
            {
                return this.webSiteUrl;
            }
            set
            {
                this.webSiteUrl = value;
            }
        }

        private int numberOfSimultaneousSearches = 3;
        /// <summary>
        /// 同時検索数を参照するためのプロパティ
        /// </summary>
        public int NumberOfSimultaneousSearches
        {
            get
            {
                return this.numberOfSimultaneousSearches;
            }
            set
            {
                this.numberOfSimultaneousSearches = value;
            }
        }

        private int repetitionWaitTimeOfSimultaneousSearches = 500;
        /// <summary>
        /// 同時検索同士の反復待ち時間を参照するためのプロパティ
        /// </summary>
        public int RepetitionWaitTimeOfSimultaneousSearches
        {
            get
            {
                return this.repetitionWaitTimeOfSimultaneousSearches;
            }
            set
            {
                this.repetitionWaitTimeOfSimultaneousSearches = value;
            }
        }

        /// <summary>
        /// 既定のコンストラクタ
        /// </summary>
        public ConnectionWindowModel()
            : base()
        {

        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="originalConnectionWindowModel"></param>
        public ConnectionWindowModel(ConnectionWindowModel originalConnectionWindowModel)
            : base()
        {
            // Copies the eight input values. IsUseProxy, ProxyServerAddress, AccessMachine,
            // AccessPort and AgentServerInfoList keep their defaults in the copy, and
            // TryConnection sets the last three.
            this.VersionInfo = originalConnectionWindowModel.VersionInfo;
            this.ExecutionTimeOfRegularRun = originalConnectionWindowModel.ExecutionTimeOfRegularRun;
            this.AccessPoint = originalConnectionWindowModel.AccessPoint;
            this.AccountName = originalConnectionWindowModel.AccountName;
            this.VAServerProxy = originalConnectionWindowModel.VAServerProxy;
            this.WebSiteUrl = originalConnectionWindowModel.WebSiteUrl;
            this.NumberOfSimultaneousSearches = originalConnectionWindowModel.NumberOfSimultaneousSearches;
            this.RepetitionWaitTimeOfSimultaneousSearches = originalConnectionWindowModel.RepetitionWaitTimeOfSimultaneousSearches;
        }
    }
}
