/*
 * Holds one audit log entry for the audit log list, together with UI state for that entry's row.
 * The entry data is the event table type and number, ID, record ID, creation time, level, and raw
 * plus converted keywords. The row flags IsDefaultBackgroundColor and IsSummaryLog are plain
 * fields. Only the open and close button visibilities call OnPropertyChanged, so only those two
 * reach bound controls after a change. The copy constructor duplicates the entry fields and both
 * row flags, and the copy's button visibilities start as Hidden.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using Layout.Setting;
using Layout.Utility;
using Layout.Utility.Setting;
using System.Windows;

namespace Layout.Audit
{
    public class AuditLog : ModelBase
    {
        #region 各アイテム
        public string EventLogTableType { set; get;}

        public int EventLogTableNumber { set; get; }

        public long ID { set; get; }

        public string EventRecordID { set; get; }

        public DateTime TimeCreated { set; get; }

        public string Level { set; get; }

        public string Keywords { set; get; }

        public string ConvertedKeywords { set; get; }
        #endregion
        
        #region 監査ログ一覧のUI動作用の情報
        /// <summary>
        /// Starts true for every new entry and stays true until a caller clears it. Setting it,
        /// like setting IsSummaryLog, raises no change notification.
        /// </summary>
        private bool isDefaultBackgroundColor = true;
        /// <summary>
        /// 監査ログ行の背景のデフォルトフラグ
        /// </summary>
        public bool IsDefaultBackgroundColor
        {
            get
            {
                return this.isDefaultBackgroundColor;
            }
            set
            {
                this.isDefaultBackgroundColor = value;
            }
        }

        private bool isSummaryLog = false;
        /// <summary>
        /// 監査ログ行の背景のサマリフラグ
        /// </summary>
        public bool IsSummaryLog
        {
            get
            {
                return this.isSummaryLog;
            }
            set
            {
                this.isSummaryLog = value;
            }
        }

        #region 操作アイコン

        /// <summary>
        /// Both button visibilities start as Hidden rather than Collapsed, so the buttons keep
        /// their layout space while they are invisible.
        /// </summary>
        private Visibility openDataButtonVisibility = Visibility.Hidden;
        /// <summary>
        /// 開くボタンの表示非表示情報のプロパティ
        /// </summary>
        public Visibility OpenDataButtonVisibility
        {
            get { return openDataButtonVisibility; }
            set
            {
                openDataButtonVisibility = value;
                OnPropertyChanged("OpenDataButtonVisibility");
            }
        }

        private Visibility closeDataButtonVisibility = Visibility.Hidden;
        /// <summary>
        /// 閉じるボタンの表示非表示情報のプロパティ
        /// </summary>
        public Visibility CloseDataButtonVisibility
        {
            get { return closeDataButtonVisibility; }
            set
            {
                closeDataButtonVisibility = value;
                OnPropertyChanged("CloseDataButtonVisibility");
            }
        }
        #endregion
        #endregion

        #region コンストラクタ
        public AuditLog()
        {

        }

        /// <summary>
        /// Reads every property of originalAuditLog, so a null argument throws
        /// NullReferenceException at the first assignment.
        /// </summary>
        public AuditLog(AuditLog originalAuditLog)
        {
            this.IsDefaultBackgroundColor = originalAuditLog.IsDefaultBackgroundColor;
            this.IsSummaryLog = originalAuditLog.IsSummaryLog;
            this.EventLogTableType = originalAuditLog.EventLogTableType;
            this.EventLogTableNumber = originalAuditLog.EventLogTableNumber;
            this.ID = originalAuditLog.ID;
            this.EventRecordID = originalAuditLog.EventRecordID;
            this.TimeCreated = originalAuditLog.TimeCreated;
            this.Level = originalAuditLog.Level;
            this.Keywords = originalAuditLog.Keywords;
            this.ConvertedKeywords = originalAuditLog.ConvertedKeywords;
        }
        #endregion
    }
}
