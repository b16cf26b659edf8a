/*
 * Writes share-file audit logs to CSV for the advanced search screen, as a viewer subclass whose
 * base feeds batches of logs to WorkInAuditLog. MakeCSVHeader writes seven column titles, and each
 * batch becomes rows in the same column order. For each batch, the last log's ID is returned as
 * the next position and the batch size is added to WorkedNumber, while IsContinueToWork always
 * returns true.
 */
namespace Layout.Operation
{
    using Layout.Audit;
    using System.Collections.Generic;
    using System.Linq;
    using Common;

    /// <summary>
    /// CSV output （ファイル監査ログ 詳細検索 画面 用)
    /// </summary>
    public class ShareFileAuditLogCSVOutputterOfAdvancedSearch : NextAuditLogViewerOfSearchPage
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
        public ShareFileAuditLogCSVOutputterOfAdvancedSearch()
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
            // The seven titles are, in order: operation time, path, account ID, group ID,
            // connection source, operation and result. MakeCSVContents writes its values in this
            // same order.
            List<string> cols = new List<string>();
            cols.Add("操作日時");
            cols.Add("パス");
            cols.Add("アカウントID");
            cols.Add("グループID");
            cols.Add("接続元");

            cols.Add("操作内容");
            cols.Add("操作結果");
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
                // The time is written as year/month/day followed by the 24-hour time to the
                // second.
                cols.Add(shareFileAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss"));
                cols.Add(shareFileAuditLog.TargetPath);
                cols.Add(shareFileAuditLog.AcountID);
                cols.Add(shareFileAuditLog.GroupID);
                cols.Add(shareFileAuditLog.IpAddress);

                // The operation column takes OmittedAccessList and the result column takes
                // Keywords.
                cols.Add(shareFileAuditLog.OmittedAccessList);
                cols.Add(shareFileAuditLog.Keywords);
                base.CSVOutputter.writeRow(cols);
                // Progress is logged each time RowCount reaches a multiple of 1000, such as 1000
                // or 2000.
                if (base.CSVOutputter.RowCount % 1000 == 0) Logger.Info("CSV出力中：" + base.CSVOutputter.RowCount.ToString());
            }
            return;
        }
    }
}
