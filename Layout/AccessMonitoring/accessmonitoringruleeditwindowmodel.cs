/*
 * View model for the rule add/change dialog. Each setter stores the value and raises
 * OnPropertyChanged with the property's own name, so bindings refresh. The defaults describe a new
 * rule: run enabled, an empty rule object and an empty system setting. The window's setup methods
 * overwrite these.
 */
using Layout.AgentClient;
using Layout.Utility;
using System.Windows;

namespace Layout.AccessMonitoring
{
    /// <summary>アクセス監視画面「ルール追加・変更」画面のモデル</summary>
    public class AccessMonitoringRuleEditWindowModel : ModelBase
    {
        /// <summary>監視対象ルールを実行する</summary>
        public bool IsCheckedRuleEnable
        {
            get { return isCheckedRuleEnable; }
            set
            { 
                isCheckedRuleEnable = value;
                OnPropertyChanged("IsCheckedRuleEnable");
            }
        }
        /// <summary>
        /// The enable and disable flags are separate fields that start as a true/false pair.
        /// Nothing here keeps them complementary, so callers must.
        /// </summary>
        private bool isCheckedRuleEnable = true;

        /// <summary>監視対象ルールを実行しない</summary>
        public bool IsCheckedRuleDisable
        {
            get { return isCheckedRuleDisable; }
            set
            {
                isCheckedRuleDisable = value;
                OnPropertyChanged("IsCheckedRuleDisable");
            }
        }
        private bool isCheckedRuleDisable = false;

        /// <summary>ルール情報編集用オブジェクト</summary>
        public AccessMonitoringRuleEditOnly RuleInfo
        {
            get { return ruleInfo; }
            set
            {
                ruleInfo = value;
                OnPropertyChanged("RuleInfo");
            }
        }
        /// <summary>
        /// Non-null default, so the new-rule path can write into RuleInfo without assigning one
        /// first.
        /// </summary>
        private AccessMonitoringRuleEditOnly ruleInfo = new AccessMonitoringRuleEditOnly();

        /// <summary>システム設定情報オブジェクト(ServiceSetting)</summary>
        public ServiceSetting SystemSetting
        {
            get { return systemSetting; }
            set
            {
                systemSetting = value;
                OnPropertyChanged("SystemSetting");
            }
        }
        /// <summary>
        /// Non-null default. The window replaces it with the agent's setting when it opens.
        /// </summary>
        private ServiceSetting systemSetting = new ServiceSetting();
    }
}
