/*
 * Binding model for the license code field. Each assignment raises a change notification through
 * ModelBase, so bound controls refresh.
 */
using Layout.Utility;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordInputPageに適用するモデルクラス
    /// </summary>
    /// <remarks>
    /// INotifyPropertyChangedの実装をModelBaseのOnPropertyChangedに委譲する。
    /// </remarks>
    public class LicenseCordInputPageModel : ModelBase
    {
        /// <summary>
        /// ライセンスコードで登録(オンライン)にて入力するライセンスコード
        /// </summary>
        public string LicenseCord
        {
            get { return this.licenseCord; }
            set
            {
                this.licenseCord = value;
                // The name passed must match the property name exactly, or bindings will not pick
                // up the change.
                this.OnPropertyChanged("LicenseCord");
            }
        }
        /// <summary>
        /// カスタマーズ・スクエアのライセンスコード
        /// </summary>
        private string licenseCord = "";
    }
}
