/*
 * Writes share-file audit logs to CSV for the past-operations view, fed in batches by the base
 * viewer through WorkInAuditLog. The header has four columns, and every row keeps four values: a
 * log with a SubjectUserSid gets its time, path, account and source, while a log without one gets
 * its time, a notice text and two dashes. IsContinueToWork always returns true, and each batch
 * returns its last log's ID and adds its size to WorkedNumber.
 */
namespace Layout.Operation
{
    using Layout.Audit;
    using System.Collections.Generic;
    using System.Linq;
    using Common;

    /// <summary>
    /// CSV output 
    /// (ファイル監査ログ 情報の過去操作ログ 画面 用)
    /// </summary>
    public class ShareFileAuditLogCSVOutputterOfDetectionHistory : NextAuditLogViewerOfSearchPage
    {
        #region Fields（non-public）
        /// <summary>
        /// ロガー
        /// </summary>
        private ILogger Logger = Common.LogManager.GetLogger();
        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public ShareFileAuditLogCSVOutputterOfDetectionHistory()
            : base(AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED, null, null)
        {
            return;
        }

        /// <summary>
        /// 作業を継続するか
        /// </summary>
        /// <returns>true … 継続する, false … 継続しない</returns>
        public override bool IsContinueToWork()
        {
            //※現状 CSV出力は常に継続する(操作ログが0件の場合に動作テストをしづらいため、0件の場合も継続させる)
            bool canContinue = true;

            return canContinue;
        }

        /// <summary>
        /// CSV 見出しを作成します。
        /// </summary>
        public override void MakeCSVHeader()
        {
            // The four titles are operation time, path, account ID and connection source.
            List<string> cols = new List<string>();
            cols.Add("操作日時");
            cols.Add("パス");
            cols.Add("アカウントID");
            cols.Add("接続元");

            base.CSVOutputter.writeRow(cols);
            return;
        }

        /// <summary>
        /// 監査ログを使用
        /// </summary>
        /// <param name="useAuditLog">使用監査ログ</param>
        /// <returns>次使用 監査ログ ID</returns>
        protected override long WorkInAuditLog(List<AuditLog> useAuditLog)
        {
            //CSV 用作成
            this.MakeCSVContents(useAuditLog);

            //次に使用すべき ログIDを返却
            long nextUseID = useAuditLog.Last().ID;

            //【処理数 - 次に使用すべき ログID】をカウント
            base.WorkedNumber += useAuditLog.Count;

            //【監査ログ 次確認 ID】を返却する
            return nextUseID;
        }

        /// <summary>
        /// CSV 内容を作成します。
        /// </summary>
        /// <param name="useAuditLog">使用監査ログ</param>
        private void MakeCSVContents(List<AuditLog> useAuditLog)
        {
            foreach (AuditLog auditLog in useAuditLog)
            {
                List<string> cols = new List<string>();

                // Each entry is cast with as, so every log in the batch is relied on to be a
                // ShareFileAuditLog.
                ShareFileAuditLog shareFileAuditLog = auditLog as ShareFileAuditLog;

                // A null SubjectUserSid selects the placeholder row, which keeps the time but
                // replaces the other three values, so the row still lines up with the four-column
                // header.
                if (shareFileAuditLog.SubjectUserSid != null )
                {
                    cols.Add(shareFileAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss"));
                    cols.Add(shareFileAuditLog.TargetPath);
                    cols.Add(shareFileAuditLog.AcountID);
                    cols.Add(shareFileAuditLog.IpAddress);
                }
                else
                {
                    cols.Add(shareFileAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss"));
                    cols.Add("該当するログがありません。ログの内容を確認するには該当する期間のログテーブルをアーカイブから復元してください。");
                    cols.Add("-");
                    cols.Add("-");

                }

                base.CSVOutputter.writeRow(cols);
                // Progress is logged whenever RowCount is a multiple of 1000.
                if (base.CSVOutputter.RowCount % 1000 == 0) Logger.Info("CSV出力中：" + base.CSVOutputter.RowCount.ToString());
            }
            return;
        }
    }
}
