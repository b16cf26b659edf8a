/*
 * Writes a contents search's summarized audit-log results to CSV through CSVOutputter, using the
 * forward summarizing pipeline with no limit and without a page or agent-server info.
 * MakeCSVHeader writes the header, and both hooks pass each group's logs to MakeCSVContents.
 * Summary entries fill the path, account, group and source columns. Other logs leave those four
 * empty and fill time, operation and result. Progress is logged every 1000 rows.
 */
using System.Collections.Generic;
using Layout.Audit;
using System.Windows;
using Layout.AgentClient;

namespace Layout.Operation
{
    public class ShareFileAuditLogCSVOutputterOfContentsSearch : NextAuditLogViewerOfIncludedSummaryPageBase
    {
        private Common.ILogger Logger = Common.LogManager.GetLogger();

        /// <summary>
        /// No limit is set, so every group is written. Page and agent-server info are null, and the
        /// overrides here write only to CSVOutputter.
        /// </summary>
        public ShareFileAuditLogCSVOutputterOfContentsSearch()
            : base(AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED, null, null)
        {

        }

        /// <summary>
        /// The column order must match MakeCSVContents: path first, then account ID, group ID and
        /// source, then time, operation and result.
        /// </summary>
        public override void MakeCSVHeader()
        {
            List<string> row1 = new List<string>();
            row1.Add("パス");
            row1.Add("アカウントID");
            row1.Add("グループID");
            row1.Add("接続元");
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
                // A summary row fills only the first four columns. A detail row leaves them empty
                // so its time, operation and result line up under the last three headers.
                if (sAuditLog.IsSummaryLog)
                {
                    row.Add(sAuditLog.TargetPath);
                    row.Add(sAuditLog.AcountID);
                    row.Add(sAuditLog.GroupID);
                    row.Add(sAuditLog.IpAddress);
                }
                else
                {
                    row.Add("");
                    row.Add("");
                    row.Add("");
                    row.Add("");
                    // 24-hour time with a fixed field order, written the same way for every detail
                    // row.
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
