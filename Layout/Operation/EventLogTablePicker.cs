/*
 * Base class for picking a neighbour of a given event log table. The concrete subclass decides
 * which neighbour to take from a list position, and the shared method first finds the position of
 * the table whose number the search target names.
 */
namespace Layout.Operation
{
    using Layout.AgentClient;
    using System.Collections.Generic;

    /// <summary>
    /// イベントログテーブル 取得者 抽象クラス
    /// </summary>
    public abstract class EventLogTablePicker
    {
        /// <summary>
        /// 現在位置を基準に イベントログテーブルを取得 の 抽象メソッド
        /// </summary>
        /// <param name="targetEventLogTableList">対象イベントログテーブル一覧</param>
        /// <param name="currentPosition">現在位置</param>
        /// <returns>イベントログテーブル（該当なしの場合 null）</returns>
        public abstract EventLogTable PickEventLogTable(List<EventLogTable> targetEventLogTableList, int currentPosition);

        /// <summary>
        /// 検索対象情報のテーブル番号を基準に イベントログテーブルを取得
        /// </summary>
        /// <param name="targetEventLogTableList">対象イベントログテーブル一覧</param>
        /// <param name="searchTargetInfo">検索対象情報</param>
        /// <returns>イベントログテーブル（該当なしの場合 null）</returns>
        public EventLogTable PickEventLogTable(List<EventLogTable> targetEventLogTableList, AuditLogTargetInfo searchTargetInfo)
        {
            EventLogTable pickedEventLogTable = null;
            // Scans from the start and stops at the first table whose table_number equals the
            // target's EventLogTableNumber, then lets the subclass pick relative to that position.
            // With numbers 3, 5 and 8 and a target of 5, position 1 is passed on: the next picker
            // returns 8 and the previous picker returns 3. If no table matches, null is returned.
            for (int position = 0; position < targetEventLogTableList.Count; position++)
            {
                EventLogTable eventLogTable = targetEventLogTableList[position];
                if (eventLogTable.table_number == searchTargetInfo.EventLogTableNumber)
                {
                    pickedEventLogTable = this.PickEventLogTable(targetEventLogTableList, position);
                    break;
                }
            }
            return pickedEventLogTable;
        }
    }
}
