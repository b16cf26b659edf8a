/*
 * Counts summarized audit-log results for the search page and shows the running total on the
 * agent-server info, using its base class's grouping without listing any rows. Both WorkInAuditLog
 * and LastWorkWithAuditLog queue the same UI-thread step. That step reads the displayed,
 * comma-grouped total, adds the number of summary rows in the group info and writes the result
 * back. UpdateGreaterThanTotalResultVisibility ends the count by adjusting the two indicators.
 */
using System;
using Layout.Audit;
using Layout.AgentClient;
using System.Windows.Threading;
using System.Windows;

namespace Layout.Operation
{
    public class AuditLogResultNumberViewerOfIncludedSummary : NextAuditLogViewerOfIncludedSummaryPageBase
    {
        public AuditLogResultNumberViewerOfIncludedSummary(int numberToSummarize, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(numberToSummarize, targetAgentServerInfo, targetSearchPage)
        {
        }

        /// <summary>
        /// Runs on the page dispatcher. The "greater than" indicator is hidden only when fewer
        /// groups than ContentsMax were worked, so reaching the limit leaves it unchanged. The
        /// searching message is collapsed in either case.
        /// </summary>
        public override void UpdateGreaterThanTotalResultVisibility()
        {
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                if (WorkedNumber < ContentsMax)
                {
                    TargetAgentServerInfo.GreaterThanTotalResultVisibility = Visibility.Hidden;
                }
                TargetAgentServerInfo.TotalNumberSearchingMessageVisibility = Visibility.Collapsed;
            }));
        }

        protected override void WorkInAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            // The update is queued with BeginInvoke, so TotalResult is read and written on the UI
            // thread. Queued updates at the same priority run in order, so each one adds to the
            // previous total.
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<SummarizedAuditLogInfo>((currentSummarizedAuditLogInfo) =>
            {
                int loopTotalResult = 0;

                int targetResult;
                // The total is kept as display text, so commas are removed before parsing. Text
                // that does not parse adds nothing, and counting starts from 0. Example: "1,234"
                // with 5 summary rows gives 1239, written back as "1,239".
                string sourceTotalResult = TargetAgentServerInfo.TotalResult.Replace(",", "");
                if (Int32.TryParse(sourceTotalResult, out targetResult))
                {
                    loopTotalResult += targetResult;
                }
                // Only summary rows are counted, one per group, not the member logs inside each
                // group.
                loopTotalResult += currentSummarizedAuditLogInfo.SummaryOnlyAuditLogList.Count;

                TargetAgentServerInfo.TotalResult = String.Format("{0:#,0}", loopTotalResult);
            }), summarizedAuditLogInfo);
        }

        protected override void LastWorkWithAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            // Same update as WorkInAuditLog, applied to the final held-back group so it is
            // included in the total.
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<SummarizedAuditLogInfo>((currentSummarizedAuditLogInfo) =>
            {
                int loopTotalResult = 0;

                int targetResult;
                string sourceTotalResult = TargetAgentServerInfo.TotalResult.Replace(",", "");
                if (Int32.TryParse(sourceTotalResult, out targetResult))
                {
                    loopTotalResult += targetResult;
                }
                loopTotalResult += currentSummarizedAuditLogInfo.SummaryOnlyAuditLogList.Count;

                TargetAgentServerInfo.TotalResult = String.Format("{0:#,0}", loopTotalResult);
            }), summarizedAuditLogInfo);
        }
    }
}
