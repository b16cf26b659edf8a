/*
 * Builds the texts of caution messages about missing or invalid input, licence limits, mail
 * settings, retention settings, old agent versions and search periods with no data. Most members
 * only return a string for the caller to show or combine. Others show their text at once through
 * WindowUtility.ShowCautionMessageBox under a caution title. MakeAboutMissingInTable asks through
 * WindowUtility.ShowMessageBox and reports whether Yes was chosen. All members are static and keep
 * no state, so call order does not matter.
 */
using System;
using System.Collections.Generic;

namespace Layout.Utility.Message
{
    /// <summary>所定出力情報管理トラブルシューティングへの案内を含むメッセージを返すクラス</summary>
    /// <remarks>入出力のトラブルであっても
    /// メッセージダイアログを出力する必要があるもの、
    /// ユーザの入力違いであったりトラブルに装置の運用管理者の
    /// 対処が必要であったりするもの、
    /// </remarks>
    public class CautionMessages
    {
        #region トラブルシューティングメッセージ案内

        /// <summary> VA ビューアー設定フォルダ作成メッセージ </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutViewerSettingFolderNotExist(string folderPath)
        {
            // The first line ends in a newline so the path from the next line appears on its own
            // line. The whole text has no trailing newline.
            string message = "VAビューアーの設定ファイルを保存するためのフォルダが存在しないため、フォルダを作成しました。\n";
            // string.Format writes a null folderPath as an empty string, leaving only the label.
            message += string.Format("パス:{0}", folderPath);

            return message;
        }

        /// <summary> エージェント クライアント強制切断 </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutForcedToAbortAgentClientInUse()
        {
            // Unlike most of the input messages below, this text has no trailing newline.
            string message = "エージェント クライアント強制切断命令があったため、使用中のエージェント クライアントを強制切断しました。";
            return message;
        }

        /// <summary> 接続先情報入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutDestinationServerNotInput()
        {
            // Each of these input messages ends in one newline, so several joined together give
            // one message per line.
            string message = "接続先を入力してください。\n";
            return message;
        }

        /// <summary> IPアドレス入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutDestinationIpAddressNotInput()
        {
            string message = "IPアドレスを入力してください。\n";
            return message;
        }

        /// <summary> IP アドレス文法のエラー </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutDestinationIpAddress()
        {
            // The method takes no address and checks nothing; it only returns the text.
            string message = "入力されたIPアドレスが不正です。\n";
            return message;
        }

        /// <summary> 入力されたIPアドレスが既に存在 </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutDestinationIpAddressExist()
        {
            // No address is passed in, so the duplicate address is not named in the text.
            string message = "同じIPアドレスが存在しています。\n";
            return message;
        }

        /// <summary> 接続先文法（フォーマット）のエラー </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutWrongDescriptionOfAccessPoint()
        {
            // These three lines say the format is wrong, ask for the format below, and show the
            // form server name (or IP address):port number.
            string message = "接続先に入力されたフォーマットが不正です。\n";
            message += "以下のフォーマットで入力してください。\n";
            // The text ends in two newlines, leaving a blank line after the format example.
            message += "サーバー名（またはIPアドレス）:ポート番号\n\n";

            return message;
        }

        /// <summary> 対象ファイル入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutTargetFileNotInput()
        {
            string message = "対象ファイルを入力してください。\n";
            return message;
        }

        /// <summary> アカウントID入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAcountIDNotInput()
        {
            string message = "アカウントIDを入力してください。\n";
            return message;
        }

        /// <summary> 操作内容チェックなし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAccessListNotAllChecked()
        {
            // The wording requires at least one choice, which is why "not all checked" in the name
            // means nothing was checked.
            string message = "操作内容は一つ以上選択してください。\n";
            return message;
        }

        /// <summary> 操作結果選択なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutKeywordsNotAllChecked()
        {
            string message = "操作結果は一つ以上選択してください。\n";
            return message;
        }

        /// <summary> 対象サーバー選択なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutTargetServerNotAllChecked()
        {
            string message = "対象サーバーは一つ以上選択してください。\n";
            return message;
        }

