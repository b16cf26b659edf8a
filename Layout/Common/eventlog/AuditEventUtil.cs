/*
 * Turns raw Windows security-audit event fields into display text. Keywords become success or
 * failure by testing the two audit bits. Access lists and access reasons hold message references
 * written as %% followed by digits; each known reference is swapped for a name from a fixed table,
 * unknown ones are kept verbatim, and the return value tells whether every reference was known.
 * FilesystemAccessListString exposes four of the table's names as shared constants.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Common.eventlog
{
    /// <summary>
    /// アクセス権限の名前(イベントログのアクセスリストを変換した文字列)
    /// </summary>
    public static class FilesystemAccessListString
    {
        public static readonly string ReadData = "ReadData";
        public static readonly string WriteData = "WriteData";
        public static readonly string AppendData = "AppendData";
        public static readonly string Delete = "DELETE";
    }

    /// <summary>
    /// 監査イベントの値(キーワード、アクセスリスト、アクセス理由)を表示用の文字列に変換する
    /// </summary>
    public static class AuditEventUtil
    {
        // StandardEventKeywords.AuditSuccess / AuditFailure
        private const long KEYWORD_AUDIT_SUCCESS = 0x20000000000000;
        private const long KEYWORD_AUDIT_FAILURE = 0x10000000000000;

        // イベントログのメッセージ番号(%%nnnn)と名前
        private static readonly Dictionary<string, string> ACCESS_NAMES = new Dictionary<string, string>
        {
            { "%%4416", FilesystemAccessListString.ReadData },
            { "%%4417", FilesystemAccessListString.WriteData },
            { "%%4418", FilesystemAccessListString.AppendData },
            { "%%4419", "ReadEA" },
            { "%%4420", "WriteEA" },
            { "%%4421", "Execute" },
            { "%%4422", "DeleteChild" },
            { "%%4423", "ReadAttributes" },
            { "%%4424", "WriteAttributes" },
            { "%%1537", FilesystemAccessListString.Delete },
            { "%%1538", "READ_CONTROL" },
            { "%%1539", "WRITE_DAC" },
            { "%%1540", "WRITE_OWNER" },
            { "%%1541", "SYNCHRONIZE" },
            { "%%1542", "ACCESS_SYS_SEC" },
            { "%%1801", "許可" },
            { "%%1802", "拒否" },
        };

        /// <summary>
        /// Matches %% followed by one or more digits anywhere in the text.
        /// </summary>
        private static readonly Regex MESSAGE_NUMBER = new Regex("%%[0-9]+");

        /// <summary>
        /// キーワードを成功/失敗の文字列にする
        /// </summary>
        public static string convertKeyWords(long keywords)
        {
            // Success is tested first, so a value with both bits set reads as success; with
            // neither bit set the result is empty.
            if ((keywords & KEYWORD_AUDIT_SUCCESS) != 0)
            {
                return "成功";
            }
            if ((keywords & KEYWORD_AUDIT_FAILURE) != 0)
            {
                return "失敗";
            }
            return "";
        }

        /// <summary>
        /// アクセスリスト(%%nnnnの並び)を名前の一覧(", "区切り)にする
        /// </summary>
        /// <returns>すべての番号が既知の名前に変換できた場合true</returns>
        public static bool convertAccessList(string accessList, out string converted)
        {
            bool isAllKnown = true;
            List<string> names = new List<string>();
            // Only matched references are kept and any other text in the list is dropped; e.g.
            // "%%4416 %%9999" gives "ReadData, %%9999" and false. A null list or one without
            // references gives an empty string and true.
            foreach (Match match in MESSAGE_NUMBER.Matches(accessList ?? ""))
            {
                string name;
                if (!ACCESS_NAMES.TryGetValue(match.Value, out name))
                {
                    name = match.Value;
                    isAllKnown = false;
                }
                names.Add(name);
            }
            converted = string.Join(", ", names);
            return isAllKnown;
        }

        /// <summary>
        /// アクセス理由の中のメッセージ番号を名前に置き換える
        /// </summary>
        /// <returns>すべての番号が既知の名前に変換できた場合true</returns>
        public static bool convertAccessReason(string accessReason, out string converted)
        {
            bool isAllKnown = true;
            // Unlike convertAccessList, the text around each reference stays in place.
            // Regex.Replace calls the lambda for every match before returning, so isAllKnown is
            // final by the time it is returned.
            converted = MESSAGE_NUMBER.Replace(accessReason ?? "", match =>
            {
                string name;
                if (ACCESS_NAMES.TryGetValue(match.Value, out name))
                {
                    return name;
                }
                isAllKnown = false;
                return match.Value;
            });
            return isAllKnown;
        }
    }
}
