// Stand-in for the agent server (エージェントサーバーのスタンドイン): the warning and failure report
// (WarnObstacleCtrl) over the warnings and failures the stand-in records (ManagedServerData.DataManage.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class WarnObstacleCtrlService
    {
        private static T[] Sort<T>(IEnumerable<T> items, Func<T, DateTime> date, bool isDesc)
        {
            return (isDesc ? items.OrderByDescending(date) : items.OrderBy(date)).ToArray();
        }

        public WarnObstacle[] getWarnObstacleList(string MAServerId, bool is_desc_of_occurr_date)
        {
            return store.WithServer(MAServerId, "WO01", data => Sort(data.WarnObstacles, warn => warn.occurr_date, is_desc_of_occurr_date));
        }

        public WarnObstacleLog[] getWarnObstacleLogList(string MAServerId, bool is_desc_of_solved_date)
        {
            return store.WithServer(MAServerId, "WO02", data => Sort(data.WarnObstacleLogs, log => log.solved_date, is_desc_of_solved_date));
        }

        public void deleteWarnObstacleLog(string MAServerId, long id)
        {
            store.WithServer(MAServerId, "WO03", data =>
            {
                if (data.WarnObstacleLogs.RemoveAll(log => log.id == id) == 0)
                {
                    throw StandInFault.Create("WO03", "01", string.Format("指定された履歴が見つかりません。(ID:{0})", id));
                }
            });
        }

        public void deleteAllWarnObstacleLog(string MAServerId)
        {
            store.WithServer(MAServerId, "WO04", data => data.WarnObstacleLogs.Clear());
        }
    }
}