        /// <summary> 読込ルール選択なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutRuleNameNotSelected()
        {
            string message = "ルールを選択してください。\n";
            return message;
        }

        /// <summary> ルール名入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutRuleNameNotInput()
        {
            string message = "ルール名を入力してください。\n";
            return message;
        }

        /// <summary> ログインID入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutLoginIDNotInput()
        {
            string message = "ログインIDを入力してください。\n";
            return message;
        }

        /// <summary> ライセンスコード入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutLicenseCodeNotInput()
        {
            string message = "ライセンスコードを入力してください。\n";
            return message;
        }

        /// <summary> ライセンス選択なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutLicenseNotSelected()
        {
            string message = "ライセンスを選択してください。\n";
            return message;
        }

        /// <summary> ライセンスファイル選択なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutLicenseFileNotSelected()
        {
            string message = "ライセンスファイルを選択してください。\n";
            return message;
        }

        /// <summary> 送信元アドレス入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutSenderMailAddressNotInput()
        {
            string message = "管理者用アドレスを入力してください。\n";
            return message;
        }

        /// <summary> 送信先アドレス入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutRuleSenderMailAddressNotInput()
        {
            // This one asks for the designated notification address. The next method, with the
            // same summary, asks for an arbitrary notification address.
            string message = "指定通知先メールアドレスを入力してください。\n";
            return message;
        }

        /// <summary> 送信先アドレス入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutSpecifiedSenderMailAddressNotInput()
        {
            string message = "任意の通知先メールアドレスを入力してください。\n";
            return message;
        }

        /// <summary> SMTPサーバー名 入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutSMTPServerNameNotInput()
        {
            string message = "SMTPサーバー名を入力してください。\n";
            return message;
        }

        /// <summary> 管理対象サーバー認証指定 アカウント名 入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAccountNameNotInput()
        {
            string message = "アカウント名を入力してください。\n";
            return message;
        }

        /// <summary> [接続先] 認証指定 アカウント名 入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAccountNameInAuthenticationSettingNotInput(string serverAccessPoint)
        {
            string message = "";
            // A null or empty access point selects the text without a server name.
            if (string.IsNullOrEmpty(serverAccessPoint))
            {
                message = "認証設定＞アカウント名を入力してください。\n";
            }
            else
            {
                // Otherwise the access point appears in brackets as the managed server whose
                // authentication settings lack an account name.
                message = string.Format("管理対象サーバー「{0}」の認証設定＞アカウント名を入力してください。\n"
                                        , serverAccessPoint);
            }

            return message;
        }

        /// <summary> 管理対象サーバー認証指定 ユーザー名 入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutUserNameNotInput()
        {
            string message = "ユーザー名を入力してください。\n";
            return message;
        }

        /// <summary> 管理対象サーバー認証指定 ユーザー名 入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutUserNameNotInput(string additionalMessage)
        {
            // This is the same base text as the overload without a parameter.
            string message = "ユーザー名を入力してください。\n";
            if (!string.IsNullOrEmpty(additionalMessage))
            {
                // A non-empty additionalMessage goes in front with nothing between, so the caller
                // must supply any separator. Null or empty leaves only the base text.
                message = additionalMessage + message;
            }

            return message;
        }

        /// <summary> (管理対象サーバー認証指定) パスワード  入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutPasswordNotInput()
        {
            string message = "パスワードを入力してください。\n";
            return message;
        }

        /// <summary> (管理対象サーバー認証指定) パスワード  入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutPasswordNotInput(string additionalMessage)
        {
            // Works as the user-name overload: a non-empty prefix is joined in front as is.
            string message = "パスワードを入力してください。\n";
            if (!string.IsNullOrEmpty(additionalMessage))
            {
                message = additionalMessage + message;
            }

            return message;
        }

        /// <summary> アクセス監視通知メールの送信間隔 入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAccessNotifingMailSendingIntervalMinuteCanNotInput0Minute()
        {
            string message = "アクセス監視通知メールの送信間隔を0分に設定することはできません。\n";
            return message;
        }

