/*
 * Page listing the access monitoring rules of the selected agent server. A refresh first updates
 * the main window's access monitoring contents, then fetches the rule list, refills the page
 * model's observable RuleList in place and toggles the no-rules message. The async refresh runs
 * the fetch where it is called and hands the model updates to the Dispatcher. Link handlers read
 * the clicked row's AccessMonitoringRule from the sender's DataContext. They open detection
 * history for a period, open the edit dialog or delete the rule. The history links and rule add
 * are gated by a license check, add, edit and delete refresh the main window, and ErrorManager may
 * trigger logout.
 */
using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics.Eventing.Reader;

namespace Layout.AccessMonitoring
{
    public partial class AccessMonitoringSummaryPage : ContentsUpdatePage
    {
        #region ログ出力用インスタンス
        /// <summary>ログ出力用のインスタンス</summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>アクセス監視機能のライセンスが有効か</summary>
        private bool License_AM;
        /// <summary>Local Administrator Password Solutionライセンスが登録されているか</summary>
        bool isLicenseLaps;
        /// <summary>システムのライセンス期限内の判定</summary>
        bool IsLicenseInExpirationDate;

        #region 初期化処理
        /// <summary>初期化を行う</summary>
        /// <param name="targetMainOperationWindow">対象のメインウィンドウ</param>
        public AccessMonitoringSummaryPage(MainOperationWindow targetMainOperationWindow) : base(targetMainOperationWindow)
        {
            // Only builds the page. Content arrives through the UpdateContents overrides.
            InitializeComponent();
        }
        #endregion

        #region 画面更新処理
        /// <summary>画面の内容を更新する</summary>
        /// <param name="selectedAgentServerInfo">選択中のログサーバー情報</param>
        protected override void UpdateContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // 親クラスの画面更新処理を呼び出す
            base.UpdateContents(selectedAgentServerInfo);
            
            // アクセス監視コンテンツの画面更新処理を同期で実施する
            TargetMainOperationWindow.AccessMonitoringContents.UpdateContentsFromTabContent(selectedAgentServerInfo);

            // アクセス監視サマリー(ページ)の更新処理を同期で実施する
            UpdateWithAccessMonitoringSummaryContents(selectedAgentServerInfo);
        }

        /// <summary>画面の内容を更新する</summary>
        /// <param name="selectedAgentServerInfo">選択中のログサーバー情報</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        protected override void UpdateContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // 親クラスの画面更新処理を呼び出す
            base.UpdateContentsAsync(selectedAgentServerInfo, cancellationToken);
            
            // アクセス監視コンテンツの画面更新処理を非同期で実施する
            TargetMainOperationWindow.AccessMonitoringContents.UpdateContentsFromTabContentAsync(selectedAgentServerInfo, cancellationToken);            
            
