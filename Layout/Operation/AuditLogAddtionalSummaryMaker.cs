/*
 * Defines the contract for grouping audit logs into summary blocks and for removing those summary
 * rows again. Two static helpers pick out the entries whose IsSummaryLog flag is set.
 */
using System.Collections.Generic;

namespace Layout.Operation {

    /// <summary>
    /// 監査ログ追加集約制作者 基底
    /// </summary>
    public abstract class AuditLogAddtionalSummaryMaker {

        /// <summary>
        /// 監査ログを基に追加集約する。
        /// </summary>
        /// <param name="targetAuditLogList">対象監査ログリスト</param>
        /// <returns>追加集約した監査ログリストのリスト</returns>
        public abstract List<List<Audit.AuditLog>> MakeAddSummaryWithAuditLog(List<Audit.AuditLog> targetAuditLogList);


        /// <summary>
        /// 追加集約監査ログを基に追加集約を除く。
        /// </summary>
        /// <param name="includedSummaryAuditLogList">追加集約した監査ログリスト</param>
        /// <returns>除かれた監査ログリスト</returns>
        public abstract List<Audit.AuditLog> ExceptSummaryFromAuditLog(List<Audit.AuditLog> includedSummaryAuditLogList);


        #region 製品間共通メソッド

        /// <summary>
        /// 集約情報 監査ログ 取得
        /// </summary>
        /// <param name="includedSummaryAuditLogList">追加集約した監査ログリスト</param>
        /// <returns>集約情報 監査ログ</returns>
        public static Audit.AuditLog GetSummaryAuditLog(List<Audit.AuditLog> includedSummaryAuditLogList) {
            // Stays null when no entry is flagged, including when the list is empty.
            Audit.AuditLog summaryAuditLog = null;

            // 追加集約した監査ログリストより集約フラグがONのコピー対象監査ログを検索する
            foreach(Audit.AuditLog auditLog in includedSummaryAuditLogList) {
                // The first flagged entry wins, and any later summary entries are ignored.
                if(auditLog.IsSummaryLog) {
                    summaryAuditLog = auditLog;
                    break;
                }
            }

            return summaryAuditLog;
        }

        /// <summary>
        /// 追加集約監査ログリストを取得する。
        /// </summary>
        /// <param name="includedSummaryAuditLogList">追加集約した監査ログリスト</param>
        /// <returns>集約情報 監査ログ</returns>
        public static List<Audit.AuditLog> GetSummaryAuditLogList(List<Audit.AuditLog> includedSummaryAuditLogList) {
            // Unlike GetSummaryAuditLog, this collects every flagged entry in list order and
            // returns an empty list when none are found.
            List<Audit.AuditLog> summaryAuditLogList = new List<Audit.AuditLog>();

            // 追加集約した監査ログリストより集約フラグがONのコピー対象監査ログを検索する
            foreach(Audit.AuditLog auditLog in includedSummaryAuditLogList) {
                if(auditLog.IsSummaryLog) {
                    summaryAuditLogList.Add(auditLog);
                }
            }

            return summaryAuditLogList;
        }

        #endregion

    }
}
