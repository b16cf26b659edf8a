/*
 * Signs in through the fixture, checks the agent's version and its managed-server list, then signs
 * out and expects both the manager singleton and the client created earlier to fail. A second test
 * expects a bad password to throw AuthenticationException and leave no manager instance. The
 * collection attribute puts these tests in one xUnit collection with the other classes sharing the
 * fixture.
 */
using System;
using System.Security.Authentication;
using System.ServiceModel;
using Layout.AgentClient;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// The sign-in job through AgentClientManager against the stand-in agent server.
    /// </summary>
    [Collection("StandIn")]
    public class LoginTests
    {
        private readonly StandInFixture standIn;

        public LoginTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void SignInReachesTheAgentAndSignOutEndsTheSession()
        {
            AgentClientManager manager = standIn.SignIn();
            // The version comes back as an int array, and this agent is expected to report four
            // parts.
            Assert.Equal(new[] { 3, 0, 0, 0 }, manager.GetVersionOfAgent());

            ManagedAgentServerCtrlClient client = manager.CreateManagedAgentServerCtrlClient();
            Assert.Equal(2, client.getManagedAgentServerList().Length);

            manager.CloseAll();
            Assert.Throws<InvalidOperationException>(() => AgentClientManager.getInstance());
            // The session's endpoints are gone once it has signed out.
            Assert.ThrowsAny<CommunicationException>(() => client.getManagedAgentServerList());
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.Throws<AuthenticationException>(() =>
                AgentClientManager.ResetConnection(AgentClientManager.HTTP, "127.0.0.1", standIn.Port, "", StandInFixture.ACCOUNT, "wrong", new ProxySetting()));
            // A refused ResetConnection must not leave an instance behind, so getInstance still
            // throws.
            Assert.Throws<InvalidOperationException>(() => AgentClientManager.getInstance());
        }
    }
}
