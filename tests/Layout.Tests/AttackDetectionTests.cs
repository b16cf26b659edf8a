using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Layout.AgentClient;
using Layout.AttackDetection;
using Layout.Operation;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// 攻撃検知: the page model's paged lists, and the attack-detection jobs through the stand-in.
    /// </summary>
    public class AttackDetectionPaginationTests
    {
        /// <summary>
        /// Released once per completed or failed fetch by the callbacks passed to Initialize. Run
        /// waits on it, so a move given to Run must start a fetch, or the wait times out after five
        /// seconds.
        /// </summary>
        private readonly SemaphoreSlim done = new SemaphoreSlim(0);
        private Exception failure;
        /// <summary>
        /// Incremented with Interlocked because the fetch can run on a pool thread.
        /// MovesPastTheEndsFetchNothing expects it to stay at 1.
        /// </summary>
        private int fetches;

        /// <summary>Initializes the list the way the page does, over 'total' rows.</summary>
        private Pagination<AttackDetectionBean> Occurring(int total)
        {
            // Rows are numbered from 1, so detect_id shows a row's position. For example, with 250
            // rows and a limit of 100, page 2 skips (2-1)*100 rows and starts at "101". Math.Max
            // keeps the negative failure total from making Enumerable.Range throw here instead of
            // in the fetch.
            var rows = Enumerable.Range(1, Math.Max(0, total)).Select(i => new AttackDetectionBean { detect_id = i.ToString() }).ToArray();
            var list = new AttackDetectionPageModel().Occurring;
            list.Initialize((page, limit) =>
            {
                Interlocked.Increment(ref fetches);
                // A negative total makes the fetch throw instead of answering, which drives the
                // failure callback.
                if (total < 0) throw new InvalidOperationException("fetch failed");
                // Pages are 1-based: page 1 skips nothing. The second value is the full count,
                // which the list shows as TotalCount.
                return Tuple.Create(rows.Skip((page - 1) * limit).Take(limit).ToArray(), total);
            },
            () => done.Release(),
            e => { failure = e; done.Release(); });
            return list;
        }

        /// <summary>Moves outside xunit's synchronization context, so the awaited fetch resumes on the pool.</summary>
        private void Run(Action move)
        {
            // Cleared only around the move itself; the previous context is restored in the finally
            // block even if the move throws.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { move(); }
            finally { SynchronizationContext.SetSynchronizationContext(context); }
            // The wait comes after the context is restored. The fetch was started inside move()
            // with no context, so its completion does not depend on the test thread.
            Assert.True(done.Wait(5000), "the page move did not complete");
        }

        [Fact]
        public void PagesMoveForwardBackAndToTheLastPage()
        {
            // 250 rows at the expected 100 per page give three pages: rows 1–100, 101–200 and
            // 201–250.
            var list = Occurring(250);

            Run(list.MoveFirst);
            Assert.Equal(new object[] { 1, 1, 100, 250, true, false }, new object[] { list.CurrentPage, list.DisplayNumberFrom, list.DisplayNumberTo, list.TotalCount, list.CanMoveNext, list.CanMovePrev });
            Assert.Equal("1", list.DisplayItems.First().detect_id);

            Run(list.MoveNext);
            Assert.Equal(new object[] { 2, 101, 200, true, true }, new object[] { list.CurrentPage, list.DisplayNumberFrom, list.DisplayNumberTo, list.CanMoveNext, list.CanMovePrev });

            // The last page is page 3 (250/100 rounded up), and it holds only the 50 remaining
            // rows.
            Run(list.MoveLast);
            Assert.Equal(new object[] { 3, 201, 250, false, true }, new object[] { list.CurrentPage, list.DisplayNumberFrom, list.DisplayNumberTo, list.CanMoveNext, list.CanMovePrev });
            Assert.Equal(50, list.DisplayItems.Count);

            Run(list.MovePrev);
            Assert.Equal(2, list.CurrentPage);
            Assert.Equal("101", list.DisplayItems.First().detect_id);
        }

        [Fact]
        public void MovesPastTheEndsFetchNothing()
        {
            // Exactly 100 rows fill one page, so there is no page to move to in either direction.
            var list = Occurring(100);
            Run(list.MoveFirst);

            // These moves are not passed through Run. With nowhere to move they should start no
            // fetch, so nothing would release the semaphore and a wait would time out.
            list.MoveNext();
            list.MovePrev();

            // Only the fetch from MoveFirst ran.
            Assert.Equal(1, fetches);
            Assert.Equal(1, list.CurrentPage);
            Assert.False(list.CanMoveNext || list.CanMovePrev);
        }

        [Fact]
        public void NoRowsShowsPageZeroAndNothingToMoveTo()
        {
            // With zero rows the list is expected on page 0 with range 0–0, not on page 1.
            var list = Occurring(0);

            Run(list.MoveFirst);

            Assert.Equal(new object[] { 0, 0, 0, false, false, false }, new object[] { list.CurrentPage, list.DisplayNumberFrom, list.DisplayNumberTo, list.HasItems, list.CanMoveNext, list.CanMovePrev });
            Assert.Empty(list.DisplayItems);
        }

        [Fact]
        public void AFailedFetchReachesTheFailureCallback()
        {
            // A total of -1 makes the fetch throw. Run still returns because the failure callback
            // also releases the semaphore.
            var list = Occurring(-1);

            Run(list.MoveFirst);

            Assert.IsType<InvalidOperationException>(failure);
            // After a failed first fetch the list stays on page 0 and is no longer searching.
            Assert.Equal(0, list.CurrentPage);
            Assert.False(list.IsSearching);
        }
    }

    /// <summary>
    /// The attack-detection jobs through AttackDetectionCtrlClient after sign-in, as the page and its
    /// windows call it.
    /// </summary>
    [Collection("StandIn")]
    public class AttackDetectionStandInTests : IDisposable
    {
        private readonly AttackDetectionCtrlClient client;

        public AttackDetectionStandInTests(StandInFixture fixture)
        {
            client = fixture.SignIn().GetAttackDetectionCtrlClient();
        }

        /// <summary>Back to the defaults: run once with their thresholds (nothing detected), then off.</summary>
        public void Dispose()
        {
            // Each server is first saved with effective set to true, then saved again with its
            // defaults unchanged, which SettingsAreSavedAndReturnedAndStartAtTheDefaults expects
            // to be switched off. The not-block list is emptied last.
            foreach (string server in new[] { StandInFixture.SERVER_1, StandInFixture.SERVER_2 })
            {
                AttackDetectionSettingBean defaults = client.getAttackDetectionDefaultSetting(server);
                defaults.effective = true;
                client.setAttackDetectionSetting(server, defaults);
                client.setAttackDetectionSetting(server, client.getAttackDetectionDefaultSetting(server));
                client.saveAttackDetectionNotBlockList(server, new AttackDetectionNotBlockBean[0]);
            }
        }

        /// <summary>Detection on: one read from one address within an hour, checked hourly, is an attack.</summary>
        private void DetectEveryRead(string server)
        {
            AttackDetectionSettingBean setting = client.getAttackDetectionSetting(server);
            setting.effective = true;
            // The job interval equals each window, because a job longer than its window is refused
            // with AD02/02 (see ASettingWhoseJobIsLongerThanItsWindowIsRefused).
            setting.job_interval = setting.read_minute = setting.write_minute = setting.delete_minute = 60;
            setting.read_count = 1;
            setting.write_count = setting.delete_count = 0;
            setting.continuous_num = 1;
            client.setAttackDetectionSetting(server, setting);
        }

        [Fact]
        public void SettingsAreSavedAndReturnedAndStartAtTheDefaults()
        {
            AttackDetectionSettingBean defaults = client.getAttackDetectionDefaultSetting(StandInFixture.SERVER_2);
            AttackDetectionSettingBean setting = client.getAttackDetectionSetting(StandInFixture.SERVER_2);
            // This only holds if SERVER_2 still has its defaults, which relies on the Dispose of
            // earlier tests in the collection.
            Assert.True(setting.Equals(defaults) && !setting.effective && setting.trans_kind_event);

            setting.effective = true;
            setting.trans_kind_specified_mail = true;
            setting.mail_addrs = "security@example.com";
            setting.read_count = 250;
            client.setAttackDetectionSetting(StandInFixture.SERVER_2, setting);

            AttackDetectionSettingBean saved = client.getAttackDetectionSetting(StandInFixture.SERVER_2);
            Assert.True(saved.Equals(setting) && saved.effective && saved.trans_kind_specified_mail);
            Assert.Equal("security@example.com", saved.mail_addrs);
            Assert.False(saved.Equals(defaults));
        }

        [Fact]
        public void ASettingWhoseJobIsLongerThanItsWindowIsRefused()
        {
            AttackDetectionSettingBean setting = client.getAttackDetectionSetting(StandInFixture.SERVER_2);
            // One minute past the read window is enough for the save to be refused.
            setting.job_interval = setting.read_minute + 1;

            var fault = Assert.Throws<FaultException<ErrorInfo>>(() => client.setAttackDetectionSetting(StandInFixture.SERVER_2, setting));
            // The method code and the code are joined with no separator, so the expected value is
            // "AD0202".
            Assert.Equal("AD02" + "02", fault.Detail.MethodCode + fault.Detail.Code);
        }

        [Fact]
        public void TheNotBlockListIsSavedAndReturnedAndADuplicateIsRefused()
        {
            var list = new[]
            {
                new AttackDetectionNotBlockBean { ip_address = "192.0.2.21", IsEnabled = true },
                new AttackDetectionNotBlockBean { ip_address = "192.0.2.22", IsEnabled = false },
            };
            client.saveAttackDetectionNotBlockList(StandInFixture.SERVER_1, list);

            AttackDetectionNotBlockBean[] saved = client.getAttackDetectionNotBlockList(StandInFixture.SERVER_1);
            Assert.Equal(2, saved.Length);
            // The list is expected back in the order it was saved.
            Assert.True(saved[0].Equals(list[0]) && saved[1].Equals(list[1]));

            // The same entry twice is refused as a duplicate. The next line checks that the
            // refused save left the earlier two-entry list in place.
            Assert.Throws<FaultException<ErrorInfo>>(() => client.saveAttackDetectionNotBlockList(StandInFixture.SERVER_1, new[] { list[0], list[0] }));
            Assert.Equal(2, client.getAttackDetectionNotBlockList(StandInFixture.SERVER_1).Length);
        }

        [Fact]
        public void BlockThenCancelBlockChangesWhatTheLogReports()
        {
            DetectEveryRead(StandInFixture.SERVER_1);
            // The first row of page 1 (limit 100) is expected to be unblocked before the test
            // blocks it.
            AttackDetectionBean target = client.getAttackDetectionLog(StandInFixture.SERVER_1, 1, 100).list.First();
            Assert.Equal(AttackDetectionBlockStatus.NotBlock, target.block_status);

            client.setAttackBlock(StandInFixture.SERVER_1, target);
            // The log is fetched again and the row found by detect_id rather than by position.
            AttackDetectionBean blocked = client.getAttackDetectionLog(StandInFixture.SERVER_1, 1, 100).list.First(d => d.detect_id == target.detect_id);
            Assert.Equal(AttackDetectionBlockStatus.Block, blocked.block_status);
            Assert.NotNull(blocked.block_date);

            // cancelAttackBlock answers the address it released, and the re-read row has no block
            // date.
            Assert.Equal(target.IpAddress, client.cancelAttackBlock(StandInFixture.SERVER_1, blocked));
            AttackDetectionBean released = client.getAttackDetectionLog(StandInFixture.SERVER_1, 1, 100).list.First(d => d.detect_id == target.detect_id);
            Assert.Equal(AttackDetectionBlockStatus.NotBlock, released.block_status);
            Assert.Null(released.block_date);
        }

        [Fact]
        public void TheLogPagesThroughThePageModelAsThePageFetchesIt()
        {
            DetectEveryRead(StandInFixture.SERVER_1);
            var done = new SemaphoreSlim(0);
            var log = new AttackDetectionPageModel().Log;
            log.Initialize((page, limit) =>
            {
                AttackDetectionList result = client.getAttackDetectionLog(StandInFixture.SERVER_1, page, limit);
                return Tuple.Create(result.list, result.total_count);
            }, () => done.Release());

            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                log.MoveFirst();
                Assert.True(done.Wait(10000));
                // More than 100 records are needed so that MoveNext has a second page to fetch;
                // otherwise no fetch would start and the next wait would fail.
                Assert.True(log.TotalCount > 100, "the stored records give more than one page");
                string first = log.DisplayItems.First().detect_id;

                log.MoveNext();
                Assert.True(done.Wait(10000));
                // Page 2 ends at row 200, or at the total if there are fewer than 200 records.
                Assert.Equal(new object[] { 2, 101, Math.Min(200, log.TotalCount) }, new object[] { log.CurrentPage, log.DisplayNumberFrom, log.DisplayNumberTo });
                // The two pages must not overlap.
                Assert.DoesNotContain(log.DisplayItems, d => d.detect_id == first);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [Fact]
        public void DetailsGiveTheCsvRangeOfTheDetailWindow()
        {
            DetectEveryRead(StandInFixture.SERVER_1);
            // A limit of 1 on page 1 gives exactly one row, which Single enforces.
            AttackDetectionBean target = client.getAttackDetectionLog(StandInFixture.SERVER_1, 1, 1).list.Single();

            AttackDetectionDetailsBean[] details = client.getAttackDetectionLogDetails(StandInFixture.SERVER_1, target.detect_id, 0, 0);
            var model = new AttackDetectionDetailWindowModel { AttackDetection = target, Details = new System.Collections.ObjectModel.ObservableCollection<AttackDetectionDetailsBean>(details) };

            // One detail row is expected for each of the detection's continuous intervals
            // (cont_num).
            Assert.Equal(target.cont_num, details.Length);
            Assert.True(details.All(d => d.read_num >= 1));
            // The CSV range of the detail window is expected to run from the earliest detail's
            // detect_range_from to the detection's detect_date_to.
            Assert.Equal(new[] { details.Min(d => d.detect_range_from), target.detect_date_to }, model.GetCSVWriteRange());
            // A detection taken from the log is not among the occurring ones, so asking for its
            // occurring details is a fault.
            Assert.Throws<FaultException<ErrorInfo>>(() => client.getAttackDetectionOccurringDetails(StandInFixture.SERVER_1, target.detect_id, 0, 0));
        }

        [Fact]
        public void ClearingTheLogEmptiesItAndTheCsvFollowsTheList()
        {
            DetectEveryRead(StandInFixture.SERVER_2);
            // Only total_count is needed here, so one row per page is enough.
            int total = client.getAttackDetectionLog(StandInFixture.SERVER_2, 1, 1).total_count;
            Stream body;
            client.getAttackDetectionCSV(StandInFixture.SERVER_2, 2, out body);
            // The CSV body has one more non-empty CRLF-separated line than there are records in
            // the log.
            Assert.Equal(total + 1, new StreamReader(body).ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);

            client.clearAttackDetectionLog(StandInFixture.SERVER_2);

            // The log is empty after clearing. The settings changed by DetectEveryRead are put
            // back by Dispose.
            Assert.Equal(0, client.getAttackDetectionLog(StandInFixture.SERVER_2, 1, 1).total_count);
        }
    }
}
