/*
 * Declares three settings objects exchanged with the agent: the outgoing mail server (sender,
 * recipient, host, port, SSL and account), the report mail options, and the Active Directory
 * connection account. Each carries [Serializable] and a data contract in one shared contract
 * namespace. MailSetting and DomainSetting can be copied through copy constructors;
 * ReportMailSetting has none.
 */
using System;
using System.Runtime.Serialization;

namespace Layout.AgentClient
{
    /// <summary>
    /// メール送信サーバーの設定
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "MailSetting")]
    public class MailSetting
    {
        [DataMember]
        public string from { get; set; }
        [DataMember]
        public string to { get; set; }
        [DataMember]
        public string server { get; set; }
        /// <summary>
        /// Plain integer; no range check is made here.
        /// </summary>
        [DataMember]
        public int port { get; set; }
        [DataMember]
        public bool useSSL { get; set; }
        [DataMember]
        public string username { get; set; }
        [DataMember]
        public string password { get; set; }

        /// <summary>
        /// An explicit parameterless constructor is needed once a copy constructor exists, because
        /// XmlSerializer creates instances through it.
        /// </summary>
        public MailSetting()
        {
        }

        /// <summary>
        /// Copies every member including the password; strings are immutable, so editing the copy
        /// never changes the source.
        /// </summary>
        public MailSetting(MailSetting source)
        {
            from = source.from;
            to = source.to;
            server = source.server;
            port = source.port;
            useSSL = source.useSSL;
            username = source.username;
            password = source.password;
        }
    }

    /// <summary>
    /// メール通知(レポート)の設定
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "ReportMailSetting")]
    public class ReportMailSetting
    {
        [DataMember]
        public bool sendMail { get; set; }
        [DataMember]
        public bool isSendNotifingMail { get; set; }
        [DataMember]
        public string to { get; set; }
    }

    /// <summary>
    /// Active Directoryの接続アカウント
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Bravolia.Audit", Name = "DomainSetting")]
    public class DomainSetting
    {
        [DataMember]
        public bool IsLoginDomain { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string UserPass { get; set; }

        /// <summary>
        /// Kept for serializers that need a parameterless constructor, as with MailSetting.
        /// </summary>
        public DomainSetting()
        {
        }

        /// <summary>
        /// Copies the logon flag and both account fields.
        /// </summary>
        public DomainSetting(DomainSetting source)
        {
            IsLoginDomain = source.IsLoginDomain;
            UserName = source.UserName;
            UserPass = source.UserPass;
        }
    }
}
