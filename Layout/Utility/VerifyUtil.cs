/*
 * Checks the mail-server part of a MailSetting and reports the result in three forms: as text, as
 * a bool, or as a caution popup. Both other methods call VerifyMailServerSettingByString, where an
 * empty string means the setting is valid.
 */
using System;
using System.Linq;
using System.Text;
using Layout.Utility.Message;
using Layout.AgentClient;

namespace Layout.Utility
{
    class VerifyUtil
    {
        /// <summary>
        /// メール通知の送信サーバーの設定チェック(ポップアップ表示)
        /// </summary>
        /// <param name="mailSetting">メール通知設定</param>
        /// <param name="verbose">詳細表示フラグ</param>
        /// <returns>チェック結果</returns>
        public static bool VerifyMailServerSettingByPopup(MailSetting mailSetting, bool verbose)
        {
            string tmpMessage = VerifyMailServerSettingByString(mailSetting, verbose);

            // Any non-empty result is a problem. With verbose false the popup shows one generic
            // message instead of the list of fields.
            if(tmpMessage == "") 
                return true;    
            else
            {
                CautionMessages.MakeCautionMessage(tmpMessage);
                return false;
            }
        }

        /// <summary>
        /// メール通知の送信サーバーの設定チェック
        /// </summary>
        /// <param name="mailSetting">メール通知設定</param>
        /// <returns>チェック結果</returns>
        public static bool VerifyMailServerSetting(MailSetting mailSetting)
        {
            string tmpMessage = VerifyMailServerSettingByString(mailSetting, false);
            return (tmpMessage == "") ? true : false;
        }

        /// <summary>
        /// メール通知の送信サーバーの設定チェック(文字列で取得)
        /// </summary>
        /// <param name="mailSetting">メール通知設定</param>
        /// <param name="verbose">詳細表示フラグ</param>
        /// <returns>チェック結果(文字列)</returns>
        public static string VerifyMailServerSettingByString(MailSetting mailSetting, bool verbose)
        {
            bool isValid = true;
            StringBuilder tmpMessage = new StringBuilder();
            
            // mailSetting must not be null, because its fields are read without a check.
            if(string.IsNullOrEmpty(mailSetting.from))
            {
                if (verbose) tmpMessage.Append(CautionMessages.MakeAboutSenderMailFromAddressNotInput());
                isValid = false;
            }

            // A semicolon or comma is taken to mean more than one sender, so "a;b" fails here. An
            // empty sender is already covered above and is not reported twice.
            if(!string.IsNullOrEmpty(mailSetting.from) && ((mailSetting.from.IndexOf(";")>=0) || (mailSetting.from.IndexOf(",")>=0)))
            {
                if (verbose) tmpMessage.Append(CautionMessages.MakeAboutSenderMailFromAddressNotSpecifyMoreThanOne());
                isValid = false;
            }
            
            if(string.IsNullOrEmpty(mailSetting.server))
            {
                if (verbose) tmpMessage.Append(CautionMessages.MakeAboutSMTPServerNameNotInput());
                isValid = false;
            }

            // Username and password must be both given or both empty. For example, username "u"
            // with an empty password gives false on one side and true on the other, so the check
            // fails and, in verbose mode, the password message is added.
            if(string.IsNullOrEmpty(mailSetting.username) != string.IsNullOrEmpty(mailSetting.password))
            {
                if (verbose)
                {
                    if (string.IsNullOrEmpty(mailSetting.username))
                        tmpMessage.Append(CautionMessages.MakeAboutUserNameNotInput());
                    else
                        tmpMessage.Append(CautionMessages.MakeAboutPasswordNotInput());
                }
                isValid = false;
            }

            // All failing checks run before this point, so verbose output lists every problem in
            // check order.
            if(!isValid)
            {
                if (verbose)
                    return tmpMessage.ToString();
                else
                    return CautionMessages.MakeAboutSendingMailServerNotSetting();
            }
            else
                return "";
        }
    }
}
