/*
 * Holds the license state from before registration for the last-check page and raises
 * PropertyChanged when it is replaced; it starts as a new LicenseMode, so bindings have an object
 * before one is assigned.
 */
#region 名前空間のusingディレクティブ

using System.Windows;

using Layout.Utility;
using Layout.AgentClient;
#endregion
namespace Layout.License
{
    /// <summary>
    /// オンラインライセンス最終確認 対象情報 クラス。
    /// </summary>
    public class OnlineRegisterLastCheckPageModel : ModelBase
    {
        /// <summary>
        /// ライセンス登録前状態情報 取得・設定プロパティ
        /// </summary>
        public LicenseMode RegistrationBeforeInfo
        {
            get
            {
                return registrationBeforeInfo;
            }
            set
            {
                registrationBeforeInfo = value;
                OnPropertyChanged("RegistrationBeforeInfo");
            }
        }
        /// <summary>
        /// ライセンス登録前状態情報
        /// </summary>
        private LicenseMode registrationBeforeInfo = new LicenseMode();
    }
}
