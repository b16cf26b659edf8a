using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Authentication;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using Layout.Utility;
using Layout.Utility.Message;
using Xunit;

namespace Layout.Tests
{
    /// <summary>
    /// ErrorManager: what each window kind's judges make of a failure, and when they ask for a logout.
    /// </summary>
    public class ErrorManagerTests
    {
        private static FaultException<AgentClient.ErrorInfo> AgentFault() =>
            new FaultException<AgentClient.ErrorInfo>(new AgentClient.ErrorInfo { MethodCode = "A01", Code = "0003", Message = "エージェントの文言" }, "agent");

        private static FaultException<AgentPrmClient.ErrorInfo> PrmFault() =>
            new FaultException<AgentPrmClient.ErrorInfo>(new AgentPrmClient.ErrorInfo { MethodCode = "P02", Code = "0104", Message = "管理エージェントの文言" }, "prm");

        /// <summary>Runs an asynchronous judge and returns the exception it throws.</summary>
        private static Exception Judged(Action<string, Exception> judge, Exception cause) =>
            Record.Exception(() => judge("場所", cause));

        private static readonly Action<string, Exception>[] AsyncJudges =
            { ErrorManager.JudgeConnectionWindowAsyncError, ErrorManager.JudgeMainOperationWindowAsyncError, ErrorManager.JudgeSubWindowAsyncError };

        [Fact]
        public void EachWindowKindTurnsAFailureIntoItsUiCode()
        {
            // cause, then the code of the connection, main and sub window (null: that kind probes the agent, see the probe test)
            var table = new (Exception cause, string connection, string main, string sub)[]
            {
                (AgentFault(), "A010003", "A010003", "A010003"),
                (PrmFault(), "P020104", "P020104", "P020104"),
                (new TimeoutException("t"), "[UICommon0009]", "[UICommon0009]", "[UICommon0009]"),
                (new AuthenticationException("a"), "[UIConnection0002]", "[UICommon0000]", "[UICommon0000]"),
                (new FaultException("f"), "[UICommon0010]", "[UICommon0008]", "[UICommon0008]"),
                (new FaultException(new FaultReason("f"), new FaultCode("TimeOut")), "[UICommon0008]", "[UICommon0008]", "[UICommon0008]"),
                (new MessageSecurityException("m"), "[UICommon0007]", "[UICommon0007]", "[UICommon0007]"),
                (new EndpointNotFoundException("e"), "[UICommon0004]", null, null),
                (new CommunicationException("c"), "[UICommon0005]", null, null),
                (new ActionNotSupportedException("v"), "[UIConnection0003]", null, null),
                (new InvalidOperationException("想定外"), "[UICommon0000]", "[UICommon0000]", "[UICommon0000]"),
            };
            foreach (var row in table)
            {
                foreach (var (judge, code) in AsyncJudges.Zip(new[] { row.connection, row.main, row.sub }, (j, c) => (j, c)).Where(p => p.c != null))
                {
                    var made = Assert.IsType<VauditUIException>(Judged(judge, row.cause));
                    Assert.Equal(code, made.ErrorCode);
                    Assert.Same(row.cause, made.InnerException);
                    Assert.Equal("発生場所:場所\n", made.OccurrenceLocation);
                }
            }
            foreach (var judge in AsyncJudges)
            {
                // The agent's own message is shown; an unexpected exception's message follows the common text.
                Assert.Equal("エージェントの文言", Judged(judge, AgentFault()).Message);
                Assert.Equal("管理エージェントの文言", Judged(judge, PrmFault()).Message);
                Assert.Equal("予期しないエラーが発生しました。\n想定外", Judged(judge, new InvalidOperationException("想定外")).Message);
                // A cancel passes through as it is; no failure, no error.
                var canceled = new OperationCanceledException();
                Assert.Same(canceled, Judged(judge, canceled));
                Assert.Null(Judged(judge, null));
            }
            // The connection window lets an error it made already go through untouched.
            var already = ErrorManager.MakeAboutAuthenticationFailureError("場所", new Exception());
            Assert.Same(already, Judged(ErrorManager.JudgeConnectionWindowAsyncError, already));
        }

