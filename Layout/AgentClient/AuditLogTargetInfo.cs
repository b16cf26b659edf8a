/*
 * Describes where the next batch of audit logs is read from: a table, named by type and number, a
 * log ID within it, whether to read after or before that ID, how many rows, and an ID the request
 * can be cancelled by. Two negative sentinel IDs mark reading from the table's edge and having no
 * next ID.
 */
using System.Runtime.Serialization;

namespace Layout.AgentClient
{
    /// <summary>
    /// 監査ログ取得の対象位置(テーブルとその中のログID)と取得件数
    /// </summary>
    [DataContract(Name = "AuditLogTargetInfo", Namespace = "wcf")]
    public class AuditLogTargetInfo
    {
        /// <summary>ID指定なし(テーブルの端から取得する)</summary>
        public const long AUDIT_LOG_ID_NONE_SPECIFIED = -1;
        /// <summary>取得したログがなく、次のIDの情報がない</summary>
        public const long AUDIT_LOG_ID_NO_INFORMATION = -2;

        [DataMember]
        public string EventLogTableType { get; set; }
        [DataMember]
        public int EventLogTableNumber { get; set; }
        [DataMember]
        public long AuditLogID { get; set; }
        [DataMember]
        public bool IsAfterSpecifiedID { get; set; }
        [DataMember]
        public int NumberToGet { get; set; }
        [DataMember]
        public string CancelId { get; set; }

        public AuditLogTargetInfo()
        {
            // A new target starts at the table edge and reads in the after-ID direction.
            AuditLogID = AUDIT_LOG_ID_NONE_SPECIFIED;
            IsAfterSpecifiedID = true;
        }

        /// <summary>
        /// Field-by-field copy, so a caller can move AuditLogID or flip the direction for the next
        /// batch without changing the source.
        /// </summary>
        public AuditLogTargetInfo(AuditLogTargetInfo source)
        {
            EventLogTableType = source.EventLogTableType;
            EventLogTableNumber = source.EventLogTableNumber;
            AuditLogID = source.AuditLogID;
            IsAfterSpecifiedID = source.IsAfterSpecifiedID;
            NumberToGet = source.NumberToGet;
            CancelId = source.CancelId;
        }
    }
}
