// Stand-in for the agent server (エージェントサーバーのスタンドイン): audit-log searches
// (ShareAuditCtrl, base + sessionId + "/ShareAudit"). The operations are in
// ShareAuditCtrlService.Search.cs; here are their Task-based twins.
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class ShareAuditCtrlService : ShareAuditCtrl
    {
        private readonly StandInStore store;

        public ShareAuditCtrlService(StandInStore store)
        {
            this.store = store;
        }

        public Task<ShareContentAccess[]> getSareListAsync(string MAServerId, AuditLogSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo)
        {
            return StandInTask.Run(() => getSareList(MAServerId, searchConditions, searchTargetInfo));
        }

        public Task cancelGetShareListAsync(string MAServerId, string CancelId)
        {
            return StandInTask.Run(() => cancelGetShareList(MAServerId, CancelId));
        }
    }
}
