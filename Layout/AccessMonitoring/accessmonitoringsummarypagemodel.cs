/*
 * Page model for the summary: an observable rule list that the page clears and refills in place,
 * and the visibility of the no-rules message. Each setter raises OnPropertyChanged with its
 * property name.
 */
using Layout.AgentClient;
using System.Collections.ObjectModel;
using System.Windows;
using Layout.Utility;

namespace Layout.AccessMonitoring
{
    /// <summary>アクセス監視のサマリー(ページ)のモデル</summary>
    public class AccessMonitoringSummaryPageModel : ModelBase
    {
        public Visibility RuleListNotExistMessageVisibility
        {
            get { return ruleListNotExistMessageVisibility; }
            set
            {
                ruleListNotExistMessageVisibility = value;
                OnPropertyChanged("RuleListNotExistMessageVisibility");
            }
        }
        /// <summary>
        /// Collapsed until the first refresh decides whether any rules exist.
        /// </summary>
        private Visibility ruleListNotExistMessageVisibility = Visibility.Collapsed;

        /// <summary>ルールのリスト</summary>
        public ObservableCollection<AccessMonitoringRule> RuleList
        {
            get { return ruleList; }
            set
            {
                ruleList = value;
                OnPropertyChanged("RuleList");
            }
        }
        /// <summary>
        /// The page never replaces this instance. It only clears and refills it.
        /// </summary>
        private ObservableCollection<AccessMonitoringRule> ruleList = new ObservableCollection<AccessMonitoringRule>();
    }
}
