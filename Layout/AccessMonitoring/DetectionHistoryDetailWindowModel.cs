/*
 * Holds the state that the detection detail window binds to: a log-present flag, the matched rules
 * and the audit-log detail rows. Each setter stores the value and then calls
 * ModelBase.OnPropertyChanged with the property's name. Both collections are created non-null, so
 * the window can add items right after construction without any null checks.
 */
namespace Layout.AccessMonitoring
{
    using System.Collections.ObjectModel;
    using Layout.AgentClient;
    using Layout.Audit;
    using Layout.Utility;

    /// <summary>
    /// 検知履歴ウィンドウModel
    /// </summary>
    public class DetectionHistoryDetailWindowModel : ModelBase
    {
        /// <summary>
        /// ログ有無フラグ
        /// </summary>
        private bool isLogExist = false;

        /// <summary>
        /// ログ有無フラグのプロパティ
        /// </summary>
        public bool IsLogExist
        {
            get
            {
                return this.isLogExist;
            }

            set
            {
                this.isLogExist = value;
                // The string must match the property name exactly, or bindings to IsLogExist will
                // not refresh.
                this.OnPropertyChanged("IsLogExist");
            }
        }

        /// <summary>
        /// 検知に対象したルール
        /// </summary>
        private ObservableCollection<AccessMonitoringRuleLog> ruleList = new ObservableCollection<AccessMonitoringRuleLog>();

        /// <summary>
        /// 検知に対象したルールのプロパティ
        /// </summary>
        public ObservableCollection<AccessMonitoringRuleLog> RuleList
        {
            get
            {
                return this.ruleList;
            }

            set
            {
                // Replacing the whole collection raises RuleList's change notification, so
                // bindings switch to the new instance.
                this.ruleList = value;
                this.OnPropertyChanged("RuleList");
            }
        }

        /// <summary>
        /// 検知された監査ログ
        /// </summary>
        private ObservableCollection<AuditLogDetail> targetAuditLogDetail = new ObservableCollection<AuditLogDetail>();

        /// <summary>
        /// 検知された監査ログのプロパティ
        /// </summary>
        public ObservableCollection<AuditLogDetail> TargetAuditLogDetail
        {
            get
            {
                return this.targetAuditLogDetail;
            }

            set
            {
                // As with RuleList, only replacing the collection raises this notification; adding
                // rows relies on the collection's own events.
                this.targetAuditLogDetail = value;
                this.OnPropertyChanged("TargetAuditLogDetail");
            }
        }
    }
}
