/*
 * Backward-paging viewer whose start and end hooks move the displayed result range back one page.
 */
using System.Windows;
using Layout.Utility;
using Layout.Audit;
using System.Windows.Threading;
using Layout.AgentClient;


namespace Layout.Operation
{
    /// <summary>
    /// Left abstract, so a concrete subclass such as PrevAuditLogViewerOfNormalPage supplies
    /// WorkInAuditLog.
    /// </summary>
    public abstract class PrevAuditLogViewerOfSearchPage : AuditLogViewerOfSearchPage
    {
        /// <param name="contentsMax"></param>
        /// <param name="targetAgentServerInfo"></param>
        /// <param name="targetSearchPage"></param>
        public PrevAuditLogViewerOfSearchPage(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo, targetSearchPage)
        {

        }

        /// <summary>
        /// Ԃ
        /// </summary>
        public override void UpdateCurrentResultStart()
        {
            // The start moves back by ContentsMax only when it is at least one page.
            this.SubtractCurrentResultStart();
        }

        /// <summary>
        /// ݕJn̕ԍ
        /// </summary>
        public override void UpdateCurrentResultEnd()
        {
            // The end drops to the previous page boundary.
            this.SubtractCurrentResultEnd();
        }
    }
}
