using System;

namespace Layout.Utility.Message
{
    /// <summary>エラーメッセージを返すユーティリティクラス</summary>
    public class ErrorMessages
    {
        /// <summary> エラーメッセージを作成して返す </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">エラーコードに対応する文字列</param>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string GetErrorMessage(string errorCode, string message)
        {
            // The result starts with a newline and puts the message before the code, e.g. ("E01",
            // "Failed") gives "\nFailed\nE01".
            return string.Format("\n{0}\n{1}", message, errorCode);
        }

        /// <summary> エラーメッセージボックスを表示する </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">エラーコードに対応する文字列</param>
        public static void MakeErrorMessage(string errorCode, string message)
        {
            // Errors use the caution dialog with the title "エラー"; nothing is returned.
            WindowUtility.ShowCautionMessageBox("エラー", GetErrorMessage(errorCode, message));
        }

        /// <summary> エラーメッセージボックスを表示する </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="message">エラーコードに対応する文字列</param>
        public static bool MakeErrorMessageIncludingYesOrNo(string errorCode, string message)
        {
            bool result = false;

            // True only on Yes; any other answer gives false.
            if (WindowUtility.ShowMessageBox("エラー", GetErrorMessage(errorCode, message)) == System.Windows.MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }
    }
#region 監視ビューワ独自例外定義
    /// <summary>
    /// 監視ビューワ独自例外定義
    /// </summary>
    public class VauditUIException : Exception
    {
        /// <summary>
        /// エラーコード取得
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// 発生箇所取得
        /// </summary>
        public string OccurrenceLocation { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="occurrenceLocation">発生箇所</param>
        /// <param name="message">メッセージ</param>
        /// <param name="innerProblem">原因となった例外</param>
        public VauditUIException(string errorCode, string occurrenceLocation, string message, Exception innerProblem)
            : base(message, innerProblem)
        {
            // Both values are stored as given, and the message and inner exception go to Exception
            // through base().
            this.ErrorCode = errorCode;
            this.OccurrenceLocation = occurrenceLocation;
        }
    }
#endregion 監視ビューワ独自例外定義
}