        /// <summary>A task faulted the way the program's jobs fault: the asynchronous judge throws inside it.</summary>
        private static Task FaultedJob(Action<string, Exception> judge, Exception cause)
        {
            var task = Task.Run(() => judge("場所", cause));
            ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
            return task;
        }

        [Fact]
        public void WhichFailuresAskTheMainWindowToLogOut()
        {
            // Task judges, as the jobs call them after their background work faulted (no dialog).
            foreach (var cause in new Exception[] { new FaultException("f"), new MessageSecurityException("m") })
            {
                Assert.True(ErrorManager.JudgeMainOperationWindowAsyncError(false, FaultedJob(ErrorManager.JudgeMainOperationWindowAsyncError, cause), "詳細"));
            }
            foreach (var cause in new Exception[] { AgentFault(), PrmFault(), new TimeoutException(), new InvalidOperationException() })
            {
                Assert.False(ErrorManager.JudgeMainOperationWindowAsyncError(false, FaultedJob(ErrorManager.JudgeMainOperationWindowAsyncError, cause), "詳細"));
            }
            // A fault that no judge turned into a code is shown as is and keeps the window.
            Assert.False(ErrorManager.JudgeMainOperationWindowAsyncError(false, FaultedJob((location, cause) => throw cause, new FaultException("f")), "詳細"));
            // Without a dialog the sub window is never closed: only the user's Yes closes it.
            foreach (var cause in new Exception[] { new FaultException("f"), new MessageSecurityException("m"), AgentFault() })
            {
                Assert.False(ErrorManager.JudgeSubWindowAsyncError(false, FaultedJob(ErrorManager.JudgeSubWindowAsyncError, cause), "詳細"));
            }
            Assert.False(ErrorManager.JudgeMainOperationWindowAsyncError(false, null, "詳細"));

            // Synchronous judges: the main window resets only on a session fault; the sub window never asks to quit.
            Assert.True(ErrorManager.JudgeMainOperationWindowError(false, "場所", new FaultException("f")));
            foreach (var cause in new Exception[] { null, AgentFault(), PrmFault(), new TimeoutException(), new MessageSecurityException("m"), new InvalidOperationException() })
            {
                Assert.False(ErrorManager.JudgeMainOperationWindowError(false, "場所", cause));
                Assert.False(ErrorManager.JudgeSubWindowError(false, "場所", cause));
            }
            Assert.False(ErrorManager.JudgeSubWindowError(false, "場所", new FaultException("f")));
        }
    }

    /// <summary>
    /// ErrorManager's probe through the login client when the connection fails: a session timeout
    /// while the agent answers, a lost agent when nothing answers.
    /// </summary>
    [Collection("StandIn")]
    public class ErrorManagerProbeTests
    {
        private readonly StandInFixture standIn;

        public ErrorManagerProbeTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>Codes of the main and sub window's asynchronous judges, and whether the main window's judges ask for logout.</summary>
        private static object[] Judge(Exception cause)
        {
            var main = (VauditUIException)Record.Exception(() => ErrorManager.JudgeMainOperationWindowAsyncError("場所", cause));
            var sub = (VauditUIException)Record.Exception(() => ErrorManager.JudgeSubWindowAsyncError("場所", cause));
            var job = Task.Run(() => ErrorManager.JudgeMainOperationWindowAsyncError("場所", cause));
            ((IAsyncResult)job).AsyncWaitHandle.WaitOne();
            return new object[] { main.ErrorCode, sub.ErrorCode, ErrorManager.JudgeMainOperationWindowError(false, "場所", cause),
                ErrorManager.JudgeMainOperationWindowAsyncError(false, job, "詳細"), ErrorManager.JudgeSubWindowError(false, "場所", cause) };
        }

