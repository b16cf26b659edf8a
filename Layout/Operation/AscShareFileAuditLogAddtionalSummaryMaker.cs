/*
 * Builds the summary row for one run of share-file audit logs kept in their given order. It copies
 * the run's last entry, marks the copy as a summary, fills in merged keywords and access
 * operations, and places the copy in front of the run. When summaries are stripped again, the
 * remaining entries are returned in the same order.
 */
using Common.eventlog;
using Layout.Audit;
using Layout.AgentClient;
using log4net;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Layout.Operation {
    /// <summary>
    /// 共有ファイル監査ログ追加集約制作者
    /// </summary>
    public class AscShareFileAuditLogAddtionalSummaryMaker : ShareFileAuditLogAddtionalSummaryMaker {

        #region 基底メソッド オーバーライド

        /// <summary>
        /// 共有ファイル監査ログ 追加集約を制作する。
        /// </summary>
        /// <param name="targetShareFileAuditLog">初期化対象の共有ファイル監査ログ</param>
        /// <returns>コピーした共有ファイル監査ログ</returns>
        protected override List<ShareFileAuditLog> MakeAddSummaryWithAuditLog(List<ShareFileAuditLog> targetShareFileAuditLog) {

            // Works on a new list so that the Insert below leaves the caller's list unchanged.
            var returnAuditLogList = new List<ShareFileAuditLog>(targetShareFileAuditLog);

            // 監査ログ リスト中 最後の共有ファイル監査ログ
            var lastShareFileAuditLog = new ShareFileAuditLog(returnAuditLogList.Last());

            // 集約情報付加フラグON
            lastShareFileAuditLog.IsSummaryLog = true;

            // 表示切替えボタン 表示変更
            lastShareFileAuditLog.OpenDataButtonVisibility = Visibility.Visible;
            // The summary starts collapsed: the open button shows and the close button hides.
            // AuditLogSummaryOperator reads these flags to decide whether an open or close request
            // does anything.
            lastShareFileAuditLog.CloseDataButtonVisibility = Visibility.Collapsed;

            // キーワード集約を取得する。
            lastShareFileAuditLog.ConvertedKeywords = this.GetKeywordSummary(returnAuditLogList);

            // アクセスリスト集約を取得する。
            lastShareFileAuditLog.OmittedAccessList = this.GetAccessListSummary(returnAuditLogList);

            // 最後の監査ログを先頭に挿入する
            returnAuditLogList.Insert(0, lastShareFileAuditLog);

            // 戻り値
            return returnAuditLogList;
        }

        /// <summary>
        /// 監査ログ リストを監査ログ一覧表 登録形式にする為に調整する。
        /// </summary>
        /// <param name="targetAuditLogList">対象監査ログリスト</param>
        /// <returns>データベースの監査ログの並び順を見た目と同期させるように調整された監査ログリスト</returns>
        protected override List<AuditLog> AdjustAlignmentOfAuditLog(List<AuditLog> targetAuditLogList) {
            // 表示テーブル リストを元に戻す
            var returnAuditLogList = new List<AuditLog>(targetAuditLogList);

            // No reordering is needed for this order, unlike the descending variant, which
            // reverses here.
            return returnAuditLogList;
        }

        #endregion
    }
}
