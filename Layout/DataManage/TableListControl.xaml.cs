/*
 * Shows a list of event log tables and turns button clicks into events carrying the affected
 * tables. setData pushes the table list and the archive, reindex and path-access flags into the
 * TableListControlModel in DataContext and decides whether the select-all switch and
 * simultaneous-restore button start enabled. Per-row handlers take the clicked row's EventLogTable
 * from the sender's DataContext and raise the matching event with a one-item list; the bulk
 * handlers gather rows from the model's list instead. Restoring, cancelling, deleting, archiving
 * and reindexing are left to the subscribers of these events; this control only picks the tables.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Layout.AgentClient;
using Layout.Operation;
using Layout.Utility;
using Layout.Utility.Message;
using System;
using System.Collections.ObjectModel;

namespace Layout.DataManage {
    /// <summary>
    /// TableListControl.xaml の相互作用ロジック
    /// </summary>
    public partial class TableListControl : UserControl {

        /// <summary>
        /// 対象のテーブルリストを受け取るイベントハンドラ
        /// </summary>
        /// <param name="targetEventLogTableList">対象のテーブルリスト</param>
        public delegate void EventActionHandler(List<EventLogTable> targetEventLogTableList);

        #region  イベント
        /// <summary>
        /// 復元ボタンが押された時のイベント
        /// </summary>
        public event EventActionHandler OnStartRestoration;

        // アーカイブ操作
        public event EventActionHandler OnCancelRestoration;
        /// <summary>
        /// Each of these events carries the tables the user acted on; OnShowSettingWindow carries
        /// nothing.
        /// </summary>
        public event EventActionHandler OnDeleteTable;
        public event EventActionHandler OnMakeArchive;
        public event Action OnShowSettingWindow;

        public event EventActionHandler OnCreateIndex;
        #endregion

        /// <summary>
        /// 基底となるページ
        /// </summary>
        private ContentsUpdatePage BasePage {
            // Found by walking up to the enclosing ContentsUpdatePage and cached; while no such
            // parent is found, the lookup is repeated on each read.
            get {
                if (_basePage == null) {
                    _basePage = WindowUtility.getParentComponent<ContentsUpdatePage>(this);
                }
                return _basePage;
            }
        }
        private ContentsUpdatePage _basePage = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TableListControl() {
            InitializeComponent();
        }

        /// <summary>
        /// テーブルリスト情報を設定する
        /// </summary>
        /// <param name="tableList">テーブルリスト</param>
        public void setData(ObservableCollection<EventLogTable> tableList, bool isEnabledArchive, bool isRequireReindex, bool isArchiveDataPathAccess) {
            // Assigning the list also makes the model decide whether the empty-list message shows.
            TableListControlModel tableListControlModel = this.DataContext as TableListControlModel;

            tableListControlModel.IsEnabledArchive = isEnabledArchive;
            tableListControlModel.IsRequireReindex = isRequireReindex;

            tableListControlModel.EventLogTableList = tableList;

            tableListControlModel.IsArchiveDataPathAccess = isArchiveDataPathAccess;

            // Restoration controls need both archive use and access to the archive data path.
            // Example: archive on but path unreachable takes the else branch, turning off both the
            // select-all switch and the simultaneous-restore button.
            if (isEnabledArchive && isArchiveDataPathAccess) {
                foreach (EventLogTable tableDataItem in tableList) {
                    // The select-all flag is only raised here, once a restorable row is found; if
                    // none is found it keeps whatever value it had before this call.
                    if (tableDataItem.IsRestorationTarget) {
                        // 復元対象のデータがあったら操作可能状態に
                        // 一括復元ボタンは操作可能状態だがチェックボックスは外したためここで処理
                        tableListControlModel.IsEnabledManipulationOfAllRestorationTarget = true;
                        break;
                    }
                }

                // The button follows rows already marked for simultaneous restoration, so marks
                // carried in on the incoming tables enable it straight away.
                if(tableList.Any(x => x.IsRestorationTargetOfSimultaneousRestoration)) {
                    // 一括復元対象があるときは一括復元
                    tableListControlModel.IsEnabledSimultaneousRestorationButton = true;
                } else {
                    // 一括復元対象がなければ一括復元不可
                    tableListControlModel.IsEnabledSimultaneousRestorationButton = false;
                }
            } else {
                // 「一括設定」の可否はアーカイブ有効かつデータパスアクセス可能時のみ
                tableListControlModel.IsEnabledManipulationOfAllRestorationTarget = false;

                // 一括復元ボタンもアーカイブ有効かつデータパスアクセス可能時
                // それ以外時は操作できないために無効化
                tableListControlModel.IsEnabledSimultaneousRestorationButton = false;
            }
        }

        /// <summary>
        /// 一括データ復元を開始する
        /// </summary>
        private void StartSimultaneousRestoration(object sender, RoutedEventArgs e) {
            // 関連付けが解除されていたら中断
            if (OnStartRestoration == null)
                throw new InvalidOperationException(@"OnStartSimultaneousRestorationがセットされていない状態でメソッドが実行されました");

            // データ管理モデルから
            TableListControlModel model = (TableListControlModel)this.DataContext;
            // データテーブルリストを取得
            ObservableCollection<EventLogTable> tableDataCol = model.EventLogTableList;
            // 対象のテーブルが格納される場所
            List<EventLogTable> targetTableDataCol = new List<EventLogTable>();

            // The guard above throws when OnStartRestoration has no subscriber. Only rows marked
            // for simultaneous restoration are collected, and with none marked the method returns
            // without raising the event.
            foreach (EventLogTable etd in tableDataCol) {
                // リストの中に対象のテーブルがあれば格納
                if (etd.IsRestorationTargetOfSimultaneousRestoration) { targetTableDataCol.Add(etd); }
            }

            // 対象のテーブルが無ければ中断
            if (targetTableDataCol.Count() == 0)
                return;

            // 対象があれば、一括復元作業開始
            OnStartRestoration(targetTableDataCol);

        }

        /// <summary>
        /// 一括データ管理設定ボタンを押すと、データ管理設定画面を呼び出す
        /// </summary>     
        private void CallDataSettingWindow(object sender, RoutedEventArgs e) {
            // データ管理設定画面を呼び出す
            OnShowSettingWindow();
        }

        /// <summary>
        /// 操作したデータテーブル行の復元対象状態を取得
        /// </summary>
        /// <param name="senderFrameworkElement">操作したデータテーブル行</param>
        /// <returns>操作したデータテーブルの復元対象状態</returns>
        private List<EventLogTable> getCurrentSelectedList(FrameworkElement senderFrameworkElement) {
            // Returns a one-element list holding the EventLogTable bound to the clicked element,
            // or null when the sender is not a FrameworkElement or its DataContext is not an
            // EventLogTable; callers raise nothing on null.
            if (senderFrameworkElement != null) {
                EventLogTable currentSelectedItem = senderFrameworkElement.DataContext as EventLogTable;
                if(currentSelectedItem != null) {
                    List<EventLogTable> currentSelectedList = new List<EventLogTable>();
                    currentSelectedList.Add(currentSelectedItem);

                    return currentSelectedList;
                }
            }

            return null;
        }

        /// <summary>
        /// データテーブルの復元を開始する
        /// </summary>
        private void RestoreTableData(object sender, RoutedEventArgs routedEvent) {
            // Single-row restore raises the same OnStartRestoration event as the bulk restore, so
            // subscribers handle one table and many tables alike.
            List<EventLogTable> currentSelectedTableDataList = getCurrentSelectedList(sender as FrameworkElement);
            if(currentSelectedTableDataList != null) {
                OnStartRestoration(currentSelectedTableDataList);
            }
        }

        /// <summary>
        /// 警告・障害レポートの表示ボタンに対するイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CallWarningAndFailureReportPage(object sender, RoutedEventArgs e) {
            // The cast requires the window hosting this control to be a MainOperationWindow.
            MainOperationWindow mow = (MainOperationWindow)Window.GetWindow(this);

            try {
                mow.CallWarningAndFailureReportPageAsync();
            } catch (Exception ex) {
                // The main window logs out only when ErrorManager returns true; otherwise the
                // error is left as reported.
                if (ErrorManager.JudgeMainOperationWindowError(true, "警告・障害レポート ページ 呼び出し中", ex)) {
                    // 認証エラー時ログアウト状態へ
                    mow.Logout();
                    return;
                }
            }
        }

        /// <summary>
        /// 復元対象のEventLogTableの復元を取り消す
        /// </summary>
        /// <param name="sender">ボタン内のstack</param>
        /// <param name="routedEvent">RoutedEvent</param>
        private void CancelRestoreTableData(object sender, RoutedEventArgs routedEvent) {
            // Like the other per-row handlers, acts only on the clicked row and raises nothing
            // when no table is bound to it.
            List<EventLogTable> currentSelectedTableDataList = getCurrentSelectedList(sender as FrameworkElement);
            if(currentSelectedTableDataList != null) {
                OnCancelRestoration(currentSelectedTableDataList);
            }
        }

        /// <summary>
        /// 復元対象のEventLogTableを削除する
        /// </summary>
        /// <param name="sender">ボタン内のstack</param>
        /// <param name="routedEvent">RoutedEvent</param>
        private void DeleteTableData(object sender, RoutedEventArgs routedEvent) {
            List<EventLogTable> currentSelectedTableDataList = getCurrentSelectedList(sender as FrameworkElement);
            if(currentSelectedTableDataList != null) {
                OnDeleteTable(currentSelectedTableDataList);
            }
        }

        /// <summary>
        /// リストア済みであるEventLogTableをアーカイブにする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MakeArchive(object sender, RoutedEventArgs e) {
            List<EventLogTable> currentSelectedTableDataList = getCurrentSelectedList(sender as FrameworkElement);
            if(currentSelectedTableDataList != null) {
                OnMakeArchive(currentSelectedTableDataList);
            }
        }

        /// <summary>
        /// 対象のEventLogTableをインデックス作成をしませんでしたエラーを解消するために再構築を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateIndexTableData(object sender, RoutedEventArgs e) {
            List<EventLogTable> currentSelectedTableDataList = getCurrentSelectedList(sender as FrameworkElement);
            if(currentSelectedTableDataList != null) {
                OnCreateIndex(currentSelectedTableDataList);
            }
        }

        /// <summary>
        /// 全てのテーブルに対するインデックス再生成を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateIndexAllTable(object sender, RoutedEventArgs e) {
            // Selects every row whose status is NecessaryToReindex or ErrorReindex. Example: of
            // three rows with statuses NecessaryToReindex, ErrorReindex and any other, two are
            // passed on. The list is built fresh from the query, so it is never null, and it is
            // passed on even when empty.
            TableListControlModel model = (TableListControlModel)this.DataContext;

            ObservableCollection<EventLogTable> tableDataCol = model.EventLogTableList;
            List<EventLogTable> targetTableDataCol = new List<EventLogTable>(
                tableDataCol.Where(
                    elt => elt.DataStatus == EventLogTableDataStatus.NecessaryToReindex || elt.DataStatus == EventLogTableDataStatus.ErrorReindex)
            );

            if (targetTableDataCol != null) {
                OnCreateIndex(targetTableDataCol);
            }
        }

        /// <summary>
        /// 復元対象のEventLogTableグループのチェックボックスの変更に応じて、
        /// 一括復元ボタンを操作可能にするかを判定する
        /// </summary>
        /// <param name="sender">ボタン内のstack</param>
        /// <param name="routedEvent">RoutedEvent</param>
        private void AdjustSimultaneousRestorationButton(object sender, RoutedEventArgs routedEvent) {
            // Errors are reported through ErrorManager, but unlike the report-page handler its
            // result is not used to log out.
            try {
                // テーブルリストモデルに設定
                TableListControlModel tableListControlModel = (TableListControlModel)this.DataContext;
                // 一括復元ボタンの操作を可否
                tableListControlModel.ResetSimultaneousRestorationButton();
            } catch (Exception e) {
                ErrorManager.JudgeMainOperationWindowError(true, "一括復元ボタン 調整中", e);
            }
        }
    }
}
