// Stand-in for the agent server (エージェントサーバーのスタンドイン): system settings and data tables
// (SystemSettingCtrl, base + sessionId + "/SystemSetting").
// getTableList answers the tables of the store (method code SS01, 01 no such server); the other
// operations are in the partial files of each area (.Search, .DataManage, .Setup).
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Layout.AgentClient;

namespace AgentServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class SystemSettingCtrlService : SystemSettingCtrl
    {
        private const string METHOD_CODE_GET_TABLE_LIST = "SS01";

        private readonly StandInStore store;

        public SystemSettingCtrlService(StandInStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// 管理対象サーバーのテーブルの一覧(種別が空なら全種別)
        /// </summary>
        public EventLogTable[] getTableList(string MAServerId, string table_type)
        {
            return store.WithServer(MAServerId, METHOD_CODE_GET_TABLE_LIST, data => data.Tables
                .Where(table => string.IsNullOrEmpty(table_type) || table.table_type == table_type)
                .Select(ManagedServerData.CopyTable)
                .ToArray());
        }

        public Task<EventLogTable[]> getTableListAsync(string MAServerId, string table_type)
        {
            return StandInTask.Run(() => getTableList(MAServerId, table_type));
        }

        public Task<ServiceSetting> getAgentSettingAsync(string MAServerId)
        {
            return StandInTask.Run(() => getAgentSetting(MAServerId));
        }

        public Task setAgentSettingAsync(string MAServerId, ServiceSetting setting)
        {
            return StandInTask.Run(() => setAgentSetting(MAServerId, setting));
        }

        public Task<DBDataSavedDestinationInfo> getDBDataSavedDistinationInfoAsync(string MAServerId)
        {
            return StandInTask.Run(() => getDBDataSavedDistinationInfo(MAServerId));
        }

        public Task<ArchiveSavedDestinationInfo> getArchiveSavedDestinationInfoAsync(string MAServerId)
        {
            return StandInTask.Run(() => getArchiveSavedDestinationInfo(MAServerId));
        }

        public Task setRestoreAsync(string MAServerId, EventLogTable[] targets)
        {
            return StandInTask.Run(() => setRestore(MAServerId, targets));
        }

        public Task cancelRestoreAsync(string MAServerId, string table_type, int table_number)
        {
            return StandInTask.Run(() => cancelRestore(MAServerId, table_type, table_number));
        }

        public Task deleteRestoredTableAsync(string MAServerId, string table_type, int table_number)
        {
            return StandInTask.Run(() => deleteRestoredTable(MAServerId, table_type, table_number));
        }

        public Task makeArchiveAsync(string MAServerId, EventLogTable[] targets)
        {
            return StandInTask.Run(() => makeArchive(MAServerId, targets));
        }

        public Task<DataCountLog> getDataCountLogAsync(string MAServerId, System.DateTime date)
        {
            return StandInTask.Run(() => getDataCountLog(MAServerId, date));
        }

        public Task checkCSVOutputSavedDestinationAsync(string MAServerId)
        {
            return StandInTask.Run(() => checkCSVOutputSavedDestination(MAServerId));
        }

        public Task controlCSVOutputAsync(string MAServerId, int command)
        {
            return StandInTask.Run(() => controlCSVOutput(MAServerId, command));
        }
    }
}
