/*
 * Picks the table directly before a given position in the list, or returns null when the position
 * is the first one.
 */
namespace Layout.Operation
{
    using Layout.AgentClient;
    using System.Collections.Generic;

    /// <summary>
    /// 前のイベントログテーブル 取得者
    /// </summary>
    public class PrevEventLogTablePicker : EventLogTablePicker
    {
        /// <summary>
        /// 現在位置の前のイベントログテーブルを取得
        /// </summary>
        /// <param name="targetEventLogTableList">対象イベントログテーブル一覧</param>
        /// <param name="currentPosition">現在位置</param>
        /// <returns>イベントログテーブル（該当なしの場合 null）</returns>
        public override EventLogTable PickEventLogTable(List<EventLogTable> targetEventLogTableList, int currentPosition)
        {
            EventLogTable pickedEventLogTable = null;
            int prevPosition = currentPosition - 1;
            // Position 0 gives -1 and returns null; position 2 returns the table at index 1.
            if (prevPosition >= 0)
            {
                pickedEventLogTable = targetEventLogTableList[prevPosition];
            }
            return pickedEventLogTable;
        }
    }
}
