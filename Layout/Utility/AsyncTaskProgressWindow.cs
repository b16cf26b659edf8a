/*
 * Shows a progress window derived from ProgressWindow while an AsyncTaskProcessor runs the given
 * work, and reports through Execution's return value whether the work completed normally. Each
 * constructor builds the processor with ProcessMethod.Normal, appends a step that sets
 * IsSuccessful to true on completion and false on cancel (and on fault in some overloads), and
 * then puts a Close step in front of every outcome chain. Execution resets the flag, starts the
 * processor, shows the window over its parent and returns the flag once ShowSubWindow returns. The
 * window's cancel event calls Cancel on the processor, which may ask for confirmation first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Layout.Utility
{
    /// <summary>
    /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
    /// </summary>
    public class AsyncTaskProgressWindow : Utility.ProgressWindow
    {
        /// <summary>
        /// 親ウィンドウの設定
        /// </summary>
        private Window ParentWindow { get; set; }

        /// <summary>
        /// 非同期処理実行管理
        /// </summary>
        private AsyncTaskProcessor AsyncProcessor { get; set; }

        /// <summary>
        /// 正常に終了したか
        /// </summary>
        private bool IsSuccessful { get; set; }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodNoraml, completeMethod, cancelMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            // The success step is appended after the caller's completion callback and
            // AddEndProcess then puts Close in front, so completion runs Close, the caller's
            // callback, then IsSuccessful = true.
            AddEndProcessOfCancelProcess();
            // Likewise, cancel runs Close, the caller's cancel callback, then IsSuccessful =
            // false, and a fault runs Close then the no-op fault slot filled by ComplementMethod.
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodNoraml, completeMethod, immediatelyAfterCancelMethod, cancelMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            // ImmediatelyAfterCancelMethod is not wrapped: it runs on the cancelling thread while
            // the window is still open, and Close follows only from the task's own outcome
            // continuation.
            AddEndProcessOfCancelProcess();
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodNoraml, completeMethod, cancelMethod, faulteMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            // This overload adds no failure step to the caller's fault callback, so a fault leaves
            // IsSuccessful at the false value set in Execution.
            AddEndProcessOfCancelProcess();
            // The fault chain here is Close followed by the caller's fault callback.
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="runMethodNoraml">実行する非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<CancellationToken> runMethodNoraml, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodNoraml, completeMethod, immediatelyAfterCancelMethod, cancelMethod, faulteMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            AddEndProcessOfCancelProcess();
            // Appends IsSuccessful = false after the caller's fault callback, so a fault runs
            // Close, the caller's callback, then the flag step.
            AddEndProcessOfFaulteProcess();
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodThereUseObject, useObject, completeMethod, cancelMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            // The object variant only changes what the task runs: UseObject goes to the work
            // delegate as its first argument, while the callback chains match the first
            // constructor.
            AddEndProcessOfCancelProcess();
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodThereUseObject, useObject, completeMethod, immediatelyAfterCancelMethod, cancelMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            // Same chains as the second constructor, with the work delegate that takes the object.
            AddEndProcessOfCancelProcess();
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodThereUseObject, useObject, completeMethod, cancelMethod, faulteMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            AddEndProcessOfCancelProcess();
            // With a fault callback given, this overload does append the failure step, as the one
            // taking every callback does.
            AddEndProcessOfFaulteProcess();
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期の処理実行を管理し、キャンセル機能付き進捗ウィンド表示する
        /// </summary>
        /// <param name="parentWindow">親ウィンドウ</param>
        /// <param name="useObject">runMethodThereUseObjectの第１引数使用オブジェクト</param>
        /// <param name="runMethodThereUseObject">第１引数に使用するオブジェクトを持つ実行非同期メソッド</param>
        /// <param name="completeMethod">正常終了時のメソッド</param>
        /// <param name="immediatelyAfterCancelMethod">処理のキャンセル直後に呼ばれるメソッド</param>
        /// <param name="cancelMethod">処理のキャンセルのタイミングで呼ばれるメソッド</param>
        /// <param name="faulteMethod">例外発生時のメソッド</param>
        /// <param name="isStopConfirmation">キャンセル時に確認を求めるか</param>
        public AsyncTaskProgressWindow(Window parentWindow, Action<Object, CancellationToken> runMethodThereUseObject, Object useObject, Action<CancellationToken> completeMethod, Action immediatelyAfterCancelMethod, Action<AsyncTaskProcessor> cancelMethod, Action<Task, CancellationToken> faulteMethod, bool isStopConfirmation)
        {
            //親ウィンドウ管理
            this.ParentWindow = parentWindow;

            //非同期処理実行管理の生成
            this.AsyncProcessor = new AsyncTaskProcessor(runMethodThereUseObject, useObject, completeMethod, immediatelyAfterCancelMethod, cancelMethod, faulteMethod, Utility.AsyncTaskProcessor.ProcessMethod.Normal, isStopConfirmation);

            //処理追加
            AddEndProcessOfCompleteProcess();
            AddEndProcessOfCancelProcess();
            AddEndProcessOfFaulteProcess();
            this.AddEndProcess();
        }


        /// <summary>
        /// 非同期処理開始
        /// </summary>
        /// <remarks>
        /// <para>非同期処理を実行して、進捗ウィンドを表示する、返却値は成功したかの判定フラグ</para>
        /// </remarks>
        public bool Execution()
        {
            //成功判定フラグ初期化
            IsSuccessful = false;

            //非同期処理開始
            this.AsyncProcessor.Execution();

            //サブウィンドウを親ウィンドウに関連付けて表示する
            WindowUtility.ShowSubWindow(this.ParentWindow, this);

            //返却
            return this.IsSuccessful;
        }


        #region 実行イベント

        //*********************************************************
        // 処理キャンセル時実行イベント
        //*********************************************************
        /// <summary>
        /// 処理キャンセル時実行イベント
        /// </summary>
        protected override void CancelEvent()
        {
            //処理キャンセル
            Cancel();
        }

        #endregion



        /// <summary>
        /// 正常終了時のメソッドに終了時の追加処理を生成
        /// </summary>
        private void AddEndProcessOfCompleteProcess()
        {
            //成功を記録する
            Action addProcess = () =>
            {
                // Runs on the captured context after the caller's completion callback; it is the
                // only step that makes Execution return true, and it is skipped if that callback
                // throws.
                IsSuccessful = true;
            };

            //変更
            AsyncProcessor.AddEndProcessOfCompleteProcessWith(addProcess);
        }


        /// <summary>
        /// 処理キャンセル時のメソッドに終了時の追加処理を生成
        /// </summary>
        private void AddEndProcessOfCancelProcess()
        {
            //失敗を記録する
            Action addProcess = () =>
            {
                // Cancel and completion are exclusive task outcomes, so this only confirms the
                // false value Execution set before starting.
                IsSuccessful = false;
            };

            //変更
            AsyncProcessor.AddEndProcessOfCancelProcessWith(addProcess);
        }


        /// <summary>
        /// 例外発生時のメソッドに終了時の追加処理を生成
        /// </summary>
        private void AddEndProcessOfFaulteProcess()
        {
            //失敗を記録する
            Action<Task, CancellationToken> addProcess = (task, canncellationToken) =>
            {
                // The faulted task and token are ignored; only the flag matters to Execution.
                IsSuccessful = false;
            };

            //変更
            AsyncProcessor.AddEndProcessOfFaulteProcessWith(addProcess);
        }
        

        /// <summary>
        /// 正常終了時のメソッド、処理キャンセル時のメソッド、例外発生時のメソッドの前に呼ばれる終了時の追加処理を生成
        /// </summary>
        private void AddEndProcess()
        {
            // This is placed in front of the complete, cancel and fault callbacks, the fault one
            // included when the caller gave none. The window therefore closes before any caller
            // callback runs.
            Action addProcess = () =>
            {
                // Runs on the processor's captured context, the thread that called Execution, as
                // the first step of every outcome chain.
                Close();
            };

            AsyncProcessor.AddEndProcessBeforeWith(addProcess);
        }


        /// <summary>
        /// 処理キャンセル
        /// </summary>
        private void Cancel()
        {
            // With confirmation enabled, this asks through a message before cancelling; it does
            // nothing once the task has finished. The window stays open until the work actually
            // stops and the cancel continuation, or the completion one if the work ignores the
            // token, closes it.
            AsyncProcessor.Cancel();
        }
    }
}
