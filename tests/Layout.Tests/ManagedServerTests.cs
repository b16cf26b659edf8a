/*
 * Exercises the managed-server calls of ManagedAgentServerCtrlClient, each test on a client taken
 * from a fresh SignIn. One test adds, renames and deletes a server, rereading the list after each
 * step. One expects an access point without a port to be refused, and one writes a proxy setting
 * and reads it back. The fixture's server is shared across the collection, so changes made here
 * are seen by later tests.
 */
using System.Linq;
using System.ServiceModel;
using Layout.AgentClient;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// The managed-server jobs of ManagedServerEditWindow through the clients that
    /// AgentClientManager creates after a sign-in to the stand-in.
    /// </summary>
    [Collection("StandIn")]
    public class ManagedServerTests
    {
        private readonly StandInFixture standIn;

        public ManagedServerTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void AddRenameAndDeleteAreListedAgain()
        {
            ManagedAgentServerCtrlClient client = standIn.SignIn().GetManagedAgentServerCtrlClient();
            // Counting first lets the last check show the delete restored the list size, whatever
            // servers the fixture already holds.
            int before = client.getManagedAgentServerList().Length;

            string newID = client.addManagedAgentServer(new[] { new ManagedAgentServer { ServerName = "FileServer09", ServerAccessPoint = "127.0.0.1:8099" } });
            // Single finds the new entry by the ID that addManagedAgentServer returned, and fails
            // if that ID is listed zero times or more than once.
            ManagedAgentServer added = client.getManagedAgentServerList().Single(server => server.ServerID == newID);
            Assert.Equal("FileServer09", added.ServerName);
            Assert.Equal("127.0.0.1:8099", added.ServerAccessPoint);

            added.ServerName = "FileServer10";
            // The whole object read back is sent, so only ServerName differs from what the server
            // already holds.
            client.updateManagedAgentServer(new[] { added });
            Assert.Equal("FileServer10", client.getManagedAgentServerList().Single(server => server.ServerID == newID).ServerName);

            client.deleteManagedAgentServer(new[] { newID });
            Assert.Equal(before, client.getManagedAgentServerList().Length);
            Assert.DoesNotContain(client.getManagedAgentServerList(), server => server.ServerID == newID);
        }

        [Fact]
        public void AnAccessPointWithoutPortIsRefused()
        {
            ManagedAgentServerCtrlClient client = standIn.SignIn().GetManagedAgentServerCtrlClient();

            // The access point has no colon and port part, unlike the one added above; the add is
            // expected to fail with a fault carrying ErrorInfo.
            Assert.Throws<FaultException<ErrorInfo>>(() =>
                client.addManagedAgentServer(new[] { new ManagedAgentServer { ServerName = "NoPort", ServerAccessPoint = "127.0.0.1" } }));
        }

        [Fact]
        public void ProxySettingIsSavedAndReadBack()
        {
            ManagedAgentServerCtrlClient client = standIn.SignIn().GetManagedAgentServerCtrlClient();

            client.setManagedAgentProxy(new ProxySetting { Use_Proxy = true, Server = "proxy.local", Port = "3128", Use_Account = true, UserName = "proxyuser", UserPass = "proxy-pass" });
            ProxySetting saved = client.getManagedAgentProxy();

            Assert.Equal("proxy.local", saved.Server);
            Assert.Equal("3128", saved.Port);
            Assert.True(saved.Use_Account);
            Assert.Equal("proxyuser", saved.UserName);
            Assert.Equal("proxy-pass", saved.UserPass);
        }
    }
}