        [Fact]
        public void AFailedConnectionIsASessionTimeoutWhileTheAgentAnswersAndALostAgentOtherwise()
        {
            standIn.SignIn();
            Assert.Equal(new object[] { "[UICommon0008]", "[UICommon0008]", true, true, false }, Judge(new EndpointNotFoundException("e")));
            Assert.Equal(new object[] { "[UICommon0008]", "[UICommon0008]", true, true, false }, Judge(new CommunicationException("c")));

            standIn.Server.Stop();
            try
            {
                Assert.Equal(new object[] { "[UICommon0004]", "[UICommon0004]", false, false, false }, Judge(new EndpointNotFoundException("e")));
                Assert.Equal(new object[] { "[UICommon0005]", "[UICommon0005]", false, false, false }, Judge(new CommunicationException("c")));
            }
            finally
            {
                standIn.Server.Start();
                standIn.SignIn();
            }
            // Signed out, there is no login client to ask: the same as an agent that does not answer.
            AgentClient.AgentClientManager.getInstance().CloseAll();
            Assert.Equal(new object[] { "[UICommon0004]", "[UICommon0004]", false, false, false }, Judge(new EndpointNotFoundException("e")));
        }
    }

    /// <summary>
    /// AsyncTaskProcessor under a SynchronizationContext of the test's own, standing for the UI thread.
    /// </summary>
    public class AsyncTaskProcessorTests
    {
        /// <summary>A single-thread context: posted callbacks run only when the test pumps them.</summary>
        private sealed class PumpedContext : SynchronizationContext
        {
            private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
            public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => throw new NotSupportedException();

            public void PumpUntil(Func<bool> done)
            {
                while (!done())
                {
                    Assert.True(queue.TryTake(out var next, 10000), "no callback arrived");
                    next();
                }
            }
        }

        private enum Outcome { Success, Cancel, Fault }

