namespace Layout.DataManage
{
    /// <summary>
    /// データ管理 ページ Model
    /// </summary>
    public class DataManagePageModel : Layout.Utility.ModelBase
    {
        /// <summary>
        /// 選択されているタブの番号
        /// </summary>
        private int selectedTabNumber = 0;
        /// <summary>
        /// 選択されているタブの番号 プロパティ
        /// </summary>
        public int SelectedTabNumber
        {
            get { return selectedTabNumber; }
            // The setter raises PropertyChanged on every assignment, even when the value is
            // unchanged.
            set { selectedTabNumber = value; OnPropertyChanged("SelectedTabNumber"); }
        }
        /// <summary>
        /// アーカイブの棒グラフを表示するかどうか
        /// </summary>
        private bool isViewArchiveChart = false;
        /// <summary>
        /// アーカイブの棒グラフを表示するかどうか プロパティ
        /// </summary>
        public bool IsViewArchiveChart
        {
            get { return isViewArchiveChart; }
            // This is bound to the archive Border's Visibility through
            // BooleanToVisibilityConverter, so false collapses the archive info.
            set { isViewArchiveChart = value; OnPropertyChanged("IsViewArchiveChart"); }
        }
    }
}
