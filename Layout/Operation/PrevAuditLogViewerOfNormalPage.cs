/*
 * Backward-paging viewer for the normal page. Each fetched batch is reversed and prepended to the
 * server's displayed log list on the UI thread, and one of its IDs is returned as the next search
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Layout.Utility;
using Layout.Audit;
using System.Windows.Threading;
using Layout.AgentClient;


namespace Layout.Operation
{
    public class PrevAuditLogViewerOfNormalPage : PrevAuditLogViewerOfSearchPage
    {
        /// <summary>
        /// R\z
        /// </summary>
        /// <param name="contentsMax"></param>
        /// <param name="targetAgentServerInfo"></param>
        /// <param name="targetSearchPage"></param>
        public PrevAuditLogViewerOfNormalPage(int contentsMax, ManagedAgentServerInfo targetAgentServerInfo, SearchPage targetSearchPage)
            : base(contentsMax, targetAgentServerInfo, targetSearchPage)
        {

        }

        /// <summary>
        /// ʏ
        /// VhWWalr̂߂ɋ炪]ˍ~Őɉʏɂ邽߂͋Wӏłr͌jB
        /// </summary>
        /// <param name="useAuditLog"></param>
        /// <returns>Ē΂̔AhXԁB</returns>
        protected override long WorkInAuditLog(List<AuditLog> useAuditLog)
        {
            long result;

            // WYޒəAԐԐߕ͉ߋtɁI̗΍͂ĬĂ㩂̏Ɏgvǂ̂łB
            List<AuditLog> useAuditLogTempo = new List<AuditLog>(useAuditLog);
            // Reversing a copy leaves the caller's batch untouched. Example: a batch A, B, C is
            // inserted as C, B, A ahead of the rows already shown.
            useAuditLogTempo.Reverse();


            // VhWȂͭttvŏ͈̔͂wʂō~tĂ̂Ŕ͈hɂɌhʒuɌ݂ĂӁB
            // }ńcijONXawȂǂƏǂĤ𶔎̂niJ_[̗݊OǎQÓVCxgfbNXㄏƁ̗݊OטLڏȂKvׁłȂÓI{-1ȏ1ɂĐB
            // łr͊񏈗vȂāÒȗБɑɔmF
            this.TargetSearchPage.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<List<AuditLog>>(delegate (List<AuditLog> currentAuditLogList)
            {
                // Runs later through BeginInvoke; the start and range labels are made visible
                // along with the insert.
                this.TargetAgentServerInfo.CurrentResultStartVisibility = Visibility.Visible;
                this.TargetAgentServerInfo.CurrentResultRangeVisibility = Visibility.Visible;
                CollectionUtility.InsertRange(0, this.TargetAgentServerInfo.AuditLogList, currentAuditLogList);
                // l}BokʉGܓ͂悤̑Að̈ʒugCAݸނvy1ƂɂȂB
            }), useAuditLogTempo);

            // The ID of the original batch's last record is returned, and an empty batch makes
            // First throw InvalidOperationException.
            result = useAuditLogTempo.First().ID;

            // \qf[^Zbg悤ɍWŶړɈȂ̂ŁAߋ岂ړ炸ƂŃJEgZbgK͂Ȃ
            this.WorkedNumber += useAuditLog.Count;

            // WSOƕҏŴʒuꍇɃACXbh邩̂
            return result;
        }
    }
}
