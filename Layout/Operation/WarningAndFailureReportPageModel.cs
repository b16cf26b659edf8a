/*
 * Holds the bindable state of the warning and failure report page: the selected tab and the two
 * lists the page's SetReport replaces. Every setter stores the value and then raises
 * OnPropertyChanged with the property's name, so WPF bindings read the new value. Both lists start
 * as empty collections, so bindings have a non-null list to show before the first refresh.
 */
using System.Collections.ObjectModel;
using Layout.AgentClient;
using Layout.Utility;

namespace Layout.Operation
{
    /// <summary>
    /// 警告・障害レポート ページ Model
    /// </summary>
    public class WarningAndFailureReportPageModel : ModelBase
    {
        /// <summary>
        /// 選択されているタブの番号 (0:発生中の警告・障害, 1:履歴)
        /// </summary>
        private int tabSelectedIndex = 0;
        public int TabSelectedIndex
        {
            get { return tabSelectedIndex; }
            // Raises the change notification even when the value is unchanged, because the setter
            // does no equality check.
            set { tabSelectedIndex = value; OnPropertyChanged("TabSelectedIndex"); }
        }

        /// <summary>
        /// 発生中の警告・障害
        /// </summary>
        private ObservableCollection<WarnObstacle> warnObstacleList = new ObservableCollection<WarnObstacle>();
        public ObservableCollection<WarnObstacle> WarnObstacleList
        {
            get { return warnObstacleList; }
            // Replacing the whole collection is what raises this notification; adding to or
            // removing from the current collection notifies through ObservableCollection itself.
            set { warnObstacleList = value; OnPropertyChanged("WarnObstacleList"); }
        }

        /// <summary>
        /// 解決済みの警告・障害の履歴
        /// </summary>
        private ObservableCollection<WarnObstacleLog> warnObstacleLogList = new ObservableCollection<WarnObstacleLog>();
        public ObservableCollection<WarnObstacleLog> WarnObstacleLogList
        {
            get { return warnObstacleLogList; }
            set { warnObstacleLogList = value; OnPropertyChanged("WarnObstacleLogList"); }
        }
    }
}
