/*
 * Drives the licence registration calls of LicenseSettingCtrlClient against the fixture's servers.
 * Each path ends in a refusal: either a false result or a fault carrying CODE_REFUSED under that
 * step's method code. The offline test also checks the request file's content before sending it
 * back as a licence file. The last test shows that an unknown server id faults with
 * CODE_SERVER_NOT_FOUND instead of the refusal code.
 */
using System.IO;
using System.ServiceModel;
using System.Text;
using Layout.AgentClient;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// ライセンス登録: each step of the registration wizard reaches the agent server through the
    /// client the pages use, and every path ends in the stand-in's refusal.
    /// </summary>
    [Collection("StandIn")]
    public class LicenseTests
    {
        /// <summary>
        /// Expected codes are read from the server's own constants rather than written out.
        /// </summary>
        private static readonly string REFUSED = AgentServer.LicenseSettingCtrlService.CODE_REFUSED;
        private static readonly string NOT_FOUND = AgentServer.StandInFault.CODE_SERVER_NOT_FOUND;

        private readonly LicenseSettingCtrlClient client;

        public LicenseTests(StandInFixture fixture)
        {
            client = fixture.SignIn().GetLicenseSettingCtrlClient();
        }

        private static void AssertFault(string methodCode, string code, System.Action call)
        {
            var fault = Assert.Throws<FaultException<ErrorInfo>>(call);
            // The two codes are joined with no separator, e.g. "LS04" followed by the refusal
            // code.
            Assert.Equal(methodCode + code, fault.Detail.MethodCode + fault.Detail.Code);
        }

        [Fact]
        public void OnlineRegistrationIsRefusedAtEveryStep()
        {
            // licence-code path, step 1 / online path, step 1 / step 2 / step 3
            Assert.False(client.isPossibleLogin(StandInFixture.SERVER_1, "user", "pass"));
            // Each online step faults under its own method code: LS04, LS05 and LS06.
            AssertFault("LS04", REFUSED, () => client.getActivationDataList(StandInFixture.SERVER_1, "user", "pass"));
            AssertFault("LS05", REFUSED, () => client.getLicenseMode(StandInFixture.SERVER_1, "user", "pass", "CODE-1", null));
            AssertFault("LS06", REFUSED, () => client.registerSpecifiedActivationData(StandInFixture.SERVER_1, "user", "pass", "CODE-1", "A1"));
        }

        [Fact]
        public void OfflineRequestFileCarriesTheCodeSentAndTheLicenceFileIsRefused()
        {
            string serverID = StandInFixture.SERVER_2;
            string content;
            // serverID is passed by ref, so the call may rewrite it; the assert below checks it
            // comes back unchanged. The reader decodes the stream as UTF-8 and disposes it.
            using (var reader = new StreamReader(client.getLicenseFileData("CODE-2", ref serverID), Encoding.UTF8))
            {
                content = reader.ReadToEnd();
            }
            Assert.Equal(StandInFixture.SERVER_2, serverID);
            // Each check includes the CRLF ending so it matches a whole key=value line.
            Assert.Contains("MAServerId=" + StandInFixture.SERVER_2 + "\r\n", content);
            Assert.Contains("LicenseCode=CODE-2\r\n", content);

            // The request content is sent back as a licence file, and LS08 refuses it.
            using (var file = new MemoryStream(Encoding.UTF8.GetBytes(content)))
            {
                AssertFault("LS08", REFUSED, () => client.registerSpecifiedLicenseFileData(StandInFixture.SERVER_2, file));
            }
        }

        [Fact]
        public void RegisteredLicenceLicensesNothing()
        {
            LicenseInfo info = client.getRegisteredLicenseInfo(StandInFixture.SERVER_1);
            // Nothing is licensed, and the licence reads as both lapsed and past validity.
            Assert.False(info.access_monitoring || info.archive || info.restore || info.multi_controller);
            Assert.True(info.isLapse && info.isValidityOver);
            Assert.False(client.isInExpirationDate(StandInFixture.SERVER_1));
            Assert.True(client.isNextConfirmationDateOver(StandInFixture.SERVER_1));
            // Reloading reports false, and the licence server check faults with LS10.
            Assert.False(client.reloadLicense(StandInFixture.SERVER_1));
            AssertFault("LS10", REFUSED, () => client.checkLicenseServerAccess(StandInFixture.SERVER_1, new ProxySetting()));
        }

        [Fact]
        public void UnknownServerIsAnErrorNotARefusal()
        {
            string serverID = "no-such-server";
            // An unknown id faults with NOT_FOUND under the calling method's own code, LS07 or
            // LS04.
            AssertFault("LS07", NOT_FOUND, () => client.getLicenseFileData("CODE-3", ref serverID));
            AssertFault("LS04", NOT_FOUND, () => client.getActivationDataList("no-such-server", "user", "pass"));
        }
    }
}
