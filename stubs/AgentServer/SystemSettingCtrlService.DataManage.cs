// Stand-in for the agent server (エージェントサーバーのスタンドイン): the data management of
// SystemSettingCtrl: the DB and archive destinations, the operation-log part of the tables
// (restore, cancel, delete restored, archive) and the automatic CSV output (StandInDataManage).
using Layout.AgentClient;

namespace AgentServer
{
    public partial class SystemSettingCtrlService
    {
        private StandInDataManage DataManage
        {
            get { return new StandInDataManage(store); }
        }

        public DBDataSavedDestinationInfo getDBDataSavedDistinationInfo(string MAServerId)
        {
            return DataManage.GetDBDataSavedDestinationInfo(MAServerId, "SS04");
        }

        public ArchiveSavedDestinationInfo getArchiveSavedDestinationInfo(string MAServerId)
        {
            return DataManage.GetArchiveSavedDestinationInfo(MAServerId, "SS05");
        }

        public void setRestore(string MAServerId, EventLogTable[] targets)
        {
            DataManage.SetRestore(MAServerId, targets, StandInDataManage.TablePart.Log, "SS10");
        }

        public void cancelRestore(string MAServerId, string table_type, int table_number)
        {
            DataManage.CancelRestore(MAServerId, table_type, table_number, StandInDataManage.TablePart.Log, "SS11");
        }

        public void deleteRestoredTable(string MAServerId, string table_type, int table_number)
        {
            DataManage.DeleteRestoredTable(MAServerId, table_type, table_number, StandInDataManage.TablePart.Log, "SS12");
        }

        public void makeArchive(string MAServerId, EventLogTable[] targets)
        {
            DataManage.MakeArchive(MAServerId, targets, StandInDataManage.TablePart.Log, "SS13");
        }

        public void checkCSVOutputSavedDestination(string MAServerId)
        {
            DataManage.CheckCSVOutputSavedDestination(MAServerId, "SS35");
        }

        public void controlCSVOutput(string MAServerId, int command)
        {
            DataManage.ControlCSVOutput(MAServerId, command, "SS36");
        }
    }
}
