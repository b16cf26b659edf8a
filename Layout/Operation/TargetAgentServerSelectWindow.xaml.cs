/*
 * Lets the user tick which agent servers a search covers, or jump from one server to its data
 * management page. The constructor keeps the caller's list and fills the DataContext model with
 * new instances built from each entry, so the checkboxes edit those instances, and the select-all
 * and deselect-all buttons flip the flag on every one. Confirming checks that at least one server
 * is ticked, then clears the caller's list in place and refills it with the window's instances;
 * cancelling closes without touching it. Each handler passes any exception to ErrorManager and,
 * when told to, closes the window and logs out through the owner.
 */
namespace Layout.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using Layout.AgentClient;
    using Layout.Utility;

    using Layout.Utility.Message;
    using log4net;

    /// <summary>対象エージェントサーバー選択ウィンド です。</summary>
    public partial class TargetAgentServerSelectWindow : Window
    {
        #region フィールド

        /// <summary>ログを取得します。</summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region プロパティ

        /// <summary>エージェントサーバー情報リスト について取得、設定を行います。</summary>
        public List<ManagedAgentServerInfo> AgentServerInfoList { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>対象エージェントサーバー選択ウィンド を初期化します。</summary>
        /// <param name="agentServerInfoList">エージェントサーバー情報 リスト</param>
        public TargetAgentServerSelectWindow(List<ManagedAgentServerInfo> agentServerInfoList)
        {
            // This must run first, because SetTargetAgentServerSelectWindowModel casts DataContext
            // to TargetAgentServerSelectWindowModel and that cast fails unless InitializeComponent
            // has left such a model there.
            this.InitializeComponent();

            // Keeps a reference to the caller's own list object, because
            // DetermineTargetAgentServer later clears and refills this same object and the caller
            // then sees the result through its own reference.
            this.AgentServerInfoList = agentServerInfoList;
            this.SetTargetAgentServerSelectWindowModel(agentServerInfoList);
        }

        #endregion

        #region メソッド

        /// <summary>対象エージェントサーバー選択ウィンド の データモデル を設定 します。</summary>
        /// <param name="agentServerInfoList">エージェントサーバー情報 リスト</param>
        private void SetTargetAgentServerSelectWindowModel(List<ManagedAgentServerInfo> agentServerInfoList)
        {
            TargetAgentServerSelectWindowModel dataModel = (TargetAgentServerSelectWindowModel)this.DataContext;

            foreach (ManagedAgentServerInfo managedAgentServerInfo in agentServerInfoList)
            {
                // Adds a new instance built from each entry, so ticks made in the window change
                // these instances, not the objects in the caller's list, until the choice is
                // confirmed.
                dataModel.AgentServerInfoList.Add(new ManagedAgentServerInfo(managedAgentServerInfo));
            }
        }

        /// <summary>データ管理ページ呼び出し イベント が発火 した際に、データ管理ページのウィンド を再表示 します。</summary>
        /// <remarks>
        /// ※ResourceDictionaryに記述されている、
        /// 　　該当のデータテンプレート（データクラスに適用される）内に記述されている。
        /// </remarks>
        /// <param name="sender">イベント の発生したオブジェクト</param>
        /// <param name="routedEvent">発生したイベントルート</param>
        private void CallDataManagePage(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // The event is ignored when the sender is not a FrameworkElement or its
                // DataContext is not a server entry.
                FrameworkElement element = sender as FrameworkElement;

                if (element != null)
                {
                    ManagedAgentServerInfo managedAgentServerInfo = element.DataContext as ManagedAgentServerInfo;

                    if (managedAgentServerInfo != null)
                    {
                        // Closes this window first, then switches the owner to the chosen server,
                        // identified by its ServerID, and starts the data management page.
                        this.Close();

                        // Assumes the owner is a MainOperationWindow; any other owner makes this
                        // cast throw into the catch below.
                        MainOperationWindow mainOperationWindow = (MainOperationWindow)this.Owner;

                        mainOperationWindow.SetSelectedAgentServerInfo(managedAgentServerInfo.ServerID);
                        mainOperationWindow.CallDataManagePageAsync();
                    }
                }
            }
            catch (Exception exception)
            {
                string location = "データ管理 ページ 呼び出し中";

                // Passes true, the location text and the exception to ErrorManager. Only when it
                // returns true does the window close and the owner log out; otherwise the error
                // ends here and the window stays open.
                if (ErrorManager.JudgeSubWindowError(true, location, exception))
                {
                    this.Close();

                    ((MainOperationWindow)this.Owner).Logout();
                }

                return;
            }
        }

        /// <summary>全選択ボタン(対象エージェントサーバー選択ウィンド) が押下 された際に、
        /// 表示されている、検索対象エージェントサーバー の検索対象チェックボックス
        /// アイテム網羅的に選択状態にします。</summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">発生したイベントルート</param>
        private void SelectAllTargetAgentServer(
            object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                TargetAgentServerSelectWindowModel dataModel =
                    (TargetAgentServerSelectWindowModel)this.DataContext;

                foreach (ManagedAgentServerInfo managedAgentServerInfo in dataModel.AgentServerInfoList)
                {
                    // Sets the flag on every entry the model holds; with an empty list nothing
                    // changes.
                    managedAgentServerInfo.IsSerachTarget = true;
                }
            }
            catch (Exception exception)
            {
                string location = "検索対象サーバー 全て選択中";

                if (ErrorManager.JudgeSubWindowError(true, location, exception))
                {
                    this.Close();

                    ((MainOperationWindow)this.Owner).Logout();
                }

                return;
            }
        }

        /// <summary>全選択解除ボタン(対象エージェントサーバー選択ウィンド) が押下 された際に、
        /// 表示されている、検索対象エージェントサーバー の検索対象チェックボックス
        /// アイテム網羅的に非選択状態にします。</summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">発生したイベントルート</param>
        private void DeselectAllTargetAgentServer(
            object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                TargetAgentServerSelectWindowModel dataModel =
                    (TargetAgentServerSelectWindowModel)this.DataContext;

                foreach (ManagedAgentServerInfo managedAgentServerInfo in dataModel.AgentServerInfoList)
                {
                    // Clears the flag on every entry, so confirming right after this fails
                    // verification.
                    managedAgentServerInfo.IsSerachTarget = false;
                }
            }
            catch (Exception exception)
            {
                string location = "検索対象サーバー 全ての選択を解除中";

                if (ErrorManager.JudgeSubWindowError(true, location, exception))
                {
                    this.Close();

                    ((MainOperationWindow)this.Owner).Logout();
                }

                return;
            }
        }

        /// <summary>検索対象エージェントサーバーが正しく選択されているかを検証 します。</summary>
        /// <param name="targetAgentServerInfoList">検索対象 エージェントサーバー情報 リスト</param>
        /// <returns>検証の成否</returns>
        protected virtual bool VerifyDetermineTargetAgentServer(ObservableCollection<ManagedAgentServerInfo> targetAgentServerInfoList)
        {
            bool isVerified = true;                                 // 検証の成否
            string cautionMessage = "";                             // 警告メッセージ
            bool isTargetChecked = false;                           // 検索対象が選択されているか

            //
            // 対象の選択が1つもない場合

            foreach (ManagedAgentServerInfo managedAgentServerInfo in targetAgentServerInfoList)
            {
                // Scans the whole list, and one ticked entry is enough. For example, 1 of 3 ticked
                // passes, while 0 of 3, or an empty list, leaves isTargetChecked false.
                if (managedAgentServerInfo.IsSerachTarget)
                {
                    isTargetChecked = true;
                }
            }

            if (!isTargetChecked)
            {
                isVerified = false;
                // Appends rather than assigns, so several cautions can build up before the single
                // display below.
                cautionMessage += CautionMessages.MakeAboutTargetServerNotAllChecked();
            }

            //
            // 検証に失敗した場合は警告メッセージを表示する。
            if (!isVerified)
            {
                CautionMessages.MakeCautionMessage(cautionMessage);
            }

            return isVerified;
        }

        /// <summary>検索対象エージェントサーバー 決定ボタン(対象エージェントサーバー選択ウィンド) が押下 された際に、
        /// 現在のモデルに設定された検索対象 エージェントサーバー情報 リストの項目 検索対象の
        /// チェック状態で呼び出し元の検索対象 エージェントサーバー情報 リストを更新します。</summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">発生したイベントルート</param>
        private void DetermineTargetAgentServer(
            object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                TargetAgentServerSelectWindowModel dataModel =
                    (TargetAgentServerSelectWindowModel)this.DataContext;

                // If verification fails, the window stays open and the caller's list is left
                // untouched, so the user can correct the selection.
                if (this.VerifyDetermineTargetAgentServer(dataModel.AgentServerInfoList))
                {
                    // Clears and refills the caller's list instead of replacing it, so every
                    // holder of that reference sees the new entries. Every entry comes back,
                    // ticked or not, so the caller must read each one's IsSerachTarget.
                    this.AgentServerInfoList.Clear();

                    foreach (ManagedAgentServerInfo managedAgentServerInfo in dataModel.AgentServerInfoList)
                    {
                        this.AgentServerInfoList.Add(managedAgentServerInfo);
                    }

                    this.Close();
                }
            }
            catch (Exception exception)
            {
                string location = "検索対象サーバー 決定中";

                if (ErrorManager.JudgeSubWindowError(true, location, exception))
                {
                    this.Close();

                    ((MainOperationWindow)this.Owner).Logout();
                }

                return;
            }
        }

        /// <summary>検索対象エージェントサーバー 決定 キャンセルボタン(対象エージェントサーバー選択ウィンド) が押下 された際に、
        /// 呼び出し元の検索対象 エージェントサーバー情報 リストを更新せずに自ウィンドを閉じます。</summary>
        /// <param name="sender">ボタン</param>
        /// <param name="routedEvent">発生したイベントルート</param>
        private void CancelDetermineTargetAgentServer(
            object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Closing without touching AgentServerInfoList discards every tick made in this
                // window.
                this.Close();
            }
            catch (Exception exception)
            {
                string location = "検索対象サーバー 決定 キャンセル中";

                if (ErrorManager.JudgeSubWindowError(true, location, exception))
                {
                    this.Close();

                    ((MainOperationWindow)this.Owner).Logout();
                }

                return;
            }
        }

        #endregion
    }
}
