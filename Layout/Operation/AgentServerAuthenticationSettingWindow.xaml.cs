/*
 * A dialog that edits an agent server's user name and password through a model held in
 * DataContext. The PasswordBox is synced with the model by hand in both directions. The public
 * UserName and Password properties start with the constructor's values. Only the confirm handler
 * overwrites them before closing, so the caller reads them after the dialog closes. Each error
 * path assumes the owner chain runs ManagedServerEditWindow, then MainOperationWindow, and logs
 * out through that window.
 */
namespace Layout.Operation {
    using log4net;
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    
    /// <summary>
    /// Agentサーバ認証設定領域
    /// </summary>
    public partial class AgentServerAuthenticationSettingWindow : Window {
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; set; }
        
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Agentサーバ認証設定領域コンストラクタ
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="password">パスワード</param>
        public AgentServerAuthenticationSettingWindow(string userName, string password) {
            // The PasswordBox and the DataContext model come from the XAML, so they must exist
            // before the model setup call below.
            this.InitializeComponent();
            // These hold the starting values, so Cancel leaves the caller with what it passed in.
            this.UserName = userName;
            this.Password = password;
            this.SetAgentServerAuthenticationSettingWindowModel(userName, password);
        }
        
        /// <summary>
        /// エージェントサーバー認証設定領域用Model設定
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="password">パスワード</param>
        private void SetAgentServerAuthenticationSettingWindowModel(string userName, string password) {
            // The cast depends on the XAML setting DataContext to this model type; any other type
            // throws here.
            AgentServerAuthenticationSettingWindowModel model = (AgentServerAuthenticationSettingWindowModel) this.DataContext;
            model.UserName = userName;
            // PasswordBox.Password cannot be data-bound, so the box is filled by hand as well as
            // the model.
            model.Password = password;
            // パスワード入力領域にパスワードを設定する
            this.UserPassword.Password = password;
        }
        
        /// <summary>
        /// パスワード入力領域調整
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="routedEvent">ルートイベント</param>
        private void AdjustPasswordInpputArea(object sender, RoutedEventArgs routedEvent) {
            // This keeps the model and the PasswordBox in step when the box's visibility changes.
            // While the box is visible it is the live source and is copied into the model. While
            // it is hidden the model's value is copied back, so edits made elsewhere show up when
            // the box reappears.
            try {
                AgentServerAuthenticationSettingWindowModel model = (AgentServerAuthenticationSettingWindowModel) this.DataContext;
                if(this.UserPassword.Visibility == Visibility.Visible) {
                    model.Password = this.UserPassword.Password;
                } else {
                    this.UserPassword.Password = model.Password;
                }
            } catch(Exception exp) {
                // The error path casts Owner and its Owner, so the dialog must be opened from a
                // ManagedServerEditWindow owned by the MainOperationWindow.
                ManagedServerEditWindow ownerWindow = (ManagedServerEditWindow) this.Owner;
                MainOperationWindow mainOperationWindow = (MainOperationWindow) ownerWindow.Owner;

                // エラー時処理
                if(Layout.Utility.Message.ErrorManager.JudgeSubWindowError(true, 
                        "パスワード 入力 領域 調整中", exp)) {
                    // 閉じる処理を行う
                    this.Close();
                    // 画面ログアウト処理を行う
                    mainOperationWindow.Logout();
                }
            }
        }
        
        /// <summary>
        /// ユーザー情報決定
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="routedEvent">ルートイベント</param>
        private void DetermineUserInfo(object sender, RoutedEventArgs routedEvent) {
            try {
                AgentServerAuthenticationSettingWindowModel model = (AgentServerAuthenticationSettingWindowModel) this.DataContext;
                // The user name always comes from the model. The password comes from whichever
                // source was editable: the PasswordBox if visible, otherwise the model.
                this.UserName = model.UserName;
                if(this.UserPassword.Visibility == Visibility.Visible) {
                    this.Password = this.UserPassword.Password;
                } else {
                    this.Password = model.Password;
                }
                // Closing after the properties are set lets the caller read the confirmed values
                // once the dialog returns.
                this.Close();
            } catch(Exception exp) {
                ManagedServerEditWindow ownerWindow = (ManagedServerEditWindow) this.Owner;
                MainOperationWindow mainOperationWindow = (MainOperationWindow) ownerWindow.Owner;

                // エラー時処理
                if(Layout.Utility.Message.ErrorManager.JudgeSubWindowError(true, 
                        "ユーザー情報 決定中", exp)) {
                    // 閉じる処理を行う
                    this.Close();
                    // 画面ログアウト処理を行う
                    mainOperationWindow.Logout();
                }
            }
        }
        
        /// <summary>
        /// ユーザー情報決定キャンセル
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="routedEvent">ルートイベント</param>
        private void CancelDetermineUserInfo(object sender, RoutedEventArgs routedEvent) {
            try {
                // Only closes; UserName and Password keep their constructor values, so the caller
                // sees no change.
                this.Close();
            } catch(Exception exp) {
                ManagedServerEditWindow ownerWindow = (ManagedServerEditWindow) this.Owner;
                MainOperationWindow mainOperationWindow = (MainOperationWindow) ownerWindow.Owner;

                // エラー時処理
                if(Layout.Utility.Message.ErrorManager.JudgeSubWindowError(true, 
                        "ユーザー情報 決定中", exp)) {
                    // 閉じる処理を行う
                    this.Close();
                    // 画面ログアウト処理を行う
                    mainOperationWindow.Logout();
                }
            }
        }
    }
}
