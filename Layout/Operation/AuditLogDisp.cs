/*
 * Drives paged display of audit log search results for one server tab. Each public entry point
 * resets ResultSearchState, wraps either the previous-page or next-page runner and the shared
 * success, cancel and fault handlers in an AsyncTaskProcessor, and starts it. A runner fetches one
 * page through the base class StartSearch and records where the page begins and ends in
 * CurrentPageHeadInfo and CurrentPageTailInfo. It then probes past each end to find which
 * directions still have records, and writes the outcome into ResultSearchState. The handlers read
 * that state to update messages, buttons and the total-count display. SearchExecution initialises
 * the search and the page positions that PrevPage and NextPage later start from.
 */
using System;
using System.Collections.Generic;
using Layout.Operation;
using Layout.Audit;
using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using System.Threading;
using System.Threading.Tasks;

namespace Layout.Operation
{
	/// <summary>
	/// 監査ログ 結果表示処理クラス。
	/// </summary>
	public class AuditLogDisp : AuditLogSearch
	{
		/// <summary>
		/// 画面表示に紐づく本クラス関連オブジェクト。
		/// </summary>
		private AuditLogSearchRelatedView RelatedView { get; set; }

		/// <summary>
		/// 最終検索結果を取得するだけか否か。
		/// </summary>
		private bool IsGetLatestResultOnly { get; set; }

		/// <summary>
		/// 対象である監査ログ現在結果に於ける対象ページの結果一覧先頭行の情報。
		/// ※取得失敗等により表示しない/存在しない場合も含まれる。
		/// </summary>
		private AuditLogTargetInfo CurrentPageHeadInfo { get; set; }

		/// <summary>
		/// 対象である監査ログ現在結果に於ける対象ページの結果一覧最終行の情報。
		/// ※取得失敗等により表示しない/存在しない場合も含まれる。
		/// </summary>
		private AuditLogTargetInfo CurrentPageTailInfo { get; set; }

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="relatedView">画面表示に紐づく本クラス関連オブジェクト。</param>
		/// <param name="serverID">サーバのクライアント終端のID。</param>
		/// <param name="serverVersion">サーバのバージョン。</param>
		/// <param name="searchID">処理中の監査ログ取得処理を一意に識別する為のID。</param>
		/// <param name="pageContentsMax">1ページあたりに表示する監査ログ内容の件数。</param>
		/// <param name="isGetLatestResultOnly">最終検索結果を取得するだけか否か。</param>
		/// <param name="isStopConfirmation">監査ログ検索の中断確認が必要か否か</param>
		/// <param name="auditLogSearchResultGetter">監査ログ検索結果取得方法</param>
		/// <param name="searchConditions">検索条件情報</param>
		public AuditLogDisp(AuditLogSearchRelatedView relatedView, string serverID, int[] serverVersion, string searchID,
							int pageContentsMax, bool isGetLatestResultOnly, bool isStopConfirmation,
							AuditLogGetter auditLogSearchResultGetter, SearchConditions searchConditions)
				: base(serverID, serverVersion, searchID, pageContentsMax, isStopConfirmation, auditLogSearchResultGetter, searchConditions)
		{
			RelatedView = relatedView;

			// When true, the page runners skip probing the neighbouring pages, and SuccessOfSearch
			// skips starting the total-count display.
			IsGetLatestResultOnly = isGetLatestResultOnly;
		}

		/// <summary>
		/// 監査ログの前のページを表示する。
		/// </summary>
		public void PrevPage()
		{
			// 検索開始直後のボタン調整
			RelatedView.AdjustOperationButtonAtStartSearch();

			// Normal marks a page move, not a first search. The runner may later narrow it to a
			// MoveBan or OutsideRange state, and the cancel and fault handlers replace it with
			// Cancel or Error.
			ResultSearchState = ResultSearchStatus.Normal;

			// Only the runner differs between PrevPage, NextPage and SearchExecution; all three
			// share the same completion handlers and confirmation setting.
			AsyncTaskProcess = new AsyncTaskProcessor(
				RunOfPrevPageDisp,			// 非同期処理メソッド
				SuccessOfSearch,			// 検索成功時処理メソッド
				ImmediatelyAfterCancelOfSearch,		// 検索取り消し直後処理メソッド
				CancelOfSearch,			// 検索取り消し時処理メソッド
				FaultOfSearch,			// 検索失敗時処理メソッド
				AsyncTaskProcessor.ProcessMethod.Normal,			// 非同期実行方法
				IsConfirmMessageDisplay);		// 検索中の中断確認メッセージ表示の要否

			AsyncTaskProcess.Execution();	// 非同期タスク実行
		}

