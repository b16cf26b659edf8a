/*
 * Holds the filter for reading access-monitoring detection history. Rule ID, created-time range
 * and sort order travel in the WCF contract, while the nullable range inputs, the all-period flag,
 * the 4H/24H/7D/all-period flags and the selected list index stay on the client for the screen.
 * rule_id and SelectedRuleIndex raise PropertyChanged so bound views follow them.
 * MakeSearchConditions works on a copy from the copy constructor and turns the screen inputs into
 * the concrete range sent to the server, leaving the input object as it was.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Layout.AgentClient
{
    /// <summary>
    /// アクセス監視の検知履歴の抽出条件
    /// </summary>
    [DataContract(Name = "AccessMonitoringSearchConditions", Namespace = "wcf")]
    public class AccessMonitoringSearchConditions : INotifyPropertyChanged
    {
        private string ruleID;
        /// <summary>対象ルールID(空文字は全てのルール)。ルール一覧の選択に伝える</summary>
        [DataMember]
        public string rule_id
        {
            get { return ruleID; }
            set
            {
                ruleID = value;
                // Raised on every assignment, even when the value does not change.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("rule_id"));
            }
        }
        [DataMember]
        public DateTime time_created_start { get; set; }
        [DataMember]
        public DateTime time_created_end { get; set; }
        [DataMember]
        public bool is_desc_of_time_created { get; set; }

        // 以下の項目は画面表示処理でのみ使用される項目(データメンバーではない)
        /// <summary>期間指定の開始値</summary>
        public DateTime? time_created_start_value { get; set; }
        /// <summary>期間指定の終了値</summary>
        public DateTime? time_created_end_value { get; set; }
        /// <summary>全期間を検索するか</summary>
        public bool IsCheckedAllPeriod { get; set; }
        public bool IsSearcheContents4H { get; set; }
        public bool IsSearcheContents24H { get; set; }
        public bool IsSearcheContents7D { get; set; }
        public bool IsSearcheContentsAllPeriod { get; set; }

        /// <summary>
        /// -1 means no row of the rule list is selected.
        /// </summary>
        private int selectedRuleIndex = -1;
        /// <summary>ルール一覧で選択されている位置</summary>
        public int SelectedRuleIndex
        {
            get { return selectedRuleIndex; }
            set
            {
                selectedRuleIndex = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedRuleIndex"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A new condition means all rules, newest first, whole period; time_created_start and
        /// time_created_end stay default(DateTime) until MakeSearchConditions fills them.
        /// </summary>
        public AccessMonitoringSearchConditions()
        {
            rule_id = "";
            is_desc_of_time_created = true;
            IsCheckedAllPeriod = true;
        }

        /// <summary>
        /// Field-by-field copy, so the copy can be changed without touching the source.
        /// PropertyChanged subscribers are not carried over, and a null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public AccessMonitoringSearchConditions(AccessMonitoringSearchConditions source)
        {
            rule_id = source.rule_id;
            time_created_start = source.time_created_start;
            time_created_end = source.time_created_end;
            is_desc_of_time_created = source.is_desc_of_time_created;
            time_created_start_value = source.time_created_start_value;
            time_created_end_value = source.time_created_end_value;
            IsCheckedAllPeriod = source.IsCheckedAllPeriod;
            IsSearcheContents4H = source.IsSearcheContents4H;
            IsSearcheContents24H = source.IsSearcheContents24H;
            IsSearcheContents7D = source.IsSearcheContents7D;
            IsSearcheContentsAllPeriod = source.IsSearcheContentsAllPeriod;
            selectedRuleIndex = source.selectedRuleIndex;
        }

        /// <summary>
        /// 入力画面の値から抽出条件を生成する。全期間または未指定の端はテーブルの記録範囲とし、
        /// 終了日時は記録範囲の終わりを超えない。
        /// </summary>
        public static AccessMonitoringSearchConditions MakeSearchConditions(AccessMonitoringSearchConditions inputSearchConditions, DateTime startDate, DateTime endDate)
        {
            // Works on a copy, so the caller's screen object keeps its inputs.
            AccessMonitoringSearchConditions cond = new AccessMonitoringSearchConditions(inputSearchConditions);

            // With the all-period flag the given table range is used as is, e.g. startDate 1 Jan
            // and endDate 31 Jan give exactly that range.
            if (cond.IsCheckedAllPeriod)
            {
                cond.time_created_start = startDate;
                cond.time_created_end = endDate;
            }
            else
            {
                // A missing start takes startDate, and an explicit start is kept even if it is
                // earlier. Only the end is clamped: an end value of 5 Feb with endDate 31 Jan
                // gives 31 Jan, and no end value also gives 31 Jan.
                cond.time_created_start = cond.time_created_start_value ?? startDate;
                DateTime end = cond.time_created_end_value ?? endDate;
                cond.time_created_end = end > endDate ? endDate : end;
            }

            // A null rule ID is turned into the empty value that selects all rules.
            if (cond.rule_id == null)
            {
                cond.rule_id = "";
            }

            return cond;
        }
    }
}
