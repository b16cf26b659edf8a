#region 名前空間のusingディレクティブ

using System.Windows;

using Layout.Utility;
#endregion
namespace Layout.License
{
    /// <summary>
    /// オフラインライセンス 認証申請用ファイル 対象情報 クラス。
    /// </summary>
    public class OfflineRegisterStep2OfLicenseFileUploadPageModel : ModelBase
    {
        /// <summary>
        /// オフラインライセンス登録 認証申請用ファイル パス 取得・設定プロパティ
        /// </summary>
        public string LicenseFilePath
        {
            get
            {
                // The path starts as an empty string, so VerifyLicenseFilePath rejects it until a
                // file is picked.
                return licenseFilePath;
            }
            set
            {
                licenseFilePath = value;
                // This raises change notification so the bound path display shows the chosen file.
                OnPropertyChanged("LicenseFilePath");
            }
        }
        /// <summary>
        /// オフラインライセンス登録 認証申請用ファイル パス
        /// </summary>
        private string licenseFilePath = "";
    }
}