		/// <summary>
		/// 監査ログの次のページを表示する。
		/// </summary>
		public void NextPage()
		{
			// 検索開始直後のボタン調整
			RelatedView.AdjustOperationButtonAtStartSearch();

			// A page move starts from Normal so the probes in SetNextSearchResultStatus can
			// downgrade it to NextMoveBan, PrevMoveBan or PrevAndNextMoveBan.
			ResultSearchState = ResultSearchStatus.Normal;

			AsyncTaskProcess = new AsyncTaskProcessor(
				RunOfNextPageDisp,			// 非同期処理メソッド
				SuccessOfSearch,			// 検索成功時処理メソッド
				ImmediatelyAfterCancelOfSearch,		// 検索取り消し直後処理メソッド
				CancelOfSearch,			// 検索取り消し時処理メソッド
				FaultOfSearch,			// 検索失敗時処理メソッド
				AsyncTaskProcessor.ProcessMethod.Normal,			// 非同期実行方法
				IsConfirmMessageDisplay);		// 検索中の中断確認メッセージ表示の要否

			AsyncTaskProcess.Execution();	// 非同期タスク実行
		}

		/// <summary>
		/// 検索実行
		/// </summary>
		public void SearchExecution()
		{
			// 検索開始直後のボタン調整
			RelatedView.AdjustOperationButtonAtStartSearch();

			// FirstSearch makes RunOfNextPageDisp initialise the search and both page positions
			// before fetching. It also sends the completion handlers down their first-search
			// branches.
			ResultSearchState = ResultSearchStatus.FirstSearch;

			// A first search is fetched by the next-page runner, reading forward from the initial
			// position built for the target tables.
			AsyncTaskProcess = new AsyncTaskProcessor(
				RunOfNextPageDisp,			// 非同期処理メソッド
				SuccessOfSearch,			// 検索成功時処理メソッド
				ImmediatelyAfterCancelOfSearch,		// 検索取り消し直後処理メソッド
				CancelOfSearch,			// 検索取り消し時処理メソッド
				FaultOfSearch,			// 検索失敗時処理メソッド
				AsyncTaskProcessor.ProcessMethod.Normal,			// 非同期実行方法
				IsConfirmMessageDisplay);		// 検索中の中断確認メッセージ表示の要否

			AsyncTaskProcess.Execution();	// 非同期タスク実行
		}

		/// <summary>
		/// [非同期処理]問題の種類に応じて、問題の詳細情報等を出力して、警告表示調整不要を導くか否か。
		/// </summary>
		/// <param name="problematicTask">問題のある非同期タスク</param>
		protected override bool OutputExceptionContents(Task problematicTask)
		{
			bool isRequireAdjustCaution = false;

			// The current state goes into the log text, so the recorded error shows whether it
			// came from a first search or a page move.
			string logContents = String.Format("現在の検索の状態:{0}", ResultSearchState.ToString());

			// The flag returned by the error judgment is what FaultOfSearch later uses to decide
			// whether to log out.
			isRequireAdjustCaution = ErrorManager.JudgeSearchAuditLogAsyncError(problematicTask, logContents, RelatedView.TargetAgentServerInfo);
			return isRequireAdjustCaution;
		}

		/// <summary>
		/// [検索処理]検索成功時処理。
		/// </summary>
		/// <param name="cancellationToken">停止通知を受け取るトークン</param>
		protected override void SuccessOfSearch(CancellationToken cancellationToken)
		{
			// 検索範囲内に於ける状態変更をメッセージに反映(サーバ管理)
			if (ResultSearchState == ResultSearchStatus.FirstSearch ||
				ResultSearchState == ResultSearchStatus.FirstSearchAndNextMoveBan)
			{
				// Only a first search stores the message on the server info; a page move calls
				// MakeAboutNotSearchTargetStateInSearchRange instead.
				RelatedView.TargetAgentServerInfo.SearchRangeContainsEventLogTableNotSearchTargetMessage = GetAboutChangeStateInSearchRange();
			}
			else
			{
				MakeAboutNotSearchTargetStateInSearchRange();
			}

			// 検索範囲に含まれる検索対象外のイベントログテーブルリストをクリアして、(再)取得できるようにする
			SearchRangeContainsEventLogTableNotSearchTargetList.Clear();

			// Both adjustments read the state the runner left behind. For example, a NextMoveBan
			// set by SetNextSearchResultStatus reaches the buttons here, so these calls must stay
			// after the runner finishes.
			RelatedView.AdjustTargetAgentServerInfo(ResultSearchState);
			RelatedView.AdjustOperationButtonFromResultDisp(ResultSearchState);

			// 検索対象が存在しない旨のダイアログ表示が必要な場合は、そのメッセージ表示
			if (IsConfirmMessageDisplay && IsNecessaryToShowDialogAboutSearchTargetNotExist)
			{
				// The not-found dialog is shown only when confirmation messages are enabled for
				// this search and the base class reports that it is needed.
				CautionMessages.MakeAboutSearchTargetNotExist();
			}

			// 最終検索結果を取得するだけではない場合は、検索対象となっているイベントログテーブルの全レコード件数表示を開始
			if (IsGetLatestResultOnly == false)
			{
				// The total-count display starts from the tail position reached by this search;
				// see StartAuditLogTotalNumberDisp.
				StartAuditLogTotalNumberDisp();
			}

			// ControlAtSearchEnd runs after the server info and buttons have been adjusted.
			RelatedView.ControlAtSearchEnd();
		}

