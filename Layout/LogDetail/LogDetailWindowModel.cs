/*
 * Binding model for the log detail window. It exposes one observable list of label/value rows, and
 * replacing the whole list raises a change notification through ModelBase.
 */
using System.Collections.ObjectModel;
using Layout.Audit;
using Layout.Utility;

namespace Layout.LogDetail
{
    /// <summary>
    /// LogDetailWindowに適用するモデルクラス
    /// </summary>
    /// <remarks>
    /// INotifyPropertyChangedの実装をModelBaseのOnPropertyChangedに委譲する。
    /// </remarks>
    public class LogDetailWindowModel : ModelBase
    {
        /// <summary>
        /// このウィンドウにて表示するログ詳細一覧のリスト
        /// </summary>
        public ObservableCollection<AuditLogDetail> TargetAuditLogDetail
        {
            get { return this.targetAuditLogDetail; }
            set
            {
                this.targetAuditLogDetail = value;
                // Only replacing the collection raises this notification; items added to the
                // collection notify through ObservableCollection itself.
                this.OnPropertyChanged("TargetAuditLogDetail");
            }
        }
        /// <summary>
        /// Created empty here, so LogDetailWindow can append rows without first assigning a
        /// collection.
        /// </summary>
        private ObservableCollection<AuditLogDetail> targetAuditLogDetail
            = new ObservableCollection<AuditLogDetail>();
    }
}