        /// <summary> サーバーメール設定が行われていない状態でのメール通知設定。 </summary>
        /// <returns>サーバーメール設定が行われていない状態でのメール通知設定</returns>
        public static string MakeAboutSendingMailServerNotSetting()
        {
            // Tells the user to set the sending mail server in the report mail settings. The next
            // two methods cover a missing administrator address and both missing, leaving the
            // caller to pick one.
            string message = "送信用のメールサーバーが未設定です。メール通知を利用にするには、レポートメールの「送信用メールサーバー設定」よりサーバー情報を設定してください。\n";
            return message;
        }

        /// <summary> 管理者メールアドレスが行われていない状態でのメール通知設定。 </summary>
        /// <returns>管理者メールアドレスが行われていない状態でのメール通知設定</returns>
        public static string MakeAboutAdminMailAddressNotSetting()
        {
            string message =
                "送信先となる管理者用メールアドレスが未設定です。レポートメールの通知設定より「管理者用メールアドレス」を設定してください。\n";
            return message;
        }

        /// <summary> サーバーメール設定と管理者メールアドレスが行われていない状態でのメール通知設定。 </summary>
        /// <returns>サーバーメール設定と管理者メールアドレスが行われていない状態でのメール通知設定</returns>
        public static string MakeAboutMailServerAndAddressNotSetting()
        {
            string message = "送信用メールサーバーと管理者メールアドレスが未設定です。レポートメールより設定してください。\n";
            return message;
        }

        /// <summary> ライセンス制限の為に追加出来ない。 </summary>
        public static void MakeAboutCanNotAddServerInCurrentLicense()
        {
            // Nothing is returned: the text is shown at once in a caution box. The neighbouring
            // licence messages return strings instead.
            string message = "現在のライセンスでは管理対象サーバーを追加することはできません。\n";

            WindowUtility.ShowCautionMessageBox("注意", message);
        }

        /// <summary> ライセンス制限 アクセス監視不可。 </summary>
        /// <returns>アクセス監視の制限閾値を超えている。</returns>
        public static string MakeAboutCanNotAccessMonitoringLicense()
        {
            // States only that access monitoring is not available under the current licence. No
            // licence is read here.
            string message = "現在のライセンスではアクセス監視機能を使用することはできません。\n";
            return message;
        }

        /// <summary> ライセンス制限 攻撃検知不可。 </summary>
        /// <returns>攻撃検知の制限閾値を超えている。</returns>
        public static string MakeAboutCanNotAttackDetectionLicense()
        {
            string message = "現在のライセンスでは攻撃検知機能を使用することはできません。\n";
            return message;
        }

        /// <summary> ライセンス制限 高度な設定不可。 </summary>
        /// <returns>高度な設定の制限閾値を超えている。</returns>
        public static string MakeAboutCanNotAdvancedSettingLicense()
        {
            string message = "現在のライセンスでは高度な設定を使用することはできません。\n";
            return message;
        }

        /// <summary> ライセンスが登録されていないか、有効期限が切れている。 </summary>
        /// <returns>ライセンスが登録されていないか、有効期限が切れている。</returns>
        public static string MakeAboutLicenseIsInvalid()
        {
            // The same text covers both an unregistered licence and an expired one.
            string message = "有効なライセンスを登録してください。\n";
            return message;
        }

        /// <summary> 接続先、ログインアカウントが登録済み。 </summary>
        /// <returns>同接続先、ログインアカウントが登録済み。</returns>
        public static string MakeAboutSameAgentServerExistInAgentServerList(string targetAgentServerAccessPoint, string targetAgentUserName)
        {
            // The heading ends in two newlines, so a blank line separates it from the access point
            // and account lines.
            string message = "同じ接続先情報がすでに存在しています。\n\n";
            message += string.Format("対象の接続先：{0}\n", targetAgentServerAccessPoint);
            // Each detail line ends in a newline. A null argument prints an empty value after its
            // label.
            message += string.Format("対象のアカウント名：{0}\n", targetAgentUserName);

            return message;
        }

