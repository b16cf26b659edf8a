using System;
using AgentServer;
using Layout.AgentClient;
using Xunit;

// Every test that signs in shares AgentClientManager's one current session, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Layout.Tests
{
    /// <summary>
    /// Starts the stand-in agent server in-process on a free loopback port for the whole test run
    /// and signs in through AgentClientManager as the program does (over http).
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public const string ACCOUNT = "admin";
        public const string PASSWORD = "admin-pass";
        public const string DOMAIN = "standin.local";
        public const string DOMAIN_USER = "aduser";
        public const string DOMAIN_PASSWORD = "ad-pass";

        /// <summary>IDs of the managed servers the stand-in starts with</summary>
        public const string SERVER_1 = "1";
        public const string SERVER_2 = "2";

        public StandInAgentServer Server { get; private set; }

        public StandInFixture()
        {
            // the managed servers point at the stand-in itself, so that they are connected
            int port = StandInAgentServer.FindFreePort("127.0.0.1");
            string accessPoint = "127.0.0.1:" + port;
            // 14 days of records: two whole recorded weeks before the current one, on any weekday
            StandInSettings settings = new StandInSettings { Address = "127.0.0.1", Port = port, AuditDays = 14 };
            settings.Accounts.Add(new AccountSetting { Name = ACCOUNT, Password = PASSWORD });
            settings.Domain = new DomainAccountSetting { Name = DOMAIN, UserName = DOMAIN_USER, Password = DOMAIN_PASSWORD };
            settings.ManagedServers.Add(new ManagedServerSetting { Id = SERVER_1, Name = "FileServer01", AccessPoint = accessPoint, UserName = "Administrator", Password = "fs01-pass" });
            settings.ManagedServers.Add(new ManagedServerSetting { Id = SERVER_2, Name = "FileServer02", AccessPoint = accessPoint, UserName = "Administrator", Password = "fs02-pass" });
            Server = new StandInAgentServer(settings);
            Server.Start();
            WarmUp();
        }

        /// <summary>
        /// Mono's WCF answers the first calls of a process slowly (a first fault can even drop its
        /// connection), so one sign-in and one failing and one plain call are made before any test.
        /// </summary>
        private void WarmUp()
        {
            try
            {
                ManagedAgentServerCtrlClient client = SignIn().GetManagedAgentServerCtrlClient();
                try
                {
                    client.deleteManagedAgentServer(new[] { "no-such-server" });
                }
                catch (Exception)
                {
                    // the fault (or the dropped connection) is what warms up
                }
                client.getManagedAgentServerList();
                AgentClientManager.getInstance().CloseAll();
            }
            catch (Exception)
            {
                // the tests report what does not work
            }
        }

        /// <summary>Port of the running stand-in, as the sign-in window passes it</summary>
        public string Port
        {
            get { return Server.Port.ToString(); }
        }

        /// <summary>Signs in (a new session) and returns the current AgentClientManager.</summary>
        public AgentClientManager SignIn()
        {
            AgentClientManager.ResetConnection(AgentClientManager.HTTP, "127.0.0.1", Port, "", ACCOUNT, PASSWORD, new ProxySetting());
            return AgentClientManager.getInstance();
        }

        public void Dispose()
        {
            try
            {
                AgentClientManager.getInstance().CloseAll();
            }
            catch (InvalidOperationException)
            {
                // no session is open
            }
            Server.Stop();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
