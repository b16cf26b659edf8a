/*
 * Asks the user yes-or-no questions before closing, saving, deleting, restoring, archiving,
 * sending test mail, blocking and similar actions. Each bool member passes a fixed or formatted
 * text to WindowUtility.ShowMessageBox under a confirmation title. It returns true only when the
 * result is MessageBoxResult.Yes; every other result counts as no. The void members only show a
 * notice or completion text through WindowUtility.ShowCautionMessageBox and return nothing. No
 * state is kept between calls.
 */
using System.Windows;

namespace Layout.Utility.Message
{
    /// <summary>
    /// 「は い」「いいえ」の形式の確認メッセージ
    /// </summary>
    public class ConfirmationMessages
    {
        /// <summary>
        /// VA ビューアー終了確認
        /// </summary>
        public static bool MakeAboutCheckApplicationClosing()
        {
            // Starts false so that No, or any result other than Yes, returns false. The same
            // pattern repeats in most members below.
            bool result = false;

            string messageText = "VAビューアーを終了してもよろしいですか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 処理中断
        /// </summary>
        public static bool MakeAboutCheckDiscontinuationOfProcess()
        {
            bool result = false;

            // Asks whether to stop the running process. The stopping itself is left to the caller,
            // which acts on the returned bool.
            string messageText = "処理を中止しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// 処理中断中
        /// </summary>
        public static void MakeAboutCheckStoppingProcess()
        {
            // Reports that stopping is under way. It asks nothing, so it uses the caution box
            // under the confirmation title and returns nothing.
            string messageText = "現在、処理を中止しています。";
            WindowUtility.ShowCautionMessageBox("確認", messageText);
        }

        /// <summary>
        /// 設定 保存確認
        /// </summary>
        public static bool MakeAboutCheckSaveSetting()
        {
            bool result = false;

            string messageText = "設定を保存しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ウィンドウ閉じる確認
        /// </summary>
        public static bool MakeAboutCheckWindowClosing()
        {
            bool result = false;

            string messageText = "ウィンドウを閉じてよろしいですか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ログアウト確認
        /// </summary>
        public static bool MakeAboutCheckLogout()
        {
            bool result = false;

            string messageText = "ログアウトを実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 別検索中止確認
        /// </summary>
        public static bool MakeAboutCheckNewSearch()
        {
            bool result = false;

            // The newline puts the warning about the running search and the question about
            // starting a new one on separate lines.
            string messageText = "別の検索を実行中です。\n検索を中止し、新たに検索を実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// データテーブル復元確認
        /// </summary>
        public static bool MakeAboutCheckRestoreTableData(string dataSize)
        {
            bool result = false;

            // dataSize is a string and is inserted as given; nothing here computes or checks it.
            string messageText = string.Format(
                    "データテーブルの復元を実行しますか？\n※データテーブルのサイズ：{0}", dataSize);
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// アクセス検知データテーブル復元確認
        /// </summary>
        public static bool MakeAboutCheckRestoreTableMonitor1(string dataSize)
        {
            bool result = false;

            // This text uses "\r\n" where the others use "\n", so the total-size line still starts
            // on its own line.
            string messageText = string.Format(
                    "関連するログデータが削除されています。アクセス検知データとあわせて復元しますか？\r\n※合計サイズ：{0}", dataSize);
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }
            return result;
        }
       
        /// <summary>
        /// データテーブル復元キャンセル確認
        /// </summary>
        public static bool MakeAboutCheckCancelRestoreTableData()
        {
            bool result = false;

            // The text warns that data restored so far is discarded if the restore is cancelled.
            string messageText = "データテーブルの復元をキャンセルしますか？復元途中のデータは破棄されます。";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// データテーブル削除確認
        /// </summary>
        public static bool MakeAboutCheckDeleteTableData()
        {
            bool result = false;

            string messageText = "データテーブルの削除を実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// アーカイブ作成確認
        /// </summary>
        public static bool MakeAboutCheckMakeArchive()
        {
            bool result = false;

            string messageText = "アーカイブの作成を実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// データテーブルインデックス作成確認
        /// </summary>
        public static bool MakeAboutCheckCreateindexTableData()
        {
            bool result = false;

            // string.Format has no arguments here, so the literal comes back unchanged. A brace
            // added to this text would have to be doubled.
            string messageText = string.Format(
                    "インデックスの作成を実行しますか？");
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// アクセス監視ルール削除確認
        /// </summary>
        public static bool MakeAboutCheckDeleteAccessMonitoringRule()
        {
            bool result = false;

            string messageText = "ルールの削除を実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 識別コード通知確認
        /// </summary>
        public static void MakeAboutCheckMakedLicenseFile()
        {
            // Only reports that the identification file was created; there is no answer to return.
            string messageText = "識別ファイルを生成しました。";
            WindowUtility.ShowCautionMessageBox("確認", messageText);
        }

        /// <summary>
        /// ライセンスファイル認証確認
        /// </summary>
        public static bool MakeAboutCheckChosenLicenseFileAuthentication()
        {
            bool result = false;

            string messageText = "選択されたライセンスファイルで認証を行います。よろしいですか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// テ ス ト メール送信確認
        /// </summary>
        public static bool MakeAboutCheckSendMailTest()
        {
            bool result = false;

            string messageText = "設定された内容でテストメールを送信します。よろしいですか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// テ ス ト メ ー ル 送 信 完 了 通 知
        /// </summary>
        public static void MakeAboutCheckMailSent()
        {
            // A completion notice after mail is sent. The caller decides when to show it.
            string messageText = "メールを送信しました。";
            WindowUtility.ShowCautionMessageBox("確認", messageText);
        }

        /// <summary>
        /// 接 続 確 認 確 認 メ ッ セ ー ジ
        /// </summary>
        public static bool MakeAboutCheckConnectionTest()
        {
            bool result = false;

            string messageText = "入力された内容で接続確認を行います。よろしいですか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 接 続 確 認 ダ イ ア ロ グ : 認 証 成 功
        /// </summary>
        public static void MakeAboutCheckSuccessConnect()
        {
            // Reports a successful connection. A failed connection is not handled here.
            string messageText = "接続に成功しました。";
            WindowUtility.ShowCautionMessageBox("確認", messageText);
        }

        /// <summary>
        /// 管理対象サーバー削除確認
        /// </summary>
        public static bool MakeAboutCheckDeleteServer(string serverAccessPoint)
        {
            bool result = false;

            // The access point appears in brackets in the question. A null value prints as empty
            // brackets.
            string messageText = string.Format(
                    "管理対象サーバー「{0}」を削除してもよろしいですか？", serverAccessPoint);
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ウィンドウキャンセル確認
        /// </summary>
        public static bool MakeAboutCheckCancelSave()
        {
            bool result = false;

            // Warns that unsaved content is discarded before asking whether to close.
            string messageText = "保存されていない内容は破棄されます。ウィンドウを閉じてもよろしいですか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 履 歴 単 一 削 除 確 認 確 認 メ ッ セ ー ジ
        /// </summary>
        public static bool MakeAboutCheckDeleteReportHistory()
        {
            bool result = false;

            string messageText = "この履歴の削除を実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 全 履 歴 削 除 確 認 確 認 メ ッ セ ー ジ
        /// </summary>
        public static bool MakeAboutCheckDeleteAllReportHistory()
        {
            bool result = false;

            // Covers every history entry. The single-entry question above uses separate wording.
            string messageText = "全ての履歴の削除を実行しますか？";
            if (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// C S V 出 力 処 理 開 始 確 認 確 認 メ ッ セ ー ジ
        /// </summary>
        public static bool MakeAboutCheckRunCSVOutput()
        {
            string messageText = "CSV出力を実行しますか？";
            // Returns the comparison directly, which behaves the same as the result-variable
            // pattern above.
            return (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// C S V 出 力 処 理 中 止 処 理 確 認 確 認 メ ッ セ ー ジ
        /// </summary>
        public static bool MakeAboutCheckCancelCSVOutput()
        {
            string messageText = "CSV出力を中止しますか？";
            return (WindowUtility.ShowMessageBox("確認", messageText) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// 一覧クリア確認
        /// </summary>
        public static bool MakeAboutCheckClearLog() 
        {
            // Asks to delete only the history entries that are not blocked.
            return WindowUtility.ShowMessageBox("確認", "ブロックしていない履歴の削除を実行しますか？") ==
                MessageBoxResult.Yes; 
        }

        /// <summary>
        /// 実行間隔設定確認
        /// </summary>
        public static bool MakeAboutCheckJobInterval()
        {
            // System.Environment.NewLine splits the warning that the interval is longer than the
            // period in the attack detection rule from the question whether to accept the gap in
            // detection.
            return WindowUtility.ShowMessageBox("確認", "実行間隔に攻撃検知ルールで指定した期間より大きい値が設定されています。" +
                                                        System.Environment.NewLine +
                                                        "このままでは検知できない期間が発生しますが、よろしいですか？") ==
                MessageBoxResult.Yes;
        }

        /// <summary>
        /// 高度な設定編集確認
        /// </summary>
        public static bool MakeAboutCheckEditingAttackDetection()
        {
            // The warning about higher server load and malfunction, with the advice to follow
            // support's instructions, comes before the question on a separate line.
            return WindowUtility.ShowMessageBox("確認", "設定変更によってサーバーの負荷が上がったり、製品が正常に動作しなくなる場合があります。通常はサポートの指示に従って設定を変更してください。" +
                                                        System.Environment.NewLine + "高度な設定を変更しますか？") == MessageBoxResult.Yes;
        }

        /// <summary>
        /// 攻撃検知設定初期化確認
        /// </summary>
        public static bool MakeAboutCheckResetAttackDetectionSetting()
        {
            return WindowUtility.ShowMessageBox("確認", "攻撃検知設定を初期値に戻します。よろしいですか？") ==
                MessageBoxResult.Yes;
        }

        /// <summary>
        /// 自動ブロックOFF確認
        /// </summary>
        public static bool MakeAboutCheckAutoBloking()
        {
            // Asked before automatic blocking after attack detection is turned off.
            return WindowUtility.ShowMessageBox("確認", "攻撃検知後の自動ブロックが無効となりますが、よろしいですか？") ==
                MessageBoxResult.Yes;
        }

        /// <summary>
        /// 自動ブロック除外アドレス削除確認
        /// </summary>
        public static bool MakeAboutCheckDeleteAttackDetectionNotBlockSetting(string ipAddress)
        {
            bool result = false;

            // The IP address is inserted in brackets as given; nothing here checks its form.
            string message = string.Format("IPアドレス「{0}」を削除してもよろしいですか？", ipAddress);
            if (WindowUtility.ShowMessageBox("確認", message) == MessageBoxResult.Yes)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ブロック確認
        /// </summary>
        public static bool MakeAboutCheckSetBlock()
        {
            return WindowUtility.ShowMessageBox("確認", "この接続元からのアクセスをブロックします。よろしいですか？") ==
                MessageBoxResult.Yes;
        }

        /// <summary>
        /// ブロック解除確認
        /// </summary>
        public static bool MakeAboutCheckCancelBlock()
        {
            // The note in parentheses tells the user to register the source IP in the auto-block
            // exclusion setting before unblocking, if that source should stay unblocked.
            return WindowUtility.ShowMessageBox("確認", "ブロックを解除します。よろしいですか？\n（この接続元からのアクセスをブロックさせたくない場合は、自動ブロックの除外設定に、接続元のIPアドレスを登録してからブロックを解除してください）") ==
                MessageBoxResult.Yes;
        }
    }
}
