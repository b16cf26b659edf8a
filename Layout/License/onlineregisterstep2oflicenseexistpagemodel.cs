#region 名前空間のusingディレクティブ

using System.Collections.ObjectModel;
using System.Windows;

using Layout.Utility;
using Layout.AgentClient;
#endregion
namespace Layout.License
{
    /// <summary>
    /// オンラインライセンス アクティベーション データ対象情報 クラス。
    /// </summary>
    public class OnlineRegisterStep2OfLicenseExistPageModel : ModelBase
    {
        /// <summary>
        /// アクティベーション データ リスト 取得・設定プロパティ
        /// </summary>
        public ObservableCollection<ActivationData> ActivationDataList
        {
            get
            {
                return activationDataList;
            }
            set
            {
                activationDataList = value;
                // The collection starts empty, never null, so items can be added directly.
                // Replacing the whole collection raises PropertyChanged, while added items rely on
                // the collection's own notifications.
                OnPropertyChanged("ActivationDataList");
            }
        }
        /// <summary>
        /// アクティベーション データ リスト
        /// </summary>
        private ObservableCollection<ActivationData> activationDataList = new ObservableCollection<ActivationData>();
    }
}
