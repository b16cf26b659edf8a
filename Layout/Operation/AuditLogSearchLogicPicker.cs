namespace Layout.Operation
{
    using Layout.AgentClient;

    /// <summary>
    /// 監査ログ 検索ロジック 取得者 抽象クラス
    /// </summary>
    public abstract class AuditLogSearchLogicPicker
    {
        #region Properties（non-public）

        /// <summary>
        /// 監査ログ 作業ロジック
        /// </summary>
        private readonly AuditLogWorker AuditLogWorkLogic;
        #endregion

        /// <summary>
        /// 監査ログ 検索ロジック 取得者 の 抽象メソッド
        /// </summary>
        /// <returns>イベントログテーブル 取得者</returns>
        public abstract EventLogTablePicker PickEventLogTablePicker();

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="auditLogWorker">監査ログ 作業ロジック</param>
        public AuditLogSearchLogicPicker(AuditLogWorker auditLogWorker)
        {
            // The worker is stored once and returned unchanged by PickAuditLogWorker; subclasses
            // only choose the table direction.
            this.AuditLogWorkLogic = auditLogWorker;
            return;
        }

        /// <summary>
        /// 監査ログ 操作ロジック を 取得
        /// </summary>
        /// <returns>監査ログ 操作ロジック</returns>
        public AuditLogWorker PickAuditLogWorker()
        {
            return this.AuditLogWorkLogic;
        }
    }
}
