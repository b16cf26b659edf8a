namespace Layout.Operation
{
    using System;

    /// <summary>検索可能期間 の情報クラス です。</summary>
    public class SearchableRangeInfo
    {
        #region プロパティ

        /// <summary>検索可能期間の開始日時 について取得、設定を行います。</summary>
        public DateTime SearchableStartDate { get; set; }

        /// <summary>検索可能期間の終了日時 について取得、設定を行います。</summary>
        public DateTime SearchableEndDate { get; set; }

        #endregion
    }
}
