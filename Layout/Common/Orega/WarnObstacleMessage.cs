/*
 * Formats warning and failure messages for display through one shared default instance. The
 * job-type number is looked up in a fixed table of process names; an unknown number is shown in a
 * generic label that contains the number, and the return code and optional extension are appended
 * as a code.
 */
using System.Collections.Generic;

namespace Orega.Audit.Message
{
    /// <summary>
    /// 警告・障害の表示メッセージを作るクラス
    /// </summary>
    public class WarnObstacleMessage
    {
        /// <summary>
        /// One instance is created when the class initializes and getDefault always returns it.
        /// </summary>
        private static readonly WarnObstacleMessage defaultMessage = new WarnObstacleMessage();

        // ジョブ種別(WarnObstacleJobTypeの値)ごとの処理名
        private static readonly Dictionary<int, string> JOB_NAMES = new Dictionary<int, string>
        {
            { 1, "イベント監視" },
            { 2, "データ登録" },
            { 3, "テーブルバックアップ" },
            { 4, "テーブル復元" },
            { 5, "環境チェック" },
            { 6, "日次レポート" },
            { 7, "ユーザー所属グループ取得" },
            { 8, "アクセス監視検知" },
            { 9, "データベース破損" },
            { 10, "復元初期化" },
            { 11, "インデックス再作成" },
            { 12, "CSV出力" },
            { 13, "アーカイブ削除" },
            { 14, "ログ取り込みチェック" },
        };

        public static WarnObstacleMessage getDefault()
        {
            return defaultMessage;
        }

        /// <summary>
        /// 「[処理名] メッセージ (コード: 戻り値-拡張コード)」の形式にする
        /// </summary>
        public string getFormattedMessage(int jobType, int retCode, string codeExt, string message)
        {
            string jobName;
            if (!JOB_NAMES.TryGetValue(jobType, out jobName))
            {
                // Unknown types still get a label, e.g. jobType 99 gives "処理(99)".
                jobName = "処理(" + jobType + ")";
            }
            // Example: jobType 2, retCode 5, codeExt "a1", message "x" give "[データ登録] x (コード:
            // 5-a1)"; with a null or empty codeExt the code part is just "5", and a null message
            // is written as nothing.
            string code = string.IsNullOrEmpty(codeExt) ? retCode.ToString() : retCode + "-" + codeExt;
            return "[" + jobName + "] " + (message ?? "") + " (コード: " + code + ")";
        }
    }
}