		/// <summary>
		/// [検索処理]検索取り消し直後処理。
		/// </summary>
		protected override void ImmediatelyAfterCancelOfSearch()
		{
			// Failures while reaching the main window are caught here and passed to the window's
			// error judgment.
			try
			{
				// 検索中に別のサーバに切り換えた場合は、検索取消処理中に手間取っている間に
				// 検索対象サーバのタブが閉じられてしまい、処理不能になる場合がある。
				// そのような事態を回避する為、検索対象サーバのタブがまだ存在する場合だけ、処理を行う。
				MainOperationWindow mainOperationWindow = (MainOperationWindow)RelatedView.GetParentWindow();

				// The tab is looked up by ServerID. If it no longer exists, the base cancellation
				// step is skipped entirely.
				if (mainOperationWindow.IsSpecifiedAgentServerExist(ServerID))
				{
					base.ImmediatelyAfterCancelOfSearch();
				}
			}
			catch (Exception e)
			{
				// メインウィンドウに関するダイアログのエラー発生時の共通処理
				if (ErrorManager.JudgeMainOperationWindowError(true, "検索 取り消し直後 処理中",  e))
				{
					// When the error judgment returns true, the session ends by logging out of the
					// main window.
					MainOperationWindow mainOperationWindow = (MainOperationWindow)RelatedView.GetParentWindow();
					mainOperationWindow.Logout();
				}
			}
		}

		/// <summary>
		/// [検索処理]検索処理取消時処理。
		/// </summary>
		/// <param name="thisAsyncTaskProcessor">検索を行う非同期処理(AsyncTaskProcessor)</param>
		protected override void CancelOfSearch(AsyncTaskProcessor thisAsyncTaskProcessor)
		{
			// 検索範囲内に於ける状態変更をメッセージに反映(サーバ管理)
			if (ResultSearchState == ResultSearchStatus.FirstSearch ||
				ResultSearchState == ResultSearchStatus.FirstSearchAndNextMoveBan)
			{
				// This branch must run before the state becomes Cancel below, because it needs to
				// know whether the cancelled run was a first search.
				RelatedView.TargetAgentServerInfo.SearchRangeContainsEventLogTableNotSearchTargetMessage = GetAboutChangeStateInSearchRange();
			}
			else
			{
				MakeAboutNotSearchTargetStateInSearchRange();
			}

			// 検索範囲に含まれる検索対象外のイベントログテーブルリストをクリアして、(再)取得できるようにする
			SearchRangeContainsEventLogTableNotSearchTargetList.Clear();

			// From here on the handlers and the view see Cancel, whatever the runner had set.
			ResultSearchState = ResultSearchStatus.Cancel;

			RelatedView.AdjustTargetAgentServerInfo(ResultSearchState);
			RelatedView.AdjustOperationButtonFromResultDisp(ResultSearchState);

			RelatedView.ControlAtSearchEnd();
		}

		/// <summary>
		/// [検索処理]検索失敗時処理。
		/// </summary>
		/// <param name="problematicTask">問題のある非同期タスク</param>
		/// <param name="cancellationToken">停止通知を受け取るトークン</param>
		protected override void FaultOfSearch(Task problematicTask, CancellationToken cancellationToken)
		{
			// The exception is judged first; its flag is held until the end of the method to
			// decide on logout.
			bool isRequireAdjustCaution = OutputExceptionContents(problematicTask);

			// The earlier state is saved because it is overwritten with Error below, yet the
			// total-count check still needs to know whether this was a first search.
			ResultSearchStatus oldResultState = ResultSearchState;

			// 検索範囲内に於ける状態変更をメッセージに反映(サーバ管理)
			if (ResultSearchState == ResultSearchStatus.FirstSearch ||
				ResultSearchState == ResultSearchStatus.FirstSearchAndNextMoveBan)
			{
				RelatedView.TargetAgentServerInfo.SearchRangeContainsEventLogTableNotSearchTargetMessage = GetAboutChangeStateInSearchRange();
			}
			else
			{
				MakeAboutNotSearchTargetStateInSearchRange();
			}

			// 検索範囲に含まれる検索対象外のイベントログテーブルリストをクリアして、(再)取得できるようにする
			SearchRangeContainsEventLogTableNotSearchTargetList.Clear();

			// Error replaces any MoveBan or OutsideRange state the runner may have set before
			// failing.
			ResultSearchState = ResultSearchStatus.Error;

			RelatedView.AdjustTargetAgentServerInfo(ResultSearchState);
			RelatedView.AdjustOperationButtonFromResultDisp(ResultSearchState);

			// 最初の検索だった場合は、検索対象となっているイベントログテーブルの全レコード件数表示を開始
			if (oldResultState == ResultSearchStatus.FirstSearch ||
				oldResultState == ResultSearchStatus.FirstSearchAndNextMoveBan)
			{
				// A failed first search still starts the total-count display; a failed page move
				// does not.
				StartAuditLogTotalNumberDisp();
			}

			RelatedView.ControlAtSearchEnd();

			// サーバ接続エラー時には、ログアウトする
			if (isRequireAdjustCaution)
			{
				// Logout comes last, after the result area and buttons have been settled.
				MainOperationWindow mainOperationWindow = (MainOperationWindow)RelatedView.GetParentWindow();
				mainOperationWindow.Logout();
			}
		}