        /// <summary> 送信元アドレス入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutSenderMailFromAddressNotInput()
        {
            string message = "送信元アドレスを入力してください。\n";
            return message;
        }

        /// <summary> 送信元アドレス複数指定不可 </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutSenderMailFromAddressNotSpecifyMoreThanOne()
        {
            // Refuses more than one sender address. Counting the addresses is outside this method.
            string message = "送信元アドレスを複数指定することはできません。\n";
            return message;
        }

        /// <summary> サーバー名入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutServerNameNotInput()
        {
            string message = "サーバー名を入力してください。\n";
            return message;
        }

        /// <summary> ポート番号入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutPortNumberNotInput()
        {
            string message = "ポート番号を入力してください。\n";
            return message;
        }

        /// <summary> DBデータ保存期間入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutDBDataRetentionPeriodNotInput()
        {
            string message = "DBデータ保存期間を入力してください。\n";
            return message;
        }

        /// <summary> アーカイブ自動削除不可 </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutDBNotDeleteArchiveDelete()
        {
            // The text says automatic archive deletion cannot be set to on while the DB retention
            // period is 0.
            string message = "DB保存期間が 0 の場合、アーカイブ自動削除は「する」に設定できません。\n";
            return message;
        }

        /// <summary> アーカイブ保存期間入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutArchiveRetentionPeriodNotInput()
        {
            string message = "アーカイブ保存期間を入力してください。\n";
            return message;
        }

        /// <summary> アーカイブ保存期間範囲外 </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutRetentionPeriodOutOfRange()
        {
            // The text gives the accepted range: greater than 0 and not less than the DB data
            // retention period.
            string message = "アーカイブ保存期間には 0 より大きく、DBデータ保存期間以上の値を入力してください。\n";
            return message;
        }

        /// <summary> アーカイブ保存先入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutArchivePathNotInput()
        {
            string message = "アーカイブ保存先を入力してください。\n";
            return message;
        }

        /// <summary> CSV出力先入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutCSVOutputPathNotInput()
        {
            string message = "CSV出力先を入力してください。\n";
            return message;
        }


        /// <summary> 通知先入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAttackDetectionNotifiedPartyNoInput()
        {
            // These attack-detection messages return the literal directly, with the same result as
            // the local-variable form above.
            return "通知先を選択してください。\n";
        }

        /// <summary> 実行間隔入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAttackDetectionIntervalNoInput()
        {
            return "実行間隔を入力してください。\n";
        }

        /// <summary> 攻撃検知ルール入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutAttackDetectionRuleNoInput()
        {
            return "攻撃検知ルールを入力してください。\n";
        }

        /// <summary> 一時ファイル保存先入力なし </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutTempDirectoryNoInput()
        {
            return "一時ファイル保存先を入力してください。\n";
        }

        /// <summary> 変更前の一時ファイル保存先に一時ファイル残存 </summary>
        /// <returns>作成されたメッセージの文字列</returns>
        public static string MakeAboutTempDirectoryFilesExists()
        {
            // The three lines say temporary files remain in the old folder, say they will still be
            // read after the change, and ask the user to leave them for the product to delete.
            return
                "変更前の一時ファイル保存先に一時ファイルが残っています。\n変更後もこれらのファイルは読み込みの対象となります。\n手動では削除せず、製品が削除するまで待つようにしてください。\n";
        }