            // This if has no braces, so it governs only the summary refresh on the next statement.
            // The contents update above runs even when IsTotalResultSuccess is false.
            if (selectedAgentServerInfo.IsTotalResultSuccess)
            // アクセス監視サマリー(ページ)の更新処理を非同期で実施する
            UpdateWithAccessMonitoringSummaryContentsAsync(selectedAgentServerInfo, cancellationToken);
        }

        /// <summary>アクセス監視 ルール一覧情報を取得する</summary>
        private List<AccessMonitoringRule> GetAccessMonitoringRuleList(string targetServerID)
        {
            List<AccessMonitoringRule> retVal = null;

            // The client comes from the AgentClientManager singleton on each call rather than from
            // a field.
            AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();

            // アクセス監視 ルール一覧情報を取得する
            retVal = new List<AccessMonitoringRule>(accessMonitoringCtrlClient.getAccessMonitoringRuleList(targetServerID, true));

            // The client's result is copied into a new list. A null result would make the List
            // constructor throw ArgumentNullException, which reaches the update caller.
            return retVal;
        }

        /// <summary>アクセス監視 ルール一覧情報をデータモデルにセットする</summary>
        private void SetAccessMonitoringRuleList(List<AccessMonitoringRule> targetAccessMonitoringRuleList)
        {
            // DataContext must hold an AccessMonitoringSummaryPageModel, or this cast throws.
            AccessMonitoringSummaryPageModel accessMonitoringSummaryPageModel = (AccessMonitoringSummaryPageModel)DataContext;

            // ルール一覧情報を更新する
            // targetモデルのルール一覧はObservableCollectionで追加・削除を実施した時に画面に反映されるため、
            // targetモデルのインスタンス自体は存続させるためにClearメソッドとAddRangeメソッドを呼び出すことによって更新を行う
            accessMonitoringSummaryPageModel.RuleList.Clear();
            // Clearing first means the collection holds exactly the fetched rules, so repeated
            // refreshes do not stack duplicates.
            accessMonitoringSummaryPageModel.RuleList.AddRange(targetAccessMonitoringRuleList);
        }

        /// <summary>アクセス監視 ルール一覧取得結果が0件のメッセージの表示制御を調整する</summary>
        private void AdjustAccessMonitoringRuleListNotExistMessageVisibility(List<AccessMonitoringRule> targetAccessMonitoringRuleList)
        {
            AccessMonitoringSummaryPageModel accessMonitoringSummaryPageModel = (AccessMonitoringSummaryPageModel)DataContext;

            // For example, 3 fetched rules collapse the message, and 0 rules show it. A null list
            // throws here.
            if (targetAccessMonitoringRuleList.Count > 0)
            {
                // ルール一覧取得が1件以上の場合
                accessMonitoringSummaryPageModel.RuleListNotExistMessageVisibility = Visibility.Collapsed;
            }
            else
            {
                // ルール一覧取得が0件の場合
                accessMonitoringSummaryPageModel.RuleListNotExistMessageVisibility = Visibility.Visible;
            }
        }

        /// <summary>アクセス監視サマリーの更新処理を同期で実施する</summary>
        /// <param name="selectedAgentServerInfo">選択中のログサーバー情報</param>
        private void UpdateWithAccessMonitoringSummaryContents(ManagedAgentServerInfo selectedAgentServerInfo)
        {
            // The sync path does the fetch and both model updates on the calling thread, without a
            // Dispatcher hop.
            string agentServerID = selectedAgentServerInfo.ServerID;

            // アクセス監視 ルール一覧情報を取得する
            List<AccessMonitoringRule> AccessMonitoringRuleList = GetAccessMonitoringRuleList(agentServerID);

            // データモデルにアクセス監視 ルール一覧情報をセットする
            SetAccessMonitoringRuleList(AccessMonitoringRuleList);

            // ルール一覧取得結果が0件のメッセージの表示制御を調整する
            AdjustAccessMonitoringRuleListNotExistMessageVisibility(AccessMonitoringRuleList);
        }

        /// <summary>アクセス監視サマリーの更新処理を非同期で実施する</summary>
        /// <param name="selectedAgentServerInfo">選択中のログサーバー情報</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        private void UpdateWithAccessMonitoringSummaryContentsAsync(ManagedAgentServerInfo selectedAgentServerInfo, CancellationToken cancellationToken)
        {
            // The fetch runs before any Dispatcher hop, so the possibly slow server call stays off
            // the UI thread.
            string agentServerID = selectedAgentServerInfo.ServerID;

            // アクセス監視 ルール一覧情報を取得する
            List<AccessMonitoringRule> targetAccessMonitoringRuleList = GetAccessMonitoringRuleList(agentServerID);

            // Cancellation is checked only after the fetch returns. A cancel during the fetch
            // throws OperationCanceledException here, and the model is left untouched.
            if (cancellationToken.IsCancellationRequested)
            {
                // キャンセルトークンがキャンセルを要求していればタスクをキャンセルする
                cancellationToken.ThrowIfCancellationRequested();
            }

            // このメソッドはスレッドセーフでないため、Dispatcherのスレッドに処理を戻して実行する
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                // BeginInvoke queues the lambda and returns at once, so exceptions raised in it
                // never reach this method's caller. The lambda therefore handles its own errors.
                try
                {
                    // データモデルにアクセス監視 ルール一覧情報をセットする
                    SetAccessMonitoringRuleList(targetAccessMonitoringRuleList);
                    // ルール一覧取得結果が0件のメッセージの表示制御を調整する
                    AdjustAccessMonitoringRuleListNotExistMessageVisibility(targetAccessMonitoringRuleList);
                }
                catch (Exception e)
                {
                    // The string passed to ErrorManager only names where the failure happened.
                    // Logout follows only when ErrorManager returns true.
                    if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視サマリー 内容 更新 非同期中", e))
                    {
                        TargetMainOperationWindow.Logout();
                    }
                }
            }));
        }
        #endregion

        #region 操作処理
        #region サマリー操作処理
        /// <summary>ルール詳細リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        public void CallAccessMonitoringSummaryPage(object sender, RoutedEventArgs routedEvent)
        {
            // Opening the per-rule summary is not gated by the license check.
            try
            {
                // アクセス監視(ルールごと)ページを呼び出す
                TargetMainOperationWindow.CallAccessMonitoringSummaryPageAsync();
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視サマリー ページ 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>検知履歴リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        public void CallDetectionHistoryPage(object sender, RoutedEventArgs routedEvent)
        {
            // When the license check fails, the handler returns without opening the page or
            // raising an error.
            if (!CheckLicenseToDHPage())
            {
                return;
            }
            
            try
            {
                // 検知履歴 ページを呼び出す
                TargetMainOperationWindow.CallDetectionHistoryPageAsync();
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "検知履歴 ページ 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>ルール追加エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallAccessMonitoringRuleEditWindowWithAdd(object sender, RoutedEventArgs routedEvent)
        {
            // Adding a rule uses the same license check as the history pages, but editing and
            // deleting do not.
            if (!CheckLicenseToDHPage())
            {
                return;
            }

            try
            {
                // 選択中のサーバーIDを取得する
                string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                // A new client is fetched from the singleton and handed to the dialog, which uses
                // it to send the rule.
                AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();

                // The two-argument constructor takes the new-rule path, with the model's default
                // rule and fixed end time.
                AccessMonitoringRuleEditWindow AccessMonitoringRuleAddWindow = new AccessMonitoringRuleEditWindow(accessMonitoringCtrlClient, targetServerID);

                // ウィンドウ表示先にログイン画面、表示先ウィンドウにメインウィンドウを指定して、作成ウィンドウを表示する
                WindowUtility.ShowSubWindow(Window.GetWindow(this), AccessMonitoringRuleAddWindow);

                // データモデルの画面の内容を更新する
                TargetMainOperationWindow.UpdateContents();
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視 ルール 追加 画面 新規作成で呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>通知設定エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallAccessMonitoringNotificationSettingWindow(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // 選択中のサーバーIDを取得する
                string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;
                
                // The notification window needs only the server ID. The page is not refreshed
                // after it and no license check applies.
                AccessMonitoringNotificationSettingWindow AccessMonitoringNotificationSettingWindow = new AccessMonitoringNotificationSettingWindow(targetServerID);

                // ウィンドウ表示先にログイン画面、表示先ウィンドウにメインウィンドウを指定して、作成ウィンドウを表示する
                WindowUtility.ShowSubWindow(Window.GetWindow(this), AccessMonitoringNotificationSettingWindow);
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視 通知 設定 画面 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }
        #endregion

        #region リスト操作処理
        #region 検知履歴リンク クリック処理
        /// <summary>ルール名リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallDetectionHistoryPageWithNameSearch(object sender, RoutedEventArgs routedEvent)
        {
            if (!CheckLicenseToDHPage())
            {
                return;
            }

            try
            {
                //選択した項目のチェック
                FrameworkElement senderEle = sender as FrameworkElement;
                // A sender that is not a FrameworkElement, or a row whose DataContext is not an
                // AccessMonitoringRule, makes the click do nothing.
                if (senderEle != null)
                {
                    //選択した項目の取得
                    AccessMonitoringRule ruleListDataItem = senderEle.DataContext as AccessMonitoringRule;
                    if (ruleListDataItem != null)
                    {
                        // Only the rule_id is passed on. The main window builds the all-period
                        // history query from it.
                        TargetMainOperationWindow.CallDetectionHistoryPageAsyncOfSpecifiedAllPeriod(ruleListDataItem.rule_id);
                    }
                }
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "ルール名で検知履歴 ページ 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>検知件数 直近4時間リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallDetectionHistoryPageWithMeasureNumbers1Search(object sender, RoutedEventArgs routedEvent)
        {
            // The three count links share the name-link pattern and differ only in which
            // main-window period method receives the rule_id.
            if (!CheckLicenseToDHPage())
            {
                return;
            }

            try
            {
                //選択した項目のチェック
                FrameworkElement senderEle = sender as FrameworkElement;
                if (senderEle != null)
                {
                    //選択した項目の取得
                    AccessMonitoringRule ruleListDataItem = senderEle.DataContext as AccessMonitoringRule;
                    if (ruleListDataItem != null)
                    {
                        // Counts link 1 maps to the four-hour history call.
                        TargetMainOperationWindow.CallDetectionHistoryPageAsyncOfSpecified4H(ruleListDataItem.rule_id);
                    }
                }
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "検知件数 直近4時間で検知履歴 ページ 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>検知件数 直近24時間リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallDetectionHistoryPageWithMeasureNumbers2Search(object sender, RoutedEventArgs routedEvent)
        {
            if (!CheckLicenseToDHPage())
            {
                return;
            }

            try
            {
                //選択した項目のチェック
                FrameworkElement senderEle = sender as FrameworkElement;
                if (senderEle != null)
                {
                    //選択した項目の取得
                    AccessMonitoringRule ruleListDataItem = senderEle.DataContext as AccessMonitoringRule;
                    if (ruleListDataItem != null)
                    {
                        // Counts link 2 maps to the twenty-four-hour history call.
                        TargetMainOperationWindow.CallDetectionHistoryPageAsyncOfSpecified24H(ruleListDataItem.rule_id);
                    }
                }
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "検知件数 直近24時間で検知履歴 ページ 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>検知件数 直近7日間リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallDetectionHistoryPageWithMeasureNumbers3Search(object sender, RoutedEventArgs routedEvent)
        {
            if (!CheckLicenseToDHPage())
            {
                return;
            }

            try
            {
                //選択した項目のチェック
                FrameworkElement senderEle = sender as FrameworkElement;
                if (senderEle != null)
                {
                    //選択した項目の取得
                    AccessMonitoringRule ruleListDataItem = senderEle.DataContext as AccessMonitoringRule;
                    if (ruleListDataItem != null)
                    {
                        // Counts link 3 maps to the seven-day history call.
                        TargetMainOperationWindow.CallDetectionHistoryPageAsyncOfSpecified7D(ruleListDataItem.rule_id);
                    }
                }
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "検知件数 直近7日間で検知履歴 ページ 呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }
        #endregion

        /// <summary>編集リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CallAccessMonitoringRuleEditWindowWithEdit(object sender, RoutedEventArgs routedEvent)
        {
            // Editing is not gated by CheckLicenseToDHPage.
            try
            {
                //選択した項目のチェック
                FrameworkElement senderEle = sender as FrameworkElement;
                if (senderEle != null)
                {
                    //選択した項目の取得
                    AccessMonitoringRule ruleListDataItem = senderEle.DataContext as AccessMonitoringRule;
                    if (ruleListDataItem != null)
                    {
                        // 選択中のサーバーIDを取得する
                        string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                        AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
                        // The editable rule is fetched fresh from the server by rule_id rather
                        // than built from the row item. This makes the dialog take its
                        // three-argument, loaded-rule path.
                        AccessMonitoringRuleEditOnly accessMonitoringRuleEditOnly = accessMonitoringCtrlClient.getAccessMonitoringRuleEditOnly(targetServerID, ruleListDataItem.rule_id);

                        // The fetched object becomes the dialog's RuleInfo, and its rule_id makes
                        // saving send a change instead of a new rule.
                        AccessMonitoringRuleEditWindow AccessMonitoringRuleEditWindow = new AccessMonitoringRuleEditWindow(accessMonitoringCtrlClient, targetServerID, accessMonitoringRuleEditOnly);
                        // アクセス監視の設定ウィンドウ表示先にログイン画面、表示先ウィンドウにメインウィンドウを指定して、作成ウィンドウを表示する
                        WindowUtility.ShowSubWindow(Window.GetWindow(this), AccessMonitoringRuleEditWindow);

                        // データモデルの画面の内容を更新する
                        TargetMainOperationWindow.UpdateContents();
                    }
                }
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視 ルール 追加 画面 編集で呼び出し中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }

        /// <summary>削除リンク エレメントにバインドしているコマンドを実行する</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void DeleteAccessMonitoringRule(object sender, RoutedEventArgs routedEvent)
        {
            // Confirmation is asked before the clicked row is resolved. Answering No ends the
            // handler with no server call.
            try
            {
                // ルール削除時に 削除確認ダイアログを表示する
                bool isConfirmed = ConfirmationMessages.MakeAboutCheckDeleteAccessMonitoringRule();

                // 削除確認ダイアログを表示して Yes をクリックされた場合
                if (isConfirmed)
                {
                    //選択した項目のチェック
                    FrameworkElement senderEle = sender as FrameworkElement;
                    if (senderEle != null)
                    {
                        //選択した項目の取得
                        AccessMonitoringRule ruleListDataItem = senderEle.DataContext as AccessMonitoringRule;
                        if (ruleListDataItem != null)
                        {   
                            // 選択中のサーバーIDを取得する
                            string targetServerID = TargetMainOperationWindow.GetSelectedAgentServerInfo().ServerID;

                            AccessMonitoringCtrlClient accessMonitoringCtrlClient = AgentClientManager.getInstance().GetAccessMonitoringCtrlClient();
                            // The rule is removed on the selected server by rule_id. An exception
                            // here skips the refresh below.
                            accessMonitoringCtrlClient.deleteAccessMonitoringRule(targetServerID, ruleListDataItem.rule_id);

                            // データモデルの画面の内容を更新する
                            TargetMainOperationWindow.UpdateContents();
                        }
                    }

                    
                }
            }
            catch (Exception e)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "アクセス監視 ルール 削除中", e))
                {
                    TargetMainOperationWindow.Logout();
                }
            }
        }
        #endregion
        /// <summary>
        /// オプション機能（LapsAM）の検知ページを開くためのライセンス取得（ライセンスをしなければ開かないことを判定する）
        /// </summary>
        public bool CheckLicenseToDHPage()
        {
            // Every gate on this page delegates to the access monitoring contents, so the license
            // decision lives in one place.
            return TargetMainOperationWindow.AccessMonitoringContents.CheckLicenseToDHPage();
        }
        #endregion
    }
}
