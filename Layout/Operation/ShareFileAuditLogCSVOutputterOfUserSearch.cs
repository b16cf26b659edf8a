/*
 * Writes a user search's summarized audit-log results to CSV through CSVOutputter, using the
 * forward summarizing pipeline with no limit and without a page or agent-server info. It differs
 * from the contents-search outputter only in column order: account, group, source and path come
 * first. Summary entries fill those four columns. Other logs leave them empty and fill time,
 * operation and result, and progress is logged every 1000 rows.
 */
using System.Collections.Generic;
using Layout.Audit;
using System.Windows;
using Layout.AgentClient;

namespace Layout.Operation
{
    /// <summary>
    /// ユーザ検索結果をCSVファイルとして出力するためのクラス
    /// </summary>
    public class ShareFileAuditLogCSVOutputterOfUserSearch : NextAuditLogViewerOfIncludedSummaryPageBase
    {
        private Common.ILogger Logger = Common.LogManager.GetLogger();

        /// <summary>
        /// No limit is set, so every group is written. Page and agent-server info are null, and the
        /// overrides here write only to CSVOutputter.
        /// </summary>
        public ShareFileAuditLogCSVOutputterOfUserSearch()
            : base(AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED, null, null)
        {
        }

        /// <summary>
        /// The column order must match MakeCSVContents: account ID, group ID, source and path, then
        /// time, operation and result.
        /// </summary>
        public override void MakeCSVHeader()
        {
            List<string> row1 = new List<string>();
            row1.Add("アカウントID");
            row1.Add("グループID");
            row1.Add("接続元");
            row1.Add("パス");
            row1.Add("操作日時");
            row1.Add("操作内容");
            row1.Add("操作結果");

            CSVOutputter.writeRow(row1);
        }

        protected override void WorkInAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            // Uses SummarizedAuditLogList, which holds every log of each emitted group, not only
            // its summary row.
            MakeCSVContents(summarizedAuditLogInfo.SummarizedAuditLogList);
        }

        protected override void LastWorkWithAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            MakeCSVContents(summarizedAuditLogInfo.SummarizedAuditLogList);
        }

        private void MakeCSVContents(List<AuditLog> summarizedAuditLogList)
        {

            foreach (AuditLog auditLog in summarizedAuditLogList)
            {
                List<string> row = new List<string>();

                Layout.Audit.ShareFileAuditLog sAuditLog = auditLog as Layout.Audit.ShareFileAuditLog;
                // A summary row fills only the first four columns, in the user-search order. A
                // detail row leaves them empty so its values line up under the last three headers.
                if (sAuditLog.IsSummaryLog)
                {
                    row.Add(sAuditLog.AcountID);
                    row.Add(sAuditLog.GroupID);
                    row.Add(sAuditLog.IpAddress);
                    row.Add(sAuditLog.TargetPath);
                }
                else
                {
                    row.Add("");
                    row.Add("");
                    row.Add("");
                    row.Add("");
                    // 24-hour time, written the same way for every detail row.
                    row.Add(sAuditLog.TimeCreated.ToString("yyyy/MM/dd HH:mm:ss"));
                    row.Add(sAuditLog.OmittedAccessList);
                    row.Add(sAuditLog.Keywords);
                }
                CSVOutputter.writeRow(row);

                // Checked after each row, so a progress line is logged whenever RowCount reaches a
                // multiple of 1000.
                if (CSVOutputter.RowCount % 1000 == 0) Logger.Info(@"CSV出力中：" + CSVOutputter.RowCount.ToString());
            }
        }
    }
}
