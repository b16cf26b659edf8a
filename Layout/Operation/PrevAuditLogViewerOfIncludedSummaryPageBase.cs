/*
 * Backward-direction rules for the summarizing viewer. Each batch is reversed before grouping, and
 * held logs are added at the end of the next reversed batch. The first group is held back, and
 * emitted groups are inserted at the front. The current result start and end are decreased, and
 * the first group starts from the non-default background, mirroring the forward base.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Layout.Audit;
using Layout.AgentClient;
using System.Windows.Threading;
using log4net;
using System.Linq;

namespace Layout.Operation
{
    public abstract class PrevAuditLogViewerOfIncludedSummaryPageBase : AuditLogViewerOfIncludedSummaryPage
    {
        public PrevAuditLogViewerOfIncludedSummaryPageBase(int numberToSummarize, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(numberToSummarize, targetAgentServerInfo, targetSearchPage)
        {
            // Opposite of the forward base's starting color.
            IsDefaultBackgroundColor = false;
        }

        public override void Clear()
        {
            base.Clear();
            // Resets to the non-default start for a new search.
            IsDefaultBackgroundColor = false;
        }

        public override void UpdateCurrentResultStart()
        {
            SubtractCurrentResultStart();
        }

        public override void UpdateCurrentResultEnd()
        {
            SubtractCurrentResultEnd();
        }

        protected override long WorkInAuditLog(System.Collections.Generic.List<Layout.Audit.AuditLog> useAuditLog)
        {
            long lastWorkAuditLogId;

            List<AuditLog> workAuditLogList = new List<AuditLog>(useAuditLog);
            // Reversing a copy leaves the caller's batch order unchanged.
            workAuditLogList.Reverse();

            SummarizedAuditLogInfo summarizedAuditLogInfo = MakeAddSummaryWithAuditLog(workAuditLogList);

            WorkInAuditLog(summarizedAuditLogInfo);

            // Below the limit, First() of the reversed copy is the last log of the original batch,
            // and the whole batch counts as worked. At the limit, the ID of the last emitted group
            // is returned instead. First() requires a non-empty batch.
            if (WorkedNumber < ContentsMax || ContentsMax == AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED)
            {
                //一番最初のサマリー作成対象の監査ログ
                lastWorkAuditLogId = workAuditLogList.First().ID;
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
            // The batch is reversed, so logs carried from the previous batch belong at its end.
            specifiedAuditLogList.AddRange(auditLogInMiddleSummary);
        }

        protected override List<AuditLog> GetAuditLogInMiddleOfSummarize(List<List<AuditLog>> addedSummaryAuditLogList)
        {
            // The first group is held back. The list is then reversed in place, and the base
            // removes the held group by reference. Example: groups [G1, G2, G3] leave G1 held and
            // G3 then G2 emitted, so G3 is counted and colored first.
            List<AuditLog> result = addedSummaryAuditLogList.FirstOrDefault();

            addedSummaryAuditLogList.Reverse();
            return result;
        }

        protected override void AddSummaryAuditLogList(List<AuditLog> addedSummaryAuditLogList, SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            AuditLog auditLog = AuditLogAddtionalSummaryMaker.GetSummaryAuditLog(addedSummaryAuditLogList);
            if (auditLog != null)
            {
                // Each emitted group goes to the front. In the example above, G3 then G2 produce
                // the order [G2, G3].
                summarizedAuditLogInfo.SummaryOnlyAuditLogList.Insert(0, auditLog);
                summarizedAuditLogInfo.SummarizedAuditLogList.InsertRange(0, addedSummaryAuditLogList);
            }
        }

        /// <summary>
        /// Takes the first non-summary log of the group, mirroring the forward base, which takes
        /// the last.
        /// </summary>
        protected override long GetLastWorkAuditLogID(AuditLogAddtionalSummaryMaker auditLogAddtionalSummaryMaker, List<AuditLog> lastWorkAuditLogList)
        {
            long lastWorkAuditLogID;

            //サマリログのIDは、サマリー中の一番過去の監査ログのIDになるので削除する
            List<AuditLog> exceptSummaryAuditLogList =
                auditLogAddtionalSummaryMaker.ExceptSummaryFromAuditLog(lastWorkAuditLogList);

            //降順なので、一番先頭が最終挿入ログ
            lastWorkAuditLogID = exceptSummaryAuditLogList.First().ID;
            return lastWorkAuditLogID;
        }
    }
}
