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
        private static MailSetting Mail(string from, string server, string username = null, string password = null)
        {
            return new MailSetting { from = from, server = server, port = 25, username = username, password = password };
        }

        [Fact]
        public void SenderAndServerWithBothOrNoAccountPass()
        {
            Assert.Equal("", VerifyUtil.VerifyMailServerSettingByString(Mail("admin@example.com", "smtp.example.com"), true));
            Assert.True(VerifyUtil.VerifyMailServerSetting(Mail("admin@example.com", "smtp.example.com", "user", "pass")));
        }

        [Fact]
        public void VerboseListsEveryProblemAtOnce()
        {
            string message = VerifyUtil.VerifyMailServerSettingByString(Mail("", null, "user", ""), true);

            Assert.Equal(CautionMessages.MakeAboutSenderMailFromAddressNotInput()
                         + CautionMessages.MakeAboutSMTPServerNameNotInput()
                         + CautionMessages.MakeAboutPasswordNotInput(), message);
        }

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
            Assert.Equal(CautionMessages.MakeAboutUserNameNotInput(),
                         VerifyUtil.VerifyMailServerSettingByString(Mail("admin@example.com", "smtp.example.com", "", "pass"), true));
        }

        [Fact]
        public void ShortFormCollapsesAnyFailureIntoOneMessage()
        {
            MailSetting noServer = Mail("admin@example.com", "");

            Assert.Equal(CautionMessages.MakeAboutSendingMailServerNotSetting(), VerifyUtil.VerifyMailServerSettingByString(noServer, false));
            Assert.False(VerifyUtil.VerifyMailServerSetting(noServer));
        }
    }
}
