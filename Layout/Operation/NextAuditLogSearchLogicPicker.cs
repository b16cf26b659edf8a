namespace Layout.Operation
{
    /// <summary>
    /// 監査ログ 検索ロジック 取得者（次方向）
    /// </summary>
    public class NextAuditLogSearchLogicPicker : AuditLogSearchLogicPicker
    {
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="auditLogWorker">監査ログ 作業ロジック</param>
        public NextAuditLogSearchLogicPicker(AuditLogWorker auditLogWorker)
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
            EventLogTablePicker eventLogTablePicker = new NextEventLogTablePicker();
            return eventLogTablePicker;
        }
    }
}
