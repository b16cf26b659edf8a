///////////////////////////////////////////////////////////////////////////////
// 
//     SummarySearchPage.cs
// 
//      Supervisorが扱う要約ページの基底クラスの実装ファイル
//
///////////////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Timers;
using System.ServiceModel;
using Layout.AgentClient;
using Layout.Audit;
using Layout.Utility;
using Layout.Utility.Message;

using log4net;
using log4net.Config;

namespace Layout.Operation
{
    /// <summary>
    /// Supervisorが扱う要約ページの機能を保持するクラス
    /// </summary>
    public abstract class SummarySearchPage : AuditLogSearchPage
    {
        /// <summary>
        /// The constructor only hands the main operation window to AuditLogSearchPage.
        /// </summary>
        public SummarySearchPage(MainOperationWindow targetMainOperationWindow)
            : base(targetMainOperationWindow)
        {
        }

        #region 検索結果クリア処理

        /// 検索結果のクリア処理
        /// <summary>
        /// 検索結果のクリア処理
        /// </summary>
        /// <param name="isInitSearchConditions">検索条件の初期化の有無</param>
        public override void ClearSearchResult(bool isInitSearchConditions)
        {
            // The base clearing runs first, and the summary setting is applied after it, so a
            // condition reset done by the base cannot undo it.
            base.ClearSearchResult(isInitSearchConditions);

            // This runs whatever the value of isInitSearchConditions, so every clear on a summary
            // page turns access_list_other off.
            this.InitAuditLogSearchConditionsOfSummarySearchPage();
        }

        /// 要約ページの監査ログ検索条件の初期化
        /// <summary>
        /// 要約ページの監査ログ検索条件の初期化する
        /// </summary>
        protected void InitAuditLogSearchConditionsOfSummarySearchPage()
        {
            // The explicit cast throws InvalidCastException if the DataContext is not a
            // SearchPageModel.
            SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;
            AuditLogSearchConditions searchConditions = searchPageModel.SearchConditions;

            // 他装置のログを表示しない
            searchConditions.access_list_other = false;
        }

        #endregion

        #region 要約に関連する監査ログの開閉

        /// 要約に関連する監査ログ開く
        /// <summary>
        /// 要約に関連する監査ログを開く
        /// </summary>
        /// <param name="sender">関数を実行し要素を特定する為の要素(FrameworkElement)</param>
        protected void OpenRelevantAuditLogToSummary(object sender)
        {
            // The sender is the clicked element. Anything that is not a FrameworkElement, or whose
            // DataContext is not an AuditLog, makes this method do nothing.
            FrameworkElement thisFrameworkElement = sender as FrameworkElement;
            if (thisFrameworkElement != null)
            {
                AuditLog clickedAuditLog = thisFrameworkElement.DataContext as AuditLog;
                if (clickedAuditLog != null)
                {
                    SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                    // The currently displayed list and the agent's summarized list are both passed
                    // on, so the operator can expand the clicked summary within the displayed
                    // list.
                    ObservableCollection<AuditLog> currentAuditLogList = searchPageModel.TargetAgentServerInfo.AuditLogList;
                    List<AuditLog> summarizedAuditLogList = searchPageModel.TargetAgentServerInfo.SummarizedAuditLogList;

                    // A new AuditLogSummaryOperator is created for each click, so no operator
                    // state carries over between clicks.
                    AuditLogSummaryOperator auditLogSummaryOperator = new AuditLogSummaryOperator();
                    auditLogSummaryOperator.OpenRelevantAuditLogToSummary(currentAuditLogList, clickedAuditLog, summarizedAuditLogList);
                }
            }
        }

        /// ERM_AC_030：要約に関連する監査ログ開く
        /// <summary>
        /// 要約に関連する監査ログを開く
        /// </summary>
        /// <param name="sender">関数を実行し要素を特定する為の要素(FrameworkElement)</param>
        /// <param name="routedEvent">ルーティングイベントの情報</param>
        protected void OpenRelevantAuditLogToSummary(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // This is the routed-event version. It wraps the same work in a catch block that
                // hands every exception to ErrorManager.
                this.OpenRelevantAuditLogToSummary(sender);
            }
            catch (Exception ex)
            {
                // When ErrorManager reports true for this exception, the user is logged out of the
                // main operation window.
                if (ErrorManager.JudgeMainOperationWindowError(true, "要約に関連する監査ログ 開く中", ex))
                {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }

        /// 要約に関連する監査ログ 閉じる
        /// <summary>
        /// 要約に関連する監査ログを閉じる
        /// </summary>
        /// <param name="sender">関数を実行し要素を特定する為の要素(FrameworkElement)</param>
        protected void CloseRelevantAuditLogToSummary(object sender)
        {
            FrameworkElement thisFrameworkElement = sender as FrameworkElement;
            if (thisFrameworkElement != null)
            {
                AuditLog clickedAuditLog = thisFrameworkElement.DataContext as AuditLog;
                if (clickedAuditLog != null)
                {
                    SearchPageModel searchPageModel = (SearchPageModel)this.DataContext;

                    ObservableCollection<AuditLog> currentAuditLogList = searchPageModel.TargetAgentServerInfo.AuditLogList;

                    AuditLogSummaryOperator auditLogSummaryOperator = new AuditLogSummaryOperator();
                    // Closing passes only the displayed list and the clicked log; the summarized
                    // list is not needed here.
                    auditLogSummaryOperator.CloseRelevantAuditLogToSummary(currentAuditLogList, clickedAuditLog);
                }
            }
        }

        /// ERM_AC_031：要約に関連する監査ログ 閉じる
        /// <summary>
        /// 要約に関連する監査ログを閉じる
        /// </summary>
        /// <param name="sender">関数を実行し要素を特定する為の要素(FrameworkElement)</param>
        /// <param name="routedEvent">ルーティングイベントの情報</param>
        protected void CloseRelevantAuditLogToSummary(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // Exceptions while closing are judged the same way as while opening, with their
                // own location text.
                this.CloseRelevantAuditLogToSummary(sender);
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeMainOperationWindowError(true, "要約に関連する監査ログ 閉じる中", ex))
                {
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }

        /// 要約に関連する監査ログ 調整する
        /// <summary>
        /// 要約に関連する監査ログを調整する
        /// </summary>
        /// <param name="sender">関数を実行し要素を特定する為の要素(FrameworkElement)</param>
        /// <param name="routedEvent">ルーティングイベントの情報</param>
        protected void AdjustRelevantAuditLogToSummary(object sender, RoutedEventArgs routedEvent)
        {
            FrameworkElement thisFrameworkElement = sender as FrameworkElement;
            if (thisFrameworkElement != null)
            {
                AuditLog clickedAuditLog = thisFrameworkElement.DataContext as AuditLog;
                if (clickedAuditLog != null)
                {
                    // Only summary logs react. For a summary log, the open button's visibility is
                    // checked first, and if neither button is visible nothing happens.
                    if (clickedAuditLog.IsSummaryLog)
                    {
                        if (clickedAuditLog.OpenDataButtonVisibility == Visibility.Visible)
                        {
                            // This calls the single-argument versions directly, not the
                            // routed-event versions with their catch blocks.
                            this.OpenRelevantAuditLogToSummary(sender);
                        }
                        else if (clickedAuditLog.CloseDataButtonVisibility == Visibility.Visible)
                        {
                            this.CloseRelevantAuditLogToSummary(sender);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
