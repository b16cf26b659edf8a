#region 名前空間のusingディレクティブ


using Layout.Utility;
using Layout.Utility.Message;
#endregion

namespace Layout.License
{
    /// <summary>
    /// オンラインライセンス登録 ログインページ 基底クラス。
    /// </summary>
    public class OnlineRegisterLoginPage : LicenseRegisterPage
    {
        /// <summary>
        /// ログイン情報 入力チェック。
        /// </summary>
        /// <param name="loginID">ユーザー ログイン ID</param>
        /// <param name="password">ユーザー ログイン パスワード</param>
        /// <returns>ログイン情報 入力チェック結果[true：OK，false：NG]</returns>
        protected bool VerifyLoginInfo(string loginID, string password)
        {
            // Both fields are checked before any report, so a user missing both the ID and the
            // password sees both messages in one caution dialog.
            var allVerifysPassed = true;

            // 入力チェック用エラー メッセージ
            var allInputMessage = "";

            // [ログイン ID]：入力チェック
            if (string.IsNullOrEmpty(loginID))
            {
                allVerifysPassed = false;
                allInputMessage += CautionMessages.MakeAboutLoginIDNotInput();
            }

            // [パスワード]：入力チェック
            if (string.IsNullOrEmpty(password))
            {
                allVerifysPassed = false;
                allInputMessage += CautionMessages.MakeAboutPasswordNotInput();
            }

            // 相関項目チェック エラーあり
            if (!allVerifysPassed)
                // 入力チェック用エラー メッセージ通知
                CautionMessages.MakeCautionMessage(allInputMessage);

            // False means the caution has already been shown, so callers only need to return.
            return allVerifysPassed;
        }
    }
}