		/// <summary>
		/// 前のページ表示時における結果設定処理。
		/// </summary>
		/// <param name="prevPageHeadInfo">前のページの先頭行表示情報</param>
		/// <param name="prevPageTailInfo">前のページの最終行表示情報
		/// ※前のページの先頭行表示情報より前のレコードが存在しない場合は、nullを指定する。</param>
		private void SetPrevPageResult(AuditLogTargetInfo prevPageHeadInfo, AuditLogTargetInfo prevPageTailInfo)
		{
			// 現在ページの表示情報設定(先頭行)
			if (prevPageHeadInfo != null)
			{
				// When paging backwards, the last record fetched lies furthest back, so it becomes
				// the new head.
				this.CurrentPageHeadInfo = prevPageHeadInfo;
			}

			// 現在ページの表示情報設定(最終行)
			if (prevPageTailInfo != null)
			{
				// The first record displayed becomes the new tail.
				this.CurrentPageTailInfo = prevPageTailInfo;
			}
			else
			{
				// 最終行の情報が無い場合は、先頭行と同じテーブルを指すように情報を設定して、
				// 検索状態を結果一覧範囲外に移行
				this.CurrentPageTailInfo.EventLogTableType = prevPageHeadInfo.EventLogTableType;
				// With no start point, the tail is pointed at the head's table with no audit log
				// ID. A later NextPage then reads from that table, and the state records that the
				// page came from outside the result range.
				this.CurrentPageTailInfo.EventLogTableNumber = prevPageHeadInfo.EventLogTableNumber;
				this.CurrentPageTailInfo.AuditLogID = AuditLogTargetInfo.AUDIT_LOG_ID_NONE_SPECIFIED;	// 意図的なID

				ResultSearchState = ResultSearchStatus.OutsideRangeFromPrev;
			}
		}

		/// <summary>
		/// 前のページ表示時における前後のページ方向の検索可不可状態を設定。
		/// </summary>
		/// <param name="cancellationToken">非同期処理の停止通知を受け取るトークン</param>
		/// <param name="targetServerID">検索を行う監査ログ情報を保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件情報</param>
		private void SetPrevSearchResultStatus(CancellationToken cancellationToken, string targetServerID, SearchConditions searchConditions)
		{
			// 現在ページの前のページ方向の検索可不可の判定
			PrevAuditLogSearchLogicPicker prevSearchLogicPicker = new PrevAuditLogSearchLogicPicker(RelatedView.PrevAuditLogLastLogGetter);

			// 現在ページ先頭を前ページ判定用情報に設定
			AuditLogTargetInfo prevPageInfo = new AuditLogTargetInfo(CurrentPageHeadInfo);

			// Probes beyond the new head with the last-log getter. A false result means nothing
			// lies further back, so PrevMoveBan is set, unless the state must stay
			// OutsideRangeFromPrev.
			if (IsSearchResult(cancellationToken, targetServerID, searchConditions, prevPageInfo, prevSearchLogicPicker) == false)
			{
				// 現在ページの検索結果が結果一覧範囲外から来ているならば、その状態を保つ
				if (ResultSearchState != ResultSearchStatus.OutsideRangeFromPrev)
				{
					ResultSearchState = ResultSearchStatus.PrevMoveBan;
				}
			}

			// 現在ページの次ページ方向の検索可不可の判定
			NextAuditLogSearchLogicPicker nextSearchLogicPicker = new NextAuditLogSearchLogicPicker(RelatedView.NextAuditLogFirstLogGetter);

			// 現在ページ末尾を次ページ判定用情報に設定
			AuditLogTargetInfo nextPageInfo = new AuditLogTargetInfo(CurrentPageTailInfo);

			// 取得位置の前後指定は、前のページ判定用の値の否定を設定する
			nextPageInfo.IsAfterSpecifiedID = (CurrentPageHeadInfo.IsAfterSpecifiedID == false) ? true : false;

			// 検索条件情報に於ける、検索対象条件データの生成日時に基づくソート方法の指定を反転
			if (searchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				// The searchConditions passed in from PrevPageDisp already have a reversed order.
				// Flipping them again restores the original order for the forward probe past the
				// tail.
				searchConditions.ALSearchConditions.is_desc_of_time_created = searchConditions.ALSearchConditions.is_desc_of_time_created == false ? true : false;
			}
			else
			{
				searchConditions.AMSearchConditions.is_desc_of_time_created = searchConditions.AMSearchConditions.is_desc_of_time_created == false ? true : false;
			}

			// Combines this result with the first probe: Normal becomes NextMoveBan, while
			// PrevMoveBan or OutsideRangeFromPrev becomes PrevAndNextMoveBan. Any other state is
			// left as it was.
			if (IsSearchResult(cancellationToken, targetServerID, searchConditions, nextPageInfo, nextSearchLogicPicker) == false)
			{
				if (ResultSearchState == ResultSearchStatus.Normal)
				{
					ResultSearchState = ResultSearchStatus.NextMoveBan;
				}
				else if (ResultSearchState == ResultSearchStatus.PrevMoveBan ||
						 ResultSearchState == ResultSearchStatus.OutsideRangeFromPrev)
				{
					ResultSearchState = ResultSearchStatus.PrevAndNextMoveBan;
				}
			}
		}

