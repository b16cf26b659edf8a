using System;
using System.Linq;
using System.ServiceModel;
using Layout.AgentClient;
using Layout.Operation;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// アクセス監視: the rule list, delete, detection history, detection detail and notification
    /// setting jobs through the clients after sign-in. A rule carries AuditLogSearchConditions, which
    /// cannot load under Mono, so no rule can be made here: creating and editing rules, and lists
    /// with rules in them, are followed through the code instead.
    /// </summary>
    [Collection("StandIn")]
    public class AccessMonitoringStandInTests : IDisposable
    {
        private const string SERVER = StandInFixture.SERVER_1;

        private readonly ServiceSetting original;

        public AccessMonitoringStandInTests(StandInFixture fixture)
        {
            fixture.SignIn();
            original = Settings.getAgentSetting(SERVER);
        }

        /// <summary>Puts the server's setting back for the other tests.</summary>
        public void Dispose()
        {
            Settings.setAgentSetting(SERVER, original);
        }

        private static AccessMonitoringCtrlClient Monitoring
        {
            get { return AgentClientManager.getInstance().GetAccessMonitoringCtrlClient(); }
        }

        private static SystemSettingCtrlClient Settings
        {
            get { return AgentClientManager.getInstance().GetSystemSettingCtrlClient(); }
        }

        private static void AssertFault(string methodCode, string code, Action call)
        {
            FaultException<ErrorInfo> fault = Assert.Throws<FaultException<ErrorInfo>>(call);
            Assert.Equal(methodCode + "/" + code, fault.Detail.MethodCode + "/" + fault.Detail.Code);
        }

        [Fact]
        public void RuleListOfAServerWithoutRulesIsEmptyWithOrWithoutCounts()
        {
            // The summary page (with counts) and the history page (without) wrap the answer in a List.
            Assert.Empty(Monitoring.getAccessMonitoringRuleList(SERVER, true));
            Assert.Empty(Monitoring.getAccessMonitoringRuleList(SERVER, false));
            AssertFault("AM01", "90", () => Monitoring.getAccessMonitoringRuleList("no-such-server", true));
        }

        [Fact]
        public void DeletingARuleThatIsNotThereIsAFaultAndNothingChanges()
        {
            AssertFault("AM05", "02", () => Monitoring.deleteAccessMonitoringRule(SERVER, "no-such-rule"));
            AssertFault("AM02", "02", () => Monitoring.getAccessMonitoringRuleEditOnly(SERVER, "no-such-rule"));
            Assert.Empty(Monitoring.getAccessMonitoringRuleList(SERVER, true));
        }

        [Fact]
        public void DetectionHistoryWithoutRulesHasNothingInAnyTableAndADetailHasNoRule()
        {
            EventLogTable[] tables = Settings.getTableList(SERVER, "");
            AccessMonitoringSearchConditions conditions = AccessMonitoringSearchConditions.MakeSearchConditions(
                new AccessMonitoringSearchConditions(), tables.First().start_date, tables.Last().end_date);
            AccessMonitoringDetectGetter getter = new AccessMonitoringDetectGetter();

            foreach (EventLogTable table in tables)
            {
                AuditLogTargetInfo position = new AuditLogTargetInfo { EventLogTableType = table.table_type, EventLogTableNumber = table.table_number, NumberToGet = 100, CancelId = "test" };
                // The getter answers null when the page has no record.
                Assert.Null(getter.GetAuditLogAtAccessMonitoring(SERVER, conditions, position));
            }

            // The oldest record (id 1) is in the first table; the detail window wraps the answer in a List.
            EventLogTable first = tables.First();
            Assert.Empty(Monitoring.getAccessMonitoringRuleLogList(SERVER, first.table_type, first.table_number, 1));
            AssertFault("AM08", "02", () => Monitoring.getAccessMonitoringRuleLogList(SERVER, first.table_type, first.table_number, -5));
        }

        [Fact]
        public void NotificationSettingIsSavedAndReadBack()
        {
            // As AccessMonitoringNotificationSettingWindow saves: the whole setting with only the notification changed.
            ServiceSetting setting = Settings.getAgentSetting(SERVER);
            setting.AccessMonitoringNotifing.ReportMailSendingHour = 7;
            setting.AccessMonitoringNotifing.ReportMailSendingMinute = 45;
            setting.AccessMonitoringNotifing.NotifingMailSendingIntervalMinute = 15;
            Settings.setAgentSetting(SERVER, setting);

            ServiceSetting read = Settings.getAgentSetting(SERVER);

            AccessMonitoringNotifingSetting saved = read.AccessMonitoringNotifing;
            Assert.Equal(new[] { 7, 45, 15 }, new[] { saved.ReportMailSendingHour, saved.ReportMailSendingMinute, saved.NotifingMailSendingIntervalMinute });
            Assert.Equal(original.DB_Data_Dir, read.DB_Data_Dir);
        }
    }
}
