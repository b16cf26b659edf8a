/*
 * Expands and collapses summary groups in the ObservableCollection bound to the audit-log table.
 * Opening a summary row takes the entries that follow it in the full summarized list, up to the
 * next summary entry, and inserts them right after the row. Closing removes the rows that follow
 * it in the display list, again up to the next summary entry. The open and close button
 * visibilities act as the group's state: each single-group method returns early unless the
 * matching button is visible, and flips both buttons when done.
 */
using Common.eventlog;
using Layout.Audit;
using Layout.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Layout.Operation {
    /// <summary>
    /// 監査ログ集約操作
    /// </summary>
    public class AuditLogSummaryOperator {

        /// <summary>
        /// 指定した集約情報 監査ログ配下 監査ログを開く
        /// </summary>
        /// <param name="targetAuditLogList">開く操作の対象となる監査ログリスト</param>
        /// <param name="targetAuditLog">開く操作の対象となる監査ログ</param>
        /// <param name="summarizedAuditLogList">集約情報を与えられた監査ログ</param>
        public void OpenRelevantAuditLogToSummary(
            ObservableCollection<Audit.AuditLog>   targetAuditLogList,          // 開く操作の対象となる監査ログリスト
            Audit.AuditLog                         targetAuditLog,              // 開く操作の対象となる監査ログ
            List<Audit.AuditLog>                   summarizedAuditLogList       // 集約情報を与えられた監査ログ
        ) {

            List<Audit.AuditLog> addingAuditLogList = new List<Audit.AuditLog>();

            // 表示切替えボタン 表示されていないなら
            if(targetAuditLog.OpenDataButtonVisibility == Visibility.Collapsed) {
                // An already open group is left alone, which keeps its children from being
                // inserted twice.
                return;
            }

            // 表示テーブルリスト中にある指定した集約情報 監査ログ探索
            Int32 searchIndex = 0;
            // Leaves searchIndex one past the target row. If the target is not in the display
            // list, the index ends at Count, so the insert appends at the end.
            for(; searchIndex < targetAuditLogList.Count; searchIndex += 1) {
                Audit.AuditLog thisAuditLog = targetAuditLogList[searchIndex];

                if(targetAuditLog == thisAuditLog) {
                    searchIndex += 1;
                    break;
                }
            }

            // 追加集約した監査ログリスト中にある指定した集約情報 監査ログ探索
            Int32 summarySearchIndex = 0;
            // If the target is missing from the summarized list, the index ends at Count and
            // nothing is collected.
            for(; summarySearchIndex < summarizedAuditLogList.Count; summarySearchIndex += 1) {
                Audit.AuditLog summarizedAuditLog = summarizedAuditLogList[summarySearchIndex];
                if(targetAuditLog == summarizedAuditLog) {
                    summarySearchIndex += 1;	        // 集約ハンドルボタン 直下から
                    break;
                }
            }

            // 指定した集約情報 監査ログ配下 監査ログを収集する
            for(; summarySearchIndex < summarizedAuditLogList.Count; summarySearchIndex += 1) {
                // Collects until the next summary entry. For example, with a summarized list of
                // [S1, a, b, S2, c], opening S1 collects a and b, which then go directly below S1
                // in the table.
                Audit.AuditLog summarizedAuditLog = summarizedAuditLogList[summarySearchIndex];

                // 見つけるまで又は、別集約情報 監査ログを見つけるまで
                if( (targetAuditLog != summarizedAuditLog) && (summarizedAuditLog.IsSummaryLog) ) {
                    break;
                }

                // 集約情報 監査ログ 集約配下 監査ログ収集
                addingAuditLogList.Add(summarizedAuditLog);
            }

            // 表示テーブルに指定した集約情報 監査ログ配下 監査ログを挿入する
            CollectionUtility.InsertRange<Audit.AuditLog>(searchIndex, targetAuditLogList, addingAuditLogList);

            // 表示切替えボタン 表示変更
            targetAuditLog.OpenDataButtonVisibility = Visibility.Collapsed;
            // Marks the group as open, so a later close request is accepted and a repeated open
            // request is ignored.
            targetAuditLog.CloseDataButtonVisibility = Visibility.Visible;
        }

        /// <summary>
        /// 指定した集約情報 監査ログ配下 監査ログを閉じる
        /// </summary>
        public void CloseRelevantAuditLogToSummary(
            ObservableCollection<Audit.AuditLog>   targetAuditLogList,          // 閉じる操作の対象となる監査ログリスト
            Audit.AuditLog                         targetAuditLog               // 閉じる操作の対象となる監査ログ
        ) {

            // 表示切替えボタン 表示されていないなら
            if(targetAuditLog.CloseDataButtonVisibility == Visibility.Collapsed) {
                // An already closed group is left alone.
                return;
            }

            // 表示テーブルリスト中にある指定した集約情報 監査ログ探索
            Int32 searchIndex = 0;
            // Leaves searchIndex on the first row below the target.
            for(; searchIndex < targetAuditLogList.Count; searchIndex += 1) {
                Audit.AuditLog thisAuditLog = targetAuditLogList[searchIndex];

                if(targetAuditLog == thisAuditLog) {
                    searchIndex += 1;
                    break;
                }
            }

            // 指定した集約情報 監査ログ配下 監査ログを見つける
            for(; searchIndex < targetAuditLogList.Count; searchIndex += 1) {
                // For example, with a display of [S1, a, b, S2] and closing S1: a is removed at
                // index 1, and the decrement keeps the index on 1, so b is removed next. S2 then
                // ends the loop.
                Audit.AuditLog thisAuditLog = targetAuditLogList[searchIndex];

                // 見つけるまで又は、別集約情報 監査ログを見つけるまで
                if( (targetAuditLog != thisAuditLog) && (thisAuditLog.IsSummaryLog) ) {
                    break;
                }

                // 表示テーブルから監査ログ削除
                targetAuditLogList.Remove(thisAuditLog);

                // リスト削除によって表示テーブル上の集約情報 監査ログ配下 次監査ログの検索インデックスが一つ前に移っているので、
                // 次の監査ログ検索位置を先送りしない様に調整する。
                searchIndex -= 1;
            }

            // 表示切替えボタン 表示変更
            targetAuditLog.OpenDataButtonVisibility = Visibility.Visible;
            // Marks the group as closed, so the next open request inserts its children again.
            targetAuditLog.CloseDataButtonVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 集約情報 監査ログ配下 すべて監査ログを開く
        /// </summary>
        public void OpenAllRelevantAuditLogToSummary(
            ObservableCollection<Audit.AuditLog>   targetAuditLogList,          // 開く操作の対象となる監査ログリスト
            List<Audit.AuditLog>                   summarizedAuditLogList       // 集約情報を与えられた監査ログ
        ) {
            // 集約情報 監査ログ リスト
            List<Audit.AuditLog> summaryAduitLogList = new List<Audit.AuditLog>();

            // [Summary]タグが付いた監査ログ 収集
            foreach(Audit.AuditLog thisAuditLog in targetAuditLogList) {
                // Summary rows are gathered first because the open calls below insert into
                // targetAuditLogList. Enumerating that collection while it changes would throw.
                if(thisAuditLog.IsSummaryLog) {
                    summaryAduitLogList.Add(thisAuditLog);
                }
            }

            // 集約情報 監査ログ配下 すべて監査ログを開く
            foreach(Audit.AuditLog thisSummaryAduitLog in summaryAduitLogList) {
                // Iterates the snapshot, so the rows inserted by each open call are never
                // revisited.
                this.OpenRelevantAuditLogToSummary(targetAuditLogList, thisSummaryAduitLog, summarizedAuditLogList);
            }
        }

        /// <summary>
        /// 集約情報 監査ログ配下 すべて監査ログを閉じる
        /// </summary>
        public void CloseAllRelevantAuditLogToSummary(
            ObservableCollection<Audit.AuditLog>   targetAuditLogList           // 閉じる操作の対象となる監査ログリスト
        ) {
            // 集約情報 監査ログ リスト
            List<Audit.AuditLog> summaryAduitLogList = new List<Audit.AuditLog>();

            // [Summary]タグが付いた監査ログ 収集
            foreach(Audit.AuditLog thisAuditLog in targetAuditLogList) {
                // Summary rows are gathered first because the close calls below remove rows from
                // the collection being scanned.
                if(thisAuditLog.IsSummaryLog) {
                    summaryAduitLogList.Add(thisAuditLog);
                }
            }

            // 集約情報 監査ログ配下 すべて監査ログを閉じる
            foreach(Audit.AuditLog thisSummaryAduitLog in summaryAduitLogList) {
                // Each call removes only the rows under its own summary entry, up to the next
                // summary row.
                this.CloseRelevantAuditLogToSummary(targetAuditLogList, thisSummaryAduitLog);
            }
        }
    }
}
