// Stand-in for the agent server (エージェントサーバーのスタンドイン): the operations of the setup
// windows (SystemSettingCtrl): the test mail (a real SMTP conversation with the given server and
// port), the Active Directory domain and its connection test (against the domain and account of the
// stand-in's settings), the temp folder (its compression and the files in it on this machine) and
// the restart of the event surveillant monitor.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class SystemSettingCtrlService
    {
        private const string METHOD_CODE_SEND_MAIL_TEST = "SS41";
        private const string METHOD_CODE_GET_DOMAIN_NAME = "SS42";
        private const string METHOD_CODE_IS_BELONG_TO_DOMAIN = "SS43";
        private const string METHOD_CODE_CONECT_DOMAIN_TEST = "SS44";
        private const string METHOD_CODE_RESTART_MONITOR = "SS45";
        private const string METHOD_CODE_EXISTS_TMP_DIR_FILES = "SS46";
        private const string METHOD_CODE_GET_TMP_DIR_COMPRESSED = "SS47";
        private const string METHOD_CODE_COMPRESS_TMP_DIR = "SS48";

        /// <summary>テストメールの送信を待つ時間(ミリ秒)</summary>
        private const int SEND_MAIL_TIMEOUT = 10000;

        /// <summary>
        /// テストメールを送る(SMTPサーバーに接続できない・拒否された場合はSS41/01)
        /// </summary>
        public void sendMailTest(string MAServerId, MailSetting mail)
        {
            string serverName = store.WithServer(MAServerId, METHOD_CODE_SEND_MAIL_TEST, data => data.Server.ServerName);
            try
            {
                using (SmtpClient client = new SmtpClient(mail.server, mail.port))
                using (MailMessage message = new MailMessage(mail.from, mail.to))
                {
                    client.EnableSsl = mail.useSSL;
                    client.Timeout = SEND_MAIL_TIMEOUT;
                    if (!string.IsNullOrEmpty(mail.username))
                    {
                        client.Credentials = new NetworkCredential(mail.username, mail.password);
                    }
                    message.Subject = "テストメール";
                    message.Body = string.Format("管理対象サーバー {0} のメール通知設定のテストメールです。", serverName);
                    client.Send(message);
                }
            }
            catch (Exception exception)
            {
                throw StandInFault.Create(METHOD_CODE_SEND_MAIL_TEST, "01",
                    string.Format("テストメールを送信できませんでした。(サーバー:{0}:{1}) {2}", mail.server, mail.port, exception.Message));
            }
        }

        public Task sendMailTestAsync(string MAServerId, MailSetting mail)
        {
            return StandInTask.Run(() => sendMailTest(MAServerId, mail));
        }

        /// <summary>
        /// 所属するドメインの名前(所属しない場合は空)
        /// </summary>
        public string getDomainName(string MAServerId)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_DOMAIN_NAME, data => store.Settings.Domain.Name ?? "");
        }

        public Task<string> getDomainNameAsync(string MAServerId)
        {
            return StandInTask.Run(() => getDomainName(MAServerId));
        }

        /// <summary>
        /// ドメインに所属しているか
        /// </summary>
        public bool isBelongToDomain(string MAServerId)
        {
            return !string.IsNullOrEmpty(getDomainName(MAServerId));
        }

        public Task<bool> isBelongToDomainAsync(string MAServerId)
        {
            return StandInTask.Run(() => isBelongToDomain(MAServerId));
        }

        /// <summary>
        /// ドメインの接続テスト(ドメインに所属しない:SS44/01、ユーザー名かパスワードが違う:SS44/02)
        /// </summary>
        public void conectDomainTest(string MAServerId, DomainSetting domainSetting)
        {
            if (!isBelongToDomain(MAServerId))
            {
                throw StandInFault.Create(METHOD_CODE_CONECT_DOMAIN_TEST, "01", "エージェントサーバーはドメインに所属していません。");
            }
            DomainAccountSetting domain = store.Settings.Domain;
            // ユーザー名は大文字小文字を区別しない(パスワードは区別する)
            if (!string.Equals(domainSetting.UserName, domain.UserName, StringComparison.OrdinalIgnoreCase)
                || domainSetting.UserPass != domain.Password)
            {
                throw StandInFault.Create(METHOD_CODE_CONECT_DOMAIN_TEST, "02",
                    string.Format("ドメイン {0} に接続できませんでした。ユーザー名またはパスワードが正しくありません。", domain.Name));
            }
        }

        public Task conectDomainTestAsync(string MAServerId, DomainSetting domainSetting)
        {
            return StandInTask.Run(() => conectDomainTest(MAServerId, domainSetting));
        }

        /// <summary>
        /// イベント監視プロセスを再起動する(接続していないサーバーではSS45/02)
        /// </summary>
        public void RestartEventSurveillantMonitor(string MAServerId)
        {
            store.WithServer(MAServerId, METHOD_CODE_RESTART_MONITOR, data =>
            {
                if (data.Status != ManagedAgentServerStatus.Connected)
                {
                    throw StandInFault.Create(METHOD_CODE_RESTART_MONITOR, "02",
                        string.Format("管理対象のエージェントサーバーに接続していません。(ID:{0})", MAServerId));
                }
            });
        }

        public Task RestartEventSurveillantMonitorAsync(string MAServerId)
        {
            return StandInTask.Run(() => RestartEventSurveillantMonitor(MAServerId));
        }

        /// <summary>
        /// 指定のフォルダ(このマシン上)にファイルかフォルダがあるか
        /// </summary>
        public bool ExistsTmpDirFiles(string MAServerId, string path)
        {
            store.WithServer(MAServerId, METHOD_CODE_EXISTS_TMP_DIR_FILES, data => data.Server.ServerID);
            return !string.IsNullOrEmpty(path) && Directory.Exists(path) && Directory.EnumerateFileSystemEntries(path).Any();
        }

        public Task<bool> ExistsTmpDirFilesAsync(string MAServerId, string path)
        {
            return StandInTask.Run(() => ExistsTmpDirFiles(MAServerId, path));
        }

        /// <summary>
        /// 一時フォルダが圧縮されているか
        /// </summary>
        public bool GetTmpDirCompressed(string MAServerId)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_TMP_DIR_COMPRESSED, data => data.TmpDirCompressed);
        }

        public Task<bool> GetTmpDirCompressedAsync(string MAServerId)
        {
            return StandInTask.Run(() => GetTmpDirCompressed(MAServerId));
        }

        /// <summary>
        /// 一時フォルダの圧縮を切り替える
        /// </summary>
        public void CompressTmpDir(string MAServerId, bool compressed)
        {
            store.WithServer(MAServerId, METHOD_CODE_COMPRESS_TMP_DIR, data => { data.TmpDirCompressed = compressed; });
        }

        public Task CompressTmpDirAsync(string MAServerId, bool compressed)
        {
            return StandInTask.Run(() => CompressTmpDir(MAServerId, compressed));
        }
    }
}
