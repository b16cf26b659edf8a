/*
 * Checks setup rules in two classes. MailServerVerifyTests calls VerifyUtil's mail-server checks
 * on MailSetting objects built by a helper. It compares the verbose result with the exact
 * concatenation of CautionMessages texts, and the short result with one summary message.
 * SetupWindowJobTests signs in and drives SystemSettingCtrlClient and related clients to save and
 * reread settings, run the mail and domain connection tests, and force a restoration. The settings
 * test and the restoration test undo their changes in finally blocks so the shared server is left
 * as found.
 */
using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// Setup: the mail-server rules of VerifyUtil that MailSettingWindow and MailNotificationSettingWindow apply.
    /// </summary>
    public class MailServerVerifyTests
    {
        /// <summary>
        /// Fixes the port at 25 and leaves the account fields null unless given, so each test names
        /// only the fields its rule looks at.
        /// </summary>
        private static MailSetting Mail(string from, string server, string username = null, string password = null)
        {
            return new MailSetting { from = from, server = server, port = 25, username = username, password = password };
        }

        [Fact]
        public void SenderAndServerWithBothOrNoAccountPass()
        {
            // An empty string from the verbose form means no rule failed; the bool form agrees
            // when both user name and password are set.
            Assert.Equal("", VerifyUtil.VerifyMailServerSettingByString(Mail("admin@example.com", "smtp.example.com"), true));
            Assert.True(VerifyUtil.VerifyMailServerSetting(Mail("admin@example.com", "smtp.example.com", "user", "pass")));
        }

        [Fact]
        public void VerboseListsEveryProblemAtOnce()
        {
            // An empty sender, a null server and a user with an empty password break three rules
            // at once. The expected text joins the three messages in sender, server, password
            // order, so the order of VerifyUtil's checks is part of what is tested.
            string message = VerifyUtil.VerifyMailServerSettingByString(Mail("", null, "user", ""), true);

            Assert.Equal(CautionMessages.MakeAboutSenderMailFromAddressNotInput()
                         + CautionMessages.MakeAboutSMTPServerNameNotInput()
                         + CautionMessages.MakeAboutPasswordNotInput(), message);
        }

        /// <summary>
        /// A semicolon and a comma between two addresses each count as more than one sender.
        /// </summary>
        [Theory]
        [InlineData("a@example.com;b@example.com")]
        [InlineData("a@example.com,b@example.com")]
        public void MoreThanOneSenderFails(string from)
        {
            Assert.Equal(CautionMessages.MakeAboutSenderMailFromAddressNotSpecifyMoreThanOne(),
                         VerifyUtil.VerifyMailServerSettingByString(Mail(from, "smtp.example.com"), true));
        }

        [Fact]
        public void PasswordWithoutUserNamesTheUser()
        {
            // A password set with an empty user name reports the missing user name, the reverse of
            // the case above.
            Assert.Equal(CautionMessages.MakeAboutUserNameNotInput(),
                         VerifyUtil.VerifyMailServerSettingByString(Mail("admin@example.com", "smtp.example.com", "", "pass"), true));
        }

        [Fact]
        public void ShortFormCollapsesAnyFailureIntoOneMessage()
        {
            // Only the server is missing. With the false flag the result is the single summary
            // message rather than the server-name message, and the bool form returns false for the
            // same setting.
            MailSetting noServer = Mail("admin@example.com", "");

            Assert.Equal(CautionMessages.MakeAboutSendingMailServerNotSetting(), VerifyUtil.VerifyMailServerSettingByString(noServer, false));
            Assert.False(VerifyUtil.VerifyMailServerSetting(noServer));
        }
    }
}

namespace Layout.Tests
{
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel;

    /// <summary>
    /// Setup: what the setup windows save and test, through the clients after sign-in.
    /// </summary>
    [Collection("StandIn")]
    public class SetupWindowJobTests
    {
        private readonly StandInFixture standIn;

        public SetupWindowJobTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void SettingsOfTheSetupWindowsAreSavedAndReadBack()
        {
            SystemSettingCtrlClient client = standIn.SignIn().GetSystemSettingCtrlClient();
            // The original setting and compression flag are read before any change so the finally
            // block can write them back even after a failed assertion.
            ServiceSetting original = client.getAgentSetting(StandInFixture.SERVER_2);
            bool originalCompressed = client.GetTmpDirCompressed(StandInFixture.SERVER_2);
            try
            {
                ServiceSetting setting = client.getAgentSetting(StandInFixture.SERVER_2);
                setting.Mail = new MailSetting { from = "audit@example.com", server = "smtp.example.com", port = 587, useSSL = true, username = "mailer", password = "mail-pass" };
                setting.ReportMail = new ReportMailSetting { sendMail = true, isSendNotifingMail = true, to = "admin@example.com" };
                setting.Domain = new DomainSetting { IsLoginDomain = true, UserName = StandInFixture.DOMAIN_USER, UserPass = StandInFixture.DOMAIN_PASSWORD };
                setting.LicenseProxy = new ProxySetting { Use_Proxy = true, Server = "proxy.example.com", Port = "8080", Use_Account = true, UserName = "proxy-user", UserPass = "proxy-pass" };
                setting.Basic.Tmp_Dir = "/tmp/audit";
                // The advanced settings save the whole setting, then apply the compression of the temp folder.
                client.setAgentSetting(StandInFixture.SERVER_2, setting);
                // Flipping the flag read at the start guarantees a change to check, whichever
                // state the server began in.
                client.CompressTmpDir(StandInFixture.SERVER_2, !originalCompressed);

                ServiceSetting saved = client.getAgentSetting(StandInFixture.SERVER_2);
                // Each field group is compared as one object array, so values must appear in the
                // same order as the expected list.
                Assert.Equal(new object[] { "audit@example.com", "smtp.example.com", 587, true, "mailer", "mail-pass" },
                             new object[] { saved.Mail.from, saved.Mail.server, saved.Mail.port, saved.Mail.useSSL, saved.Mail.username, saved.Mail.password });
                Assert.Equal(new object[] { true, true, "admin@example.com" }, new object[] { saved.ReportMail.sendMail, saved.ReportMail.isSendNotifingMail, saved.ReportMail.to });
                Assert.Equal(new object[] { true, StandInFixture.DOMAIN_USER, StandInFixture.DOMAIN_PASSWORD }, new object[] { saved.Domain.IsLoginDomain, saved.Domain.UserName, saved.Domain.UserPass });
                Assert.Equal(new object[] { true, "proxy.example.com", "8080", true, "proxy-user", "proxy-pass" },
                             new object[] { saved.LicenseProxy.Use_Proxy, saved.LicenseProxy.Server, saved.LicenseProxy.Port, saved.LicenseProxy.Use_Account, saved.LicenseProxy.UserName, saved.LicenseProxy.UserPass });
                Assert.Equal("/tmp/audit", saved.Basic.Tmp_Dir);
                Assert.Equal(!originalCompressed, client.GetTmpDirCompressed(StandInFixture.SERVER_2));
                // Another server keeps its own settings.
                Assert.NotEqual("audit@example.com", client.getAgentSetting(StandInFixture.SERVER_1).Mail.from);
            }
            finally
            {
                // Runs even after a failed assertion, writing back the whole setting and then the
                // compression flag read at the start.
                client.setAgentSetting(StandInFixture.SERVER_2, original);
                client.CompressTmpDir(StandInFixture.SERVER_2, originalCompressed);
            }
        }

