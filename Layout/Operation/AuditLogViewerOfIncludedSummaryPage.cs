/*
 * Groups incoming audit-log batches into summaries and carries the last, possibly unfinished group
 * into the next batch, so a group split across batches is summarized once. Subclasses set the
 * direction: where carried logs are merged, which group is held back, where emitted groups are
 * placed, and which ID counts as the last one worked. MakeAddSummaryWithAuditLog runs per batch,
 * and LastWorkWithAuditLog() must be called after the final batch to emit the held-back group.
 * WorkedNumber counts groups and is capped by ContentsMax unless it equals
 * CONTENTS_MAX_NOT_SPECIFIED, and neighbouring groups get alternating background flags.
 */
using System.Collections.Generic;
using Layout.Audit;
using System.Windows;
using Layout.AgentClient;
using Layout.Utility;
using System.Windows.Threading;

namespace Layout.Operation
{
    /// <summary>
    /// サマリーを含む監査ログをどの順番で表示させるかを決めるクラス
    /// <para>表示順序はコンストラクタの時間条件で決まる</para>
    /// </summary>
    public abstract class AuditLogViewerOfIncludedSummaryPage : AuditLogViewerOfSearchPage
    {
        /// <summary>
        /// Logs of the group held back from the previous batch. Its summary entry is removed before
        /// it is merged into the next batch, and the list is emptied on merge or by Clear.
        /// </summary>
        private List<AuditLog> AuditLogInMiddleOfSummarize { get; set; }
        /// <summary>
        /// Set from each group emitted within the limit. Subclasses return it once the limit has
        /// been reached.
        /// </summary>
        protected long LastWorkAuditLogID { get; set; }
        /// <summary>
        /// Background flag given to the next group's logs; it is flipped after each group.
        /// </summary>
        protected bool IsDefaultBackgroundColor { get; set; }

