/*
 * Collects the latest audit logs into LatestAuditLogList instead of the page. For each batch it
 * returns the last log's ID and counts every log toward WorkedNumber.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Layout.Audit;
using Layout.AgentClient;

namespace Layout.Operation
{
    /// <summary>
    /// 最新監査ログを降順で表示させるクラス
    /// </summary>
    public class AuditLogViewerOfLatestLogPage : NextAuditLogViewerOfSearchPage
    {
        /// <summary>
        /// Accumulates batches in arrival order; this class never clears it.
        /// </summary>
        public List<AuditLog> LatestAuditLogList { get; set; }
        public AuditLogViewerOfLatestLogPage(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo, targetSearchPage)
        {
            LatestAuditLogList = new List<AuditLog>();
        }

        protected override long WorkInAuditLog(System.Collections.Generic.List<Layout.Audit.AuditLog> useAuditLog)
        {
            LatestAuditLogList.AddRange(useAuditLog);

            // Last() requires a non-empty batch.
            long lastWorkAuditLogId = useAuditLog.Last().ID;
            WorkedNumber += useAuditLog.Count;

            return lastWorkAuditLogId;
        }
    }
}