        /// <summary>検索対象データがない場合</summary>
        public static void MakeAboutSearchTargetNotExist()
        {
            // There is no trailing newline; the text is shown alone in the caution box.
            string message = "検索可能な監査ログデータはありません。";

            WindowUtility.ShowCautionMessageBox("注意", message);
        }
        /// <summary>検索対象期間外のデータが欠損している場合</summary>
        public static bool MakeAboutMissingInTable()
        {
            // Starts false, so any result other than MessageBoxResult.Yes means the search should
            // not go on.
            bool result = false;

            // The three lines report missing log data in the period, ask whether to continue, and
            // suggest restoring the log data to include it.
            string message = "指定された期間内で欠落したログデータがあります。\n";
                    message += "このまま検索を続行してよろしいですか？\n";
                    message += "（検索対象に含めるにはログデータの復元を実行してください）";

            if (WindowUtility.ShowMessageBox("注意", message) == System.Windows.MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 検索対象となるデータが存在しないタイミングが存在することを知らせるダイアログの返却
        /// </summary>
        ///<param name="dataCaption">対象データキャプション</param>
        ///<param name="changeStateTableRecordingRangeList">
        ///検索対象となるデータが存在しないタイミング開始、終了リスト
        ///</param>
        public static void MakeAboutNotSearchTargetStateInSearchRange(string dataCaption, List<string> changeStateTableRecordingRangeList)
        {
            // The text is built by the Get method, so callers that need only the string get the
            // same wording without a dialog.
            string message = CautionMessages.GetAboutNotSearchTargetStateInSearchRange(dataCaption, changeStateTableRecordingRangeList);

            WindowUtility.ShowCautionMessageBox("注意", message);
        }
        /// <summary>
        /// 検索対象となるデータが存在しないタイミングが存在することを知らせるダイアログの返却
        /// </summary>
        ///<param name="dataCaption">対象データキャプション</param>
        ///<param name="changeStateTableRecordingRangeList">
        ///検索対象となるデータが存在しないタイミング開始、終了リスト
        ///</param>
        public static String GetAboutNotSearchTargetStateInSearchRange(string dataCaption, List<string> changeStateTableRecordingRangeList)
        {
            // The caption is put directly in front of the header. A null caption adds nothing, but
            // the list must not be null because foreach walks it.
            string message = dataCaption + "が存在しないため、下記の期間の検索ができませんでした。\n";

            foreach (var range in changeStateTableRecordingRangeList)
            {
                // IndexOf is a substring test on the whole message so far. An entry already
                // present, even inside a longer entry or the caption, is skipped. For example,
                // ranges A, A, B add A once, then B.
                if (message.IndexOf(range) >= 0)
                {
                    continue;
                }

                // The header already ends in a newline, so this extra newline leaves a blank line
                // before the first period, and each later period goes on its own line.
                message = message + "\n" + range;
            }

            // An empty list returns only the header line.
            return message;
        }

        #endregion トラブルシューティングメッセージ案内

        #region 旧バージョンエージェントサービス

        /// <summary>
        /// 接続先のバージョンが古いため、実行できません。
        /// </summary>
        public static void MakeAboutCanNotRunForAgentOld()
        {
            // These version messages return nothing and have no trailing newline. Each is shown at
            // once in a caution box.
            string message = "接続先のバージョンが古いため、実行できません。";
            WindowUtility.ShowCautionMessageBox("注意", message);
        }

        /// <summary>
        /// エージェントサービスのバージョンが古いため、設定できません。
        /// </summary>
        public static void MakeAboutCanNotSetForAgentOld()
        {
            string message = "エージェントサービスのバージョンが古いため、設定できません。";
            WindowUtility.ShowCautionMessageBox("注意", message);
        }

        /// <summary>
        /// 接続先のバージョンが古いため一部動作しない機能があります。
        /// </summary>
        public static void MakeAboutSomeOfFunctionsDoNotWorkForAgentVersionOld()
        {
            // Only warns that some features will not work. Nothing is asked and nothing is blocked
            // here.
            string message = "接続先のバージョンが古いため一部動作しない機能があります。";
            WindowUtility.ShowCautionMessageBox("注意", message);
        }

        #endregion 旧バージョンエージェントサービス
        #region トラブルシューティングメッセージ案内（メッセージのみ指定）

        /// <summary>
        /// メッセージのみ指定したメッセージボックスの表示
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void MakeCautionMessage(string message)
        {
            // Shows the caller's text unchanged under the caution title, for messages not covered
            // by the fixed members above.
            WindowUtility.ShowCautionMessageBox("注意", message);
        }
        #endregion トラブルシューティングメッセージ案内（メッセージのみ指定）
    }
}
