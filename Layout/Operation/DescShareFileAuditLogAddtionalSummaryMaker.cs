/*
 * Builds the summary row for one run of share-file audit logs and reverses the run's order for
 * display. It copies the run's first entry as the summary, reverses the members, fills in merged
 * keywords and access operations, and puts the summary in front. When summaries are stripped
 * again, the remaining list is reversed back.
 */
using Common.eventlog;
using Layout.Audit;
using Layout.AgentClient;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Layout.Operation {
    /// <summary>
    /// 共有ファイル監査ログ追加集約制作者
    /// </summary>
    public class DescShareFileAuditLogAddtionalSummaryMaker : ShareFileAuditLogAddtionalSummaryMaker {

        #region 基底メソッド オーバーライド

        /// <summary>
        /// 共有ファイル監査ログ 追加集約を制作する。
        /// </summary>
        /// <param name="targetShareFileAuditLog">初期化対象の共有ファイル監査ログ</param>
        /// <returns>コピーした共有ファイル監査ログ</returns>
        protected override List<ShareFileAuditLog> MakeAddSummaryWithAuditLog(List<ShareFileAuditLog> targetShareFileAuditLog) {

            // Works on a new list so that Reverse and Insert leave the caller's list unchanged.
            // The summary copies the entry that was first before the reverse, which ends up as the
            // last member.
            var returnAuditLogList = new List<ShareFileAuditLog>(targetShareFileAuditLog);

            // 監査ログ リスト中 最初の共有ファイル監査ログ
            var firstShareFileAuditLog = new ShareFileAuditLog(returnAuditLogList.First());

            // 並び順を逆転
            returnAuditLogList.Reverse();

            // 集約情報付加フラグON
            firstShareFileAuditLog.IsSummaryLog = true;

            // 表示切替えボタン 表示変更
            firstShareFileAuditLog.OpenDataButtonVisibility = Visibility.Visible;
            // The summary starts collapsed, so only its open button is shown.
            firstShareFileAuditLog.CloseDataButtonVisibility = Visibility.Collapsed;

            // キーワード集約を取得する。
            firstShareFileAuditLog.ConvertedKeywords = this.GetKeywordSummary(returnAuditLogList);

            // アクセスリスト集約を取得する。
            firstShareFileAuditLog.OmittedAccessList = this.GetAccessListSummary(returnAuditLogList);

            // 集約情報 監査ログを先頭に挿入する
            returnAuditLogList.Insert(0, firstShareFileAuditLog);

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
            // Reverses the whole stripped list. For one group, [S, x2, x1] is stripped to [x2, x1]
            // and returned as [x1, x2], the run's original order.
            returnAuditLogList.Reverse();

            // Returns a new list, so the stripped list passed in is not reordered.
            return returnAuditLogList;
        }

        #endregion

    }
}
