// Stand-in for the agent server (エージェントサーバーのスタンドイン): the ...AtAccessMonitoring twins of
// the table operations, on the access-detection part of the tables (StandInDataManage).
using Layout.AgentClient;

namespace AgentServer
{
    public partial class AccessMonitoringCtrlService
    {
        private StandInDataManage DataManage
        {
            get { return new StandInDataManage(store); }
        }

        public void setRestoreAtAccessMonitoring(string MAServerId, EventLogTable[] targets)
        {
            DataManage.SetRestore(MAServerId, targets, StandInDataManage.TablePart.Monitoring, "AM20");
        }

        public void cancelRestoreAtAccessMonitoring(string MAServerId, string table_type, int table_number)
        {
            DataManage.CancelRestore(MAServerId, table_type, table_number, StandInDataManage.TablePart.Monitoring, "AM21");
        }

        public void deleteRestoredTableAtAccessMonitoring(string MAServerId, string table_type, int table_number)
        {
            DataManage.DeleteRestoredTable(MAServerId, table_type, table_number, StandInDataManage.TablePart.Monitoring, "AM22");
        }

        public void makeArchiveAtAccessMonitoring(string MAServerId, EventLogTable[] targets)
        {
            DataManage.MakeArchive(MAServerId, targets, StandInDataManage.TablePart.Monitoring, "AM23");
        }
    }
}
