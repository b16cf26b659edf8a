/*
 * Sets up the shared summary search page for searching audit logs by user account. The first
 * constructor builds the page, initialises the search conditions, records the access machine and
 * prepares the search button; the second also sets a search period. The overrides supply what the
 * base page asks for: a page size of 100, a total cap of 900, a check that also requires an
 * account, the CSV outputter, the related-log page, the search ID, the latest-only and
 * confirmation choices, and the shared-file log getter. Loading the page triggers the content
 * update.
 */
namespace Layout.Operation
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Layout.AgentClient;
    using Layout.Utility;
    using Layout.Utility.Message;

    /// <summary>被害を調べるページ(ユーザー検索) です。</summary>
    public partial class UserSearchPage : SummarySearchPage
    {
        #region コンストラクタ

        /// <summary>被害を調べるページ(ユーザー検索) を初期化します。</summary>
        /// <param name="targetMainOperationWindow">操作対象となるメイン操作ウィンド</param>
        /// <param name="accessMachine">アクセス先マシン情報</param>
        public UserSearchPage(MainOperationWindow targetMainOperationWindow, string accessMachine)
            : base(targetMainOperationWindow)
        {
            this.InitializeComponent();

            this.InitAuditLogSearchConditionsOfSummarySearchPage();
            this.SetAccessMachine(accessMachine);
            this.InitSearchButton();
        }

        /// <summary>被害を調べるページ(ユーザー検索) を初期化します。</summary>
        /// <param name="targetMainOperationWindow">操作対象となるメイン操画ウィンド</param>
        /// <param name="startDate">検索する期間の開始日</param>
        /// <param name="endDate">検索する期間の終了日</param>
        /// <param name="accessMachine">アクセス先マシン情報</param>
        public UserSearchPage(
            MainOperationWindow targetMainOperationWindow, DateTime startDate, DateTime endDate, string accessMachine)
            : this(targetMainOperationWindow, accessMachine)
        {
            // Runs after the chained constructor has initialised the conditions, so the given
            // period is applied on top of them.
            this.SetSearchPeriod(startDate, endDate);
        }

        #endregion

        #region メソッド

        /// <summary>被害を調べるページ(ユーザー検索) の検索より、取得される監査ログ情報の上限数を取得できます。</summary>
        /// <returns>被害を調べるページ(ユーザー検索) の検索より、取得される監査ログ情報の上限数</returns>
        public override int GetSearchTotalResultMax()
        {
            // The total cap is 1000 minus one page: with GetPageContentsMax returning 100, the
            // result is 900.
            int searchResultMax = 1000 - this.GetPageContentsMax();

            return searchResultMax;
        }

        /// <summary>被害を調べるページ(ユーザー検索) の検索条件を検証して、検索するかを判定 します。</summary>
        /// <param name="searchConditions">被害を調べるページ(ユーザー検索) の検索条件</param>
        /// <param name="cautionMessage">警告メッセージ</param>
        /// <returns>検証の成否</returns>
        protected override bool VerifySearchAuditLog(
            SearchConditions searchConditions, ref string cautionMessage)
        {
            // Runs the base checks first and keeps their message, so a missing account is reported
            // ahead of any base cautions.
            bool isVerified = base.VerifySearchAuditLog(searchConditions, ref cautionMessage);

            string baseCautionMessage = cautionMessage;

            if (String.IsNullOrEmpty(searchConditions.ALSearchConditions.user_domain_name))
            {
                isVerified = false;
                // Fails on a null or empty account even when the base checks passed. For example,
                // a base message M with no account gives the account caution followed by M.
                cautionMessage = CautionMessages.MakeAboutAcountIDNotInput() + baseCautionMessage;
            }

            return isVerified;
        }

        /// <summary>被害を調べるページ(ユーザー検索) で用いる
        /// 監査ログをCSVファイルに出力するための監査ログ情報出力クラスを生成 します。</summary>
        /// <returns>生成 された被害を調べるページ(ユーザー検索) で利用する監査ログ情報出力クラス</returns>
        protected override AuditLogViewer MakeAuditLogCSVOutputter()
        {
            AuditLogViewer auditLogViewer = new ShareFileAuditLogCSVOutputterOfUserSearch();

            return auditLogViewer;
        }

        /// <summary>被害を調べるページ(ユーザー検索) で用いる
        /// 監査ログの関連ログページを生成 します。</summary>
        /// <param name="targetAgentServerInfo">エージェントサーバー情報</param>
        /// <returns>生成 された被害を調べるページ(ユーザー検索) の監査ログの関連ログページ</returns>
        protected override AuditLogSearchRelatedPage MakeAuditLogSearchRelatedPage(ManagedAgentServerInfo targetAgentServerInfo)
        {
            AuditLogSearchRelatedIncludedSummaryPage auditLogSearchRelatedIncludedSummaryPage =
                new AuditLogSearchRelatedIncludedSummaryPage(
                    this.TargetMainOperationWindow, this, this.GetPageContentsMax(), this.GetSearchTotalResultMax(), targetAgentServerInfo);

            return auditLogSearchRelatedIncludedSummaryPage;
        }

        /// <summary>被害を調べるページ(ユーザー検索) 固有の検索ID を取得 します。</summary>
        /// <remarks>被害を調べるページ(ユーザー検索) はユーザー検索のため、"UserSearch"。</remarks>
        /// <returns>被害を調べるページ(ユーザー検索) 固有の検索ID</returns>
        protected override string GetSearchID()
        {
            string searchID = "UserSearch";

            return searchID;
        }

        /// <summary>被害を調べるページ(ユーザー検索) のページ内容数の最大値を取得できます。</summary>
        /// <remarks>
        /// 「被害を調べる」はサマリー検索の為、ページング処理を行う。
        /// </remarks>
        /// <returns>被害を調べるページ(ユーザー検索) のページ内容数の最大値</returns>
        protected override int GetPageContentsMax()
        {
            int pageContentsMax = 100;

            return pageContentsMax;
        }

        /// <summary>被害を調べるページ(ユーザー検索) が表示している、
        /// 検索に合致した監査ログ情報に直近の結果のみを抽出するかを取得 できます。</summary>
        /// <returns>監査ログ情報に直近の結果のみを抽出するかの真偽値</returns>
        protected override bool IsGetLatestResultOnly()
        {
            bool isGetLatestResultOnly = false;

            return isGetLatestResultOnly;
        }

        /// <summary>『(該当APサーバー名)では検索結果を監査ログ検索サーバへ転送します。
        /// よろしいですか?』をいうメッセージ を表示するかを取得 できます。</summary>
        /// <returns>『(該当APサーバー名)では検索結果を監査ログ検索サーバへ転送します。
        /// よろしいですか?』をいうメッセージ を表示するかの真偽値</returns>
        protected override bool IsConfirmMessageDisplay()
        {
            bool isConfirmMessageDisplay = true;

            return isConfirmMessageDisplay;
        }

        /// <summary>被害を調べるページ(ユーザー検索) 条件に該当する監査ログ情報を
        /// 取得する監査ログ情報取得クラスを取得 できます。</summary>
        /// <returns>被害を調べるページ(ユーザー検索) 条件に該当する監査ログ情報を
        /// 取得する監査ログ情報取得クラス</returns>
        protected override AuditLogGetter GetAuditLogGetter()
        {
            // Returns the base page's shared-file getter rather than creating one here.
            ShareFileAuditLogGetter auditLogGetterOfUserSearch = this.GetShareFileAuditLogGetter();

            return auditLogGetterOfUserSearch;
        }

        #endregion

        #region イベントハンドラ

        /// <summary>被害を調べるページ(ユーザー検索) が読み込まれた際に、ウィンド を初期化 します。</summary>
        /// <param name="sender">ページ</param>
        /// <param name="routedEvent">発生したイベントルート</param>
        private void UserSearchPageLoaded(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // ページのロードが終わるまで、監査ログ検索サーバー情報が取得できないため、
                // ここで呼び出す

                this.UpdateOfContents();
            }
            catch (Exception exception)
            {
                string location = "被害を調べる(ユーザー検索) 読み込み完了後 処理中";

                // Unlike the selection window's handlers, nothing is closed here; on a true result
                // only the main window logs out.
                if (ErrorManager.JudgeMainOperationWindowError(true, location, exception))
                {
                    this.TargetMainOperationWindow.Logout();
                }

                return;
            }
        }

        #endregion
    }
}
