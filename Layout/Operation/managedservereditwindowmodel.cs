/*
 * View model for the managed-server edit window: it holds the bound server collection, whether
 * that list is shown, and the proxy server address. Each setter stores the value and raises
 * OnPropertyChanged with the property's name, so bindings refresh. The list starts collapsed and
 * the proxy address empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using Layout.AgentClient;
using Layout.Utility;
namespace Layout.Operation
{
    /// <summary>
    /// ManagedServerEditWindowModel の概要の説明です
    /// </summary>
    public class ManagedServerEditWindowModel : ModelBase
    {
        /// <summary>
        /// 管理対象サーバー リストの表示可否
        /// </summary>
        private Visibility agentServerListVisibility = Visibility.Collapsed;
        /// <summary>
        /// Collapsed by default; the window shows the list once at least one entry exists.
        /// </summary>
        public Visibility AgentServerListVisibility
        {
            get { return agentServerListVisibility; }
            set
            {
                agentServerListVisibility = value;
                OnPropertyChanged("AgentServerListVisibility");
            }
        }

        /// <summary>
        /// 管理対象サーバー リスト
        /// </summary>
        private ObservableCollection<ManagedAgentServer> agentServerList = new ObservableCollection<ManagedAgentServer>();
        /// <summary>
        /// Replacing the whole collection raises a change notification, while edits to the existing
        /// collection rely on ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<ManagedAgentServer> AgentServerList
        {
            get { return agentServerList; }
            set
            {
                agentServerList = value;
                OnPropertyChanged("AgentServerList");
            }
        }

        #region 管理対象サーバープロキシ設定

        /// <summary>
        /// プロキシ サーバー
        /// </summary>
        private String proxyServerAddress = "";
        /// <summary>
        /// Starts empty; the window fills it from the agent service's proxy setting.
        /// </summary>
        public String ProxyServerAddress
        {
            get { return proxyServerAddress; }
            set
            {
                proxyServerAddress = value;
                OnPropertyChanged("ProxyServerAddress");
            }
        }

        #endregion
    }
}
