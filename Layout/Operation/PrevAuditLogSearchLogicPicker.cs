namespace Layout.Operation
{
    /// <summary>
    /// 監査ログ 検索ロジック 取得者（前方向）
    /// </summary>
    public class PrevAuditLogSearchLogicPicker : AuditLogSearchLogicPicker
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="auditLogWorker">監査ログ 作業ロジック</param>
        public PrevAuditLogSearchLogicPicker(AuditLogWorker auditLogWorker)
            : base(auditLogWorker)
        {
            return;
        }

        /// <summary>
        /// イベントログテーブル 取得者 を 取得
        /// </summary>
        /// <returns>イベントログテーブル 取得者</returns>
        public override EventLogTablePicker PickEventLogTablePicker()
        {
            // A new picker is created on every call; it keeps no state, so sharing one would
            // behave the same.
            EventLogTablePicker eventLogTablePicker = new PrevEventLogTablePicker();
            return eventLogTablePicker;
        }
    }
}
