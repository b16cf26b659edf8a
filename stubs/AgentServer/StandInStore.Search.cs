// Stand-in for the agent server (エージェントサーバーのスタンドイン): the audit-log searches running
// now, per managed server and cancel id, so that cancelGetShareList can make the running getSareList
// return early, and the paging that getSareList and getShareListAtAccessMonitoring share. Kept apart
// from the store's lock: a cancel must not wait for the search it cancels.
using System;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class StandInStore
    {
        private readonly object searchSync = new object();

        /// <summary>実行中の検索(サーバーIDとキャンセルID)と、その取り消し要求の有無</summary>
        private readonly Dictionary<string, bool> runningSearches = new Dictionary<string, bool>();

        private static string SearchKey(string serverID, string cancelID)
        {
            return serverID + "\n" + cancelID;
        }

        /// <summary>検索の開始を記録する</summary>
        public void StartSearch(string serverID, string cancelID)
        {
            lock (searchSync)
            {
                runningSearches[SearchKey(serverID, cancelID)] = false;
            }
        }

        /// <summary>検索の終了を記録する</summary>
        public void EndSearch(string serverID, string cancelID)
        {
            lock (searchSync)
            {
                runningSearches.Remove(SearchKey(serverID, cancelID));
            }
        }

        /// <summary>実行中の検索を取り消す(実行中でなければ何もしない)</summary>
        public void CancelSearch(string serverID, string cancelID)
        {
            lock (searchSync)
            {
                string key = SearchKey(serverID, cancelID);
                if (runningSearches.ContainsKey(key))
                {
                    runningSearches[key] = true;
                }
            }
        }

        /// <summary>検索の取り消しが要求されたか</summary>
        public bool IsSearchCanceled(string serverID, string cancelID)
        {
            lock (searchSync)
            {
                bool isCanceled;
                return runningSearches.TryGetValue(SearchKey(serverID, cancelID), out isCanceled) && isCanceled;
            }
        }

        /// <summary>
        /// 検索の1回分: テーブルの監査ログを時刻順(IDの順)に並べ、指定のIDより後(前)から、条件に合うものを
        /// 指定の件数まで返す。取り消されたらそこまでを返す。
        /// </summary>
        public ShareContentAccess[] SearchRecords(string serverID, List<ShareContentAccess> tableRecords, bool isDescOfTimeCreated,
                                                  AuditLogTargetInfo searchTargetInfo, Func<ShareContentAccess, bool> isMatched)
        {
            IEnumerable<ShareContentAccess> candidates = isDescOfTimeCreated
                ? tableRecords.OrderByDescending(record => record.id)
                : tableRecords.OrderBy(record => record.id);
            long auditLogID = searchTargetInfo.AuditLogID;
            if (auditLogID != AuditLogTargetInfo.AUDIT_LOG_ID_NONE_SPECIFIED)
            {
                candidates = searchTargetInfo.IsAfterSpecifiedID
                    ? candidates.Where(record => record.id > auditLogID)
                    : candidates.Where(record => record.id < auditLogID);
            }

            List<ShareContentAccess> result = new List<ShareContentAccess>();
            StartSearch(serverID, searchTargetInfo.CancelId);
            try
            {
                foreach (ShareContentAccess record in candidates)
                {
                    if (result.Count >= searchTargetInfo.NumberToGet || IsSearchCanceled(serverID, searchTargetInfo.CancelId))
                    {
                        break;
                    }
                    if (isMatched(record))
                    {
                        result.Add(record);
                    }
                }
            }
            finally
            {
                EndSearch(serverID, searchTargetInfo.CancelId);
            }
            return result.ToArray();
        }
    }
}