        /// <summary>Runs one job to the given outcome and returns the callbacks in the order they ran.</summary>
        private static List<string> Run(Outcome outcome, bool withFaultCallback = true)
        {
            var log = new List<string>();
            var started = new ManualResetEventSlim();
            var context = new PumpedContext();
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            void OnUi(string entry) { Assert.Equal(uiThread, Thread.CurrentThread.ManagedThreadId); lock (log) log.Add(entry); }

            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                AsyncTaskProcessor processor = null;
                Action<object, CancellationToken> run = (useObject, token) =>
                {
                    // As the jobs do: whatever goes wrong is handed to the window's judge, which throws it on.
                    try
                    {
                        Assert.NotEqual(uiThread, Thread.CurrentThread.ManagedThreadId);
                        lock (log) log.Add("run:" + useObject);
                        started.Set();
                        if (outcome == Outcome.Fault) throw new FaultException("セッション切れ");
                        if (outcome == Outcome.Cancel)
                        {
                            token.WaitHandle.WaitOne(10000);
                            token.ThrowIfCancellationRequested();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorManager.JudgeMainOperationWindowAsyncError("処理中", ex);
                    }
                };
                Action<CancellationToken> complete = token => OnUi("complete");
                Action immediately = () => { lock (log) log.Add("immediately"); };
                Action<AsyncTaskProcessor> cancel = p => { Assert.Same(processor, p); OnUi("cancel"); };
                processor = withFaultCallback
                    ? new AsyncTaskProcessor(run, "対象", complete, immediately, cancel,
                        (task, token) => OnUi("fault:" + ((VauditUIException)task.Exception.InnerException).ErrorCode + (ErrorManager.JudgeMainOperationWindowAsyncError(false, task, "詳細") ? ":logout" : "")),
                        AsyncTaskProcessor.ProcessMethod.AlwaysAsync, false)
                    : new AsyncTaskProcessor(run, "対象", complete, immediately, cancel, AsyncTaskProcessor.ProcessMethod.AlwaysAsync, false);
                processor.AddEndProcessBeforeWith(() => OnUi("before"));
                processor.AddEndProcessWith(() => OnUi("after"));

                processor.Execution();
                if (outcome == Outcome.Cancel)
                {
                    Assert.True(started.Wait(10000));
                    processor.Cancel();
                }
                context.PumpUntil(() => { lock (log) return log.Contains("after"); });
                SpinWait.SpinUntil(() => processor.IsCompleted, 10000);
                Assert.True(processor.IsCompleted);

                // Once the job has ended, a cancel does nothing more.
                processor.Cancel();
                return log;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void SuccessCancelAndFaultEachReachTheirCallbackBetweenTheBeforeAndAfterSteps()
        {
            Assert.Equal(new[] { "run:対象", "before", "complete", "after" }, Run(Outcome.Success));
            Assert.Equal(new[] { "run:対象", "immediately", "before", "cancel", "after" }, Run(Outcome.Cancel));
            Assert.Equal(new[] { "run:対象", "before", "fault:[UICommon0008]:logout", "after" }, Run(Outcome.Fault));
            // Built without a fault callback, a fault still reaches the end steps (the progress window's Close).
            Assert.Equal(new[] { "run:対象", "before", "after" }, Run(Outcome.Fault, withFaultCallback: false));
        }
    }

    /// <summary>
    /// VersionOfAgentCompare and CollectionUtility.
    /// </summary>
    public class VersionAndCollectionTests
    {
        [Fact]
        public void EachVersionThresholdHoldsFromItsOwnVersionUp()
        {
            var thresholds = new (Func<int[], bool> isThan, int[] edge)[]
            {
                (VersionOfAgentCompare.IsThanVersion1_1_0, new[] { 1, 1, 0 }),
                (VersionOfAgentCompare.IsThanVersion1_2_0, new[] { 1, 2, 0 }),
                (VersionOfAgentCompare.IsThanVersion2_0_1, new[] { 2, 0, 1 }),
                (VersionOfAgentCompare.IsThanVersion2_1_0, new[] { 2, 1, 0 }),
                (VersionOfAgentCompare.IsThanVersion2_1_1, new[] { 2, 1, 1 }),
                (VersionOfAgentCompare.IsThanVersion2_2_0, new[] { 2, 2, 0 }),
                (VersionOfAgentCompare.IsThanVersion3_0_0, new[] { 3, 0, 0 }),
            };
            foreach (var (isThan, edge) in thresholds)
            {
                int[] Changed(int index, int by) { var v = (int[])edge.Clone(); v[index] += by; return v; }
                var label = string.Join(".", edge);

                Assert.True(isThan(edge), label);
                Assert.True(isThan(Changed(2, 1)), label);
                Assert.True(isThan(Changed(1, 10)), label); // 1.12.0 is above 1.2.0: parts compare as numbers
                Assert.True(isThan(Changed(0, 1)), label);
                Assert.False(isThan(edge[2] > 0 ? Changed(2, -1) : edge[1] > 0 ? Changed(1, -1) : Changed(0, -1)), label);
                Assert.False(isThan(null), label);
                // Other lengths: missing parts count as 0, extra parts count.
                Assert.True(isThan(edge.Concat(new[] { 0, 0 }).ToArray()), label);
                Assert.True(isThan(edge.Concat(new[] { 7 }).ToArray()), label);
                Assert.Equal(edge[2] == 0, isThan(edge.Take(2).ToArray()));
                Assert.Equal(edge[1] == 0 && edge[2] == 0, isThan(edge.Take(1).ToArray()));
                Assert.False(isThan(new int[0]), label);
            }
        }

        [Fact]
        public void AddRangeAppendsAndInsertRangeKeepsTheSourceOrderAtItsIndex()
        {
            var target = new ObservableCollection<string> { "x", "y" };
            int notices = 0;
            target.CollectionChanged += (s, e) => notices++;

            target.AddRange(new List<string> { "a", "b" });
            Assert.Equal(new[] { "x", "y", "a", "b" }, target);
            Assert.Equal(2, notices);

            CollectionUtility.InsertRange(1, target, new List<string> { "c", "d", "e" });
            Assert.Equal(new[] { "x", "c", "d", "e", "y", "a", "b" }, target);
            CollectionUtility.InsertRange(0, target, new List<string> { "0" });
            CollectionUtility.InsertRange(target.Count, target, new List<string> { "9", "10" });
            Assert.Equal(new[] { "0", "x", "c", "d", "e", "y", "a", "b", "9", "10" }, target);

            // Out of bounds nothing is inserted; an empty source changes nothing anywhere.
            Assert.Throws<ArgumentOutOfRangeException>(() => CollectionUtility.InsertRange(target.Count + 1, target, new List<string> { "z" }));
            Assert.Throws<ArgumentOutOfRangeException>(() => CollectionUtility.InsertRange(-1, target, new List<string> { "z" }));
            target.AddRange(new List<string>());
            CollectionUtility.InsertRange(target.Count + 1, target, new List<string>());
            Assert.Equal(10, target.Count);
        }
    }
}
