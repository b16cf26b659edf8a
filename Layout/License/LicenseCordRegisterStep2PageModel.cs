/*
 * Binding model holding a license code string. Its setter raises a change notification through
 * ModelBase, and the field starts as "" so the bound value is never null before input.
 */
using Layout.Utility;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordRegisterStep2Pageに適用するモデルクラス
    /// </summary>
    /// <remarks>
    /// INotifyPropertyChangedの実装をModelBaseのOnPropertyChangedに委譲する。
    /// </remarks>
    public class LicenseCordRegisterStep2PageModel : ModelBase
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
                // The notified name must equal the property name for bindings to refresh.
                this.OnPropertyChanged("LicenseCord");
            }
        }
        /// <summary>
        /// カスタマーズ・スクエアのライセンスコード
        /// </summary>
        private string licenseCord = "";
    }
}
