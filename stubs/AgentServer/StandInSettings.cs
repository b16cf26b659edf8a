// Stand-in for the agent server (エージェントサーバーのスタンドイン): its settings, read from
// AgentServer.settings.xml beside the program or built in code by the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// スタンドインの設定(待ち受けアドレス、サインインできるアカウント、管理対象サーバー)
    /// </summary>
    [XmlRoot("AgentServerSettings")]
    public class StandInSettings
    {
        /// <summary>設定ファイルの名前(プログラムと同じフォルダに置く)</summary>
        public static readonly string FILE_NAME = "AgentServer.settings.xml";

        /// <summary>待ち受けるアドレス(このマシンのループバック)</summary>
        public string Address { get; set; } = "127.0.0.1";

        /// <summary>待ち受けるポート。0なら起動時に空いているポートを選ぶ</summary>
        public int Port { get; set; } = 8090;

        /// <summary>httpsで待ち受けるか(Windowsで証明書をポートに割り当てた場合のみ)</summary>
        public bool Https { get; set; }

        /// <summary>login2とgetVersionが返すバージョン</summary>
        public string Version { get; set; } = "3.0.0.0";

        /// <summary>起動時に作る監査ログの日数</summary>
        public int AuditDays { get; set; } = 10;

        /// <summary>起動時に作る監査ログの1日あたりの件数</summary>
        public int AuditRecordsPerDay { get; set; } = 48;

        /// <summary>サインインできるアカウント</summary>
        [XmlArray("Accounts"), XmlArrayItem("Account")]
        public List<AccountSetting> Accounts { get; set; } = new List<AccountSetting>();

        /// <summary>Active Directoryのドメインと、その接続テストが受け付けるアカウント</summary>
        public DomainAccountSetting Domain { get; set; } = new DomainAccountSetting();

        /// <summary>起動時に持つ管理対象のエージェントサーバー</summary>
        [XmlArray("ManagedServers"), XmlArrayItem("ManagedServer")]
        public List<ManagedServerSetting> ManagedServers { get; set; } = new List<ManagedServerSetting>();

        /// <summary>管理対象サーバーが起動時(と追加時)に持つ攻撃検知設定。省略時は初期値(getAttackDetectionDefaultSetting)</summary>
        public AttackDetectionSettingBean AttackDetection { get; set; }

        /// <summary>
        /// プログラムと同じフォルダの設定ファイルのパス
        /// </summary>
        public static string DefaultPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME); }
        }

        /// <summary>
        /// 設定ファイルを読む
        /// </summary>
        public static StandInSettings Load(string path)
        {
            // 攻撃検知設定のWCF用の拡張データは設定ファイルに書かない
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(AttackDetectionSettingBean), "ExtensionData", new XmlAttributes { XmlIgnore = true });
            XmlSerializer serializer = new XmlSerializer(typeof(StandInSettings), overrides);
            using (FileStream stream = File.OpenRead(path))
            {
                return (StandInSettings)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// "1.0.0.0"の形のバージョンを数値の配列にする
        /// </summary>
        public static int[] ParseVersion(string version)
        {
            return version.Split('.').Select(part => int.Parse(part.Trim())).ToArray();
        }
    }

    /// <summary>
    /// サインインできるアカウント
    /// </summary>
    public class AccountSetting
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Password { get; set; }
    }

    /// <summary>
    /// Active Directoryのドメイン名と接続アカウント
    /// </summary>
    public class DomainAccountSetting
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string UserName { get; set; }

        [XmlAttribute]
        public string Password { get; set; }
    }

    /// <summary>
    /// 管理対象のエージェントサーバー
    /// </summary>
    public class ManagedServerSetting
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>"ホスト:ポート"の形のアクセスポイント</summary>
        [XmlAttribute]
        public string AccessPoint { get; set; }

        [XmlAttribute]
        public bool UseProxy { get; set; }

        [XmlAttribute]
        public string UserName { get; set; }

        [XmlAttribute]
        public string Password { get; set; }

        /// <summary>報告するバージョン。省略時はスタンドインのバージョン</summary>
        [XmlAttribute]
        public string Version { get; set; }
    }
}
