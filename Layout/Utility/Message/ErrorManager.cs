/*
 * Turns exceptions from agent-service calls into VauditUIException objects that carry a bracketed
 * code such as [UICommon0008], a location header and a message, then logs them through log4net and
 * shows them in dialogs. Each MakeAbout builder pairs one fixed code with one message. The Judge
 * methods test the exception type, most specific first, and pick a builder. The synchronous Judge
 * methods log and may show a dialog, while the Async variants that take an Exception throw the
 * built exception instead. The Task overloads later unwrap that exception from the faulted task to
 * log it, show it and derive a return flag by comparing exact code strings, so the format in
 * MakeErrorCode must stay in step with those comparisons.
 */
using System;
using System.Threading.Tasks;
using System.ServiceModel.Security;
using System.ServiceModel;
using System.IO;
using System.Net.Sockets;

using Layout;
using Layout.AgentClient;
using Layout.Operation;
using static Layout.Operation.AuditLogSearch;

using log4net;

namespace Layout.Utility.Message
{
    /// <summary>
    /// エラーメッセージ・ログを管理するクラス
    /// </summary>
    public class ErrorManager
    {
        #region プロパティ

        /// <summary>
        /// One log4net logger shared by every static method here, named after this class, which is
        /// found by reflection on the static initializer. All Judge methods write their errors
        /// through it at Error level and pass the exception so its stack trace is logged.
        /// </summary>
        private static ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>エラーコードなし</summary>
        public static readonly string ERROR_NO_CODE = "NoCode";

        /// <summary>共通エラーコードの定数[UICommon]</summary>
        private static readonly string ERROR_CODE_COMMON = "UICommon";
        /// <summary>接続ウィンドウエラーコードの定数[UIConnection]</summary>
        private static readonly string ERROR_CODE_CONNECTION = "UIConnection";

        #endregion

        #region VauditUIException作成

        /// <summary>
        /// 予期しないエラーに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutUnexpectedError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0000");
            // The header only records where the failure was caught. For example, "Search" becomes
            // "発生場所:Search" followed by a newline, so the message that follows in the log starts
            // on its own line.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "予期しないエラーが発生しました。\n";
            // The cause's own text is appended after the fixed lead line, so the dialog shows both
            // the generic notice and the underlying reason. This builder is the fallback in every
            // Judge method, so any exception type without its own branch ends up here.
            errorMessage += causeOfProblem.Message;

            // The original exception is kept as the inner exception, so the log entry written by a
            // Judge method still carries the real stack trace under the generic [UICommon0000]
            // code.
            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// log4net設定ファイルが見つからないことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="filePath">設定ファイルのパス</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutLog4NetConfigFileNotFound(string occurrenceLocation, string filePath)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0001");
            // Code [UICommon0001]. No caught exception exists here because a missing file is
            // detected by the caller, so the path is embedded in the message instead.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = string.Format("VVAULTAUDITViewerLog.configが見つかりません。\nパス：{0}", filePath);

