// Stand-in for the agent server (エージェントサーバーのスタンドイン): restoration and re-indexing
// (RestorationCtrl, base + sessionId + "/Restoration").
// The operations are in RestorationCtrlService.Setup.cs and RestorationCtrlService.DataManage.cs.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class RestorationCtrlService : RestorationCtrl
    {
        private readonly StandInStore store;

        public RestorationCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public Task startCreateIndexAsync(string MAServerId, EventLogTable[] targets)
        {
            return StandInTask.Run(() => startCreateIndex(MAServerId, targets));
        }
    }
}
