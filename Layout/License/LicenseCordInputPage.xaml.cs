/*
 * Serves as the base for pages that take a license code. It holds the login ID and password handed
 * over by an earlier step and validates the entered code before it is used. A failed check shows a
 * caution message and returns false, so callers only need to test the result.
 */
using System.Windows;
using System.Windows.Controls;
using Layout.Utility.Message;
using Layout.Operation;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordInputPage.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseCordInputPage : LicenseRegisterPage
    {
        /// <summary>
        /// ログインID
        /// </summary>
        protected string LoginID
        {
            get;
            set;
        }

        /// <summary>
        /// パスワード
        /// </summary>
        protected string Password
        {
            get;
            set;
        }

        /// <summary>
        /// 指定されたライセンスコードが、必要な入力値を満たしているか確認する
        /// </summary>
        /// <param name="licenseCord">指定されたカスタマーズ・スクエアのライセンスコード</param>
        /// <returns>true:ライセンスコードとして満たされている  false：入力不備がある</returns>
        protected bool VerifyLicenseCord(string licenseCord)
        {
            bool result = true;

            string caution = "";

            // Both null and "" fail. The value is not trimmed, so a code made only of spaces
            // passes this check.
            if (string.IsNullOrEmpty(licenseCord))
            {
                result = false;
                // Messages are added to one string, so further checks could each append their text
                // and still produce a single dialog.
                caution += CautionMessages.MakeAboutLicenseCodeNotInput();
            }

            // 入力不備があった場合のみ個別の警告ダイアログ呼び出しを行う
            if (!result)
            {
                CautionMessages.MakeCautionMessage(caution);
            }

            return result;
        }
    }
}