            // A new InvalidOperationException holding the same text stands in as the inner
            // exception, so every VauditUIException built here has an inner exception even when
            // nothing was thrown.
            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, new InvalidOperationException(errorMessage));
        }

        /// <summary>
        /// 設定ファイルが見つからないことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="filePath">設定ファイルのパス</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutSettingFileNotFound(string occurrenceLocation, string filePath)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0002");
            // Code [UICommon0002]. The path is formatted into the second line so that the dialog
            // shows which location was searched.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = string.Format("VVAULTAUDITViewer.configが見つかりません。\nパス：{0}", filePath);

            // This is built the same way as the log4net case: a synthetic
            // InvalidOperationException replaces the missing cause.
            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, new InvalidOperationException(errorMessage));
        }

        /// <summary>
        /// 設定ファイルの書き込み失敗の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutSettingFileWriteFailureError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0003");
            // Code [UICommon0003]. Unlike the unexpected-error builder, the cause's message is not
            // appended, so the dialog shows only the fixed text.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The second line names insufficient privileges as the likely reason. The real reason
            // stays available only through the inner exception in the log.
            string errorMessage = "VVAULTAUDITViewer.configへの書き込みに失敗しました。\n";
            errorMessage += "アプリケーションが管理者権限で実行されていない可能性があります。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービスとの接続に失敗したことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAgentEndPointNotFound(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0004");
            // Code [UICommon0004]. Judge methods choose this one for EndpointNotFoundException,
            // and in the main, search and sub windows only after the version probe has also
            // failed.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The text asks the user to check that the agent Windows service is running. The
            // cause's message is not shown.
            string errorMessage = "エージェントサービスとの接続に失敗しました。Windowsサービス一覧より「VVAULT AUDIT Agent」が起動していることを確認してください。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービスとの接続に失敗したことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutBetweenAgentAndViewerComunicationError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0005");
            // Code [UICommon0005] is used for general CommunicationException failures and for the
            // branches where the version probe fails after a CommunicationException.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The text is identical to [UICommon0004], so in a dialog or log the two cases can be
            // told apart only by their codes.
            string errorMessage = "エージェントサービスとの接続に失敗しました。Windowsサービス一覧より「VVAULT AUDIT Agent」が起動していることを確認してください。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// ファイルが見つからないことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutFileNotFoundError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0006");
            // Code [UICommon0006]. In the main and sub windows, Judge methods show this dialog
            // even when isShowDialog is false.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The lines "詳細" and the exception's own message follow the fixed line, so the missing
            // file name reported by FileNotFoundException reaches the user.
            string errorMessage = "ファイルが見つかりません。\n詳細\n";
            errorMessage += causeOfProblem.Message;

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービス認証失敗のエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAgentServiceAuthenticationFailureError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0007");
            // Code [UICommon0007] is produced for MessageSecurityException. The Task-based
            // main-window and search judges compare against this exact code to decide whether the
            // result layout must be restored.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "エージェントサービスとの認証に失敗しました。再度認証を実行してください。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービスセッションタイムアウトのエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAgentServiceSessionTimeoutError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0008");
            // Code [UICommon0008] is the code most branches fall back on when a session has
            // expired. It is also compared literally in the Task-based judges, so changing the
            // suffix breaks the restore flag.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "エージェントサービスとのセッションがタイムアウトしました。再度認証を実行してください。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// リクエストタイムアウトのエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAgentServiceRequestTimeoutError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0009");
            // Code [UICommon0009] is produced for System.TimeoutException, which is not a
            // CommunicationException and therefore gets its own branch in every Judge method.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The message does not include the timeout's own text; only the inner exception keeps
            // it.
            string errorMessage = "リクエストがタイムアウトしました。";


            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービスセッションエラーのエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAgentServiceSessionError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0010");
            // Code [UICommon0010] is chosen only by the connection-window judges, and only for a
            // plain FaultException whose code name is not "TimeOut". The other windows treat every
            // plain FaultException as a timeout instead.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "エージェントサービスとの接続で問題が発生しました。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービス認証失敗のエラーで認証ボタンを押した場合の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutCheckWithAgentServiceAuthenticationFailureError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0011");
            // Code [UICommon0011] carries the authentication-failure text plus a question asking
            // whether to close the window.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The closing question is why JudgeSubWindowAsyncError(bool, Task, string) shows a
            // Yes/No dialog for this code and returns true when the user chooses to quit.
            string errorMessage = "エージェントサービスとの認証に失敗しました。再度認証を実行してください。\nウィンドウを閉じますが、よろしいですか？";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービスセッションタイムアウトのエラーで認証ボタンを押した場合の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutCheckWithAgentServiceSessionTimeoutError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0012");
            // Code [UICommon0012] is the session-timeout counterpart of [UICommon0011]. The same
            // Yes/No handling in the sub-window Task judge applies to it.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The text differs from [UICommon0008] only by the trailing question, so the two codes
            // must stay distinct for the Yes/No check to work.
            string errorMessage = "エージェントサービスとのセッションがタイムアウトしました。再度認証を実行してください。\nウィンドウを閉じますが、よろしいですか？";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// 原本設定ファイルが見つからないことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="filePath">設定ファイルのパス</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutSettingOriginalFileNotFound(string occurrenceLocation, string filePath)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0013");
            // Code [UICommon0013] is built like the other missing-file builders, with the path in
            // the message and a synthetic InvalidOperationException as the inner exception.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = string.Format("VVAULTAUDITViewer.config（原本）が見つかりません。\nパス：{0}", filePath);

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, new InvalidOperationException(errorMessage));
        }

        /// <summary>
        /// 現在のライセンスでは検索を実行できないことに起因する例外の作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutUnsearchableAtCurrentLicenseError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_COMMON, "0020");
            // Code [UICommon0020] breaks the sequence of suffixes, so it should not be assumed to
            // follow [UICommon0013].
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "現在のライセンスでは検索を実行することはできません。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービスにログインしていないため検索ができないことに起因するエラーのエラー
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        public static string MakeAboutNotPossibleToSearchBecauseNotLoginAgentServerError()
        {
            // Returns the message text only, with no code and no exception. The caller decides how
            // to show or log it.
            string causeMessage = "エージェントサービスにログインしていないため、検索ができませんでした。";

            return causeMessage;
        }

        /// <summary>
        /// 検索時にエージェントサービスに接続できないことに起因するエラー
        /// </summary>
        /// <returns>エラーメッセージ文字列</returns>
        public static string MakeAboutNotAbleToConnectAgentServerDuringSearchError()
        {
            // The code is written literally inside the text rather than built by MakeErrorCode, so
            // changing ERROR_CODE_CONNECTION would not change it.
            string causeMessage = "検索中にエージェントサービスとの接続で問題が発生しました。（UIConnection0150）";

            return causeMessage;
        }
        #endregion

        #region 接続ウィンドウError

        /// <summary>
        /// 接続情報不正エラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutWrongDescriptionOfAccessPointError(string occurrenceLocation)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_CONNECTION, "0001");
            // Code [UIConnection0001]. The user's input does not reach the message, which only
            // describes the expected form.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "接続先に入力されたフォーマットが不正です。\n";
            errorMessage += "以下のフォーマットで入力してください。\n\n";
            // The expected form is host name or IP address, a colon, then a port number, which is
            // shown after a blank line so it stands apart in the dialog.
            errorMessage += "サーバー名（またはIPアドレス）:ポート番号";

            // As with the missing-file builders, the cause is a synthetic
            // InvalidOperationException that holds the same text.
            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, new InvalidOperationException(errorMessage));
        }

        /// <summary>
        /// 認証失敗のエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAuthenticationFailureError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_CONNECTION, "0002");
            // Code [UIConnection0002] is produced by JudgeConnectionWindowAsyncError for
            // System.Security.Authentication.AuthenticationException, which differs from the
            // MessageSecurityException that maps to [UICommon0007].
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "認証に失敗しました。\n";
            errorMessage += "接続先、アカウント名、パスワードを再確認してください。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }

        /// <summary>
        /// エージェントサービス旧バージョンエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">問題のあきる原因となっている例外</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutAgentServiceOldVersionError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー項目名およびエラーメッセージの作成
            string errorCode = MakeErrorCode(ERROR_CODE_CONNECTION, "0003");
            // Code [UIConnection0003] is chosen for ActionNotSupportedException, which the
            // connection async judge reads as the agent lacking an operation the viewer calls.
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = "接続先のバージョンをアップデートしてください。";

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, causeOfProblem);
        }
        #endregion

        #region 引数に関するメソッド
        /// <summary>
        /// IsSearchResultの引数に不正な値が代入される時の例外の生成
        /// </summary>
        /// <returns>作成したArgumentException</returns>
        public static ArgumentException MakeAboutIsSearchResultMethodArgumentError()
        {
            // Returns the exception without throwing it, so the caller must throw it. The message
            // says the argument must be an AuditLogFirstLogGetter instance.
            string errorMessage = "引数にAuditLogFirstLogGetterクラス以外のインスタンスが設定されています。";

            return new ArgumentException(errorMessage);
        }
        #endregion

        #region クラス内部のメソッド

        /// <summary>
        /// コードを結合してエラーコード文字列を作成
        /// </summary>
        /// <param name="errorCodeUpper">エラーコードの上位コード</param>
        /// <param name="errorCodeLower">エラーコードの下位コード</param>
        /// <returns>エラーコード文字列</returns>
        private static string MakeErrorCode(string errorCodeUpper, string errorCodeLower)
        {
            // エラーコードの作成
            string errorCode = string.Format("[{0}{1}]", errorCodeUpper, errorCodeLower);

            // The upper and lower parts are joined inside square brackets with no separator. For
            // example, ("UICommon", "0007") gives "[UICommon0007]", which is the exact string the
            // Task-based judges rebuild and compare.
            return errorCode;
        }

        /// <summary>
        /// エラーメッセージの共通部を作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <returns>エラーメッセージ文字列</returns>
        private static string MakeCommonPointOfErrorMessage( string occurrenceLocation)
        {
            // エラーメッセージの共通部
            string pointOfErrorMessage = string.Format("発生場所:{0}\n", occurrenceLocation);

            // The header always ends with a newline, so concatenating it with a message in the log
            // puts the message on the next line.
            return pointOfErrorMessage;
        }

        #endregion

        /// <summary>
        /// WCFエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="wcfProblem">WCFのエラー情報</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutWcfError(string occurrenceLocation, FaultException<Layout.AgentClient.ErrorInfo> wcfProblem)
        {
            // WCFレスポンスから取得した部分
            Layout.AgentClient.ErrorInfo errInfo = wcfProblem.Detail;
            // The code comes from the server as MethodCode followed by Code, with no brackets. So
            // it never matches the "[UICommon…]" comparisons, and a WCF fault never sets a restore
            // or quit flag.
            string errorCode = errInfo.MethodCode + errInfo.Code;
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            // The server-supplied message is shown as is; no local text is added.
            string errorMessage = errInfo.Message;

            // The whole FaultException is kept as the inner exception, so its Detail stays
            // reachable from the log entry.
            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, wcfProblem);
        }

        /// <summary>
        /// WCFエラーの作成
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="wcfProblem">WCFのエラー情報</param>
        /// <returns>作成したVauditUIException</returns>
        public static VauditUIException MakeAboutWcfError(string occurrenceLocation, FaultException<Layout.AgentPrmClient.ErrorInfo> wcfProblem)
        {
            // WCFレスポンスから取得した部分
            Layout.AgentPrmClient.ErrorInfo errInfo = wcfProblem.Detail;
            // This is the same mapping for the fault contract of the AgentPrmClient proxy. The two
            // ErrorInfo types are distinct, so each needs its own overload and its own type test
            // in the Judge methods.
            string errorCode = errInfo.MethodCode + errInfo.Code;
            string pointOfErrorMessage = MakeCommonPointOfErrorMessage(occurrenceLocation);
            string errorMessage = errInfo.Message;

            return new VauditUIException(errorCode, pointOfErrorMessage, errorMessage, wcfProblem);
        }

        /// <summary>
        /// 接続ウィンドウで発生したエラーの判定
        /// </summary>
        /// <param name="isShowDialog">ダイアログを表示するか</param>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラー情報の詳細</param>
        public static void JudgeConnectionWindowError(bool isShowDialog,string occurrenceLocation, Exception causeOfProblem)
        {
            // Holds the exception built by whichever branch matches. Every branch after the null
            // check assigns it before it is logged.
            VauditUIException exception = null;

            // エラー原因がない場合は何もしない
            if (causeOfProblem == null)
            {
                // A null cause means there is nothing to report: no log entry and no dialog.
                return;
            }
            // エラー情報がWCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                // FaultException<ErrorInfo> must be tested before plain FaultException, because it
                // derives from it and would otherwise take the session branch.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // The log entry above is written whether or not the dialog is requested, so
                    // callers can suppress the dialog without losing the record.
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // エラー情報がWCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                // This is the AgentPrmClient fault contract, handled exactly like the AgentClient
                // one above it.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            //旧バージョンエラーへの対応
            else if (causeOfProblem is System.ServiceModel.FaultException)
            {
                // Only a fault whose code name is exactly "TimeOut" counts as a session timeout.
                // Every other plain FaultException becomes the general session error
                // [UICommon0010].
                bool isTimeOut = false;

                System.ServiceModel.FaultException sessionFault = causeOfProblem
                    as System.ServiceModel.FaultException;

                // FaultCode.Name is checked for null first because Equals is called on it.
                if (sessionFault.Code.Name != null)
                {
                    // The comparison is ordinal and case-sensitive. A code name "TimeOut" selects
                    // [UICommon0008], while "timeout" or "Timeout" falls to [UICommon0010].
                    if (sessionFault.Code.Name.Equals("TimeOut"))
                    {
                        isTimeOut = true;
                    }
                }
                // Both outcomes log and may show a dialog; only the code and message differ.
                if (isTimeOut)
                {
                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, sessionFault);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // Shows [UICommon0008] text asking the user to authenticate again.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
                    }
                }
                else
                {
                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionError(occurrenceLocation, sessionFault);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // Shows [UICommon0010], the generic connection-problem text.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    }
                }

            }
            // エラー情報がタイムアウトエラーであった場合
            else if (causeOfProblem is System.TimeoutException)
            {
                // TimeoutException is not a CommunicationException, so its position among the
                // branches does not matter for matching, but it must exist or the timeout would
                // fall to the unexpected-error branch.
                System.TimeoutException wcfError = causeOfProblem
                    as System.TimeoutException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // エラー情報がエージェント未起動エラーであった場合
            else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
            {
                // EndpointNotFoundException derives from CommunicationException, so this test must
                // come before the CommunicationException branch. Here no version probe is made, so
                // it always maps to [UICommon0004].
                System.ServiceModel.EndpointNotFoundException wcfError = causeOfProblem
                    as System.ServiceModel.EndpointNotFoundException;

                // エラー例外の作成
                exception = MakeAboutAgentEndPointNotFound(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);


                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // エラー情報がエージェント認証失敗エラーであった場合
            else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
            {
                // MessageSecurityException also derives from CommunicationException and needs to
                // precede that branch to map to [UICommon0007].
                System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                    as System.ServiceModel.Security.MessageSecurityException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // エラー情報がTCP接続エラーであった場合
            else if (causeOfProblem is System.ServiceModel.CommunicationException)
            {
                // This branch catches the remaining CommunicationException types, including any
                // that derive from it without their own branch above, and maps them to
                // [UICommon0005].
                System.ServiceModel.CommunicationException soketError = causeOfProblem
                    as System.ServiceModel.CommunicationException;

                // エラー例外の作成
                exception = MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation, soketError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            else
            {
                // エラー例外の作成
                exception = MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // Any type not matched above, including non-WCF exceptions, is reported with
                    // the cause's message appended under [UICommon0000].
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            
        }

        /// <summary>
        /// 接続ウィンドウの非同期メソッドで発生したエラーの判定
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラー情報の詳細</param>
        public static void JudgeConnectionWindowAsyncError(string occurrenceLocation, Exception causeOfProblem)
        {
            // With a non-null cause every branch throws, so this method returns normally only for
            // null. Callers inside a task rely on this to fault the task with a VauditUIException
            // that the Task overload later reads.
            if (causeOfProblem != null)
            {
                // キャンセルが実行された場合
                if (causeOfProblem is System.OperationCanceledException)
                {
                    // Cancellation is passed through unchanged so the task ends as cancelled
                    // rather than being reported as an error.
                    throw causeOfProblem;
                }
                // 作成済みのエラー例外であった場合
                else if (causeOfProblem is VauditUIException)
                {
                    // An exception already built by one of the MakeAbout methods is passed on as
                    // is, so it is not wrapped a second time under [UICommon0000].
                    throw causeOfProblem;
                }
                // WCFエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
                {
                    // エラー例外の作成
                    System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                        as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                    // The built exception is thrown, not logged; logging happens later in the Task
                    // overload.
                    throw MakeAboutWcfError(occurrenceLocation, wcfError);
                }
                // WCFエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
                {
                    // エラー例外の作成
                    System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                        as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                    // The same conversion is applied to the AgentPrmClient fault contract.
                    throw MakeAboutWcfError(occurrenceLocation, wcfError);
                }
                // エージェントサービス認証エラーであった場合
                else if (causeOfProblem is System.Security.Authentication.AuthenticationException)
                {
                    // This branch covers the authentication exception from
                    // System.Security.Authentication, which is not a WCF type. It maps to the
                    // connection-window code [UIConnection0002], which asks the user to recheck
                    // the host, account and password.
                    System.Security.Authentication.AuthenticationException certificateError = causeOfProblem
                        as System.Security.Authentication.AuthenticationException;
                    // エラー例外の作成
                    throw MakeAboutAuthenticationFailureError(occurrenceLocation, certificateError);
                }
                //旧バージョンエラーへの対応
                else if (causeOfProblem is System.ServiceModel.FaultException)
                {
                    // This follows the same rule as the synchronous connection judge: only the
                    // exact code name "TimeOut" selects [UICommon0008].
                    bool isTimeOut = false;

                    System.ServiceModel.FaultException sessionFault = causeOfProblem
                        as System.ServiceModel.FaultException;

                    // The null guard keeps Equals from being called on a missing name.
                    if (sessionFault.Code.Name != null)
                    {
                        if (sessionFault.Code.Name.Equals("TimeOut"))
                        {
                            isTimeOut = true;
                        }
                    }
                    // For example, a fault with code name "TimeOut" throws [UICommon0008]; any
                    // other name throws [UICommon0010].
                    if (isTimeOut)
                    {
                        // エラー例外の作成
                        throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, sessionFault);
                    }
                    else
                    {
                        // エラー例外の作成
                        throw MakeAboutAgentServiceSessionError(occurrenceLocation, sessionFault);
                    }
                }
                // エラー情報がタイムアウトエラーであった場合
                else if (causeOfProblem is System.TimeoutException)
                {
                    // Request timeouts become [UICommon0009] before the task completes.
                    System.TimeoutException wcfError = causeOfProblem
                        as System.TimeoutException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);
                }
                // エージェントサービス未起動エラーであった場合
                else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
                {
                    // An unreachable endpoint maps directly to [UICommon0004]; the connection
                    // window makes no version probe.
                    System.ServiceModel.EndpointNotFoundException wcfError = causeOfProblem
                        as System.ServiceModel.EndpointNotFoundException;
                    // エラー例外の作成
                    throw MakeAboutAgentEndPointNotFound(occurrenceLocation, wcfError);

                }
                // エージェントサービス認証失敗エラーであった場合
                else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
                {
                    // MessageSecurityException maps to [UICommon0007], which the main and search
                    // Task judges would treat as needing a restore.
                    System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                        as System.ServiceModel.Security.MessageSecurityException;
                    // エラー例外の作成
                    throw MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);
                }
                // エージェントサービス旧バージョンエラーであった場合
                else if (causeOfProblem is System.ServiceModel.ActionNotSupportedException)
                {
                    // ActionNotSupportedException derives from CommunicationException, so it has
                    // to be tested before the CommunicationException branch below to reach
                    // [UIConnection0003].
                    System.ServiceModel.ActionNotSupportedException wcfError = causeOfProblem
                        as System.ServiceModel.ActionNotSupportedException;
                    // エラー例外の作成
                    throw MakeAboutAgentServiceOldVersionError(occurrenceLocation, wcfError);
                }
                
                // TCP接続エラーが発生した場合
                else if (causeOfProblem is CommunicationException)
                {
                    // The cast result is not what is passed on: the original causeOfProblem
                    // reference goes to the builder, which has the same effect for a
                    // CommunicationException.
                    CommunicationException socketError = causeOfProblem
                        as System.ServiceModel.CommunicationException;

                    // エラー例外の作成
                    throw MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation, causeOfProblem);

                }
                else
                {
                    // エラー例外の作成
                    throw MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                }
            }
        }

        /// <summary>
        /// 接続ウィンドウの非同期メソッドで発生したエラーの判定
        /// </summary>
        /// <param name="isShowDialog">ダイアログを表示するか</param>
        /// <param name="problematicTask">判定対象のタスク</param>
        public static void JudgeConnectionWindowAsyncError(bool isShowDialog, Task problematicTask)
        {
            // 判定開始
            if (problematicTask != null)
            {
                // Defaults used when the task's exception is not a VauditUIException. In that case
                // the location stays empty and the log text starts with the newline and message.
                string errorCode = "";
                string occurrenceLocation = "";
                string errorMessage = "";
                Exception causeOfProblem = null;
                // The task is expected to be faulted: Exception and its first InnerException are
                // read without checks. Only the first inner exception of the AggregateException is
                // examined.
                VauditUIException exception = problematicTask.Exception.InnerException as VauditUIException;
                if (exception != null)
                {
                    // These values come straight from the exception thrown by
                    // JudgeConnectionWindowAsyncError(string, Exception), so the code has the
                    // bracketed form built by MakeErrorCode.
                    errorCode = exception.ErrorCode;
                    occurrenceLocation = exception.OccurrenceLocation;
                    errorMessage = exception.Message;
                    causeOfProblem = exception;
                }
                else
                {
                    // Anything else, for example an exception thrown outside the async judge, is
                    // reported as "NoCode" with its own message.
                    errorCode = ERROR_NO_CODE;
                    errorMessage = problematicTask.Exception.InnerException.Message;
                    causeOfProblem = problematicTask.Exception.InnerException;
                }
                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + errorCode,  occurrenceLocation + "\n" + errorMessage),
                    causeOfProblem);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // The connection-window Task judge shows a plain dialog for every code and
                    // returns nothing, unlike the main and sub-window versions.
                    ErrorMessages.MakeErrorMessage(errorCode, errorMessage);
                }

            }
        }
        
        /// <summary>
        /// メイン操作ウィンドウのエラーの判定
        /// </summary>
        /// <param name="isShowDialog">ダイアログを表示するか</param>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラーの処理状態</param>
        public static bool JudgeMainOperationWindowError(bool isShowDialog, string occurrenceLocation, Exception causeOfProblem)
        {
            // Holds the exception built by the matching branch for logging and display.
            VauditUIException exception = null;

            // True tells the caller that the search-result layout must be reset. Only the
            // session-timeout outcomes set it: a plain FaultException, or an endpoint or
            // communication failure whose version probe succeeds.
            bool isInitializeMainWindow =false;
            
            // エラー原因がない場合何もしない
            if (causeOfProblem == null)
            {
                // A null cause returns false without logging.
                return isInitializeMainWindow;
            }
            // WCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                // Server-reported faults never set the reset flag, because their codes are not
                // session codes.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // WCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                // The AgentPrmClient fault contract gets the same handling.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // セッションエラーであってセッションタイムアウトエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException)
            {
                // Unlike the connection window, no code name is checked here: every plain
                // FaultException is reported as [UICommon0008] and triggers the layout reset.
                System.ServiceModel.FaultException sessionFault = causeOfProblem
                    as System.ServiceModel.FaultException;

                // エラー例外の作成(ClientSessionExceptionのみ対象になる)
                exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, sessionFault);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // The dialog is optional, but the reset flag below is set either way.
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
                }

                // 検索結果ページのレイアウトを元に戻すということなので、trueをリターンする
                isInitializeMainWindow = true;
            }
            // エラー情報がタイムアウトエラーであった場合
            else if (causeOfProblem is System.TimeoutException)
            {
                // Request timeouts are reported as [UICommon0009] and do not reset the layout.
                System.TimeoutException wcfError = causeOfProblem
                    as System.TimeoutException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // セッションタイムアウトにのみ発生するサーバ側のエラー
            else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
            {
                // セッションタイムアウトの場合、Agentのサービスホストはクローズしている。
                // よって、サービスエンドポイントは見つからず、EndpointNotFoundExceptionが発生する。
                // EndpointNotFoundExceptionが発生するため、そのタイミングでセッションタイムアウトエラーにする。

                try
                {
                    // Versionエンドポイントと通信し、セッション切れが間違いないことの確認を取る。
                    string version =
                      AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // Reached only when the version probe above returned normally: the agent
                        // still answers, so the missing endpoint is read as an expired session,
                        // and the method reports [UICommon0008] and sets the reset flag.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
                    }

                    // 検索結果ページのレイアウトを元に戻すということなので、trueをリターンする
                    isInitializeMainWindow = true;
                }
                catch (Exception)
                {
                    // エージェント未起動エラー想定。

                    // エラー例外の作成
                    exception = MakeAboutAgentEndPointNotFound(occurrenceLocation, causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // Reached when the probe itself fails, read as the agent not running. The
                        // method reports [UICommon0004] with the original
                        // EndpointNotFoundException as the cause, and the reset flag stays false.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    }
                }
            }
            // エラー情報がエージェント認証失敗エラーであった場合
            else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
            {
                // Authentication failures map to [UICommon0007] here but do not set the
                // synchronous reset flag.
                System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                    as System.ServiceModel.Security.MessageSecurityException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // 通信途絶エラーの処理
            else if(causeOfProblem is System.ServiceModel.CommunicationException)
            {
                // Any CommunicationException not matched by the more specific branches above
                // arrives here, and the same version probe decides between a session timeout and a
                // communication failure.
                System.ServiceModel.CommunicationException socketError = causeOfProblem
                    as System.ServiceModel.CommunicationException;

                // If getVersion returns, the connection itself works, so the failure is treated as
                // session expiry. If it throws, control moves to the catch below.
                try 
                {
                    // エージェントとの通信。
                    // 通信できた場合はセッション切れ、できない場合は通信上の問題かエージェント未起動に絞り込む
                    string version =
                      AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();
                    
                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, causeOfProblem);
                    
                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message), 
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog) {
                        // Shows [UICommon0008]; the reset flag is set after the dialog closes.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
                    }
                    
                    // 検索結果ページのレイアウトを元に戻すということなので、trueをリターンする
                    isInitializeMainWindow = true;
                }
                catch(Exception)
                {
                    // エージェント未起動エラー想定。
                    
                    // エラー例外の作成
                    exception = MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation, causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // The probe failed, so the original exception is reported as
                        // [UICommon0005] and the layout is not reset.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    }
                }
            }
            // ファイルが見つからないエラーであった場合
            else if (causeOfProblem is System.IO.FileNotFoundException)
            {
                // The file-not-found dialog is shown even when isShowDialog is false, because this
                // branch has no check on it.
                System.IO.FileNotFoundException fileNotFountError = causeOfProblem
                    as System.IO.FileNotFoundException;

                // エラー例外の作成
                exception = MakeAboutFileNotFoundError(occurrenceLocation, fileNotFountError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログを表示する
                ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

            }
            else
            {
                // エラー例外の作成
                exception = MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // The unexpected-error fallback honours isShowDialog and never requests a
                    // reset.
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }

            // False unless one of the session-timeout branches above set it.
            return isInitializeMainWindow;
        }

        /// <summary>
        /// メイン操作ウィンドウの非同期メソッドで発生したエラーの判定
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラーの処理状態</param>
        public static void JudgeMainOperationWindowAsyncError(string occurrenceLocation, Exception causeOfProblem)
        {
            // Every non-null cause ends in a throw, and a null cause returns normally. There is no
            // pass-through branch for an existing VauditUIException here, so such an input falls
            // to the final else.
            if (causeOfProblem != null)
            {

                // キャンセルが実行された場合
                if (causeOfProblem is System.OperationCanceledException)
                {
                    // Cancellation is passed through so that awaiting code sees a cancelled task.
                    throw causeOfProblem;
                }
                // WCFエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
                {
                    // エラー例外の作成
                    System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                        as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                    // The server fault is rethrown as a VauditUIException whose code has no
                    // brackets.
                    throw MakeAboutWcfError(occurrenceLocation, wcfError);
                }
                // WCFエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
                {
                    // エラー例外の作成
                    System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                        as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                    // The AgentPrmClient fault contract gets the same conversion.
                    throw MakeAboutWcfError(occurrenceLocation, wcfError);
                }
                // セッションエラーであってセッションタイムアウトエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException)
                {
                    // Every plain FaultException becomes [UICommon0008], which the Task overload
                    // then treats as needing a restore.
                    System.ServiceModel.FaultException sessionFault = causeOfProblem
                        as System.ServiceModel.FaultException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, sessionFault);
                }
                // エラー情報がタイムアウトエラーであった場合
                else if (causeOfProblem is System.TimeoutException)
                {

                    // TimeoutException becomes [UICommon0009], which does not request a restore.
                    System.TimeoutException wcfError = causeOfProblem
                        as System.TimeoutException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);
                }
                // エージェント未起動、セッションタイムアウトでの発生するエラー
                else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
                {
                    // セッションタイムアウトの場合、Agentのサービスホストはクローズしている。
                    // よって、サービスエンドポイントは見つからず、EndpointNotFoundExceptionが発生する。

                    try
                    {
                        // Versionエンドポイントと通信し、セッション切れが間違いないことの確認を取る。
                        string version =
                          AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                        // 通信できた場合はセッションタイムアウトエラーとする
                        throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, causeOfProblem);
                    }
                    catch (VauditUIException)
                    {
                        // This rethrows the [UICommon0008] exception thrown inside the try.
                        // Without this catch placed first, the general catch below would intercept
                        // it and replace it with [UICommon0004].
                        throw;
                    }
                    catch (Exception)
                    {
                        // エージェント未起動エラー想定。

                        throw MakeAboutAgentEndPointNotFound(occurrenceLocation,causeOfProblem);
                    }
                }
                // エラー情報がエージェント認証失敗エラーであった場合
                else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
                {
                    // MessageSecurityException becomes [UICommon0007], which the Task overload
                    // also treats as needing a restore.
                    System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                        as System.ServiceModel.Security.MessageSecurityException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);

                }
                // 通信途絶エラーであった場合
                else if (causeOfProblem is System.ServiceModel.CommunicationException)
                {
                    // The version probe decides the outcome here as well: a successful call means
                    // the session expired, and a failed call means the communication failed.
                    try
                    {
                        // エージェントとの通信。
                        // 通信できた場合はセッション切れ、できない場合は通信上の問題かエージェント未起動に絞り込む
                        string version =
                          AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                        // 通信できた場合はセッションタイムアウトエラーとする
                        throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.CommunicationException)causeOfProblem);
                    }
                    catch (VauditUIException)
                    {
                        // This keeps the session-timeout exception from being caught by the
                        // general handler below, for the same reason as in the endpoint branch.
                        throw;
                    }
                    catch (Exception)
                    {
                        // エージェント未起動エラー想定。
                        
                        // エラー例外の作成
                        throw MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation, causeOfProblem);
                    }

                }
                else
                {
                    // エラー例外の作成
                    throw MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                }

            }
            

            
        }

        /// <summary>
        /// メイン操作ウィンドウの非同期メソッドで発生したエラーの判定
        /// </summary>
        /// <param name="isShowDialog">ダイアログを表示するか</param>
        /// <param name="problematicTask">判定対象のタスク</param>
        public static bool JudgeMainOperationWindowAsyncError(bool isShowDialog, Task problematicTask, string detailMessage)
        {
            // True asks the caller to restore the operations and layout. It is set only when the
            // task failed with [UICommon0007] or [UICommon0008].
            bool isNeedToRestoreOperationsBack = false;

            // 判定開始
            if (problematicTask != null)
            {
                string errorCode = "";
                string occurrenceLocation = "";
                string errorMessage = "";
                Exception causeOfProblem = null;
                // The task is expected to be faulted with the exception thrown by
                // JudgeMainOperationWindowAsyncError(string, Exception); only the first inner
                // exception is inspected.
                VauditUIException exception = problematicTask.Exception.InnerException as VauditUIException;
                if (exception != null)
                {
                    // The code keeps the bracketed form produced by MakeErrorCode, which the
                    // comparison below depends on.
                    errorCode = exception.ErrorCode;
                    occurrenceLocation = exception.OccurrenceLocation;
                    errorMessage = exception.Message;
                    causeOfProblem = exception;

                    // セッションエラーであり、かつセッションタイムアウトエラーであるなら検索結果のレイアウトをもとに戻すため、trueをリターンする
                    if (errorCode.Equals("[" + ERROR_CODE_COMMON + "0007]") ||
                        errorCode.Equals("[" + ERROR_CODE_COMMON + "0008]"))
                    {
                        // The strings are rebuilt as "[UICommon0007]" and "[UICommon0008]". For
                        // example, an authentication failure thrown as [UICommon0007] sets the
                        // flag, while [UICommon0009] does not.
                        isNeedToRestoreOperationsBack = true;
                    }

                }
                // エラーの種類が特定できなかったときはエラーの種類を"不明"とする
                else
                {
                    // An exception that was not converted is logged as "NoCode", and no restore is
                    // requested.
                    errorCode = ERROR_NO_CODE;
                    errorMessage = problematicTask.Exception.InnerException.Message;
                    causeOfProblem = problematicTask.Exception.InnerException;
                }

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + errorCode, occurrenceLocation + detailMessage + "\n" + errorMessage),
                    causeOfProblem);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // The dialog shows the same code and message that were logged. detailMessage
                    // appears only in the log.
                    ErrorMessages.MakeErrorMessage(errorCode, errorMessage);
                }

            }
            
            // False for a null task, for unconverted exceptions and for every code except 0007 and
            // 0008.
            return isNeedToRestoreOperationsBack;
        }
        
        /// <summary>
        /// 監査ログ検索関連で発生したエラーの判定
        /// 検索サーバ個別の処理部分
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラーの処理状態</param>
        /// <param name="targetSearchPage">エラーの発生した検索ページ</param>
        /// <param name="targetAgentServerInfo">検索ページの対象エージェントサーバ情報やリストボックスアイテムリスト。JudgeSearchErrorから流れてくる</param>
        public static bool JudgeSearchAuditLogError(string occurrenceLocation, Exception causeOfProblem,
            SearchPage targetSearchPage, ManagedAgentServerInfo targetAgentServerInfo)
        {
            // Holds the converted exception. For most types its code and message are also written
            // into the server entry shown in the search list.
            VauditUIException exception = null;

            // True means the failure is an expired session rather than a per-server search error.
            // In that case the caller restores the page, and this method has shown a dialog
            // instead of marking the server entry.
            bool isNeedToRestoreOperationsBack = false;
            
            // エラー原因がない場合何もしない
            if (causeOfProblem == null)
            {
                // A null cause leaves the server entry untouched and returns false.
                return isNeedToRestoreOperationsBack;
            }
            // WCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                // The server fault is logged, and its formatted text becomes the entry's error
                // message.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);
                

                // リストボックスの状態を「エラー」にする
                targetAgentServerInfo.SearchErrorMessage =
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode, 
                                                                                                    exception.Message);
                
                // The entry is switched to the Error status only after its message is set, so the
                // page can show the text together with the status.
                targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);
                
            }
            // WCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                // The AgentPrmClient fault contract gets the same per-server handling.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);


                // リストボックスの状態を「エラー」にする
                targetAgentServerInfo.SearchErrorMessage =
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                    exception.Message);

                // As above, the server entry is marked Error with the fault's text.
                targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);

            }
            // セッションエラーであってセッションタイムアウトエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException)
            {

                // A plain FaultException is treated as session expiry that affects all servers, so
                // a dialog is shown unconditionally and the server entry is not marked.
                System.ServiceModel.FaultException sessionFault = causeOfProblem
                    as System.ServiceModel.FaultException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, sessionFault);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログを表示する
                ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                // セッションエラーであり、セッションタイムアウトエラーであるためエラー扱いはしないようにtrueをリターンする
                isNeedToRestoreOperationsBack = true;

            }
            // エラー情報がタイムアウトエラーであった場合
            else if (causeOfProblem is System.TimeoutException)
            {
                // A request timeout affects only this server, so it is written into that server's
                // entry.
                System.TimeoutException wcfError = causeOfProblem
                    as System.TimeoutException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // リストボックスの状態を「エラー」にする
                targetAgentServerInfo.SearchErrorMessage =
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                    exception.Message);

                // The entry is marked Error, and the return value stays false.
                targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);

            }
            // エラー情報がエージェント未起動エラーであった場合
            else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
            {
                // セッションタイムアウトの場合、Agentのサービスホストはクローズしている。
                // よって、サービスエンドポイントは見つからず、EndpointNotFoundExceptionが発生する。
                // EndpointNotFoundExceptionが発生するため、そのタイミングでセッションタイムアウトエラーにする。

                try
                {
                    // Versionエンドポイントと通信し、セッション切れが間違いないことの確認を取る。
                    string version =
                      AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.EndpointNotFoundException)causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログを表示する
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    // セッションエラーであり、セッションタイムアウトエラーであるためエラー扱いはしないようにtrueをリターンする
                    isNeedToRestoreOperationsBack = true;
                }
                catch (Exception)
                {
                    // エージェント未起動エラー想定。

                    // エラー例外の作成
                    exception = MakeAboutAgentEndPointNotFound(occurrenceLocation, causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                        exception);

                    // リストボックスの状態を「エラー」にする
                    targetAgentServerInfo.SearchErrorMessage =
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                        exception.Message);
                    
                    // The probe failed, so the agent is taken as not running: [UICommon0004] is
                    // recorded in this server's entry and the entry is marked Error.
                    targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);
                }
            }
            // エラー情報がエージェント認証失敗エラーであった場合
            else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
            {
                // Authentication failure is recorded per server here, unlike the restore flag that
                // the Task judges derive from [UICommon0007].
                System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                    as System.ServiceModel.Security.MessageSecurityException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // リストボックスの状態を「エラー」にする
                targetAgentServerInfo.SearchErrorMessage =
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                    exception.Message);

                // The entry is marked Error, and no dialog is shown.
                targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);

            }
            // TCP接続エラーが発生した場合
            else if (causeOfProblem is System.ServiceModel.CommunicationException)
            {
                // A successful version probe means the session expired: a dialog is shown and true
                // is returned. A failed probe leaves the error on this server's entry.
                try
                {
                    // エージェントとの通信。
                    // 通信できた場合はセッション切れ、できない場合は通信上の問題かエージェント未起動に絞り込む
                    string version =
                      AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                    // 通信できた場合はセッションタイムアウトエラーとする
                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.CommunicationException)causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログを表示する
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    // セッションエラーであり、セッションタイムアウトエラーであるためエラー扱いはしないようにtrueをリターンする
                    isNeedToRestoreOperationsBack = true;
                }
                catch (Exception)
                {
                    // エージェント未起動エラー想定。

                    // エラー例外の作成
                    exception = MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation,causeOfProblem);
                    
                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                        exception);
                    
                    // リストボックスの状態を「エラー」にする
                    targetAgentServerInfo.SearchErrorMessage =
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                        exception.Message);
                    
                    // The probe failed, so [UICommon0005] goes into this server's entry and the
                    // entry is marked Error.
                    targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);
                }
            }
            // ファイルが見つからないエラーであった場合
            else if (causeOfProblem is System.IO.FileNotFoundException)
            {
                // A missing file is also reported per server, not through a dialog.
                System.IO.FileNotFoundException fileNotFountError = causeOfProblem
                    as System.IO.FileNotFoundException;

                // エラー例外の作成
                exception = MakeAboutFileNotFoundError(occurrenceLocation, fileNotFountError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode,  exception.OccurrenceLocation + exception.Message),
                    exception);

                // リストボックスの状態を「エラー」にする
                targetAgentServerInfo.SearchErrorMessage =
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                    exception.Message);

                // The entry is marked Error with the file-not-found text.
                targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);

            }
            else
            {
                // エラー例外の作成
                exception = MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // リストボックスの状態を「エラー」にする
                targetAgentServerInfo.SearchErrorMessage =
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage(exception.ErrorCode,
                                                                                                   exception.Message);

                // Unclassified exceptions are recorded on the server entry with the cause's
                // message appended.
                targetSearchPage.AdjustTargetAgentServerInfo(targetAgentServerInfo, ResultSearchStatus.Error);
                
            }

            // Callers get true only for the session-timeout outcomes.
            return isNeedToRestoreOperationsBack;
        }
        
        /// <summary>
        /// 監査ログ検索で発生したエラーの判定の非同期処理の部分
        /// </summary>
        /// <param name="problematicTask">判定対象のタスク</param>
        ///  <param name="targetAgentServerInfo">検索ページの対象エージェントサーバ情報やリストボックスアイテムリスト。JudgeSearchErrorから流れてくる</param>
        public static bool JudgeSearchAuditLogAsyncError(Task problematicTask, 
            string detailMessage, ManagedAgentServerInfo targetAgentServerInfo)
        {
            // The rule matches the main-window Task judge: true only for [UICommon0007] or
            // [UICommon0008].
            bool isNeedToRestoreOperationsBack = false;

            // 判定開始
            if (problematicTask != null)
            {
                string errorCode = "";
                string occurrenceLocation = "";
                string errorMessage = "";
                Exception causeOfProblem = null;
                // The task is expected to be faulted; only its first inner exception is examined.
                VauditUIException exception = problematicTask.Exception.InnerException as VauditUIException;
                if (exception != null)
                {
                    errorCode = exception.ErrorCode;
                    occurrenceLocation = exception.OccurrenceLocation;
                    errorMessage = exception.Message;
                    causeOfProblem = exception;
                    
                    // セッションエラーであり、かつセッションタイムアウトエラーであるなら検索結果のレイアウトをもとに戻すため、trueをリターンする
                    if (errorCode.Equals("[" + ERROR_CODE_COMMON + "0007]") ||
                        errorCode.Equals("[" + ERROR_CODE_COMMON + "0008]"))
                    {
                        // Authentication failure and session timeout cover all servers, so they
                        // are escalated to a dialog below instead of being written into this
                        // server's entry.
                        isNeedToRestoreOperationsBack = true;
                    }
                }
                // エラーの種類が特定できなかったときはエラーの種類を"不明"とする
                else
                {
                    // An unconverted exception keeps "NoCode", and its message is written into the
                    // server entry.
                    errorCode = ERROR_NO_CODE;
                    errorMessage = problematicTask.Exception.InnerException.Message;
                    causeOfProblem = problematicTask.Exception.InnerException;
                }

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + errorCode, occurrenceLocation + detailMessage + "\n" + errorMessage),
                    causeOfProblem);

                // 検索結果ページのレイアウトをもとに戻す場合のみダイアログを表示するかの判定をする
                if (isNeedToRestoreOperationsBack)
                {
                    // ダイアログ表示
                    ErrorMessages.MakeErrorMessage(errorCode, errorMessage);
                }

                // リストボックスの状態を「エラー」にする
                else
                {
                    // Only the message is set here; unlike JudgeSearchAuditLogError, this method
                    // does not call AdjustTargetAgentServerInfo, so any status change is left to
                    // the caller.
                    targetAgentServerInfo.SearchErrorMessage =
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage(errorCode, errorMessage);
                }
                
            }

            // True tells the caller that a dialog was shown and the layout should be restored.
            return isNeedToRestoreOperationsBack;
        }

        /// <summary>
        /// 監査ログ件数検索で発生したエラーの判定の非同期処理の部分
        /// </summary>
        /// <param name="problematicTask">判定対象のタスク</param>
        ///  <param name="targetAgentServerInfo">検索ページの対象エージェントサーバ情報やリストボックスアイテムリスト。JudgeSearchErrorから流れてくる</param>
        public static bool JudgeAuditLogTotalNumberAsyncError(Task problematicTask,
            string detailMessage, ManagedAgentServerInfo targetAgentServerInfo)
        {

            // The same session rule applies to the result-count task: true only for [UICommon0007]
            // or [UICommon0008].
            bool isNeedToRestoreOperationsBack = false;

            // 判定開始
            if (problematicTask != null)
            {
                string errorCode = "";
                string occurrenceLocation = "";
                string errorMessage = "";
                Exception causeOfProblem = null;
                VauditUIException exception = problematicTask.Exception.InnerException as VauditUIException;
                if (exception != null)
                {
                    errorCode = exception.ErrorCode;
                    occurrenceLocation = exception.OccurrenceLocation;
                    errorMessage = exception.Message;
                    causeOfProblem = exception;

                    // セッションエラーであり、かつセッションタイムアウトエラーであるならダイアログを表示するため、trueをリターンする
                    if (errorCode.Equals("[" + ERROR_CODE_COMMON + "0007]") ||
                        errorCode.Equals("[" + ERROR_CODE_COMMON + "0008]"))
                    {
                        // These two codes lead to a dialog instead of marking the count as failed.
                        isNeedToRestoreOperationsBack = true;
                    }
 
                    
                }
                // エラーの種類が特定できなかったときはエラーの種類を"不明"とする
                else
                {
                    // An unconverted exception keeps "NoCode", and the count is then marked as
                    // failed.
                    errorCode = ERROR_NO_CODE;
                    errorMessage = problematicTask.Exception.InnerException.Message;
                    causeOfProblem = problematicTask.Exception.InnerException;
                }

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + errorCode, occurrenceLocation + detailMessage + "\n" + errorMessage),
                    causeOfProblem);

                // 検索結果ページのレイアウトをもとに戻す場合のみダイアログを表示するかの判定をする
                if (isNeedToRestoreOperationsBack)
                {
                    // ダイアログ表示
                    ErrorMessages.MakeErrorMessage(errorCode, errorMessage);
                }
                // 検索件数を取得失敗で固定する
                else
                {
                    // 件数取得に失敗したことを設定する
                    targetAgentServerInfo.IsTotalResultSuccess = false;
                }

            }

            // False means any failure was confined to this server's result count.
            return isNeedToRestoreOperationsBack;
        }
        #region 子ウィンドウ

        /// <summary>
        /// 子ウィンドウで発生したエラーの判定
        /// </summary>
        /// <param name="isShowDialog">ダイアログを表示するか</param>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラー情報の詳細</param>
        public static bool JudgeSubWindowError(bool isShowDialog, string occurrenceLocation, Exception causeOfProblem)
        {
            // The returned flag starts as false. The Yes/No handling that sets the quit flag is
            // done in the Task overload of JudgeSubWindowAsyncError.
            bool isNeedToQuit = false;
            // Holds the exception built by the matching branch.
            VauditUIException exception = null;
            // エラー原因がない場合何もしない
            if (causeOfProblem == null)
            {
                // A null cause returns without logging.
                return isNeedToQuit;
            }
            // WCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                // Server faults are logged and, when requested, shown with their server-supplied
                // code.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // WCFエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
            {
                // エラー例外の作成
                System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                    as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                // The AgentPrmClient fault contract gets the same handling.
                exception = MakeAboutWcfError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // セッションエラーであってセッションタイムアウトエラーであった場合
            else if (causeOfProblem is System.ServiceModel.FaultException)
            {
                // Every plain FaultException is reported as session timeout [UICommon0008] without
                // checking the code name, the same as in the main window.
                System.ServiceModel.FaultException sessionFault = causeOfProblem
                    as System.ServiceModel.FaultException;

                // エラー例外の作成(ClientSessionExceptionのみ対象になる)
                exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, sessionFault);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // エラー情報がタイムアウトエラーであった場合
            else if (causeOfProblem is System.TimeoutException)
            {
                // TimeoutException is reported as [UICommon0009].
                System.TimeoutException wcfError = causeOfProblem
                    as System.TimeoutException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // セッションタイムアウトにのみ発生するサーバ側のエラー
            else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
            {
                // セッションタイムアウトの場合、Agentのサービスホストはクローズしている。
                // よって、サービスエンドポイントは見つからず、EndpointNotFoundExceptionが発生する。
                // EndpointNotFoundExceptionが発生するため、そのタイミングでセッションタイムアウトエラーにする。
                try
                {
                    // Versionエンドポイントと通信し、セッション切れが間違いないことの確認を取る。
                    string version =
                      AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.EndpointNotFoundException)causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // The version probe succeeded, so the missing endpoint is reported as
                        // session timeout [UICommon0008].
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    }
                }
                catch (Exception)
                {
                    // エージェント未起動エラー想定。

                    // エラー例外の作成
                    exception = MakeAboutAgentEndPointNotFound(occurrenceLocation, causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // The version probe failed, so the agent is taken as not running and
                        // [UICommon0004] is reported.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    }
                }
            }
            // エラー情報がエージェント認証失敗エラーであった場合
            else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
            {
                // MessageSecurityException is reported as [UICommon0007].
                System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                    as System.ServiceModel.Security.MessageSecurityException;

                // エラー例外の作成
                exception = MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            // 通信途絶エラーの処理
            else if (causeOfProblem is System.ServiceModel.CommunicationException)
            {
                // Only CommunicationException types not matched by the more specific branches
                // above reach this point.
                System.ServiceModel.CommunicationException socketError = causeOfProblem
                    as System.ServiceModel.CommunicationException;

                // A successful getVersion call selects [UICommon0008]; a thrown one selects
                // [UICommon0005] in the catch.
                try
                {
                    // エージェントとの通信。
                    // 通信できた場合はセッション切れ、できない場合は通信上の問題かエージェント未起動に絞り込む
                    string version =
                      AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                    // エラー例外の作成
                    exception = MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.CommunicationException)causeOfProblem);
                    
                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // Shows the session-timeout text when a dialog is requested.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                    }
                }
                catch(Exception)
                {
                    // エージェント未起動エラー想定。
                    
                    // エラー例外の作成
                    exception = MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation,(System.ServiceModel.CommunicationException)causeOfProblem);

                    // ログの出力
                    Logger.Error(
                        Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                        exception);

                    // ダイアログ表示が要求されていた場合はダイアログを表示する
                    if (isShowDialog)
                    {
                        // Shows the communication-failure text, [UICommon0005], when a dialog is
                        // requested.
                        ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);
                    }
                }
            }
            // ファイルが見つからないエラーであった場合
            else if (causeOfProblem is System.IO.FileNotFoundException)
            {
                // As in the main window, the file-not-found dialog below ignores isShowDialog.
                System.IO.FileNotFoundException fileNotFountError = causeOfProblem
                    as System.IO.FileNotFoundException;

                // エラー例外の作成
                exception = MakeAboutFileNotFoundError(occurrenceLocation, fileNotFountError);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログを表示する
                ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

            }
            else
            {
                // エラー例外の作成
                exception = MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + exception.ErrorCode, exception.OccurrenceLocation + exception.Message),
                    exception);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    // The unexpected-error fallback shows the cause's message when a dialog is
                    // requested.
                    ErrorMessages.MakeErrorMessage(exception.ErrorCode, exception.Message);

                }
            }
            return isNeedToQuit;
        }

        /// <summary>
        /// 子ウィンドウの非同期メソッドで発生したエラーの判定
        /// </summary>
        /// <param name="occurrenceLocation">発生場所</param>
        /// <param name="causeOfProblem">エラーの処理状態</param>
        public static void JudgeSubWindowAsyncError(string occurrenceLocation, Exception causeOfProblem)
        {
            // エラー原因がない場合何もしない
            if (causeOfProblem != null)
            {
                // キャンセルが実行された場合
                if (causeOfProblem is System.OperationCanceledException)
                {
                    // Cancellation is passed through unchanged. Every non-null input throws, and a
                    // null input returns normally.
                    throw causeOfProblem;
                }
                // WCFエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>)
                {
                    // エラー例外の作成
                    System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo> wcfError = causeOfProblem
                        as System.ServiceModel.FaultException<Layout.AgentClient.ErrorInfo>;
                    // The server fault is rethrown as a VauditUIException for the Task overload to
                    // unwrap.
                    throw MakeAboutWcfError(occurrenceLocation, wcfError);
                }
                // WCFエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>)
                {
                    // エラー例外の作成
                    System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo> wcfError = causeOfProblem
                        as System.ServiceModel.FaultException<Layout.AgentPrmClient.ErrorInfo>;
                    // The AgentPrmClient fault contract gets the same conversion.
                    throw MakeAboutWcfError(occurrenceLocation, wcfError);
                }
                // セッションエラーであってセッションタイムアウトエラーであった場合
                else if (causeOfProblem is System.ServiceModel.FaultException)
                {
                    // Any plain FaultException becomes [UICommon0008].
                    System.ServiceModel.FaultException fault = causeOfProblem as System.ServiceModel.FaultException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, fault);
                }
                
                // エラー情報がタイムアウトエラーであった場合
                else if (causeOfProblem is System.TimeoutException)
                {

                    // TimeoutException becomes [UICommon0009].
                    System.TimeoutException wcfError = causeOfProblem
                        as System.TimeoutException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceRequestTimeoutError(occurrenceLocation, wcfError);
                }
                // セッションタイムアウトにのみ発生するサーバ側エラー
                else if (causeOfProblem is System.ServiceModel.EndpointNotFoundException)
                {
                    // セッションタイムアウトの場合、Agentのサービスホストはクローズしている。
                    // よって、サービスエンドポイントは見つからず、EndpointNotFoundExceptionが発生する。
                    // EndpointNotFoundExceptionが発生するため、そのタイミングでセッションタイムアウトエラーにする。
                    try
                    {
                        // Versionエンドポイントと通信し、セッション切れが間違いないことの確認を取る。
                        string version =
                          AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                        // 通信できた場合はセッションタイムアウトエラーとする
                        throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.EndpointNotFoundException)causeOfProblem);
                    }
                    catch (VauditUIException)
                    {
                        // This keeps the [UICommon0008] exception thrown in the try from being
                        // replaced by the general catch below; the order of the two catch clauses
                        // is required.
                        throw;
                    }
                    catch (Exception)
                    {
                        // エージェント未起動エラー想定。

                        throw MakeAboutAgentEndPointNotFound(occurrenceLocation, causeOfProblem);
                    }
                }
                // エラー情報がエージェント認証失敗エラーであった場合
                else if (causeOfProblem is System.ServiceModel.Security.MessageSecurityException)
                {
                    // MessageSecurityException becomes [UICommon0007].
                    System.ServiceModel.Security.MessageSecurityException wcfError = causeOfProblem
                        as System.ServiceModel.Security.MessageSecurityException;

                    // エラー例外の作成
                    throw MakeAboutAgentServiceAuthenticationFailureError(occurrenceLocation, wcfError);
                }
                // 通信途絶エラーであった場合
                else if (causeOfProblem is System.ServiceModel.CommunicationException)
                {
                    // Here too the probe result decides: success throws session timeout, and
                    // failure throws [UICommon0005] from the catch.
                    try
                    {
                        // エージェントとの通信。
                        // 通信できた場合はセッション切れ、できない場合は通信上の問題かエージェント未起動に絞り込む
                        string version =
                          AgentClientManager.getInstance().GetLoginCtrlClient().getVersion();

                        // 通信できた場合はセッションタイムアウトエラーとする
                        throw MakeAboutAgentServiceSessionTimeoutError(occurrenceLocation, (System.ServiceModel.CommunicationException)causeOfProblem);
                    }
                    catch (VauditUIException)
                    {
                        // This rethrows the session-timeout exception so the general catch does
                        // not turn it into a communication error.
                        throw;
                    }
                    catch (Exception)
                    {
                        // エージェント未起動エラー想定。

                        throw MakeAboutBetweenAgentAndViewerComunicationError(occurrenceLocation,causeOfProblem);
                    }
                }
                else
                {
                    // エラー例外の作成
                    throw MakeAboutUnexpectedError(occurrenceLocation, causeOfProblem);

                }

            }
        }

        /// <summary>
        /// 子ウィンドウの非同期メソッドで発生したエラーの判定
        /// </summary>
        /// <param name="isShowDialog">ダイアログを表示するか</param>
        /// <param name="problematicTask">判定対象のタスク</param>
        public static bool JudgeSubWindowAsyncError(bool isShowDialog, Task problematicTask, string detailMessage)
        {
            // True means the user chose to close the sub-window in the Yes/No dialog.
            bool isNeedToQuit = false;
            // 判定開始
            if (problematicTask != null)
            {
                string errorCode = "";
                string occurrenceLocation = "";
                string errorMessage = "";
                Exception causeOfProblem = null;
                // The task is expected to be faulted; only its first inner exception is examined.
                VauditUIException exception = problematicTask.Exception.InnerException as VauditUIException;
                if (exception != null)
                {
                    errorCode = exception.ErrorCode;
                    occurrenceLocation = exception.OccurrenceLocation;
                    errorMessage = exception.Message;
                    causeOfProblem = exception;
                }
                // エラーの種類が特定できなかったときはエラーの種類を"不明"とする
                else
                {
                    // An unconverted exception gets "NoCode", so it can never match the Yes/No
                    // codes below.
                    errorCode = ERROR_NO_CODE;
                    errorMessage = problematicTask.Exception.InnerException.Message;
                    causeOfProblem = problematicTask.Exception.InnerException;
                }

                // ログの出力
                Logger.Error(
                    Layout.Utility.Message.ErrorMessages.GetErrorMessage("\n" + errorCode, occurrenceLocation +detailMessage + "\n" + errorMessage),
                    causeOfProblem);

                // ダイアログ表示が要求されていた場合はダイアログを表示する
                if (isShowDialog)
                {
                    //  認証ボタン押下に対し、認証失敗・セッションタイムアウトが発生して、
                    //  ユーザ側から画面を閉じるか要求した場合はtrueをリターンする。
                    if (errorCode.Equals("[" + ERROR_CODE_COMMON + "0011]")||
                    errorCode.Equals("[" + ERROR_CODE_COMMON + "0012]"))
                    {
                        // ダイアログ表示(Yes/No)
                        bool isQuit = ErrorMessages.MakeErrorMessageIncludingYesOrNo(exception.ErrorCode, exception.Message);

                        // リターンフラグをオンにする
                        if (isQuit)
                        {
                            // The Yes/No dialog reads exception directly; it is non-null here
                            // because the codes [UICommon0011] and [UICommon0012] can only come
                            // from the VauditUIException branch above. A "No" answer leaves the
                            // flag false.
                            isNeedToQuit = true;
                        }
                    }
                    else
                    {
                        // ダイアログ表示
                        ErrorMessages.MakeErrorMessage(errorCode, errorMessage);
                    }
                }

            }
            // False for a null task, when no dialog is requested, or when the user declines to
            // close.
            return isNeedToQuit;
        }
        #endregion

    }
}
