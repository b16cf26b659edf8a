/*
 * Runs one caller-supplied work delegate as a task tied to a CancellationTokenSource, then hands
 * its outcome to a completion, cancel or fault callback. These callbacks run on the
 * synchronization context of the thread that calls Execution, which therefore needs one, or
 * TaskScheduler.FromCurrentSynchronizationContext throws. Constructors only store delegates; the
 * Add methods wrap the stored callbacks into chains, putting a new step before or after the
 * existing one. Execution fills unset slots with no-ops, starts the task and attaches one
 * continuation per outcome plus one that sets IsCompleted. Cancel either requests cancellation at
 * once or first asks through a confirmation message, as chosen by the construction flag.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Layout.Utility
{
    /// <summary>
    /// 非同期処理実行を管理する
    /// </summary>
    public class AsyncTaskProcessor
    {
        /// <summary>
        /// 非同期処理実行方法
        /// </summary>
        public enum ProcessMethod
        {
            /// <summary>
            /// 同期で実行する
            /// </summary>
            /// <remarks>
            /// 処理によっては同期で実行する
            /// </remarks>
            Normal = 0,

            /// <summary>
            /// 必ず非同期で実行する
            /// </summary>
            AlwaysAsync,
        }


        /// <summary>
        /// 実行処理タイプ
        /// </summary>
        private enum ProcessType
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal = 0,

            /// <summary>
            /// 処理メソッドが処理で使用するObjectを引数に持つ
            /// </summary>
            ThereUseObject,
        }


        /// <summary>
        /// 処理キャンセル管理
        /// </summary>
        public CancellationTokenSource ManageOfCancel { get; set; }


        /// <summary>
        /// 実行処理のタイプ
        /// </summary>
        private ProcessType RunProcessType { get; set; }

        /// <summary>
        /// 実行する非同期メソッド
        /// </summary>
        private Action<CancellationToken> RunMethodNormal { get; set; }

        /// <summary>
        /// 実行する非同期メソッド
        /// </summary>
        private Action<Object, CancellationToken> RunMethodThereUseObject { get; set; }

        /// <summary>
        /// 処理で使用するObjct
        /// </summary>
        private Object UseObject { get; set; }

        /// <summary>
        /// 正常終了時のメソッド
        /// </summary>
        private Action<CancellationToken> CompleteMethod { get; set; }

        /// <summary>
        /// 処理のキャンセル直後に呼ばれるメソッド
        /// </summary>
        private Action ImmediatelyAfterCancelMethod { get; set; }

        /// <summary>
        /// 処理のキャンセルのタイミングで呼ばれるメソッド
        /// </summary>
        private Action<AsyncTaskProcessor> CancelMethod { get; set; }

        /// <summary>
        /// 例外発生時のメソッド
        /// </summary>
        private Action<Task, CancellationToken> FaulteMethod { get; set; }


        /// <summary>
        /// 通常の処理を同期実行するか非同期実行にするかの特定条件
        /// </summary>
        private ProcessMethod TargetProcessMethod { get; set; }


        /// <summary>
        /// キャンセル時に確認を求めるか
        /// </summary>
        private bool IsStopConfirmation { get; set; }


        /// <summary>
        /// 処理完了
        /// </summary>
        /// <remarks>
        /// 処理完了を判別するために使用
        /// </remarks>
        public bool IsCompleted
        {
            get
            {
                // Read by both cancel paths: once true, neither path requests cancellation or
                // calls ImmediatelyAfterCancelMethod, and the confirmation path asks nothing
                // unless cancellation was already requested.
                return isCompleted;
            }
            // Only the constructors (false) and the end-of-task continuation in Execution (true)
            // write it; nothing sets it back to false after a run.
            private set
            {
                isCompleted = value;
            }
        }
        /// <summary>
        /// Plain field, written by a continuation that may run on a pool thread and read on
        /// whichever thread calls Cancel.
        /// </summary>
        private bool isCompleted = false;


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        public AsyncTaskProcessor(Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            // Every processor gets its own source; its token is passed to StartNew, to the work
            // delegate and to the complete and fault callbacks, so one Cancel reaches an unstarted
            // task, running work and those callbacks alike.
            ManageOfCancel = new CancellationTokenSource();

            // Normal makes MakeAsyncTask run RunMethodNormal; RunMethodThereUseObject stays null
            // here until ComplementMethod gives it a no-op that is never run.
            RunProcessType = ProcessType.Normal;

            // A null work delegate is not rejected: ComplementMethod turns it into a no-op, so the
            // task completes at once and CompleteMethod fires.
            RunMethodNormal = runMethodNoraml;

            // Called with the shared token, on the captured context, only when the task ran to
            // completion, which includes work that returned early after seeing a cancel request.
            CompleteMethod = completeMethod;

            // Called with this processor as its argument, on the captured context, only when the
            // task ends in the Canceled state.
            CancelMethod = cancelMethod;

            // Normal lets StartNew use TaskScheduler.Current; AlwaysAsync forces
            // TaskScheduler.Default (see MakeAsyncTask).
            TargetProcessMethod = targetProcessMethod;

            // True routes Cancel through CancelWithThereConfirmation, false straight to
            // CancelWithWithoutConfirmation.
            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        public AsyncTaskProcessor(Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            // Same setup as the first constructor plus ImmediatelyAfterCancelMethod; the fault
            // slot stays null until ComplementMethod fills it.
            ManageOfCancel = new CancellationTokenSource();

            RunProcessType = ProcessType.Normal;

            RunMethodNormal = runMethodNoraml;

            CompleteMethod = completeMethod;

            // Runs synchronously on the thread that calls Cancel, right after the token is
            // cancelled and without waiting for the task to stop.
            ImmediatelyAfterCancelMethod = immediatelyAfterCancelMethod;

            CancelMethod = cancelMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        public AsyncTaskProcessor(Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            ManageOfCancel = new CancellationTokenSource();

            RunProcessType = ProcessType.Normal;

            RunMethodNormal = runMethodNoraml;

            CompleteMethod = completeMethod;

            CancelMethod = cancelMethod;

            // Runs on the captured context with the faulted task, whose Exception holds the
            // AggregateException thrown by the work; without this argument Execution still
            // attaches a no-op fault continuation.
            FaulteMethod = faulteMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        public AsyncTaskProcessor(Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            // Sets every callback slot from its arguments; ComplementMethod later replaces only
            // those passed as null, plus the unused RunMethodThereUseObject.
            ManageOfCancel = new CancellationTokenSource();

            RunProcessType = ProcessType.Normal;

            RunMethodNormal = runMethodNoraml;

            CompleteMethod = completeMethod;

            ImmediatelyAfterCancelMethod = immediatelyAfterCancelMethod;

            CancelMethod = cancelMethod;

            FaulteMethod = faulteMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        public AsyncTaskProcessor(Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            ManageOfCancel = new CancellationTokenSource();

            // ThereUseObject makes MakeAsyncTask call RunMethodThereUseObject with UseObject;
            // RunMethodNormal stays null and is later filled with a no-op that never runs.
            RunProcessType = ProcessType.ThereUseObject;

            RunMethodThereUseObject = runMethodThereUseObject;

            // Stored as given, null included, and read on the task's thread when the work starts.
            UseObject = useObject;

            CompleteMethod = completeMethod;

            CancelMethod = cancelMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        public AsyncTaskProcessor(Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            ManageOfCancel = new CancellationTokenSource();

            RunProcessType = ProcessType.ThereUseObject;

            RunMethodThereUseObject = runMethodThereUseObject;

            UseObject = useObject;

            CompleteMethod = completeMethod;

            // Same role as in the Normal-type overloads: runs on the cancelling thread right after
            // the token is cancelled.
            ImmediatelyAfterCancelMethod = immediatelyAfterCancelMethod;

            CancelMethod = cancelMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        public AsyncTaskProcessor(Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            ManageOfCancel = new CancellationTokenSource();

            RunProcessType = ProcessType.ThereUseObject;

            RunMethodThereUseObject = runMethodThereUseObject;

            UseObject = useObject;

            CompleteMethod = completeMethod;

            CancelMethod = cancelMethod;

            FaulteMethod = faulteMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }


        /// <summary>
        /// 非同期の処理実行を管理
        /// </summary>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        public AsyncTaskProcessor(Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, ProcessMethod targetProcessMethod, bool isStopConfirmation)
        {
            // Object-variant counterpart of the constructor that takes every callback.
            ManageOfCancel = new CancellationTokenSource();

            RunProcessType = ProcessType.ThereUseObject;

            RunMethodThereUseObject = runMethodThereUseObject;

            UseObject = useObject;

            CompleteMethod = completeMethod;

            ImmediatelyAfterCancelMethod = immediatelyAfterCancelMethod;

            CancelMethod = cancelMethod;

            FaulteMethod = faulteMethod;

            TargetProcessMethod = targetProcessMethod;

            IsStopConfirmation = isStopConfirmation;

            IsCompleted = false;
        }

        /// <summary>
        /// 処理を実行
        /// </summary>
        public void Execution()
        {
            //非ジェネリック処理
            {
                //処理追加
                ComplementMethod();

                //メソッドを実行するスケジューラー
                TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                //メソッドを非同期で実行
                Task task = MakeAsyncTask();

                //正常終了時のメソッドを登録
                task.ContinueWith((antecedent) => CompleteMethod(ManageOfCancel.Token), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, scheduler);

                //処理キャンセル時のメソッドを登録
                task.ContinueWith((antecedent) => CancelMethod(this), CancellationToken.None, TaskContinuationOptions.OnlyOnCanceled, scheduler);

                //例外発生時のメソッドを登録
                if(FaulteMethod != null)
                {
                    // ComplementMethod has filled FaulteMethod, so this is always registered.
                    // Fault hooks added after Execution are never called.
                    task.ContinueWith((antecedent) => FaulteMethod(antecedent, ManageOfCancel.Token), CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, scheduler);
                }

                //処理完了通知
                Action asyncEndProcess = () =>
                {
                    // Runs for completion, cancel and fault alike.
                    IsCompleted = true;
                };

                // Given no options and no scheduler, this continuation fires for every outcome and
                // runs on TaskScheduler.Current as of this call, normally the thread pool rather
                // than the captured context; nothing orders it against the three callbacks above,
                // so IsCompleted may still read false while one of them runs.
                task.ContinueWith((antecedent) => asyncEndProcess());
            }
        }


        /// <summary>
        /// 処理のキャンセル(確認なし)
        /// </summary>
        public void CancelWithWithoutConfirmation()
        {
            //処理の完了判別
            if(IsCompleted != true)
            {
                //処理をキャンセルする
                ManageOfCancel.Cancel();

                //処理のキャンセル直後で呼ばれるメソッドを実行する
                ImmediatelyAfterCancelMethod();
            }
        }


        /// <summary>
        /// 処理のキャンセル
        /// </summary>
        public void Cancel()
        {
            //IsStopConfirmationの値で処理のキャンセル命令が実行される
            if(IsStopConfirmation == true)
            {
                //処理のキャンセル、キャンセルの停止で確認あり
                CancelWithThereConfirmation();
            }
            else
            {
                //処理のキャンセル、キャンセルの停止で確認なし
                CancelWithWithoutConfirmation();
            }
        }


        /// <summary>
        /// 正常終了時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は正常終了時のメソッドの後に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfCompleteProcessWith(Action addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CompleteMethod = CreateProcessWith(CompleteMethod, addMethod);
        }


        /// <summary>
        /// 正常終了時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は正常終了時のメソッドの前に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfBeforeCompleteProcessWith(Action addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CompleteMethod = CreateProcessWith(addMethod, CompleteMethod);
        }


        /// <summary>
        /// 正常終了時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は正常終了時のメソッドの後に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfCompleteProcessWith(Action<CancellationToken> addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CompleteMethod = CreateProcessWith(CompleteMethod, addMethod);
        }


        /// <summary>
        /// 正常終了時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は正常終了時のメソッドの前に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfBeforeCompleteProcessWith(Action<CancellationToken> addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CompleteMethod = CreateProcessWith(addMethod, CompleteMethod);
        }


        /// <summary>
        /// 処理キャンセル時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は処理キャンセル時のメソッドの後に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfCancelProcessWith(Action addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CancelMethod = CreateProcessWith(CancelMethod, addMethod);
        }


        /// <summary>
        /// 処理キャンセル時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は処理キャンセル時のメソッドの前に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfBeforeCancelProcessWith(Action addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CancelMethod = CreateProcessWith(addMethod, CancelMethod);
        }


        /// <summary>
        /// 処理キャンセル時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は処理キャンセル時のメソッドの後に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfCancelProcessWith(Action<AsyncTaskProcessor> addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CancelMethod = CreateProcessWith(CancelMethod, addMethod);
        }


        /// <summary>
        /// 処理キャンセル時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は処理キャンセル時のメソッドの前に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfBeforeCancelProcessWith(Action<AsyncTaskProcessor> addMethod)
        {
            //処理追加
            ComplementMethod();

            //メソッド生成
            CancelMethod = CreateProcessWith(addMethod, CancelMethod);
        }


        /// <summary>
        /// 例外発生時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は例外発生時のメソッドの後に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfFaulteProcessWith(Action<Task, CancellationToken> addMethod)
        {
            //FaultMessageが未登録か判定
            if(FaulteMethod == null)
            {
                //メソッド生成
                FaulteMethod = new Action<Task, CancellationToken>((task, cancellationToken) =>
                {
                });
            }

            //ターゲットとなるメソッドを登録
            Action<Task, CancellationToken> targetMethod = FaulteMethod;

            //メソッド生成
            FaulteMethod = new Action<Task, CancellationToken>((task, cancellationToken) =>
            {
                // targetMethod is the chain as it stood when this method was called, so repeated
                // calls accumulate steps in call order; unlike the other Add methods, this one
                // does not call ComplementMethod and fills only FaulteMethod.
                targetMethod(task, cancellationToken);
                // Runs only if targetMethod returned normally; an exception there skips this step.
                addMethod(task, cancellationToken);
            });
        }


        /// <summary>
        /// 例外発生時のメソッドに対して終了時の追加処理を登録
        /// </summary>
        /// <remarks>
        /// 終了時の追加処理は例外発生時のメソッドの前に成形する
        /// </remarks>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessOfBeforeFaulteProcessWith(Action<Task, CancellationToken> addMethod)
        {
            //FaultMessageが未登録か判定
            if(FaulteMethod == null)
            {
                //メソッド生成
                FaulteMethod = new Action<Task, CancellationToken>((task, cancellationToken) =>
                {
                });
            }

            //ターゲットとなるメソッドを登録
            Action<Task, CancellationToken> targetMethod = FaulteMethod;

            //メソッド生成
            FaulteMethod = new Action<Task, CancellationToken>((task, cancellationToken) =>
            {
                // The added step runs first; for example, fault chain F with one after-add of Y
                // and one before-add of X gives X, F, Y whatever order the two adds came in.
                addMethod(task, cancellationToken);
                // Skipped if addMethod throws.
                targetMethod(task, cancellationToken);
            });
        }


        /// <summary>
        /// 正常終了時のメソッド、処理キャンセル時のメソッド、例外発生時のメソッドの後にそれぞれ呼ばれるメソッドを登録
        /// </summary>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessWith(Action addMethod)
        {
            //処理追加
            AddEndProcessOfCompleteProcessWith(addMethod);
            // The complete step has filled every callback, the fault one included, so the fault
            // step is always added.
            AddEndProcessOfCancelProcessWith(addMethod);

            //例外発生時の有無
            if(FaulteMethod != null)
            {
                //メソッド生成
                Action<Task, CancellationToken> runMethodOfAboutFault = new Action<Task, CancellationToken>((task, cancellationToken) =>
                {
                    // The task and token from the fault continuation are dropped because addMethod
                    // takes no arguments; with callbacks C, K, F and step A, the chains become C
                    // then A, K then A, and F then A.
                    addMethod();
                });

                //処理追加
                AddEndProcessOfFaulteProcessWith(runMethodOfAboutFault);
            }
        }


        /// <summary>
        /// 正常終了時のメソッド、処理キャンセル時のメソッド、例外発生時のメソッドの前にそれぞれ呼ばれるメソッドを登録
        /// </summary>
        /// <param name="addMethod">終了時の追加処理</param>
        public void AddEndProcessBeforeWith(Action addMethod)
        {
            //処理追加
            AddEndProcessOfBeforeCompleteProcessWith(addMethod);
            // Same rule as the "after" variant: the fault step is always added.
            AddEndProcessOfBeforeCancelProcessWith(addMethod);

            //例外発生時の有無
            if (FaulteMethod != null)
            {
                //メソッド生成
                Action<Task, CancellationToken> runMethodOfAboutFault = new Action<Task, CancellationToken>((task, cancellationToken) =>
                {
                    // Same wrapping placed in front: the chains become A then C, A then K, and A
                    // then F.
                    addMethod();
                });

                //処理追加
                AddEndProcessOfBeforeFaulteProcessWith(runMethodOfAboutFault);
            }
        }


        /// <summary>
        /// 各処理メソッドの未登録防止
        /// </summary>
        private void ComplementMethod()
        {
            //登録処理の判定
            if (RunMethodNormal == null)
            {
                //何もしない処理を登録する
                RunMethodNormal = new Action<CancellationToken>((cancellationToken) => { });
            }

            // Every slot is filled, even those of the run type not in use, so later composition
            // and invocation never see a null delegate. FaulteMethod is filled too, so a fault
            // always reaches the end steps added by AddEndProcessWith and AddEndProcessBeforeWith.
            if (RunMethodThereUseObject == null)
            {
                RunMethodThereUseObject = new Action<Object, CancellationToken>((useObject, cancellationToken) => { });
            }

            // Each check only fills a null slot, so calling ComplementMethod repeatedly, as
            // Execution and every complete and cancel Add method do, keeps whatever chain is
            // already stored.
            if (CompleteMethod == null)
            {
                // Empty completion step, so CreateProcessWith always has a delegate to wrap at the
                // first after-add or before-add.
                CompleteMethod = new Action<CancellationToken>((cancellationToken) => { });
            }

            if (CancelMethod == null)
            {
                CancelMethod = new Action<AsyncTaskProcessor>((asyncTaskProcessor) => { });
            }

            if (FaulteMethod == null)
            {
                FaulteMethod = new Action<Task, CancellationToken>((task, cancellationToken) => { });
            }

            // CancelWithWithoutConfirmation calls this slot without a null check, so cancelling
            // before Execution or any complete or cancel Add method depends on a non-null
            // constructor argument.
            if (ImmediatelyAfterCancelMethod == null)
            {
                ImmediatelyAfterCancelMethod = new Action(() => { });
            }
        }


        /// <summary>
        /// 非同期のメソッド作成
        /// </summary>
        /// <returns>非同期のメソッド</returns>
        private Task MakeAsyncTask()
        {
            //タスク
            Task task = null;

            //処理タイプ判定
            switch(RunProcessType)
            {
                //通常
                case ProcessType.Normal:
                    //条件処理判定
                    if(TargetProcessMethod == ProcessMethod.AlwaysAsync)
                    {
                        //非同期メソッドを作成(同期で実行されずに、必ず非同期で実行される)
                        task = Task.Factory.StartNew(() => RunMethodNormal(ManageOfCancel.Token), ManageOfCancel.Token, TaskCreationOptions.None, TaskScheduler.Default);
                    }
                    else
                    {
                        //非同期メソッドを作成
                        task = Task.Factory.StartNew(() => RunMethodNormal(ManageOfCancel.Token), ManageOfCancel.Token);
                    }
                // Both branches pass the token to StartNew, so a cancel requested before the task
                // starts ends it Canceled without running the delegate. The Normal branch uses
                // TaskScheduler.Current, which is the thread pool unless Execution is called from
                // inside a task on another scheduler such as the UI context, in which case the
                // work runs on that thread; AlwaysAsync pins the work to TaskScheduler.Default.
                break;

                //実行メソッドが使用オブジェクトを持つ
                case ProcessType.ThereUseObject:
                    //条件処理判定
                    if (TargetProcessMethod == ProcessMethod.AlwaysAsync)
                    {
                        //非同期メソッドを作成(同期で実行されずに、必ず非同期で実行される)
                        task = Task.Factory.StartNew(() => RunMethodThereUseObject(UseObject, ManageOfCancel.Token), ManageOfCancel.Token, TaskCreationOptions.None, TaskScheduler.Default);
                    }
                    else
                    {
                        //非同期メソッドを作成
                        task = Task.Factory.StartNew(() => RunMethodThereUseObject(UseObject, ManageOfCancel.Token), ManageOfCancel.Token);
                    }
                // Same scheduling rule; UseObject and the token are read when the task runs. Once
                // the delegate has started, the task ends Canceled only if it throws
                // OperationCanceledException carrying this token, as ThrowIfCancellationRequested
                // does; if it just returns after seeing the request, the task counts as completed
                // and CompleteMethod runs, and any other exception leads to FaulteMethod.
                break;
            }

            //返却
            return task;
        }

        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action CreateProcessWith(Action targetMethod, Action addMethod)
        {
            //メソッド生成(addMethodを正常終了時メソッドに登録する)
            Action resultMethod = new Action(() =>
            {
                targetMethod();
                addMethod();
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action<CancellationToken> CreateProcessWith(Action<CancellationToken> targetMethod, Action addMethod)
        {
            //メソッド生成
            Action<CancellationToken> resultMethod = new Action<CancellationToken>((cancellationToken) =>
            {
                // Chosen when an Action is appended to CompleteMethod; the token reaches only the
                // original completion step. Both delegates are captured now, but the continuations
                // in Execution read CompleteMethod, CancelMethod and FaulteMethod when they fire,
                // so a wrap made after Execution but before the outcome still takes effect.
                targetMethod(cancellationToken);
                // Skipped if targetMethod throws; the exception leaves the continuation and ends
                // that continuation task faulted.
                addMethod();
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action<CancellationToken> CreateProcessWith(Action targetMethod, Action<CancellationToken> addMethod)
        {
            //メソッド生成
            Action<CancellationToken> resultMethod = new Action<CancellationToken>((cancellationToken) =>
            {
                // Chosen by AddEndProcessOfBeforeCompleteProcessWith(Action): targetMethod is the
                // new step, so it runs ahead of the completion chain, which still gets the token.
                targetMethod();
                addMethod(cancellationToken);
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action<CancellationToken> CreateProcessWith(Action<CancellationToken> targetMethod, Action<CancellationToken> addMethod)
        {
            //メソッド生成
            Action<CancellationToken> resultMethod = new Action<CancellationToken>((cancellationToken) =>
            {
                // Both sides take the token; used by the Action<CancellationToken> complete
                // overloads in either order, the before variant passing the new step as
                // targetMethod.
                targetMethod(cancellationToken);
                addMethod(cancellationToken);
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action<AsyncTaskProcessor> CreateProcessWith(Action<AsyncTaskProcessor> targetMethod, Action addMethod)
        {
            //メソッド生成
            Action<AsyncTaskProcessor> resultMethod = new Action<AsyncTaskProcessor>((asyncTaskProcessor) =>
            {
                // Used when a parameterless step is appended to CancelMethod; only the original
                // cancel callback receives the processor.
                targetMethod(asyncTaskProcessor);
                addMethod();
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action<AsyncTaskProcessor> CreateProcessWith(Action targetMethod, Action<AsyncTaskProcessor> addMethod)
        {
            //メソッド生成
            Action<AsyncTaskProcessor> resultMethod = new Action<AsyncTaskProcessor>((asyncTaskProcessor) =>
            {
                // Used for a parameterless step placed before CancelMethod; the Close step of
                // AsyncTaskProgressWindow reaches the cancel chain through this overload.
                targetMethod();
                addMethod(asyncTaskProcessor);
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 終了時の追加処理を正常終了時のメソッドに対して終了時の追加処理を登録して、メソッドを作成
        /// </summary>
        /// <param name="targetMethod">ターゲットとなるメソッド</param>
        /// <param name="addMethod">終了時の追加処理</param>
        /// <returns>終了時の追加処理が登録されたメソッド</returns>
        private Action<AsyncTaskProcessor> CreateProcessWith(Action<AsyncTaskProcessor> targetMethod, Action<AsyncTaskProcessor> addMethod)
        {
            //メソッド生成
            Action<AsyncTaskProcessor> resultMethod = new Action<AsyncTaskProcessor>((asyncTaskProcessor) =>
            {
                // Both sides receive the same processor, which the cancel continuation in
                // Execution passes as this.
                targetMethod(asyncTaskProcessor);
                addMethod(asyncTaskProcessor);
            });

            //返却
            return resultMethod;
        }


        /// <summary>
        /// 処理のキャンセル(確認あり)
        /// </summary>
        private void CancelWithThereConfirmation()
        {
            //キャンセル状態か
            if(this.ManageOfCancel.Token.IsCancellationRequested == true)
            {
                //キャンセルの停止処理要求
                Message.ConfirmationMessages.MakeAboutCheckStoppingProcess();
            }
            else
            {
                //処理の完了判別
                if(IsCompleted != true)
                {
                    //キャンセル処理要求
                    bool isCancel = Message.ConfirmationMessages.MakeAboutCheckDiscontinuationOfProcess();

                    //判定
                    if(isCancel == true)
                    {
                        //処理のキャンセル実行
                        CancelWithWithoutConfirmation();
                    }
                }
            }
        }
    }
}
