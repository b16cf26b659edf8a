// Stand-in for the agent server (エージェントサーバーのスタンドイン): the index creation asked for by the
// data-manage page (RestorationCtrl.startCreateIndex, StandInDataManage).
using Layout.AgentClient;

namespace AgentServer
{
    public partial class RestorationCtrlService
    {
        public void startCreateIndex(string MAServerId, EventLogTable[] targets)
        {
            new StandInDataManage(store).StartCreateIndex(MAServerId, targets, "RS02");
        }
    }
}
