/*
 * Shows unsummarized audit logs when paging forward. The batch is appended to the page's
 * AuditLogList on the UI thread. Meanwhile the last log's ID is returned and WorkedNumber is
 * advanced by the batch size at once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using Layout.Audit;
using Layout.AgentClient;
using Layout.Utility;
using System.Windows.Threading;

namespace Layout.Operation
{
    public class NextAuditLogViewerOfNormalPage : NextAuditLogViewerOfSearchPage
    {
        public NextAuditLogViewerOfNormalPage(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo, targetSearchPage)
        {
        }

        protected override long WorkInAuditLog(System.Collections.Generic.List<Layout.Audit.AuditLog> useAuditLog)
        {
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<List<AuditLog>>((currentAuditLogList) =>
            {
                // Results now exist, so the current start and range indicators are made visible.
                // New logs are appended below the existing ones.
                TargetAgentServerInfo.CurrentResultStartVisibility = Visibility.Visible;
                TargetAgentServerInfo.CurrentResultRangeVisibility = Visibility.Visible;
                CollectionUtility.AddRange<AuditLog>(TargetAgentServerInfo.AuditLogList, currentAuditLogList);
            }), useAuditLog);

            // Last() requires a non-empty batch. This runs before the queued UI update.
            long lastWorkAuditLogId = useAuditLog.Last().ID;
            WorkedNumber += useAuditLog.Count;

            return lastWorkAuditLogId;
        }
    }
}
