// Stand-in for the agent server (エージェントサーバーのスタンドイン): the Task-based twins of the
// contract operations. The generated contracts pair every operation with an ...Async method of the
// same Action; the dispatcher may invoke either (Mono invokes the synchronous one), so each twin
// runs its synchronous operation and hands back its result or its fault as a finished Task.
using System;
using System.Threading.Tasks;

namespace AgentServer
{
    /// <summary>
    /// 同期の操作の結果(または例外)を完了済みのTaskにする
    /// </summary>
    public static class StandInTask
    {
        public static Task<T> Run<T>(Func<T> operation)
        {
            TaskCompletionSource<T> source = new TaskCompletionSource<T>();
            try
            {
                source.SetResult(operation());
            }
            catch (Exception exception)
            {
                source.SetException(exception);
            }
            return source.Task;
        }

        public static Task Run(Action operation)
        {
            return Run<object>(() =>
            {
                operation();
                return null;
            });
        }
    }
}