		/// <summary>
		/// 結果表示エリアに前のページを表示する。
		/// </summary>
		/// <param name="cancellationToken">停止通知を受け取るトークン</param>
		private void PrevPageDisp(CancellationToken cancellationToken)
		{
			SearchRangeInfo searchRangeInfo = new SearchRangeInfo();

			// 検索開始位置を設定
			AuditLogTargetInfo currentPointInfo = new AuditLogTargetInfo(CurrentPageHeadInfo);
			// The backward fetch starts from a copy of the current head, so the head itself is not
			// moved by StartSearch.
			searchRangeInfo.CurrentPointInfo = currentPointInfo;

			// 前のページ方向の取得位置を設定する。
			// 検索条件情報に於ける、検索対象条件データの生成日時に基づくソート方法の指定に整合させる
			if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				AuditLogSearchConditions searchConditions = SearchConditionsOriginal.ALSearchConditions;
				// The direction flag follows the display order: true for descending and false for
				// ascending. NextPageDisp uses the opposite value in each case.
				if (searchConditions.is_desc_of_time_created == true)
				{
					currentPointInfo.IsAfterSpecifiedID = true;
				}
				else
				{
					currentPointInfo.IsAfterSpecifiedID = false;
				}
			}
			else
			{
				// アクセス監視の場合は無条件に true
				currentPointInfo.IsAfterSpecifiedID = true;
			}

			// 表示側に検索対象条件データの生成日時に基づくソート方法を設定
			if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				AuditLogSearchConditions searchConditions = SearchConditionsOriginal.ALSearchConditions;
				// The viewer gets the original order, while the fetch below runs on reversed
				// conditions.
				RelatedView.PrevAuditLogViewer.IsDescOfTimeCreated = searchConditions.is_desc_of_time_created;
			}
			else
			{
				RelatedView.PrevAuditLogViewer.IsDescOfTimeCreated = true;
			}

			// 監査ログの表示を初期化
			RelatedView.ClearAuditLog();

			// 現在ページの結果表示の更新を開始
			RelatedView.PrevAuditLogViewer.UpdateCurrentResultStart();

