/*
 * Shows summarized audit logs when paging backward by inserting each batch's output at the front
 * of the agent-server lists, so earlier results appear above later ones. Both hooks queue
 * UI-thread work. Summary rows go to AuditLogList and member logs to SummarizedAuditLogList.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Layout.Audit;
using Layout.AgentClient;
using Layout.Utility;
using System.Windows.Threading;

namespace Layout.Operation
{
    public class PrevAuditLogViewerOfIncludedSummaryPage : PrevAuditLogViewerOfIncludedSummaryPageBase
    {
        public PrevAuditLogViewerOfIncludedSummaryPage(int numberToSummarize, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(numberToSummarize, targetAgentServerInfo, targetSearchPage)
        {
        }

        protected override void WorkInAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<SummarizedAuditLogInfo>((currentSummarizedAuditLogInfo) =>
            {
                // Results now exist, so the current start and range indicators are made visible.
                TargetAgentServerInfo.CurrentResultStartVisibility = Visibility.Visible;
                TargetAgentServerInfo.CurrentResultRangeVisibility = Visibility.Visible;
                // The whole range is inserted at index 0, which keeps its internal order. Example:
                // existing [C, D] plus batch [A, B] gives [A, B, C, D].
                CollectionUtility.InsertRange<AuditLog>(0, TargetAgentServerInfo.AuditLogList, currentSummarizedAuditLogInfo.SummaryOnlyAuditLogList);
                TargetAgentServerInfo.SummarizedAuditLogList.InsertRange(0, currentSummarizedAuditLogInfo.SummarizedAuditLogList);
            }), summarizedAuditLogInfo);
        }

        protected override void LastWorkWithAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            // Inserts the final held-back group at the front. The visibility indicators are left
            // unchanged.
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<SummarizedAuditLogInfo>((currentSummarizedAuditLogInfo) =>
            {
                SearchPageModel searchModel = (SearchPageModel)TargetSearchPage.DataContext;

                CollectionUtility.InsertRange<AuditLog>(0, TargetAgentServerInfo.AuditLogList, currentSummarizedAuditLogInfo.SummaryOnlyAuditLogList);
                TargetAgentServerInfo.SummarizedAuditLogList.InsertRange(0, currentSummarizedAuditLogInfo.SummarizedAuditLogList);
            }), summarizedAuditLogInfo);
        }
    }
}
