/*
 * Forward-paging viewer whose start and end hooks advance the displayed result range.
 */
using System.Windows;
using Layout.Utility;
using Layout.Audit;
using System.Windows.Threading;
using Layout.AgentClient;


namespace Layout.Operation
{
    /// <summary>
    /// Left abstract, so a concrete subclass supplies WorkInAuditLog.
    /// </summary>
    public abstract class NextAuditLogViewerOfSearchPage : AuditLogViewerOfSearchPage
    {
        /// <param name="contentsMax"></param>
        /// <param name="targetAgentServerInfo"></param>
        /// <param name="targetSearchPage"></param>
        public NextAuditLogViewerOfSearchPage(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo, targetSearchPage)
        {

        }

        /// <summary>
        /// Ԃ
        /// </summary>
        public override void UpdateCurrentResultStart()
        {
            // The start moves forward by one page of ContentsMax.
            this.AddCurrentResultStart();
        }

        /// <summary>
        /// ݕJn̕ԍ
        /// </summary>
        public override void UpdateCurrentResultEnd()
        {
            // The end grows by WorkedNumber, the count of records this viewer has handled.
            this.AddCurrentResultEnd();
        }
    }
}
