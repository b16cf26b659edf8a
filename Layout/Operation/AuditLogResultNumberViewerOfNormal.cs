/*
 * Counts unsummarized audit-log results and shows the running total, one per log, on the
 * agent-server info. WorkInAuditLog queues a UI-thread update of the comma-grouped total.
 * Meanwhile, on the calling thread, it returns the batch's last ID and advances WorkedNumber by
 * the batch size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;
using System.Windows.Threading;
using System.Windows;
using Layout.Audit;

namespace Layout.Operation
{
    public class AuditLogResultNumberViewerOfNormal : AuditLogViewerOfSearchPage
    {
        public AuditLogResultNumberViewerOfNormal(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo, targetSearchPage)
        {
        }

        /// <summary>
        /// The "greater than" indicator is hidden only below ContentsMax. The searching message is
        /// collapsed either way, and both changes run on the dispatcher.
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

        protected override long WorkInAuditLog(List<AuditLog> useAuditLog)
        {
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<List<AuditLog>>((currentAuditLogList) =>
            {
                // Parses the displayed total without commas; unparsable text counts as 0. Example:
                // "2,000" plus a batch of 50 becomes "2,050".
                int loopTotalResult = 0;

                int targetResult;
                string sourceTotalResult = TargetAgentServerInfo.TotalResult.Replace(",", "");
                if (Int32.TryParse(sourceTotalResult, out targetResult))
                {
                    loopTotalResult += targetResult;
                }
                loopTotalResult += currentAuditLogList.Count;

                TargetAgentServerInfo.TotalResult = String.Format("{0:#,0}", loopTotalResult);
            }), useAuditLog);

            // Last() needs at least one log in the batch. These two lines run immediately and do
            // not wait for the queued UI update.
            long lastWorkAuditLogId = useAuditLog.Last().ID;
            WorkedNumber += useAuditLog.Count;

            return lastWorkAuditLogId;
        }
    }
}
