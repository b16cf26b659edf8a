// Stand-in for the agent server (エージェントサーバーのスタンドイン): under https the viewer signs
// every call after login2 with its user name and the one-time password of its session (Basic
// authentication over the transport); this validator accepts only that pair.
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;

namespace AgentServer
{
    /// <summary>
    /// セッションのユーザー名とワンタイムパスワードを検証する
    /// </summary>
    public class OneTimePasswordValidator : UserNamePasswordValidator
    {
        private readonly StandInSession session;

        public OneTimePasswordValidator(StandInSession session)
        {
            this.session = session;
        }

        public override void Validate(string userName, string password)
        {
            if (!string.Equals(userName, session.UserName, StringComparison.Ordinal)
                || !string.Equals(password, session.OneTimePassword, StringComparison.Ordinal))
            {
                throw new SecurityTokenValidationException("ユーザー名またはワンタイムパスワードが正しくありません。");
            }
        }
    }
}