        public AuditLogViewerOfIncludedSummaryPage(int numberToSummarize, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(numberToSummarize, targetAgentServerInfo, targetSearchPage)
        {
            AuditLogInMiddleOfSummarize = new List<AuditLog>();
        }

        /// <summary>
        /// The unlimited setting overrides the count check. Example: ContentsMax 50 with
        /// WorkedNumber 50 stops, but with CONTENTS_MAX_NOT_SPECIFIED it continues.
        /// </summary>
        public override bool IsContinueToWork()
        {
            bool isContinue = true;
            if (WorkedNumber >= ContentsMax)
            {
                isContinue = false;
            }

            if(ContentsMax == AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED) 
            {
                isContinue = true;
            }

            return isContinue;
        }

        public override void LastWorkWithAuditLog()
        {
            // Emits the held-back group only if one exists and the limit still allows another
            // group. It counts as one more group and takes the next background flag.
            if(WorkedNumber < ContentsMax && AuditLogInMiddleOfSummarize.Count > 0
                || ContentsMax == AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED && AuditLogInMiddleOfSummarize.Count > 0)
            {
                WorkedNumber++;
                SetAuditLogBackgroundColor(AuditLogInMiddleOfSummarize);
                LastWorkWithAuditLog(AuditLogInMiddleOfSummarize);
            }
        }

        public override void Clear()
        {
            base.Clear();
            // Dropping held logs keeps a new search from merging them into its first batch.
            AuditLogInMiddleOfSummarize.Clear();
        }

        protected abstract void WorkInAuditLog(SummarizedAuditLogInfo summarizedAuditLogInfo);
        protected abstract void LastWorkWithAuditLog(SummarizedAuditLogInfo summarizedAuditLogInfo);

        protected abstract void AddAuditLogInMiddleOfSummarize(List<AuditLog> auditLogInMiddleSummary, List<AuditLog> specifiedAuditLogList);
        protected abstract List<AuditLog> GetAuditLogInMiddleOfSummarize(List<List<AuditLog>> addedSummaryAuditLogList);
        protected abstract void AddSummaryAuditLogList(List<AuditLog> addedSummaryAuditLogList, SummarizedAuditLogInfo summarizedAuditLogInfo);

        /// <summary>
        /// Works on a copy of the batch, so the caller's list is not changed when held logs are
        /// merged in. Groups past the limit are neither emitted nor counted. Example: with
        /// ContentsMax 10, WorkedNumber 8 and three groups left to emit, two are emitted and the
        /// third is skipped.
        /// </summary>
        protected SummarizedAuditLogInfo MakeAddSummaryWithAuditLog(List<AuditLog> targetAuditLogList)
        {
            SummarizedAuditLogInfo summarizedAuditLogInfo = new SummarizedAuditLogInfo();
            List<AuditLog> lastWorkAuditLogList = new List<AuditLog>();

            AuditLogAddtionalSummaryMaker auditLogAddtionalSummaryMaker =
                GetAuditLogAddtionalSummaryMaker();

            List<AuditLog> workAuditLogList = new List<AuditLog>(targetAuditLogList);
            //サマリー中の監査ログをワークログの先頭に追加する
            if (AuditLogInMiddleOfSummarize.Count > 0)
            {
                // The old summary entry is stripped so the maker builds a single new summary for
                // the merged group.
                List<AuditLog> auditLogInMiddleSummary = auditLogAddtionalSummaryMaker.ExceptSummaryFromAuditLog(AuditLogInMiddleOfSummarize);
                AddAuditLogInMiddleOfSummarize(auditLogInMiddleSummary, workAuditLogList);

                // Cleared here because its logs now live in the work list.
                AuditLogInMiddleOfSummarize.Clear();
            }
            List<List<AuditLog>> addedSummaryAuditLogList = auditLogAddtionalSummaryMaker.MakeAddSummaryWithAuditLog(workAuditLogList);

            List<AuditLog> auditLogListKeptInPrevSummarize = GetAuditLogInMiddleOfSummarize(addedSummaryAuditLogList);
            // Remove matches this exact list instance. The chosen group is therefore kept out of
            // this batch's output and waits to merge with the next batch.
            AuditLogInMiddleOfSummarize.AddRange(auditLogListKeptInPrevSummarize);
            addedSummaryAuditLogList.Remove(auditLogListKeptInPrevSummarize);

            foreach (List<AuditLog> addedSummaryAuditLog in addedSummaryAuditLogList)
            {
                if (WorkedNumber < ContentsMax || ContentsMax == AuditLogViewer.CONTENTS_MAX_NOT_SPECIFIED)
                {
                    SetAuditLogBackgroundColor(addedSummaryAuditLog);
                    AddSummaryAuditLogList(addedSummaryAuditLog, summarizedAuditLogInfo);
                    WorkedNumber++;
                    // Recomputed for every emitted group, so after the loop it refers to the last
                    // group emitted within the limit.
                    LastWorkAuditLogID = GetLastWorkAuditLogID(auditLogAddtionalSummaryMaker, addedSummaryAuditLog);
                }
            }

            return summarizedAuditLogInfo;
        }

        /// <summary>
        /// The maker follows IsDescOfTimeCreated, so grouping and summary removal match the sort
        /// order of the results.
        /// </summary>
        private AuditLogAddtionalSummaryMaker GetAuditLogAddtionalSummaryMaker()
        {
            AuditLogAddtionalSummaryMaker auditLogAddtionalSummaryMaker;
            if (IsDescOfTimeCreated)
            {
                auditLogAddtionalSummaryMaker = new DescShareFileAuditLogAddtionalSummaryMaker();
            }
            else
            {
                auditLogAddtionalSummaryMaker = new AscShareFileAuditLogAddtionalSummaryMaker();
            }
            return auditLogAddtionalSummaryMaker;
        }

        protected abstract long GetLastWorkAuditLogID(AuditLogAddtionalSummaryMaker auditLogAddtionalSummaryMaker, List<AuditLog> lastWorkAuditLogList);

        /// <summary>
        /// Example: with the flag true, groups A, B and C get true, false and true, because the
        /// flag flips after each group.
        /// </summary>
        private void SetAuditLogBackgroundColor(List<AuditLog> targetAuditLogList)
        {
            foreach (AuditLog auditLog in targetAuditLogList)
            {
                auditLog.IsDefaultBackgroundColor = IsDefaultBackgroundColor;
            }
            IsDefaultBackgroundColor = !IsDefaultBackgroundColor;
        }

        /// <summary>
        /// Wraps a copy of the held group in a new info object and passes it to the subclass's
        /// final hook.
        /// </summary>
        private void LastWorkWithAuditLog(List<AuditLog> useAuditLogList)
        {
            List<AuditLog> workAuditLogList = new List<AuditLog>(useAuditLogList);
            SummarizedAuditLogInfo summarizedAuditLogInfo = new SummarizedAuditLogInfo();
            AddSummaryAuditLogList(workAuditLogList, summarizedAuditLogInfo);
            LastWorkWithAuditLog(summarizedAuditLogInfo);
        }
    }
}
