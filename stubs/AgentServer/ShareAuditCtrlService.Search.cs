// Stand-in for the agent server (エージェントサーバーのスタンドイン): the audit-log search
// (ShareAuditCtrl). getSareList reads one event-log table of the managed server, filters its records
// by the search conditions and returns the next records in time order, strictly after (greater id)
// or before (smaller id) the given record id, at most the number asked for; an empty array when the
// table has no more. cancelGetShareList makes the running call of that cancel id return what it has.
//
// Method codes: SA01 getSareList (01 no such server or table, 02 table being restored, 03 table not
// in the database), SA02 cancelGetShareList (01 no such server).
using System;
using System.Collections.Generic;
using System.Linq;
using Common.eventlog;
using Layout.AgentClient;

namespace AgentServer
{
    public partial class ShareAuditCtrlService
    {
        /// <summary>
        /// getSareList copies one table's log records under the store's lock, rejecting a table
        /// that is being restored, deleted or failed to restore, then hands the records to the
        /// store's search with IsMatched as the filter. IsMatched rejects a record that is outside
        /// the time range, shares no bit with the requested keywords, or has no access kind enabled
        /// in the conditions. It then requires each non-empty text condition to hold, ignoring
        /// case; the share path is always a contains test. cancelGetShareList checks that the
        /// server exists before cancelling.
        /// </summary>
        private const string METHOD_CODE_GET_SHARE_LIST = "SA01";
        private const string METHOD_CODE_CANCEL_GET_SHARE_LIST = "SA02";

        public ShareContentAccess[] getSareList(string MAServerId, AuditLogSearchConditions searchConditions, AuditLogTargetInfo searchTargetInfo)
        {
            List<ShareContentAccess> tableRecords = store.WithServer(MAServerId, METHOD_CODE_GET_SHARE_LIST, data =>
            {
                EventLogTable table = data.FindTable(searchTargetInfo.EventLogTableType, searchTargetInfo.EventLogTableNumber, METHOD_CODE_GET_SHARE_LIST, "01");
                if (table.DataStatus == EventLogTableDataStatus.DuringRestore)
                {
                    throw StandInFault.Create(METHOD_CODE_GET_SHARE_LIST, "02", string.Format("テーブルは復元中です。({0})", table.table_number));
                }
                if (table.DataStatus == EventLogTableDataStatus.Deleted || table.DataStatus == EventLogTableDataStatus.RestoreError)
                {
                    throw StandInFault.Create(METHOD_CODE_GET_SHARE_LIST, "03", string.Format("テーブルのデータは削除されています。({0})", table.table_number));
                }
                return StandInDataManage.TablePart.Log.GetRecords(data, table).ToList();
            });

            return store.SearchRecords(MAServerId, tableRecords, searchConditions.is_desc_of_time_created, searchTargetInfo,
                record => IsMatched(searchConditions, record));
        }

        public void cancelGetShareList(string MAServerId, string CancelId)
        {
            store.WithServer(MAServerId, METHOD_CODE_CANCEL_GET_SHARE_LIST, data => { });
            store.CancelSearch(MAServerId, CancelId);
        }

        /// <summary>
        /// 監査ログが検索条件(期間、成否、操作の種類、アカウント、グループ、IPアドレス、対象ファイル)に合うか
        /// </summary>
        internal static bool IsMatched(AuditLogSearchConditions conditions, ShareContentAccess record)
        {
            if (record.time_created < conditions.time_created_start || conditions.time_created_end < record.time_created)
            {
                return false;
            }
            long keywords = (long)conditions.keywords;
            if (keywords != 0 && (record.keywords & keywords) == 0)
            {
                return false;
            }
            if (!IsAccessKindMatched(conditions, record.access_list))
            {
                return false;
            }
            string targetPath = (record.share_name + "\\" + record.relative_target_name).Replace("\\\\*", "");
            return IsMatched(conditions.user_domain_name, conditions.user_domain_name_detail_condition, AuditRecordMaker.AccountID(record))
                && IsMatched(conditions.subject_group_names, conditions.subject_group_names_detail_condition, record.subject_group_names)
                && IsMatched(conditions.ip_address, conditions.ip_address_detail_condition, record.ip_address)
                && IsMatched(conditions.path_keyword, conditions.path_keyword_detail_condition, targetPath)
                && IsMatched(conditions.share_path, DetailCondition.Include, record.share_local_path);
        }

        /// <summary>
        /// 操作(読み取り、書き込み、削除、その他)のいずれかが指定された種類にあるか
        /// </summary>
        private static bool IsAccessKindMatched(AuditLogSearchConditions conditions, string accessList)
        {
            string converted;
            AuditEventUtil.convertAccessList(accessList, out converted);
            foreach (string access in converted.Split(',').Select(name => name.Trim()))
            {
                bool isMatched;
                if (access == FilesystemAccessListString.ReadData)
                {
                    isMatched = conditions.access_list_read;
                }
                else if (access == FilesystemAccessListString.WriteData || access == FilesystemAccessListString.AppendData)
                {
                    isMatched = conditions.access_list_write;
                }
                else if (access == FilesystemAccessListString.Delete)
                {
                    isMatched = conditions.access_list_delete;
                }
                else
                {
                    isMatched = conditions.access_list_other;
                }
                if (isMatched)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 値が検索語に指定の条件で合うか(検索語が空なら条件なし、大文字と小文字は区別しない)
        /// </summary>
        private static bool IsMatched(string keyword, DetailCondition condition, string value)
        {
            if (string.IsNullOrEmpty(keyword))
            {
                return true;
            }
            string target = value ?? "";
            switch (condition)
            {
                case DetailCondition.Match:
                    return string.Equals(target, keyword, StringComparison.OrdinalIgnoreCase);
                case DetailCondition.StartFrom:
                    return target.StartsWith(keyword, StringComparison.OrdinalIgnoreCase);
                case DetailCondition.NotInclude:
                    return target.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) < 0;
                case DetailCondition.Except:
                    return !string.Equals(target, keyword, StringComparison.OrdinalIgnoreCase);
                default:
                    return target.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }
    }
}
