/*
 * Picks the table directly after a given position in the list, or returns null when no table
 * follows.
 */
namespace Layout.Operation
{
    using Layout.AgentClient;
    using System.Collections.Generic;

    /// <summary>
    /// 次のイベントログテーブル 取得者
    /// </summary>
    public class NextEventLogTablePicker : EventLogTablePicker
    {
        /// <summary>
        /// 現在位置の次のイベントログテーブルを取得
        /// </summary>
        /// <param name="targetEventLogTableList">対象イベントログテーブル一覧</param>
        /// <param name="currentPosition">現在位置</param>
        /// <returns>イベントログテーブル（該当なしの場合 null）</returns>
        public override EventLogTable PickEventLogTable(List<EventLogTable> targetEventLogTableList, int currentPosition)
        {
            EventLogTable pickedEventLogTable = null;
            int nextPosition = currentPosition + 1;
            // With three tables, position 1 gives index 2 and returns that table. Position 2 gives
            // 3, which is out of range, so null is returned.
            if (nextPosition < targetEventLogTableList.Count)
            {
                pickedEventLogTable = targetEventLogTableList[nextPosition];
            }
            return pickedEventLogTable;
        }
    }
}
