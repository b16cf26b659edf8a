/*
 * Binding model for the login ID field. Its setter raises a change notification through ModelBase;
 * the initial value is "", so an untouched field reads as empty, not null.
 */
using Layout.Utility;

namespace Layout.License
{
    /// <summary>
    /// LicenseCordRegisterStep1Pageに適用するモデルクラス
    /// </summary>
    /// <remarks>
    /// INotifyPropertyChangedの実装をModelBaseのOnPropertyChangedに委譲する。
    /// </remarks>
    public class LicenseCordRegisterStep1PageModel : ModelBase
    {
        /// <summary>
        /// カスタマーズ・スクエアのログインID
        /// </summary>
        public string LoginID
        {
            get { return this.loginID; }
            set
            {
                this.loginID = value;
                // The name must match the property name for bindings to update.
                this.OnPropertyChanged("LoginID");
            }
        }
        /// <summary>
        /// カスタマーズ・スクエアのログインID
        /// </summary>
        private string loginID = "";
    }
}
