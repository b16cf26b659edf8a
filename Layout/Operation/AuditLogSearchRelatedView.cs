///////////////////////////////////////////////////////////////////////////////
// 
//     AuditLogSearchRelatedView.cs
// 
//      AuditLogSearchSpecifyオペレーションで使われるの関数の実装ファイル
//
///////////////////////////////////////////////////////////////////////////////

using log4net;
using log4net.Config;
using Layout.AgentClient;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace Layout.Operation
{
    /// <summary>
    /// AuditLogSearchオペレーションで使用する関数を保持するクラス
    /// </summary>
    public abstract class AuditLogSearchRelatedView
    {
        /// 前の検索を監査ログビュワー
        /// <summary>
        /// 前の検索を監査ログビュワー
        /// </summary>
        private readonly AuditLogViewer prevAuditLogViewer;
        /// 次の検索を監査ログビュワー
        /// <summary>
        /// 次の検索を監査ログビュワー
        /// </summary>
        private readonly AuditLogViewer nextAuditLogViewer;
        /// 前の検索前の基準監査ログ情報の取得
        /// <summary>
        /// 前の検索前の基準監査ログ情報の取得
        /// </summary>
        private readonly AuditLogFirstLogGetter prevAuditLogLastLogGetter;
        /// 次の検索終了後の基準監査ログ情報の取得
        /// <summary>
        /// 次の検索終了後の基準監査ログ情報の取得
        /// </summary>
        private readonly AuditLogFirstLogGetter nextAuditLogFirstLogGetter;
        /// 監査ログの総件数の表示
        /// <summary>
        /// 監査ログの総件数の表示
        /// </summary>
        private readonly AuditLogViewer auditLogTotalNumberViewer;

        /// 親ウィンドウの取得
        /// <summary>
        /// 親ウィンドウの取得
        /// </summary>
        /// <returns>親ウィンドウ</returns>
        public abstract Window GetParentWindow();

        /// 検索結果表示の検索結果数の初期化
        /// <summary>
        /// 検索結果表示の検索結果数の初期化
        /// </summary>
        /// <param name="resultDisp">検索結果表示の結果</param>
        public abstract void InitResultNumber(AuditLogSearch.ResultSearchStatus resultDisp);

        /// 検索結果表示の検索結果数の更新
        /// <summary>
        /// 検索結果表示の検索結果数の更新
        /// </summary>
        /// <param name="resultDisp">検索結果表示の結果</param>
        public abstract void UpdateTotalResult(AuditLogSearch.ResultSearchStatus resultDisp);

        /// 非同期　監査ログ総件数表示の開始
        /// <summary>
        /// 非同期　監査ログ総件数表示を開始する
        /// </summary>
        /// <param name="resultDisp">検索結果表示の結果</param>
        /// <param name="targetServerID">ターゲットサーバID</param>
        /// <param name="targetServerVersion">監査監視エージェントサーバのバージョン</param>
        /// <param name="searchID">序列を区別するための検索ID</param>
        /// <param name="searchStartPositionInfo">検索中心情報</param>
        /// <param name="auditLogSearchResultGetter">監査ログ取得部</param>
        /// <param name="searchConditionsOriginal">検索条件</param>
        /// <param name="eventLogTableList">ターゲットイベントログ定義テーブルリスト</param>
        public abstract void StartAuditLogTotalNumberDisp(AuditLogSearch.ResultSearchStatus resultDisp, string targetServerID, int[] targetServerVersion, string searchID, AuditLogTargetInfo searchStartPositionInfo, AuditLogGetter auditLogSearchResultGetter, SearchConditions searchConditionsOriginal, List<EventLogTable> eventLogTableList);

        /// 監査ログ検索関連ビューの初期化
        /// <summary>
        /// 監査ログ検索関連ビューの初期化
        /// </summary>
        /// <param name="prevAuditLogViewer">前検索監査ログ表示</param>
        /// <param name="nextAuditLogViewer">次検索監査ログ表示</param>
        /// <param name="prevAuditLogLastLogGetter">前の検索前の基準監査ログ情報の取得</param>
        /// <param name="nextAuditLogFirstLogGetter">次の検索終了後の基準監査ログ情報の取得</param>
        /// <param name="auditLogTotalNumberViewer">監査ログの総件数の表示</param>
        /// <param name="targetAgentServerInfo">ターゲットの監査・監視エージェント情報</param>
        public AuditLogSearchRelatedView(AuditLogViewer prevAuditLogViewer, AuditLogViewer nextAuditLogViewer, AuditLogFirstLogGetter prevAuditLogLastLogGetter, AuditLogFirstLogGetter nextAuditLogFirstLogGetter, AuditLogViewer auditLogTotalNumberViewer, ManagedAgentServerInfo targetAgentServerInfo)
        {
            // All five collaborators are fixed for the object's lifetime; the fields are readonly
            // and only exposed through getters.
            this.prevAuditLogViewer = prevAuditLogViewer;
            this.nextAuditLogViewer = nextAuditLogViewer;
            this.prevAuditLogLastLogGetter = prevAuditLogLastLogGetter;
            this.nextAuditLogFirstLogGetter = nextAuditLogFirstLogGetter;
            this.auditLogTotalNumberViewer = auditLogTotalNumberViewer;

            // The target server info, unlike the viewers, has a public setter and can be swapped
            // after construction.
            TargetAgentServerInfo = targetAgentServerInfo;
        }

        /// 前の検索の監査ログビュワープロパティ
        /// <summary>
        /// 前の検索の監査ログビュワープロパティ
        /// </summary>
        public AuditLogViewer PrevAuditLogViewer
        {
            // May be null: the latest-log page passes null for the previous viewer because it does
            // not page backward.
            get
            {
                return this.prevAuditLogViewer;
            }
        }

        /// 次の検索の監査ログビュワープロパティ
        /// <summary>
        /// 次の検索の監査ログビュワープロパティ
        /// </summary>
        public AuditLogViewer NextAuditLogViewer
        {
            // The next viewer is read by UpdateTotalResult for its worked count and by
            // ControlAtSearchEnd, so it must not be null for pages that use those members.
            get
            {
                return this.nextAuditLogViewer;
            }
        }

        /// 前の検索前の基準監査ログ情報の取得
        /// <summary>
        /// 前の検索前の基準監査ログ情報の取得
        /// </summary>
        public AuditLogFirstLogGetter PrevAuditLogLastLogGetter
        {
            get
            {
                return this.prevAuditLogLastLogGetter;
            }
        }

        /// 次の検索終了後の基準監査ログ情報の取得
        /// <summary>
        /// 次の検索終了後の基準監査ログ情報の取得
        /// </summary>
        public AuditLogFirstLogGetter NextAuditLogFirstLogGetter
        {
            get
            {
                return this.nextAuditLogFirstLogGetter;
            }
        }

        /// 監査ログ総件数の表示
        /// <summary>
        /// 監査ログの総件数の表示
        /// </summary>
        protected AuditLogViewer AuditLogTotalNumberViewer
        {
            // Protected so only subclasses start the total-count display with it.
            get
            {
                return this.auditLogTotalNumberViewer;
            }
        }

        /// ターゲットの監査・監視エージェント情報プロパティ
        /// <summary>
        /// ターゲットの監査・監視エージェント情報プロパティ
        /// </summary>
        public ManagedAgentServerInfo TargetAgentServerInfo { get; set; }

        /// 監査ログの削除
        /// <summary>
        /// 監査ログを削除する
        /// </summary>
        public virtual void ClearAuditLog()
        {
        }

        /// 検索完了時の挙動の制御
        /// <summary>
        /// 検索完了時の挙動を制御する
        /// </summary>
        public virtual void ControlAtSearchEnd()
        { 
        }

        /// 検索開始時の操作ボタンの調整
        /// <summary>
        /// 検索開始時の操作ボタンを調整する
        /// </summary>
        public virtual void AdjustOperationButtonAtStartSearch()
        {
        }

        /// 検索結果表示に応じたターゲットの監査・監視エージェント情報の調整
        /// <summary>
        /// 検索結果表示に応じたターゲットの監査・監視エージェント情報を調整する
        /// </summary>
        /// <param name="resultDisp">検索結果表示</param>
        public virtual void AdjustTargetAgentServerInfo(AuditLogSearch.ResultSearchStatus resultDisp)
        {
        }

        /// 検索結果表示に応じた操作ボタンの調整
        /// <summary>
        /// 検索結果表示に応じた操作ボタンを調整する
        /// </summary>
        /// <param name="resultDisp">検索結果表示</param>
        public virtual void AdjustOperationButtonFromResultDisp(AuditLogSearch.ResultSearchStatus resultDisp)
        {
        }
    }
}
