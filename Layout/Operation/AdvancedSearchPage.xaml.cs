/*
 * A detailed-search page that fills in the settings hooks its AuditLogSearchPage base asks for: a
 * page size of 100, a result cap derived from it, a confirmation prompt, and a search that does
 * not ask for latest results only. Both constructors go through the one that takes only an access
 * machine; the date-range constructor then adds the search period. Results are read through the
 * share-file getter and CSV outputter. The related results page is built from this page's own size
 * limits, so changing GetPageContentsMax moves both numbers it receives.
 */
namespace Layout.Operation {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    /// <summary>
    /// 詳細検索欄
    /// </summary>
    public partial class AdvancedSearchPage : AuditLogSearchPage {
        /// <summary>
        /// 詳細検索欄コンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow">参照するメイン操作画面</param>
        /// <param name="accessMachine">アクセス先マシン情報</param>
        public AdvancedSearchPage(MainOperationWindow targetMainOperationWindow, string accessMachine) : 
                base(targetMainOperationWindow) {
            // InitializeComponent builds the XAML-defined elements, so it runs before the
            // base-class setup calls that follow.
            this.InitializeComponent();
            
            // アクセス先マシン情報を反映する
            this.SetAccessMachine(accessMachine);
            
            // 検索ボタンを初期化する
            this.InitSearchButton();
        }
        
        /// <summary>
        /// 詳細検索欄コンストラクタ
        /// </summary>
        /// <param name="targetMainOperationWindow">参照するメイン操作画面</param>
        /// <param name="startDate">検索対象時間範囲開始日情報</param>
        /// <param name="endDate">検索対象時間範囲終了日情報</param>
        /// <param name="accessMachine">アクセス先マシン情報</param>
        public AdvancedSearchPage(MainOperationWindow targetMainOperationWindow, DateTime startDate, 
                DateTime endDate, string accessMachine) : 
                this(targetMainOperationWindow, accessMachine) {
            // 検索期間情報を表示する
            this.SetSearchPeriod(startDate, endDate);
        }
        
        /// <summary>
        /// 検索総計値最大値を取得する
        /// </summary>
        /// <returns>検索総計値最大値</returns>
        public override int GetSearchTotalResultMax() {
            // The cap is whatever is left of 1000 after one page: with 100 per page this returns
            // 1000 - 100 = 900.
            int result = 1000 - this.GetPageContentsMax();
            return result;
        }
        
        /// <summary>
        /// AuditLogCSV出力者取得
        /// </summary>
        /// <returns>AuditLogCSV出力者</returns>
        protected override AuditLogViewer MakeAuditLogCSVOutputter() {
            // CSV output uses the advanced-search variant of the share-file outputter, not a
            // general one.
            AuditLogViewer result = new ShareFileAuditLogCSVOutputterOfAdvancedSearch();
            return result;
        }
        
        /// <summary>
        /// AuditLog検索関連画面作成
        /// </summary>
        /// <param name="targetAgentServerInfo">ターゲットAgentサーバ情報</param>
        /// <returns>AuditLog検索関連画面</returns>
        protected override AuditLogSearchRelatedPage MakeAuditLogSearchRelatedPage(
                Layout.AgentClient.ManagedAgentServerInfo targetAgentServerInfo) {
            // The related page gets both limits from this page, 100 per page and 900 in total,
            // along with the chosen server's info.
            AuditLogSearchRelatedNormalPage result = new AuditLogSearchRelatedNormalPage(
                    this.TargetMainOperationWindow, this, this.GetPageContentsMax(), 
                    this.GetSearchTotalResultMax(), targetAgentServerInfo);
            return result;
        }

        /// <summary>
        /// 検索ID取得
        /// </summary>
        /// <returns>検索ID</returns>
        protected override string GetSearchID() {
            // This fixed ID tells this search apart from other AuditLogSearchPage subclasses.
            string result = "AdvancedSearch";
            return result;
        }
        
        /// <summary>
        /// ページ内コンテンツ最大数取得
        /// </summary>
        /// <returns>ページ内コンテンツ最大数</returns>
        protected override int GetPageContentsMax() {
            // This value also feeds GetSearchTotalResultMax, so changing it changes the total cap
            // as well.
            int result = 100;
            return result;
        }
        
        /// <summary>
        /// 最新結果のみ取得フラグ判定
        /// </summary>
        /// <returns>最新結果のみ取得フラグ</returns>
        protected override bool IsGetLatestResultOnly() {
            // False means the search is not limited to the most recent results.
            bool result = false;
            return result;
        }
        
        /// <summary>
        /// 確認メッセージ表示フラグ判定
        /// </summary>
        /// <returns>確認メッセージ表示フラグ</returns>
        protected override bool IsConfirmMessageDisplay() {
            // True means a confirmation message is shown for this search.
            bool result = true;
            return result;
        }
        
        /// <summary>
        /// AuditLog取得者取得
        /// </summary>
        /// <returns>AuditLog取得者</returns>
        protected override AuditLogGetter GetAuditLogGetter() {
            // The getter comes from the base class's share-file getter, so this page reads
            // share-file audit logs.
            ShareFileAuditLogGetter result = this.GetShareFileAuditLogGetter();
            return result;
        }

        /// <summary>
        /// 詳細検索欄読み込み完了
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="routedEvent">ルートイベント</param>
        private void AdvancedSearchPageLoaded(object sender, RoutedEventArgs routedEvent) {
            // If the content refresh fails, ErrorManager decides whether the error is fatal; only
            // then is the whole main window logged out.
            try {
                // 画面の内容を更新する
                this.UpdateOfContents();
            } catch(Exception exp) {
                // エラー時処理
                if(Layout.Utility.Message.ErrorManager.JudgeMainOperationWindowError(true, 
                        "詳細検索 読み込み完了後 処理中", exp)) {
                    // エラー閉じる処理を行う
                    this.TargetMainOperationWindow.Logout();
                }
            }
        }
    }
}
