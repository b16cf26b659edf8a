// Stand-in for the agent server (エージェントサーバーのスタンドイン): the audit-log searches running
// now, per managed server and cancel id, so that cancelGetShareList can make the running getSareList
// return early. Kept apart from the store's lock: a cancel must not wait for the search it cancels.
using System.Collections.Generic;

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
    }
}
