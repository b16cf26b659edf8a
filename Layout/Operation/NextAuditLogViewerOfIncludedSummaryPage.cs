/*
 * Shows summarized audit logs when paging forward by appending each batch's output to the end of
 * the agent-server lists. Both hooks queue UI-thread work. Summary rows go to AuditLogList and
 * member logs to SummarizedAuditLogList, so each list grows in the same order.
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
    public class NextAuditLogViewerOfIncludedSummaryPage : NextAuditLogViewerOfIncludedSummaryPageBase
    {
        public NextAuditLogViewerOfIncludedSummaryPage(int numberToSummarize, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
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
                // Appends after existing entries, so earlier batches stay above later ones.
                CollectionUtility.AddRange<AuditLog>(TargetAgentServerInfo.AuditLogList, currentSummarizedAuditLogInfo.SummaryOnlyAuditLogList);
                TargetAgentServerInfo.SummarizedAuditLogList.AddRange(currentSummarizedAuditLogInfo.SummarizedAuditLogList);
            }), summarizedAuditLogInfo);
        }

        protected override void LastWorkWithAuditLog(Layout.Audit.SummarizedAuditLogInfo summarizedAuditLogInfo)
        {
            // Appends the final held-back group. Unlike WorkInAuditLog, it leaves the visibility
            // indicators as they are.
            TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<SummarizedAuditLogInfo>((currentSummarizedAuditLogInfo) =>
            {
                SearchPageModel searchModel = (SearchPageModel)TargetSearchPage.DataContext;

                CollectionUtility.AddRange<AuditLog>(TargetAgentServerInfo.AuditLogList, currentSummarizedAuditLogInfo.SummaryOnlyAuditLogList);
                TargetAgentServerInfo.SummarizedAuditLogList.AddRange(currentSummarizedAuditLogInfo.SummarizedAuditLogList);
            }), summarizedAuditLogInfo);
        }
    }
}
