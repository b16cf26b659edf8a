/*
 * Checks two pieces of audit-log plumbing through the agent client. The day's summary count on
 * SERVER_1 is computed independently from the fixture's stored audit records and compared with
 * what getDataCountLog returns. The Next/Prev table pickers are checked stepping across an ordered
 * in-memory list of event-log tables. The count test signs in through the shared StandInFixture
 * and so belongs to the "StandIn" collection, while the picker tests need no server at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;
using Layout.Operation;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// サマリーレポート: the day's event counts that the summary page reads from the agent server
    /// (SummaryPage.GetDataCountLog / SetDataCountLog).
    /// </summary>
    [Collection("StandIn")]
    public class SummaryCountTests
    {
        /// <summary>
        /// Bit tested against each record's keywords: any record with it set counts as a failure,
        /// and every other record counts as a success.
        /// </summary>
        private const long KEYWORD_AUDIT_FAILURE = 0x10000000000000;

        private readonly StandInFixture standIn;

        public SummaryCountTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void TheSummaryCountsTheSuccessesAndFailuresOfTheChosenDayOnly()
        {
            SystemSettingCtrlClient client = standIn.SignIn().GetSystemSettingCtrlClient();
            DateTime yesterday = DateTime.Today.AddDays(-1);
            // The expected counts are read straight from the stored data under the TEST sign-in,
            // and the time_created.Date filter keeps only yesterday's records.
            List<ShareContentAccess> records = standIn.Server.Store.WithServer(StandInFixture.SERVER_1, "TEST",
                data => data.AuditRecords.Where(record => record.time_created.Date == yesterday).ToList());
            int failures = records.Count(record => (record.keywords & KEYWORD_AUDIT_FAILURE) != 0);

            DataCountLog countLog = client.getDataCountLog(StandInFixture.SERVER_1, yesterday);

            // Successes are all of the day's records minus the failures, e.g. 10 records with 3
            // failure bits gives 7 and 3.
            Assert.Equal(records.Count - failures, countLog.count_success);
            Assert.Equal(failures, countLog.count_failure);
            // Without this check, a day with no records of one kind would pass the two equalities
            // as zeros.
            Assert.True(countLog.count_success > 0 && countLog.count_failure > 0);

            // A day before the first record has nothing to count.
            DataCountLog before = client.getDataCountLog(StandInFixture.SERVER_1, DateTime.Today.AddDays(-60));
            Assert.Equal(0, before.count_success + before.count_failure);
        }
    }

    /// <summary>
    /// 監査ログ検索: the table pickers that move a search from one event-log table to its
    /// neighbour when a table has no more records (AuditLogSearch.StartSearch).
    /// </summary>
    public class EventLogTablePickerTests
    {
        /// <summary>
        /// Three tables in ascending table_number order; the neighbours expected below rely on this
        /// order.
        /// </summary>
        private static readonly List<EventLogTable> Tables = new[] { 20240107, 20240114, 20240121 }
            .Select(number => new EventLogTable { table_type = "ShareContentAccess", table_number = number })
            .ToList();

        /// <summary>Picks from the position of a table, the way StartSearch asks.</summary>
        private static int? Pick(EventLogTablePicker picker, int tableNumber)
        {
            // The target carries only the table number, and every other field stays at its
            // default.
            EventLogTable picked = picker.PickEventLogTable(Tables, new AuditLogTargetInfo { EventLogTableNumber = tableNumber });
            // A null pick is read as the end of the search in that direction.
            return picked == null ? (int?)null : picked.table_number;
        }

        [Fact]
        public void NextPickerMovesToTheFollowingTableAndEndsAfterTheLast()
        {
            var picker = new NextEventLogTablePicker();

            Assert.Equal(20240114, Pick(picker, 20240107));
            Assert.Equal(20240121, Pick(picker, 20240114));
            Assert.Null(Pick(picker, 20240121));
        }

        [Fact]
        public void PrevPickerMovesToThePrecedingTableAndEndsBeforeTheFirst()
        {
            var picker = new PrevEventLogTablePicker();

            Assert.Equal(20240114, Pick(picker, 20240121));
            Assert.Equal(20240107, Pick(picker, 20240114));
            Assert.Null(Pick(picker, 20240107));
        }

        [Fact]
        public void ATableMissingFromTheListHasNoNeighbour()
        {
            // 20231231 is not in Tables, so neither direction yields a table.
            Assert.Null(Pick(new NextEventLogTablePicker(), 20231231));
            Assert.Null(Pick(new PrevEventLogTablePicker(), 20231231));
        }
    }
}
