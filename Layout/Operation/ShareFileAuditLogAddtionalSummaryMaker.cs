/*
 * Splits a share-file audit-log list into consecutive runs that share IP address, subject user
 * name, group ID and target path. Each run goes to a subclass hook that adds a summary row, and
 * the result is one list per run. Removing summaries keeps the non-summary rows and lets the
 * subclass restore their order. Shared helpers merge a run's success and failure keywords and its
 * access operations into short labels.
 */
using Common.eventlog;
using Layout.Audit;
using Layout.AgentClient;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Layout.Operation {
    /// <summary>
    /// 共有ファイル監査ログ追加集約制作者 基底
    /// </summary>
    public abstract class ShareFileAuditLogAddtionalSummaryMaker : AuditLogAddtionalSummaryMaker {

        /// <summary>
        /// 共有ファイル監査ログ 追加集約を制作する。
        /// </summary>
        /// <param name="targetShareFileAuditLog">初期化対象の共有ファイル監査ログ</param>
        /// <returns>コピーした共有ファイル監査ログ</returns>
        protected abstract List<ShareFileAuditLog> MakeAddSummaryWithAuditLog(List<ShareFileAuditLog> targetShareFileAuditLog);


        /// <summary>
        /// 監査ログ リストを監査ログ一覧表 登録形式にする為に調整する。
        /// </summary>
        /// <param name="targetAuditLogList">対象監査ログリスト</param>
        /// <returns>データベースの監査ログの並び順を見た目と同期させるように調整された監査ログリスト</returns>
        protected abstract List<AuditLog> AdjustAlignmentOfAuditLog(List<AuditLog> targetAuditLogList);


        #region 親メソッド オーバーライド

        /// <summary>
        /// 監査ログを基に追加集約する。
        /// </summary>
        /// <param name="targetAuditLogList">対象監査ログリスト</param>
        /// <returns>追加集約した監査ログリストのリスト</returns>
        public override List<List<AuditLog>> MakeAddSummaryWithAuditLog(List<AuditLog> targetAuditLogList) {

            // 戻り値
            var returnAuditLogList = new List<List<AuditLog>>();

            // 監査ログ リストを共有ファイル監査ログ リストにキャスト
            var shareFileAuditLogList = targetAuditLogList.ConvertAll<ShareFileAuditLog>(targetItem => targetItem as ShareFileAuditLog);
            // 監査ログ リスト中 最初の共有ファイル監査ログ
            var firstShareFileAuditLog = shareFileAuditLogList.FirstOrDefault();
            // An empty input returns an empty list of groups.
            if(targetAuditLogList.Count > 0) {

                var addtionalSummaryTargetAuditLogList = new List<ShareFileAuditLog>();
                // The loop runs one past the end, and that extra pass yields null, which forces
                // the last run to be flushed. At index 0 the entry is compared with itself, so no
                // flush happens there. For example, logs A, A, B flush [A, A] at index 2 and [B]
                // at index 3.
                for(Int32 index = 0; index < shareFileAuditLogList.Count + 1; index += 1) {

                    // 監査ログ リスト中 共有ファイル監査ログ
                    ShareFileAuditLog shareFileAuditLog = null;
                    // Beyond the last element, shareFileAuditLog stays null, which triggers the
                    // final flush.
                    if(index < shareFileAuditLogList.Count) {
                        shareFileAuditLog = shareFileAuditLogList[index];
                    }

                    // 同じ操作者名に対応する監査対象か
                    // 同じPCのユーザからの操作か
                    // かつ、同じ操作カテゴリID
                    if(shareFileAuditLog == null
                        || shareFileAuditLog.IpAddress!=(firstShareFileAuditLog.IpAddress)
                        || shareFileAuditLog.SubjectUserName != (firstShareFileAuditLog.SubjectUserName)
                        || !shareFileAuditLog.GroupID.Equals(firstShareFileAuditLog.GroupID)
                        // かつ、同じ対象パス
                        || shareFileAuditLog.TargetPath != firstShareFileAuditLog.TargetPath) {

                        // 監査ログを基に追加集約する。
                        var convertedAuditLogList = this.MakeAddSummaryWithAuditLog(addtionalSummaryTargetAuditLogList);
                        // Converts the run back to List<AuditLog> item by item so it fits the
                        // base-class return type.
                        var convertedAuditLogGroup = convertedAuditLogList.ConvertAll<AuditLog>(targetItem => targetItem);

                        // Runs are appended in input order, one inner list per run.
                        returnAuditLogList.Add(convertedAuditLogGroup);

                        // 最初の監査ログを初期化し直す
                        firstShareFileAuditLog = shareFileAuditLog;

                        // リストクリア
                        addtionalSummaryTargetAuditLogList.Clear();
                    }

                    // The current entry continues the run, or after a flush becomes the first
                    // member of the new run.
                    addtionalSummaryTargetAuditLogList.Add(shareFileAuditLog);
                }
            }

            return returnAuditLogList;
        }

        /// <summary>
        /// 追加集約監査ログを基に追加集約を除く。
        /// </summary>
        /// <param name="includedSummaryAuditLogList">追加集約した監査ログリスト</param>
        /// <returns>除かれた監査ログリスト</returns>
        public override List<AuditLog> ExceptSummaryFromAuditLog(List<AuditLog> includedSummaryAuditLogList) {

            // 戻り値
            var returnAuditLogList = new List<AuditLog>();

            // 監査ログ リストを共有ファイル監査ログ リストにキャスト
            var shareFileAuditLogList = includedSummaryAuditLogList.ConvertAll<ShareFileAuditLog>(targetItem => targetItem as ShareFileAuditLog);

            // An empty input gives an empty result.
            if(shareFileAuditLogList.Count > 0) {

                var exceptSummaryTargetAuditLogList = new List<AuditLog>();

                // 追加情報の付いていない監査ログのみ収集する。
                foreach(ShareFileAuditLog auditLog in shareFileAuditLogList) {
                    // 追加情報の付いていない監査ログか
                    if(auditLog.IsSummaryLog == false) {
                        // Summary rows are dropped, and the original entries keep the order in
                        // which they appear.
                        exceptSummaryTargetAuditLogList.Add(auditLog);
                    }
                }

                // 監査ログ リストを監査ログ一覧表 登録形式にする為に調整する。
                exceptSummaryTargetAuditLogList = this.AdjustAlignmentOfAuditLog(exceptSummaryTargetAuditLogList);

                // Adds the rows reordered by the subclass to the result that is returned.
                returnAuditLogList.AddRange(exceptSummaryTargetAuditLogList);
            }

            return returnAuditLogList;
        }

        #endregion


        #region 製品間共通メソッド

        /// <summary>
        /// キーワード集約を取得する。
        /// </summary>
        /// <param name="targetShareFileAuditLog">キーワード集約対象の共有ファイル監査ログリスト</param>
        /// <returns>キーワード集約</returns>
        protected String GetKeywordSummary(List<ShareFileAuditLog> targetShareFileAuditLog) {

            // 対象監査ログリスト中にある操作結果状態を解析
            String convertedKeywords = "";
            // The result contains "成功" and "失敗" at most once each, in the order they were first
            // seen and joined by a comma. For example, keywords of 失敗, 成功, 成功 give "失敗,成功", and an
            // empty list gives "".
            foreach(ShareFileAuditLog shareFileAuditLog in targetShareFileAuditLog) {
                // Uses a substring test, so any keyword text containing the word counts.
                if(shareFileAuditLog.ConvertedKeywords.IndexOf("成功") >= 0) {
                    if(convertedKeywords.IndexOf("成功") < 0) {
                        // 初めて成功を見つけた時のみ文字列に追加する。
                        if(convertedKeywords.IndexOf("失敗") >= 0) {
                            // A comma is added only when the other word is already present, so the
                            // result never starts with a comma.
                            convertedKeywords += (",");
                        }

                        convertedKeywords += ("成功");
                    }
                }
                if(shareFileAuditLog.ConvertedKeywords.IndexOf("失敗") >= 0) {
                    if(convertedKeywords.IndexOf("失敗") < 0) {
                        // 初めて失敗を見つけた時のみ文字列に追加する。
                        if(convertedKeywords.IndexOf("成功") >= 0) {
                            // Same comma rule as above, applied in the other order.
                            convertedKeywords += (",");
                        }

                        convertedKeywords += ("失敗");
                    }
                }
            }

            return convertedKeywords;
        }

        /// <summary>
        /// アクセスリスト集約を取得する。
        /// </summary>
        /// <param name="targetShareFileAuditLog">アクセスリスト集約対象の共有ファイル監査ログリスト</param>
        /// <returns>アクセスリスト集約</returns>
        protected String GetAccessListSummary(List<ShareFileAuditLog> targetShareFileAuditLog) {
            // Each flag is set once any log in the run contains that kind of operation, and is
            // never cleared.
            var isReadVirtualDataOmitted = false;
            var isWriteVirtualDataOmitted = false;
            var isDeleteVirtualDataOmitted = false;
            var isLongListOmitted = false;

            // アクセスリストの分離処理
            foreach(var item in targetShareFileAuditLog) {
                // Splits the comma list and trims each part so that spaced items still match the
                // known strings.
                var splitedStrings = item.AccessList.Split(',');
                var splitedList = new List<string>();
                foreach(var splitedString in splitedStrings) {
                    splitedList.Add(splitedString.Trim());
                }

                // List.Remove deletes a single occurrence and reports whether it found one.
                if(splitedList.Remove(FilesystemAccessListString.ReadData))
                    isReadVirtualDataOmitted = true;

                // 書込みと追記は「書き込み」にまとめる
                if(splitedList.Remove(FilesystemAccessListString.WriteData))
                    isWriteVirtualDataOmitted = true;
                // Write and append both set the write flag, so they appear as the single label
                // "書き込み".
                if(splitedList.Remove(FilesystemAccessListString.AppendData))
                    isWriteVirtualDataOmitted = true;

                if(splitedList.Remove(FilesystemAccessListString.Delete))
                    isDeleteVirtualDataOmitted = true;

                // Anything left over sets the other flag. An empty AccessList splits into one
                // empty item and so counts as other.
                if(splitedList.Count > 0) {
                    // 上記以外の操作があったら「その他」にまとめる
                    isLongListOmitted = true;
                }
            }

            // Labels always come out in the fixed order read, write, delete, other, whatever their
            // order in the logs.
            var omittedList = new List<string>();
            if(isReadVirtualDataOmitted)
                omittedList.Add("読み取り");
            if(isWriteVirtualDataOmitted)
                omittedList.Add("書き込み");
            if(isDeleteVirtualDataOmitted)
                omittedList.Add("削除");
            if(isLongListOmitted)
                omittedList.Add("その他");

            // Each label is followed by a comma, and the final Remove drops the trailing comma. An
            // entry with read, append and one unknown item gives "読み取り,書き込み,その他". With an empty
            // input list the builder stays empty and Remove(-1, 1) throws
            // ArgumentOutOfRangeException.
            var omittedAccessListString = new StringBuilder();
            foreach(var item in omittedList) {
                omittedAccessListString.Append(item).Append(",");
            }

            // 末尾の区切り文字を除く
            return omittedAccessListString.Remove(omittedAccessListString.Length - 1, 1).ToString();
        }

        #endregion

    }
}
