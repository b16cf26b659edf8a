/*
 * Holds the view state behind the event log table list: the tables, the archive and reindex flags,
 * and the enabled and checked state of the select-all switch and the simultaneous-restore button.
 * Several setters cascade: disabling the select-all switch unchecks it, and checking or unchecking
 * it marks or unmarks every restorable table through ChangeAllRestorationTarget, which in turn
 * sets the button. ResetSimultaneousRestorationButton recomputes the button and the switch from
 * the rows after a single row changes. The switch and button setters return early on an unchanged
 * value, so a cascade runs only on a real change.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

using Layout.Utility;
using Layout.AgentClient;
using System.Windows.Controls;
using Layout.Operation;
using Layout.Setting;
using log4net;
using Layout.Utility.Message;
using System.ServiceModel;
using Microsoft.Win32;

namespace Layout.DataManage {
    public class TableListControlModel : ModelBase {

        #region フィールド

        /// <summary>
        /// 一括復元ボタンの有効化フラグ
        /// </summary>
        private bool _isEnabledSimultaneousRestorationButton = true;

        /// <summary>
        /// 表示済みEventLogTableすべてへの操作の有効フラグ
        /// </summary>
        private bool _isEnabledManipulationOfAllRestorationTarget = false;

        /// <summary>
        /// 表示済みEventLogTableすべてへの操作の有無格納用
        /// </summary>
        private bool _isCheckedManipulationOfAllRestorationTarget = false;

        /// <summary>
        /// アーカイブデータパスアクセス可否
        /// </summary>
        private bool _isArchiveDataPathAccess = true;

        /// <summary>
        /// アーカイブ機能が有効か
        /// </summary>
        private bool _isEnabledArchive = false;

        /// <summary>
        /// テーブルデータ未存在メッセージの表示可否
        /// </summary>
        private Visibility tableDataNotExistMessageVisibility = Visibility.Collapsed;

        /// <summary>
        /// テーブルリスト
        /// </summary>
        private ObservableCollection<EventLogTable> eventLogTableList = new ObservableCollection<EventLogTable>();

        /// <summary>
        /// インデックス再生成が必要か
        /// </summary>
        private bool _isRequireReindex = false;

        #endregion

        #region プロパティ


        /// <summary>
        /// 一括復元ボタン 有効性 取得/値格納
        /// </summary>
        public bool IsEnabledSimultaneousRestorationButton {
            get {
                return _isEnabledSimultaneousRestorationButton;
            }
            set {
                // Returning on an equal value also skips the notification, so only real changes
                // reach the view.
                if (_isEnabledSimultaneousRestorationButton == value)
                    return;

                _isEnabledSimultaneousRestorationButton = value;
                OnPropertyChanged("IsEnabledSimultaneousRestorationButton");
            }
        }

        /// <summary>
        /// 表示すべてのテーブルデータへの操作有効可否 取得/値格納
        /// </summary>
        public bool IsEnabledManipulationOfAllRestorationTarget {
            get {
                return _isEnabledManipulationOfAllRestorationTarget;
            }
            set {
                if (_isEnabledManipulationOfAllRestorationTarget == value)
                    return;

                _isEnabledManipulationOfAllRestorationTarget = value;
                OnPropertyChanged("IsEnabledManipulationOfAllRestorationTarget");

                // Turning the switch off also unchecks it, and through the checked setter that
                // unmarks every restorable table and disables the simultaneous-restore button.
                if(!_isEnabledManipulationOfAllRestorationTarget) {
                    // 表示するテーブルデータすべてへの操作が無効なときは
                    // 表示するテーブルデータすべてへの操作有無チェックも外す
                    IsCheckedManipulationOfAllRestorationTarget = false;
                }
            }
        }

        /// <summary>
        /// 表示するテーブルデータすべてへの操作有無 取得/値格納
        /// </summary>
        public bool IsCheckedManipulationOfAllRestorationTarget {
            get {
                return _isCheckedManipulationOfAllRestorationTarget;
            }
            set {
                if (_isCheckedManipulationOfAllRestorationTarget == value)
                    return;

                _isCheckedManipulationOfAllRestorationTarget = value;
                OnPropertyChanged("IsCheckedManipulationOfAllRestorationTarget");

                // Example: checking the switch with two restorable tables marks both and enables
                // the button; unchecking unmarks both and disables it.
                if(_isCheckedManipulationOfAllRestorationTarget) {
                    // 表示するテーブルデータすべてへの操作が有効な時
                    EnableSimultaneousRestorationOfAllRestorationTarget();
                } else {
                    // 表示するテーブルデータすべてへの操作が無効な時
                    DisableSimultaneousRestorationOfAllRestorationTarget();
                }
            }
        }

        /// <summary>
        /// アーカイブデータパスアクセス可否 取得/値格納
        /// </summary>
        public bool IsArchiveDataPathAccess {
            get {
                return _isArchiveDataPathAccess;
            }
            set {
                _isArchiveDataPathAccess = value;
                OnPropertyChanged("IsArchiveDataPathAccess");
            }
        }

        /// <summary>
        /// アーカイブ機能が有効か否か
        /// </summary>
        public bool IsEnabledArchive {
            get {
                return _isEnabledArchive;
            }

            set {
                _isEnabledArchive = value;
                OnPropertyChanged("IsEnabledArchive");
            }
        }

        /// <summary>
        /// テーブルデータが未開始メッセージ表示可否
        /// </summary>
        public Visibility TableDataNotExistMessageVisibility {
            get {
                return tableDataNotExistMessageVisibility;
            }
            // Private setter: only the EventLogTableList setter changes this value.
            private set {
                tableDataNotExistMessageVisibility = value;
                OnPropertyChanged("TableDataNotExistMessageVisibility");
            }
        }

        /// <summary>
        /// テーブルリスト 取得/格納
        /// </summary>
        public ObservableCollection<EventLogTable> EventLogTableList {
            get { return eventLogTableList; }
            set {
                // A null list is replaced by an empty collection, so readers never see null.
                // Example: assigning null or an empty collection makes the not-exist message
                // Visible, while a list with one table collapses it; the visibility notification
                // is raised before the list's own.
                if (value == null)
                    eventLogTableList = new ObservableCollection<EventLogTable>();
                else
                    eventLogTableList = value;

                TableDataNotExistMessageVisibility = eventLogTableList.Count() == 0 ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged("EventLogTableList");
            }
        }

        /// <summary>
        /// インデックスの再作成が必要か取得/値格納
        /// </summary>
        public bool IsRequireReindex {
            get {
                return _isRequireReindex;
            }
            set {
                _isRequireReindex = value;
                OnPropertyChanged("IsRequireReindex");
            }
        }

        #endregion

        #region メソッド
        #region 公開メソッド

        /// <summary>
        /// EventLogTableリストの全ての復元対象のデータテーブルを処理対象とするかを変更
        /// </summary>
        /// <param name="isEnable">全ての復元対象のデータテーブルを処理対象とするかのフラグ（true：処理対象、false：処理対象外）</param>
        public void ChangeAllRestorationTarget(bool isEnable) {
            // Example: enabling with three tables of which only the second is restorable marks
            // that one and leaves this flag true, enabling the button; with no restorable table it
            // stays false and the button is disabled even though isEnable was true. Passing false
            // always ends with the button disabled.
            bool IsExistenceRestorationData = false;

            foreach (EventLogTable elt in EventLogTableList) {
                // 復元対象データテーブルか否かはIsRestorationTargetで判定
                if (elt.IsRestorationTarget) {
                    elt.IsRestorationTargetOfSimultaneousRestoration = isEnable;
                    IsExistenceRestorationData = isEnable;
                }
            }

            // 一括復元ボタンを押下可能にする
            IsEnabledSimultaneousRestorationButton = IsExistenceRestorationData;
        }

        /// <summary>
        /// 復元対象のEventLogTableリストの状態により、一括復元ボタンを操作可能にするかの判定
        /// </summary>
        public void ResetSimultaneousRestorationButton() {

            // The button follows the marked rows, and the switch's enabled state follows whether
            // any row is restorable at all; when no row is restorable the switch is disabled, and
            // its setter also unchecks it if it was checked.
            IsEnabledSimultaneousRestorationButton = EventLogTableList.Any(x => x.IsRestorationTargetOfSimultaneousRestoration);

            IsEnabledManipulationOfAllRestorationTarget = EventLogTableList.Any(x => x.IsRestorationTarget);
        }

        #endregion

        #region 非公開メソッド

        /// <summary>
        /// 表示するすべての復元対象のEventLogTableで一括復元ボタンをクリックできるようにする
        /// </summary>
        private void EnableSimultaneousRestorationOfAllRestorationTarget() {
            // Exceptions from ChangeAllRestorationTarget are reported through ErrorManager and not
            // rethrown, so the checked state stays as set even if marking stopped partway.
            try {
                // 表示済みすべての復元対象データテーブルをできるように操作可能にする
                ChangeAllRestorationTarget(true);
            } catch (Exception e) {
                ErrorManager.JudgeMainOperationWindowError(true, "全ての復元対象データテーブルの一括復元を有効中", e);
            }

        }

        /// <summary>
        /// 表示済みすべての復元対象EventLogTableを一括復元対象にしないようにする
        /// </summary>
        private void DisableSimultaneousRestorationOfAllRestorationTarget() {
            try {
                // 表示済みすべての復元対象データテーブルをできないように操作不可能にする
                ChangeAllRestorationTarget(false);

            } catch (Exception e) {
                ErrorManager.JudgeMainOperationWindowError(true, "全ての復元対象データテーブルの一括復元を無効中", e);
            }
        }

        #endregion
        #endregion
    }
}