        [Fact]
        public void TestMailToAnUnreachableServerFails()
        {
            SystemSettingCtrlClient client = standIn.SignIn().GetSystemSettingCtrlClient();
            // Port 0 lets the system pick a free port; stopping the listener at once leaves a
            // loopback port that nothing listens on.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // As the mail-notification window sends it: a copy of the mail server with the notification's recipient.
            MailSetting mail = new MailSetting(new MailSetting { from = "audit@example.com", server = "127.0.0.1", port = closedPort });
            mail.to = "admin@example.com";
            // The setting passes the local rules first, so the fault that follows comes from the
            // send attempt to the closed port.
            Assert.True(VerifyUtil.VerifyMailServerSetting(mail));

            FaultException<ErrorInfo> fault = Assert.Throws<FaultException<ErrorInfo>>(() => client.sendMailTest(StandInFixture.SERVER_1, mail));
            // The expected code is MethodCode followed directly by Code, joined as one string.
            Assert.Equal("SS4101", fault.Detail.MethodCode + fault.Detail.Code);
        }

        [Fact]
        public void DomainTestAcceptsOnlyTheDomainAccount()
        {
            SystemSettingCtrlClient client = standIn.SignIn().GetSystemSettingCtrlClient();
            Assert.Equal(StandInFixture.DOMAIN, client.getDomainName(StandInFixture.SERVER_1));

            // As the Active Directory window tests it: a copy of the saved domain setting with the typed account.
            DomainSetting domain = new DomainSetting(client.getAgentSetting(StandInFixture.SERVER_1).Domain);
            domain.IsLoginDomain = true;
            domain.UserName = StandInFixture.DOMAIN_USER;
            domain.UserPass = StandInFixture.DOMAIN_PASSWORD;
            // With the fixture's domain account this returns without a fault; only UserPass
            // changes next, so the password alone causes the second failure.
            client.conectDomainTest(StandInFixture.SERVER_1, domain);

            domain.UserPass = "wrong";
            FaultException<ErrorInfo> fault = Assert.Throws<FaultException<ErrorInfo>>(() => client.conectDomainTest(StandInFixture.SERVER_1, domain));
            Assert.Equal("SS4402", fault.Detail.MethodCode + fault.Detail.Code);
        }

        [Fact]
        public void ForcedIndexDeletionLeavesEverySearchableTableToReindex()
        {
            AgentClientManager manager = standIn.SignIn();
            ManagedAgentServerCtrlClient servers = manager.CreateManagedAgentServerCtrlClient();
            // The server is added here and deleted in finally, so forceRestoration acts only on a
            // server this test created.
            string serverID = servers.addManagedAgentServer(new[] { new ManagedAgentServer { ServerName = "FileServer08", ServerAccessPoint = "127.0.0.1:8098" } });
            try
            {
                SystemSettingCtrlClient client = manager.GetSystemSettingCtrlClient();
                EventLogTable[] before = client.getTableList(serverID, "");
                // At least one Recorded table is required so the comparison after the restoration
                // covers a status that must change.
                Assert.Contains(before, table => table.DataStatus == EventLogTableDataStatus.Recorded);

                // The check after this expects every Recorded, DuringRecording or Restored table
                // to become NecessaryToReindex, with other statuses kept and the table order
                // unchanged. For example, a before list of Recorded followed by any other status
                // must become NecessaryToReindex followed by that same status.
                manager.GetRestorationCtrlClient().forceRestoration(serverID);

                // Tables that could be searched need their index made again; deleted ones stay as they were.
                Assert.Equal(before.Select(table => table.DataStatus == EventLogTableDataStatus.Recorded
                                                    || table.DataStatus == EventLogTableDataStatus.DuringRecording
                                                    || table.DataStatus == EventLogTableDataStatus.Restored
                                                    ? EventLogTableDataStatus.NecessaryToReindex : table.DataStatus),
                             client.getTableList(serverID, "").Select(table => table.DataStatus));
            }
            finally
            {
                servers.deleteManagedAgentServer(new[] { serverID });
            }
        }
    }
}
