using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using log4net;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Layout.Operation {
    /// <summary>
    /// エージェントサービス 接続 ページ
    /// </summary>
    public partial class AgentServerConnectionPage : ContentsUpdatePage {
        /// <summary>
        /// Logger named after this page's type so log4net configuration can select its output by
        /// class name.
        /// </summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 初期化する。
        /// </summary>
        /// <param name="targetMainOperationWindow">ページが乗るメインウィンドウ</param>
        public AgentServerConnectionPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow) {
            // コンポーネント 初期化
            InitializeComponent();
        }

        /// <summary>
        /// 選択された エージェントサービス 情報を基に
        /// コンテンツを更新する。
        /// </summary>
        /// エージェントサービス 選択変更完了イベントハンドラを参照。
        /// <param name="selectedAgentServerInfo">選択された エージェントサービス 情報</param>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo) {
            // エージェントサービス 接続 コンテンツ 更新
            UpdateWithAgentServerConnectionContents(selectedAgentServerInfo);
        }

        /// <summary>
        /// エージェントサービス 接続 ページ 読み込み完了 イベントハンドラ
        /// </summary>
        private void AgentServerConnectionPageLoaded(object sender, RoutedEventArgs routedEvent) {
            // Errors from the first content update are not rethrown; ErrorManager decides whether
            // the error is serious enough to end the session with a logout.
            try {
                // コンテンツ 更新
                UpdateOfContents();
            } catch(Exception exception) {
                // メインウィンドウ エラー判定
                if(ErrorManager.JudgeMainOperationWindowError(true, "エージェントサービス 接続 読み込み完了後 処理中", exception)) {
                    // ログアウト
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// エージェントサービス 接続 コンテンツ 更新
        /// </summary>
        /// <param name="selectedAgentServerInfo">選択されたエージェントサービス情報</param>
        private void UpdateWithAgentServerConnectionContents(ManagedAgentServerInfo selectedAgentServerInfo) {
            // コンテキスト 取得
            AgentServerConnectionPageModel agentServerConnectionPageModel = (AgentServerConnectionPageModel)(this.DataContext);

            // IsDuringUpdateContentsAsync drives which panels show: true shows the stop panel,
            // while false shows the retry panels that use NotUpdatingPanelStyle.
            agentServerConnectionPageModel.IsDuringUpdateContentsAsync = selectedAgentServerInfo.IsDuringUpdateContentsAsync;
            agentServerConnectionPageModel.ServerStatus                = selectedAgentServerInfo.ServerStatus;
            agentServerConnectionPageModel.ServerName                  = selectedAgentServerInfo.ServerName;
            agentServerConnectionPageModel.ServerIPAddress             = selectedAgentServerInfo.ServerIPAddress;
            agentServerConnectionPageModel.IsLicenseOverlap            = selectedAgentServerInfo.IsLicenseOverlap;
            // Set last because the ServerVersion setter also refreshes InRangeVersion, which reads
            // elements 0 and 1, so the array needs at least two elements.
            agentServerConnectionPageModel.ServerVersion               = selectedAgentServerInfo.ServerVersion;
        }

        /// <summary>
        /// 接続「中止」ボタン ハンドラ
        /// </summary>
        private void StopConnection(object sender, RoutedEventArgs routedEvent) {
            // Any failure in the stop request or the following refresh goes to the same error
            // judgement as the page load, and may log the user out.
            try {
                // エージェントサービス 制御 クライアント 取得
                ManagedAgentServerCtrlClient client = AgentClientManager.getInstance().GetManagedAgentServerCtrlClient();

                // サービスIDを指定して 接続 中止 要求
                // (UIロジック スレッド 以外から サービス 参照・呼出し してよい 処理)
                String serverID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                // The request names the server by the ID of the currently selected agent service,
                // not by the values shown on this page.
                client.stopConnection(serverID);

                // コンテンツ 更新
                // (UI 参照・変更 UIロジック スレッドで 行う処理)
                TargetMainOperationWindow.UpdateContents();
            } catch(Exception exception) {
                // メインウィンドウ エラー判定
                if(ErrorManager.JudgeMainOperationWindowError(true, "エージェントサービス 接続 中止中", exception)) {
                    // ログアウト
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>
        /// 接続「再試行」ボタン ハンドラ
        /// </summary>
        private void TryConnection(object sender, RoutedEventArgs routedEvent) {
            // Same flow as the stop handler: the request is sent first, and the window contents
            // are refreshed only after it returns without an exception.
            try {
                // エージェントサービス 制御 クライアント 取得
                ManagedAgentServerCtrlClient client = AgentClientManager.getInstance().GetManagedAgentServerCtrlClient();

                // サービスIDを指定して 接続 再試行 要求
                // (UIロジック スレッド 以外から サービス 参照・呼出し してよい 処理)
                String serverID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                // All four retry buttons come here, so the retry sent is the same whatever message
                // was shown.
                client.tryConnection(serverID);

                // コンテンツ 更新
                // (UI 参照・変更 UIロジック スレッドで 行う処理)
                TargetMainOperationWindow.UpdateContents();
            } catch(Exception exception) {
                // メインウィンドウ エラー判定
                if(ErrorManager.JudgeMainOperationWindowError(true, "エージェントサービス 再試行中", exception)) {
                    // ログアウト
                    TargetMainOperationWindow.Logout();
                }
            }
        }
    }
}
