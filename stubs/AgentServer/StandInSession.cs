// Stand-in for the agent server (エージェントサーバーのスタンドイン): one signed-in session. login2
// opens a ServiceHost per service under base address + session Id + "/..."; logout closes them, so
// a later call on the session finds no endpoint (the viewer's session-timeout path).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Security;
using Layout.AgentClient;

namespace AgentServer
{
    /// <summary>
    /// サインイン中のセッションと、そのサービスのホスト
    /// </summary>
    public class StandInSession
    {
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();

        public int Id { get; private set; }

        public string UserName { get; private set; }

        public string OneTimePassword { get; private set; }

        public StandInSession(int id, string userName, string oneTimePassword)
        {
            Id = id;
            UserName = userName;
            OneTimePassword = oneTimePassword;
        }

        /// <summary>
        /// このセッションのサービスを開く(base + Id + "/ManagedAgentServer" など)
        /// </summary>
        public void Open(StandInAgentServer server)
        {
            StandInStore store = server.Store;
            Uri baseAddress = new Uri(server.BaseAddress + Id + "/");
            try
            {
                OpenHost(server, baseAddress, new ManagedAgentServerCtrlService(store), typeof(ManagedAgentServerCtrl), "ManagedAgentServer");
                OpenHost(server, baseAddress, new SystemSettingCtrlService(store), typeof(SystemSettingCtrl), "SystemSetting");
                OpenHost(server, baseAddress, new ShareAuditCtrlService(store), typeof(ShareAuditCtrl), "ShareAudit");
                OpenHost(server, baseAddress, new AccessMonitoringCtrlService(store), typeof(AccessMonitoringCtrl), "AccessMonitoring");
                OpenHost(server, baseAddress, new AttackDetectionCtrlService(store), typeof(AttackDetectionCtrl), "AttackDetection");
                OpenHost(server, baseAddress, new WarnObstacleCtrlService(store), typeof(WarnObstacleCtrl), "WarnObstacle");
                OpenHost(server, baseAddress, new LicenseSettingCtrlService(store), typeof(LicenseSettingCtrl), "LicenseSetting");
                OpenHost(server, baseAddress, new RestorationCtrlService(store), typeof(RestorationCtrl), "Restoration");
            }
            catch
            {
                Close();
                throw;
            }
        }

        /// <summary>
        /// このセッションのサービスを閉じる
        /// </summary>
        public void Close()
        {
            foreach (ServiceHost host in hosts)
            {
                StandInAgentServer.CloseHost(host);
            }
            hosts.Clear();
        }

        /// <summary>
        /// サービスを1つ開く。Monoはホストのベースアドレスで待ち受けるので、サービスごとに
        /// ベースアドレス(base + Id + "/" + name)を分ける。
        /// </summary>
        private void OpenHost(StandInAgentServer server, Uri baseAddress, object service, Type contract, string name)
        {
            ServiceHost host = new ServiceHost(service, new Uri(baseAddress, name));
            host.AddServiceEndpoint(contract, server.CreateBinding(true), "");
            if (server.Settings.Https)
            {
                host.Credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
                host.Credentials.UserNameAuthentication.CustomUserNamePasswordValidator = new OneTimePasswordValidator(this);
            }
            hosts.Add(host);
            host.Open();
        }
    }
}
