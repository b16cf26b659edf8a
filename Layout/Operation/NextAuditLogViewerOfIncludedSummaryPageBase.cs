/*
 * Forward-direction rules for the summarizing viewer. Batches are used in the order given, held
 * logs are put in front of the next batch, the last group of each batch is held back, and emitted
 * groups are appended. Background flags start from the default color, and the current result start
 * and end are increased. Subclasses decide only where each SummarizedAuditLogInfo goes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using Layout.Audit;
using Layout.AgentClient;
using System.Windows.Threading;

namespace Layout.Operation
{
    public abstract class NextAuditLogViewerOfIncludedSummaryPageBase : AuditLogViewerOfIncludedSummaryPage
    {
        public NextAuditLogViewerOfIncludedSummaryPageBase(int numberToSummarize, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(numberToSummarize, targetAgentServerInfo, targetSearchPage)
        {
            // The first group in forward order gets the default background.
            IsDefaultBackgroundColor = true;
        }

        public override void Clear()
        {
            base.Clear();
            // Resets the color so each new search begins with the default background.
            IsDefaultBackgroundColor = true;
        }

        public override void UpdateCurrentResultStart()
        {
            AddCurrentResultStart();
        }

        public override void UpdateCurrentResultEnd()
        {
            AddCurrentResultEnd();
        }

        /// <summary>
        /// WorkedNumber is checked after grouping, so this choice reflects this batch's groups.
        /// Below the limit, the whole batch counts as worked and its last ID is returned. At the
        /// limit, the ID of the last emitted group is returned, so the position does not move past
        /// logs that were not shown.
        /// </summary>
        protected override long WorkInAuditLog(System.Collections.Generic.List<Layout.Audit.AuditLog> useAuditLog)
        {
            long lastWorkAuditLogId;

            SummarizedAuditLogInfo summarizedAuditLogInfo = MakeAddSummaryWithAuditLog(useAuditLog);

            WorkInAuditLog(summarizedAuditLogInfo);

            if (WorkedNumber < ContentsMax || ContentsMax == AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED)
            {
                //一番最初のサマリー作成対象の監査ログ
                lastWorkAuditLogId = useAuditLog.Last().ID;
            }
            else
            {
                //一番最初の要約作成対象でない監査ログ
                lastWorkAuditLogId = LastWorkAuditLogID;
            }

            return lastWorkAuditLogId;
        }

        protected override void AddAuditLogInMiddleOfSummarize(List<AuditLog> auditLogInMiddleSummary, List<AuditLog> specifiedAuditLogList)
        {
            // In forward order the held logs come before the new batch, so they are put at its
            // front.
            specifiedAuditLogList.InsertRange(0, auditLogInMiddleSummary);
        }

        protected override List<AuditLog> GetAuditLogInMiddleOfSummarize(List<List<AuditLog>> addedSummaryAuditLogList)
        {
            // The last group may continue in the next batch. The result is null when there are no
            // groups.
            return addedSummaryAuditLogList.LastOrDefault();
        }

        protected override void AddSummaryAuditLogList(List<AuditLog> addedSummaryAuditLogList, SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            // Groups without a summary entry are skipped, so they add nothing to either list.
            AuditLog auditLog = AuditLogAddtionalSummaryMaker.GetSummaryAuditLog(addedSummaryAuditLogList);
            if (auditLog != null)
            {
                summarizedAuditLogInfo.SummaryOnlyAuditLogList.Add(auditLog);
                summarizedAuditLogInfo.SummarizedAuditLogList.AddRange(addedSummaryAuditLogList);
            }
        }

        /// <summary>
        /// Example: for a group whose non-summary logs have IDs 101, 102 and 103, the result is
        /// 103, the last of them in forward order.
        /// </summary>
        protected override long GetLastWorkAuditLogID(AuditLogAddtionalSummaryMaker auditLogAddtionalSummaryMaker, List<AuditLog> lastWorkAuditLogList)
        {
            long lastWorkAuditLogID;
            //サマリログのIDは、サマリー中の一番過去の監査ログのIDになるので削除する
            List<AuditLog> exceptSummaryAuditLogList =
                auditLogAddtionalSummaryMaker.ExceptSummaryFromAuditLog(lastWorkAuditLogList);

            lastWorkAuditLogID = exceptSummaryAuditLogList.Last().ID;
            return lastWorkAuditLogID;
        }
    }
}
