/*
 * Pairs an audit-log search condition and an access-monitoring search condition with a kind tag
 * telling which of the two applies.
 */
namespace Layout.AgentClient
{
    /// <summary>
    /// 監査ログ検索とアクセス監視の検知履歴のどちらかの抽出条件
    /// </summary>
    public class SearchConditions
    {
        public enum SearchConditionsKind
        {
            AuditLog,
            AccessMonitoring
        }

        public SearchConditionsKind ConditionsKind { get; set; }

        public AuditLogSearchConditions ALSearchConditions { get; set; }

        public AccessMonitoringSearchConditions AMSearchConditions { get; set; }

        public SearchConditions(SearchConditionsKind kind, AuditLogSearchConditions alSearchConditions, AccessMonitoringSearchConditions amSearchConditions)
        {
            ConditionsKind = kind;
            ALSearchConditions = alSearchConditions;
            AMSearchConditions = amSearchConditions;
        }

        /// <summary>
        /// 両方の条件を複製する(ページ移動で並び順を反転させても元の条件は変わらない)
        /// </summary>
        public SearchConditions(SearchConditions source)
        {
            ConditionsKind = source.ConditionsKind;
            // Both copy constructors run whatever the kind, so both conditions must be present; a
            // null AMSearchConditions throws inside its copy constructor.
            ALSearchConditions = new AuditLogSearchConditions(source.ALSearchConditions);
            AMSearchConditions = new AccessMonitoringSearchConditions(source.AMSearchConditions);
        }
    }
}
