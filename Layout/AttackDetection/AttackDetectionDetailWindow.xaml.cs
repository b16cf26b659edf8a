/*
 * Shows one attack detection record with its detail rows in a WPF dialog. It lets the user block
 * or unblock the attacker on the server named by the stored server id, and exports matching audit
 * logs to CSV. The constructor loads the record and rows into the model bound as DataContext,
 * which must already be an AttackDetectionDetailWindowModel when the constructor runs. Block and
 * unblock ask for confirmation, call the agent control client, set DialogResult and close. Errors
 * go to ErrorManager, which can close this window and log out the owner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Layout.AgentClient;
using Layout.Utility;
using Layout.Utility.Message;
using Layout.Operation;
using Layout.Audit;

namespace Layout.AttackDetection
{
	/// <summary>
	/// AttackDetectionDetailWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class AttackDetectionDetailWindow : Window {

		/// <summary>
		/// Target server id for the block, unblock and CSV export calls; set once in the
		/// constructor and never changed.
		/// </summary>
		private string serverId; //サーバID

		#region Constructor
		/// <summary>
		/// Casts DataContext on every access, so any use before DataContext holds an
		/// AttackDetectionDetailWindowModel fails.
		/// </summary>
		private AttackDetectionDetailWindowModel Model
		{
			get
			{
				return (AttackDetectionDetailWindowModel)DataContext;
			}
		}
		public AttackDetectionDetailWindow(AttackDetectionBean attackDetection, IEnumerable<AttackDetectionDetailsBean> details, string serverId)
		{
			this.InitializeComponent();

			this.serverId = serverId;

			SetAttackDetectionDetailWindowModel(attackDetection, details);

			//イベント割り当て
			Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
			// Application.Current outlives this window, so the handler is detached on Closed;
			// otherwise the application would keep a reference to the window and keep running the
			// handler after it closes.
			this.Closed += (sender, e) => Application.Current.DispatcherUnhandledException -= Current_DispatcherUnhandledException;
		}

		#endregion Constructor


		#region Event Handler
		private void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			var comEx = e.Exception as System.Runtime.InteropServices.COMException;
			// Marks as handled only a COMException with this exact error code; every other
			// unhandled exception keeps the dispatcher's default handling.
			if (comEx != null && comEx.ErrorCode == -2147221040) 
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// The detail rows are copied into a new ObservableCollection, which raises change
		/// notifications for bound lists when rows are added or removed.
		/// </summary>
		private void SetAttackDetectionDetailWindowModel(AttackDetectionBean attackDetection, IEnumerable<AttackDetectionDetailsBean> details)
		{
			// attackDetection をDataContextにセット
			Model.AttackDetection = attackDetection;
			// details をDataContextにセット
			Model.Details = new ObservableCollection<AttackDetectionDetailsBean>(details);
		}
		#endregion Event Handler


		#region private method

		//ブロック解除処理
		private void CancelAttackBlock(AttackDetectionBean target)
		{
			// A null target or a declined confirmation returns before any server call, and the
			// dialog stays open.
			try
			{
				// 解除する前に確認ウインドウを表示しY以外ならreturn
				if (target == null || !ConfirmationMessages.MakeAboutCheckCancelBlock())
				{
					return;
				}

				AttackDetectionCtrlClient ctrlClient = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
				ctrlClient.cancelAttackBlock(this.serverId,target);
				// DialogResult can only be set on a window opened with ShowDialog; it is set to
				// true only after the client call returns without throwing.
				this.DialogResult = true;
				this.Close();
			}
			catch (Exception ex)
			{
				// Owner must be a MainOperationWindow or this cast throws; when ErrorManager
				// returns true, the dialog closes and the owner logs out.
				MainOperationWindow mainOperationWindow = (MainOperationWindow)this.Owner;
				if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知詳細 ブロック解除中", ex))
				{
					Close();
					mainOperationWindow.Logout();
				}
			}
		}
		//ブロック追加処理
		private void SetAttackBlock(AttackDetectionBean target)
		{
			try
			{
				// 追加する前に確認ウインドウを表示しY以外ならreturn
				if (target == null || !ConfirmationMessages.MakeAboutCheckSetBlock())
				{
					return;
				}

				// Same flow as the unblock path, but it calls setAttackBlock and reports a
				// different error context.
				AttackDetectionCtrlClient ctrlClient = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
				ctrlClient.setAttackBlock(this.serverId, target);
				this.DialogResult = true;
				this.Close();
			}
			catch (Exception ex)
			{
				MainOperationWindow mainOperationWindow = (MainOperationWindow)this.Owner;
				if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃検知詳細 ブロック設定中", ex))
				{
					Close();
					mainOperationWindow.Logout();
				}
			}
		}

		#endregion  private method


		#region Interface method

		/// <summary>
		/// ブロック解除ボタン押下
		/// </summary>
		private void Click_CancelBlock(object sender, RoutedEventArgs e)
		{
			if (Model.AttackDetection != null)
			{
				CancelAttackBlock(Model.AttackDetection);
			}
		}

		/// <summary>
		/// ブロック追加ボタン押下
		/// </summary>
		private void Click_SetBlock(object sender, RoutedEventArgs e)
		{
			if (Model.AttackDetection != null)
			{
				SetAttackBlock(Model.AttackDetection);
			}
		}

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		private void Click_Close(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Builds a default file name from the selected server name, "_AttackReport_" and the
		/// current time as yyyyMMddHHmmss. It then asks for a save path and runs the audit log
		/// export over the model's selected range.
		/// </summary>
		private void Click_WriteCSV(object sender, RoutedEventArgs e)
		{
			MainOperationWindow mainOperationWindow = (MainOperationWindow)this.Owner;

			try
			{
				// .csv出力
				string defaultFileName = mainOperationWindow.GetSelectedAgentServerInfo().ServerName + "_AttackReport_" + System.DateTime.Now.ToString("yyyyMMddHHmmss");

				// ファイル保存ダイアログ表示
				String csvFilePath = FileSystemUtility.GetSaveFilePath(defaultFileName, ".csv", "csvファイル (*.csv)|*.csv");
				// ダイアログキャンセル時、何もせず終了
				if (csvFilePath == null)
				{
					return;
				}

				AuditLogSearchConditions searchConditions = new AuditLogSearchConditions();
				DateTime[] writeRange = this.Model.GetCSVWriteRange();	// (getter内で例外が発生した場合には、例外catch節へ移行する。)
				// writeRange[0] is the start of the period and writeRange[1] the end; both are
				// also written directly into the start and end fields below.
				searchConditions = AuditLogSearchConditions.SetSearchPeriod(searchConditions, writeRange[0], writeRange[1]);
				searchConditions.time_created_start = writeRange[0];
				// Seconds are stored as two-digit strings, so a time at second 5 gives "05".
				searchConditions.time_created_start_second = writeRange[0].Second.ToString("D2");
				searchConditions.time_created_end = writeRange[1];
				searchConditions.time_created_end_second = writeRange[1].Second.ToString("D2");
				// The filters that follow match account and address exactly. They include read,
				// write and delete accesses but not other accesses, and sort oldest first.
				searchConditions.is_checked_all_period = false;
				//ﾕｰｻﾞｰ
				searchConditions.user_domain_name = this.Model.AttackDetection.account_id;
				searchConditions.user_domain_name_detail_condition = DetailCondition.Match;
				//IPｱﾄﾞﾚｽ
				searchConditions.ip_address = this.Model.AttackDetection.address;
				searchConditions.ip_address_detail_condition = DetailCondition.Match;
				//READ
				searchConditions.access_list_read = true;
				searchConditions.access_list_write = true;
				searchConditions.access_list_delete = true;
				searchConditions.access_list_other = false;
				//操作日時の昇順
				searchConditions.is_desc_of_time_created = false;

				// Only the audit log conditions carry filters; the access monitoring conditions
				// are a fresh default instance.
				SearchConditions conditions = new SearchConditions(SearchConditions.SearchConditionsKind.AuditLog, searchConditions, new AccessMonitoringSearchConditions());
				
				//出力クラスを生成
				AuditLogViewer viewer = new ShareFileAuditLogCSVOutputterOfAdvancedSearch();
				AuditLogGetter auditLogGetter = new ShareFileAuditLogGetter();
				string serverId = this.serverId;
				int[] version = mainOperationWindow.GetSelectedAgentServerVersion();
				// The export receives the main window, the CSV writer, the chosen path, the server
				// id and version, and the getter used to fetch logs.
				var auditLogCSVOutput = new AuditLogCSVOutput(mainOperationWindow, viewer, csvFilePath, serverId, version, "AttackDetectionLogSearch", 100, auditLogGetter, conditions);
				auditLogCSVOutput.OutputExecution();

				// Runs only after the export returns without throwing.
				mainOperationWindow.UpdateTimeLeftOfRegularRun();
			}
			catch (Exception exception)
			{
				if (ErrorManager.JudgeMainOperationWindowError(true, "攻撃レポート CSV出力中", exception))
				{
					Close();
					mainOperationWindow.Logout();
				}
			}
		}

		/// <summary>
		/// 「CSV出力対象」ボタンの状態を、「対象」チェック状態によって切り換える。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="routedEvent"></param>
		private void AdjustCSVWriteButton(object sender, RoutedEventArgs routedEvent)
		{
			// Keeps the checked rows as one contiguous block and enables the CSV button only when
			// some row is checked. The first and last checked rows stay enabled as the ends of the
			// block, and every row between them is checked and disabled. For checks [F,T,F,F,T,F],
			// the ends are rows 1 and 4, and rows 2 and 3 become checked and disabled.
			try
			{
				bool isChecked = false;
				int borderNum = 0;
				// With no rows this is -1, the head loop does not run, and the button ends up
				// disabled.
				int borderNumTail = this.Model.Details.Count - 1;

				// 先頭からの境界線を引く。
				while (borderNum < this.Model.Details.Count)
				{
					AttackDetectionDetailsBean detail = this.Model.Details[borderNum];

					if (detail.IsCheckedCSVCheckBox)
					{
						isChecked = true;

						if (!detail.IsEnabledCSVCheckBox)
						{
							detail.IsEnabledCSVCheckBox = true;
						}
						break;
					}

					borderNum++;
				}

				// ボタンをクリックできる状態であれば
				if (isChecked)
				{
					// 終端からの境界線を引く。
					while (borderNumTail > 0)
					{
						// Scans back from the last row and stops at index 1. If only one row is
						// checked, the scan stops on it or at row 1, and the middle loop below
						// changes nothing.
						AttackDetectionDetailsBean detailTail = this.Model.Details[borderNumTail];

						if (detailTail.IsCheckedCSVCheckBox)
						{
							if (!detailTail.IsEnabledCSVCheckBox)
							{
								detailTail.IsEnabledCSVCheckBox = true;
							}
							break;
						}

						borderNumTail--;
					}

					// 先頭境界と終端境界に挟まれた「検索対象」チェックボックスを無効化する（チェック状態は解除しない）。
					for (int checkNum = borderNum + 1; checkNum < borderNumTail; checkNum++)
					{
						AttackDetectionDetailsBean detail = this.Model.Details[checkNum];

						// Rows between the ends are forced checked and disabled, so the user can
						// only uncheck the end rows.
						if (!detail.IsCheckedCSVCheckBox)
						{
							detail.IsCheckedCSVCheckBox = true;
						}

						detail.IsEnabledCSVCheckBox = false;
					}
				}

				// False when no row is checked, which leaves every row unchanged.
				this.Model.IsEnabledCSVWriteButton = isChecked;
			}
			catch (Exception lException)
			{
				// エラー判定
				ErrorManager.JudgeMainOperationWindowError(true, "CSV出力対象 調整中", lException);
			}
		}

		#endregion Interface method
	}
}
