/*
 * View model for the attack-detection page. It holds the selected tab index and two
 * Pagination<AttackDetectionBean> instances, one for occurring detections and one for history,
 * each created with MaxDisplayCount 100. Each setter raises PropertyChanged with the property's
 * own name so bindings re-read it. The page reads TabSelectedIndex to decide which pagination its
 * buttons and details act on.
 */
using Layout.AgentClient;
using Layout.Utility;
using log4net;
using System.Windows;
using Layout.Utility.Message;
using Layout.Operation;

namespace Layout.AttackDetection
{
    /// <summary>
    /// 攻撃検知 画面のModel
    /// </summary>
    /// param: なし
    /// return: なし
    /// note: なし
    /// extend:
    public class AttackDetectionPageModel : ModelBase
    {
        /// <summary>
        /// 0 is the occurring tab and 1 the history tab; the page's paging buttons treat any
        /// non-zero index as history.
        /// </summary>
        private int _tabSelectedIndex = 0;
        /// <summary>
        /// タブコントロール選択中のタブ位置
        /// </summary>
        /// param: なし
        /// return: なし
        /// note: なし
        /// extend:
        public int TabSelectedIndex
        {
            get
            {
                return _tabSelectedIndex;
            }
            set
            {
                _tabSelectedIndex = value;
                OnPropertyChanged("TabSelectedIndex");
            }
        }

        /// <summary>
        /// Replacing the instance through the setter notifies bindings; the page itself only
        /// re-initializes the existing instance.
        /// </summary>
        private Pagination<AttackDetectionBean> _occurring = new Pagination<AttackDetectionBean>() { MaxDisplayCount = 100 };

        /// <summary>
        /// 発生中に関するページネーション
        /// </summary>
        public Pagination<AttackDetectionBean> Occurring
        {
            get
            {
                return _occurring;
            }
            set
            {
                _occurring = value;
                OnPropertyChanged("Occurring");
            }
        }

        private Pagination<AttackDetectionBean> _log = new Pagination<AttackDetectionBean>() { MaxDisplayCount = 100 };

        /// <summary>
        /// ログに関するページネーション
        /// </summary>
        public Pagination<AttackDetectionBean> Log
        {
            get
            {
                return _log;
            }
            set
            {
                _log = value;
                OnPropertyChanged("Log");
            }
        }
    }
}
