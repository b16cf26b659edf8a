// Stand-in for the agent server (エージェントサーバーのスタンドイン): the forced deletion of the
// indexes asked for by the advanced settings (RestorationCtrl.forceRestoration): every table that
// could be searched needs re-indexing afterwards.
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class RestorationCtrlService
    {
        private const string METHOD_CODE_FORCE_RESTORATION = "RS41";

        /// <summary>
        /// 管理対象サーバーのインデックスを削除し、検索できたテーブルを要再インデックスにする
        /// </summary>
        public void forceRestoration(string MAServerId)
        {
            store.WithServer(MAServerId, METHOD_CODE_FORCE_RESTORATION, data => data.DeleteIndexes());
        }

        public Task forceRestorationAsync(string MAServerId)
        {
            return StandInTask.Run(() => forceRestoration(MAServerId));
        }
    }
}
