/*
 * Holds the collection of server entries that the selection window fills in its constructor and
 * that its buttons read and flip. The collection starts empty, and replacing it through the setter
 * raises AgentServerInfoList.
 */
namespace Layout.Operation
{
    using System.Collections.ObjectModel;
    using Layout.AgentClient;
    using Layout.Utility;

    /// <summary>対象エージェントサーバー選択ウィンド のモデルクラス です。</summary>
    public class TargetAgentServerSelectWindowModel : ModelBase
    {
        #region フィールド

        private ObservableCollection<ManagedAgentServerInfo> agentServerInfoList = new ObservableCollection<ManagedAgentServerInfo>();

        #endregion

        #region プロパティ

        /// <summary>エージェントサーバー情報リスト について取得、設定を行います。</summary>
        public ObservableCollection<ManagedAgentServerInfo> AgentServerInfoList
        {
            get { return this.agentServerInfoList; }
            set { this.agentServerInfoList = value; this.OnPropertyChanged("AgentServerInfoList"); }
        }

        #endregion
    }
}
