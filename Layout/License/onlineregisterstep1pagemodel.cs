#region 名前空間のusingディレクティブ

using System.Windows;

using Layout.Utility;
#endregion
namespace Layout.License
{
    /// <summary>
    /// オンラインライセンス ユーザーログイン ID対象情報 クラス。
    /// </summary>
    public class OnlineRegisterStep1PageModel : ModelBase
    {
        /// <summary>
        /// ユーザー ログイン ID 取得・設定プロパティ
        /// </summary>
        public string LoginID
        {
            get
            {
                return loginID;
            }
            set
            {
                loginID = value;
                // The ID starts as an empty string, so an untouched field fails VerifyLoginInfo as
                // not input.
                OnPropertyChanged("LoginID");
            }
        }
        /// <summary>
        /// ユーザー ログイン ID
        /// </summary>
        private string loginID = "";
    }
}