			// 検索時の検索条件情報を生成する
			SearchConditions oldSearchConditions = new SearchConditions(SearchConditionsOriginal);
			// The backward fetch uses a copy whose time order is the reverse of the original.
			if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				// 検索条件情報に於ける、検索対象条件データの生成日時に基づくソート方法の指定を反転
				oldSearchConditions.ALSearchConditions.is_desc_of_time_created = oldSearchConditions.ALSearchConditions.is_desc_of_time_created == false ? true : false;
			}
			else
			{
				// 検索条件情報に於ける、検索対象条件データの生成日時に基づくソート方法の指定を反転
				oldSearchConditions.AMSearchConditions.is_desc_of_time_created = oldSearchConditions.AMSearchConditions.is_desc_of_time_created == false ? true : false;
			}

			// 監査ログ検索処理
			searchRangeInfo = StartSearch(cancellationToken, ServerID, SearchContentsMax, oldSearchConditions ,searchRangeInfo,
				new PrevAuditLogSearchLogicPicker(RelatedView.PrevAuditLogViewer));

			// 最後に取得を行った監査ログ情報を前のページの先頭行として保持
			AuditLogTargetInfo finalResultPointInfo = searchRangeInfo.CurrentPointInfo;

			// 始めに表示された監査ログ情報を前のページの最終行として保持
			AuditLogTargetInfo startPointInfo = searchRangeInfo.StartPointInfo;

			// 現在ページの結果設定処理を呼び出す。
			SetPrevPageResult(finalResultPointInfo, startPointInfo);

			// 最終検索結果を取得するだけではない場合は、前後に移動できるか否かを判定する
			if (IsGetLatestResultOnly == false)
			{
				// A fresh copy of the reversed conditions is passed because
				// SetPrevSearchResultStatus flips the order in place for its forward probe.
				SetPrevSearchResultStatus(cancellationToken, ServerID, new SearchConditions(oldSearchConditions));
			}

			// 現在ページの結果表示の更新を終了
			RelatedView.PrevAuditLogViewer.UpdateCurrentResultEnd();
		}

		/// <summary>
		/// [非同期処理]前のページの監査ログ一覧取得処理を実行する。
		/// </summary>
		/// <param name="cancellationToken">停止通知を受け取るトークン</param>
		private void RunOfPrevPageDisp(CancellationToken cancellationToken)
		{
			// Any exception is handed to the main window's async error handler with a label naming
			// this step.
			try
			{
				// 監査ログ検索を行うイベントログテーブルが存在する場合だけ、検索処理呼び出しを行う。
				if (TargetEventLogTableList.Count > 0)
				{
					// 結果表示エリアに前のページを表示する処理
					PrevPageDisp(cancellationToken);
				}
			}
			catch (Exception e)
			{
				// メインウィンドウに関するダイアログのエラー発生時の共通処理
				ErrorManager.JudgeMainOperationWindowAsyncError("前のページ 検索中", e);
			}
		}

		/// <summary>
		/// 次のページ表示時における結果設定処理。
		/// </summary>
		/// <param name="nextPageHeadInfo">次のページの先頭行表示情報
		///          ※前のページの最終行表示情報より後のレコードが存在しない場合は、nullを指定する。</param>
		/// <param name="nextPageTailInfo">次のページの最終行表示情報</param>
		private void SetNextPageResult(AuditLogTargetInfo nextPageHeadInfo, AuditLogTargetInfo nextPageTailInfo)
		{
			// 現在ページの表示情報設定(最終行)
			if (nextPageTailInfo != null)
			{
				// When paging forwards, the last record fetched becomes the new tail.
				this.CurrentPageTailInfo = nextPageTailInfo;
			}

			// 現在ページの表示情報設定(先頭行)
			if (nextPageHeadInfo != null)
			{
				// The first record displayed becomes the new head.
				this.CurrentPageHeadInfo = nextPageHeadInfo;
			}
			else
			{
				// 先頭行の情報が無い場合は、最終行と同じテーブルを指すように情報を設定して、
				// 検索状態を結果一覧範囲外に移行
				this.CurrentPageHeadInfo.EventLogTableType = nextPageTailInfo.EventLogTableType;
				// With no start point, the head is pointed at the tail's table with no audit log
				// ID, so a later PrevPage starts from that table.
				this.CurrentPageHeadInfo.EventLogTableNumber = nextPageTailInfo.EventLogTableNumber;
				this.CurrentPageHeadInfo.AuditLogID = AuditLogTargetInfo.AUDIT_LOG_ID_NONE_SPECIFIED;	// 意図的なID

				// 最初の検索で0件との結果である場合は、現在の検索結果が結果一覧範囲外から来ていることは表現しない
				if (ResultSearchState != ResultSearchStatus.FirstSearch)
				{
					// A first search that finds nothing keeps FirstSearch, so SuccessOfSearch and
					// FaultOfSearch still take their first-search branches.
					ResultSearchState = ResultSearchStatus.OutsideRangeFromNext;
				}
			}

		}

		/// <summary>
		/// 次のページ表示時における前後のページ方向の検索可不可状態を設定。
		/// </summary>
		/// <param name="cancellationToken">非同期処理の停止通知を受け取るトークン</param>
		/// <param name="targetServerID">検索を行う監査ログ情報を保持したサーバのクライアント終端のID</param>
		/// <param name="searchConditions">検索条件情報</param>
		private void SetNextSearchResultStatus(CancellationToken cancellationToken, string targetServerID, SearchConditions searchConditions)
		{
			// 現在ページの次ページ方向の検索可不可の判定
			NextAuditLogSearchLogicPicker nextSearchLogicPicker = new NextAuditLogSearchLogicPicker(RelatedView.NextAuditLogFirstLogGetter);

			// 現在ページ末尾を次ページ判定用情報に設定
			AuditLogTargetInfo nextPageInfo = new AuditLogTargetInfo(CurrentPageTailInfo);

			// Probes past the tail in the original order, since NextPageDisp fetched without
			// reversal. FirstSearch becomes FirstSearchAndNextMoveBan, so the handlers still treat
			// the run as a first search.
			if (IsSearchResult(cancellationToken, targetServerID, searchConditions, nextPageInfo, nextSearchLogicPicker) == false)
			{
				if (ResultSearchState == ResultSearchStatus.FirstSearch)
				{
					ResultSearchState = ResultSearchStatus.FirstSearchAndNextMoveBan;
				}
				else
				{
					// 現在ページの検索結果が結果一覧範囲外から来ているならば、その状態を保つ
					if (ResultSearchState != ResultSearchStatus.OutsideRangeFromNext)
					{
						ResultSearchState = ResultSearchStatus.NextMoveBan;
					}
				}
			}

			// 現在ページの前ページ方向の検索可不可の判定
			PrevAuditLogSearchLogicPicker prevSearchLogicPicker = new PrevAuditLogSearchLogicPicker(RelatedView.PrevAuditLogLastLogGetter);

			// 現在ページ先頭を前ページ判定用情報に設定
			AuditLogTargetInfo prevPageInfo = new AuditLogTargetInfo(CurrentPageHeadInfo);

			// 取得位置の前後指定は、次のページ判定用の値の否定を設定する
			prevPageInfo.IsAfterSpecifiedID = (CurrentPageTailInfo.IsAfterSpecifiedID == false) ? true : false;

			// 検索条件情報に於ける、検索対象条件データの生成日時に基づくソート方法の指定を反転
			if (searchConditions.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				// Reverses the order in place for the backward probe past the head, mirroring the
				// forward probe in SetPrevSearchResultStatus.
				searchConditions.ALSearchConditions.is_desc_of_time_created = searchConditions.ALSearchConditions.is_desc_of_time_created == false ? true : false;
			}
			else
			{
				searchConditions.AMSearchConditions.is_desc_of_time_created = searchConditions.AMSearchConditions.is_desc_of_time_created == false ? true : false;
			}

			// Combines this result with the first probe: Normal becomes PrevMoveBan, while
			// NextMoveBan or OutsideRangeFromNext becomes PrevAndNextMoveBan. First-search states
			// are left unchanged.
			if (IsSearchResult(cancellationToken, targetServerID, searchConditions, prevPageInfo, prevSearchLogicPicker) == false)
			{
				if (ResultSearchState == ResultSearchStatus.Normal)
				{
					ResultSearchState = ResultSearchStatus.PrevMoveBan;
				}
				else if (ResultSearchState == ResultSearchStatus.NextMoveBan ||
						 ResultSearchState == ResultSearchStatus.OutsideRangeFromNext)
				{
					ResultSearchState = ResultSearchStatus.PrevAndNextMoveBan;
				}
			}
		}

		/// <summary>
		/// 結果表示エリアに次のページを表示する。
		/// </summary>
		/// <param name="cancellationToken">停止通知を受け取るトークン</param>
		private void NextPageDisp(CancellationToken cancellationToken)
		{
			SearchRangeInfo searchRangeInfo = new SearchRangeInfo();

			// 検索開始位置を設定
			AuditLogTargetInfo currentPointInfo = new AuditLogTargetInfo(CurrentPageTailInfo);
			// The forward fetch starts from a copy of the current tail, so the tail itself is not
			// moved by StartSearch.
			searchRangeInfo.CurrentPointInfo = currentPointInfo;

			// 次のページ方向の取得位置を設定する。
			// 検索条件情報に於ける、検索対象条件データの生成日時に基づくソート方法の指定に整合させる
			if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				AuditLogSearchConditions searchConditions = SearchConditionsOriginal.ALSearchConditions;
				if (searchConditions.is_desc_of_time_created == true)
				{
					// Uses the opposite value to PrevPageDisp: false for descending and true for
					// ascending. Access monitoring always uses false.
					currentPointInfo.IsAfterSpecifiedID = false;
				}
				else
				{
					currentPointInfo.IsAfterSpecifiedID = true;
				}
			}
			else
			{
				// アクセス監視の場合は無条件に false
				currentPointInfo.IsAfterSpecifiedID = false;
			}

			// 表示側に検索対象条件データの生成日時に基づくソート方法を設定
			if (SearchConditionsOriginal.ConditionsKind == SearchConditions.SearchConditionsKind.AuditLog)
			{
				AuditLogSearchConditions searchConditions = SearchConditionsOriginal.ALSearchConditions;
				// Forward pages are shown in the original order, matching the unreversed
				// conditions used for the fetch.
				RelatedView.NextAuditLogViewer.IsDescOfTimeCreated = searchConditions.is_desc_of_time_created;
			}
			else
			{
				RelatedView.NextAuditLogViewer.IsDescOfTimeCreated = true;
			}

			// 監査ログの表示を初期化
			RelatedView.ClearAuditLog();

			// 結果件数の初期化処理を実行
			RelatedView.InitResultNumber(ResultSearchState);

			// 現在ページの結果表示の更新を開始
			RelatedView.NextAuditLogViewer.UpdateCurrentResultStart();

			// 検索条件情報を生成する
			SearchConditions newSearchConditions = new SearchConditions(SearchConditionsOriginal);

			// 監査ログ検索処理
			searchRangeInfo = StartSearch(cancellationToken, ServerID, SearchContentsMax, newSearchConditions, searchRangeInfo,
				new NextAuditLogSearchLogicPicker(RelatedView.NextAuditLogViewer));

			// 始めに表示された監査ログ情報を次のページの先頭行として保持
			AuditLogTargetInfo nextPageHeadInfo = searchRangeInfo.StartPointInfo;

			// 最後に取得を行った監査ログ情報を次のページの最終行として保持
			AuditLogTargetInfo nextPageTailInfo = searchRangeInfo.CurrentPointInfo;

			// 現在ページの結果設定処理を呼び出す。
			SetNextPageResult(nextPageHeadInfo, nextPageTailInfo);

			// 最終検索結果を取得するだけではない場合は、前後に移動できるか否かを判定する
			if (IsGetLatestResultOnly == false)
			{
				// A copy is passed because SetNextSearchResultStatus flips the order in place for
				// its backward probe.
				SetNextSearchResultStatus(cancellationToken, ServerID, new SearchConditions(newSearchConditions));
			}

			// 現在ページの結果表示の更新を終了
			RelatedView.NextAuditLogViewer.UpdateCurrentResultEnd();

			// 結果件数の更新処理を実行
			RelatedView.UpdateTotalResult(ResultSearchState);
		}

		/// <summary>
		/// [非同期処理]次のページの監査ログ一覧取得処理を実行する。
		/// </summary>
		/// <param name="cancellationToken">停止通知を受け取るトークン</param>
		private void RunOfNextPageDisp(CancellationToken cancellationToken)
		{
			// Any exception is handed to the main window's async error handler with a label naming
			// this step.
			try
			{
				// 最初の検索だった場合は、先ず始めに必要な情報を生成する。
				if (ResultSearchState == ResultSearchStatus.FirstSearch)
				{
					// 監査ログ検索を行う為の情報を初期化
					MainOperationWindow mainOperationWindow = (MainOperationWindow)RelatedView.GetParentWindow();
					// Initialisation must run before MakeInitialPosition and the table count check
					// below, because both read TargetEventLogTableList.
					InitAuditLogSearch(mainOperationWindow);

					// 対象ページの結果一覧先頭行と最終行の情報を初期位置に設定
					this.CurrentPageHeadInfo = MakeInitialPosition(TargetEventLogTableList);
					// Both ends start from the same initial position, so the first forward fetch
					// begins there.
					this.CurrentPageTailInfo = MakeInitialPosition(TargetEventLogTableList);
				}

				// 監査ログ検索を行うイベントログテーブルが存在する場合だけ、検索処理呼び出しを行う。
				if (TargetEventLogTableList.Count > 0)
				{
					// 結果表示エリアに次のページを表示する処理
					NextPageDisp(cancellationToken);
				}
				else
				{
					// 監査ログの表示を初期化
					RelatedView.ClearAuditLog();

					// 結果件数の初期化処理を実行
					RelatedView.InitResultNumber(ResultSearchState);

					// 結果件数の更新処理を実行
					RelatedView.UpdateTotalResult(ResultSearchState);

					// With no tables to search, the view is cleared and forward movement is
					// disabled. The state still counts as a first search for the handlers.
					ResultSearchState = ResultSearchStatus.FirstSearchAndNextMoveBan;
				}
			}
			catch (Exception e)
			{
				// メインウィンドウに関するダイアログのエラー発生時の共通処理
				ErrorManager.JudgeMainOperationWindowAsyncError("次のページ 検索中", e);
			}
		}

		/// <summary>
		/// 検索対象となっているイベントログテーブルの全レコード件数表示を開始する。
		/// </summary>
		private void StartAuditLogTotalNumberDisp()
		{
			// Values are captured into locals, and the conditions and table list are copied into
			// new objects, before being passed to the view. The tail position serves as the
			// current point.
			ResultSearchStatus resultSearchState = ResultSearchState;
			string serverID = ServerID;
			int[] serverVersion = ServerVersion;
			string searchID = SearchID;
			AuditLogTargetInfo currentPointInfo = CurrentPageTailInfo;
			AuditLogGetter auditLogSearchResultGetter = AuditLogSearchResultGetter;
			SearchConditions searchCondition = new SearchConditions(SearchConditionsOriginal);
			List<EventLogTable> eventLogTableList = new List<EventLogTable>(TargetEventLogTableList);

			RelatedView.StartAuditLogTotalNumberDisp(resultSearchState, serverID, serverVersion, searchID, currentPointInfo, auditLogSearchResultGetter, searchCondition, eventLogTableList);
		}
	}
}
