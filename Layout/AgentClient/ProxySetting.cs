/*
 * Proxy settings used both in the viewer's settings file and on the agent server: whether to use a
 * proxy, its host and port, and an optional account.
 */
using System;
using System.Runtime.Serialization;

namespace Layout.AgentClient
{
    /// <summary>
    /// プロキシ設定(ビューワー設定ファイルとエージェントサーバーの両方で使用する)
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "ProxySetting")]
    public class ProxySetting
    {
        [DataMember]
        public bool Use_Proxy { get; set; }
        [DataMember]
        public string Server { get; set; }
        [DataMember]
        public string Port { get; set; }
        [DataMember]
        public bool Use_Account { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string UserPass { get; set; }

        public ProxySetting()
        {
        }

        /// <summary>
        /// Field-by-field copy of all six members, account included.
        /// </summary>
        public ProxySetting(ProxySetting source)
        {
            Use_Proxy = source.Use_Proxy;
            Server = source.Server;
            Port = source.Port;
            Use_Account = source.Use_Account;
            UserName = source.UserName;
            UserPass = source.UserPass;
        }
    }
}
