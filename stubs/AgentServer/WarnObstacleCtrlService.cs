// Stand-in for the agent server (エージェントサーバーのスタンドイン): warnings and failures
// (WarnObstacleCtrl, base + sessionId + "/WarnObstacle").
// The operations are in WarnObstacleCtrlService.DataManage.cs.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class WarnObstacleCtrlService : WarnObstacleCtrl
    {
        private readonly StandInStore store;

        public WarnObstacleCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public Task<WarnObstacle[]> getWarnObstacleListAsync(string MAServerId, bool is_desc_of_occurr_date)
        {
            return StandInTask.Run(() => getWarnObstacleList(MAServerId, is_desc_of_occurr_date));
        }

        public Task<WarnObstacleLog[]> getWarnObstacleLogListAsync(string MAServerId, bool is_desc_of_solved_date)
        {
            return StandInTask.Run(() => getWarnObstacleLogList(MAServerId, is_desc_of_solved_date));
        }

        public Task deleteWarnObstacleLogAsync(string MAServerId, long id)
        {
            return StandInTask.Run(() => deleteWarnObstacleLog(MAServerId, id));
        }

        public Task deleteAllWarnObstacleLogAsync(string MAServerId)
        {
            return StandInTask.Run(() => deleteAllWarnObstacleLog(MAServerId));
        }
    }
}
