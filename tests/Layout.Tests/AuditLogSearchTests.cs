using System.Collections.Generic;
using System.Linq;
using Layout.AgentClient;
using Layout.Operation;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// 監査ログ検索: the table pickers that move a search from one event-log table to its
    /// neighbour when a table has no more records (AuditLogSearch.StartSearch).
    /// </summary>
    public class EventLogTablePickerTests
    {
        private static readonly List<EventLogTable> Tables = new[] { 20240107, 20240114, 20240121 }
            .Select(number => new EventLogTable { table_type = "ShareContentAccess", table_number = number })
            .ToList();

        /// <summary>Picks from the position of a table, the way StartSearch asks.</summary>
        private static int? Pick(EventLogTablePicker picker, int tableNumber)
        {
            EventLogTable picked = picker.PickEventLogTable(Tables, new AuditLogTargetInfo { EventLogTableNumber = tableNumber });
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
            Assert.Null(Pick(new NextEventLogTablePicker(), 20231231));
            Assert.Null(Pick(new PrevEventLogTablePicker(), 20231231));
        }
    }
}
