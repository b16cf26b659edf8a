/*
 * Backs the attack detection detail window. It holds one detection record and its detail rows, and
 * tracks which rows are marked as CSV output targets. Replacing Details, or turning the select-all
 * flag on, checks every row and leaves only the first and last checkboxes editable. Turning the
 * flag off unchecks all rows and makes every checkbox editable. GetCSVWriteRange then reads the
 * checked rows to produce the time span to export, and refuses to answer when none are checked.
 */
using System;
using System.Collections.ObjectModel;
using Layout.Utility;
using Layout.AgentClient;
using Layout.Setting;
using System.Windows;
using Layout.Utility.Message;

namespace Layout.AttackDetection
{
    /// <summary>
    /// 攻撃検知　詳細画面 モデル
    /// </summary>
    public class AttackDetectionDetailWindowModel : ModelBase
    {
        #region フィールド

        private AttackDetectionBean _attackDetection = new AttackDetectionBean();
        private ObservableCollection<AttackDetectionDetailsBean> _details = new ObservableCollection<AttackDetectionDetailsBean>();
        private bool _isEnabledCSVWriteButton = true;
        /// <summary>
        /// Starts true, but its setter only reacts to changes, so rows assigned through Details get
        /// checked by that setter rather than by this initial value.
        /// </summary>
        private bool _isCheckedManipulationOfAllCSVTarget = true;

        #endregion

        #region プロパティ

        /// <summary>
        /// 攻撃検知
        /// </summary>
        public AttackDetectionBean AttackDetection
        {
            get { return _attackDetection; }
            set
            {
                _attackDetection = value;
                OnPropertyChanged("AttackDetection");
            }
        }
        /// <summary>
        /// 攻撃検知詳細情報
        /// </summary>
        public ObservableCollection<AttackDetectionDetailsBean> Details
        {
            get
            {
                return _details;
            }
            set
            {
                _details = value;
                // Runs before the change notification, so the new rows are already checked and
                // locked when the view rebinds. It runs whatever the current select-all flag is.
                EnableCSVWriteOfAllCSVTarget();
                OnPropertyChanged("Details");
            }
        }
        /// <summary>
        /// CSV出力ボタンが有効かどうか
        /// </summary>
        public bool IsEnabledCSVWriteButton
        {
            get
            {
                return _isEnabledCSVWriteButton;
            }
            set
            {
                // An unchanged value returns early, so no redundant notification is raised.
                if (_isEnabledCSVWriteButton == value) return;
                _isEnabledCSVWriteButton = value;
                OnPropertyChanged("IsEnabledCSVWriteButton");
            }
        }

        /// <summary>
        /// CSV出力対象全チェック状態
        /// </summary>
        public bool IsCheckedManipulationOfAllCSVTarget
        {
            get
            {
                return _isCheckedManipulationOfAllCSVTarget;
            }
            set
            {
                if (_isCheckedManipulationOfAllCSVTarget == value) return;
                _isCheckedManipulationOfAllCSVTarget = value;
                OnPropertyChanged("IsCheckedManipulationOfAllCSVTarget");
                // True re-checks all rows and false clears them, which keeps the flag and the row
                // checkboxes in step.
                if (_isCheckedManipulationOfAllCSVTarget)
                {
                    EnableCSVWriteOfAllCSVTarget();
                }
                else
                {
                    DisableCSVWriteOfAllCSVTarget();
                }
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 全てチェックし、最初と最後のみ選択可能にする
        /// </summary>
        private void EnableCSVWriteOfAllCSVTarget()
        {
            try
            {
                // With three rows, indexes 0 and 2 stay editable and index 1 is locked as checked.
                // A single row is both first and last, so it stays editable.
                for (int i = 0; i < Details.Count; i++)
                {
                    Details[i].IsCheckedCSVCheckBox = true;
                    if (i == 0 || i == Details.Count - 1)
                        Details[i].IsEnabledCSVCheckBox = true;
                    else Details[i].IsEnabledCSVCheckBox = false;
                }
            }
            catch (Exception ex)
            {
                // The error handler's return value is ignored here, so the model carries on after
                // reporting.
                ErrorManager.JudgeMainOperationWindowError(true, "全ての復元対象データテーブルの一括復元を有効中", ex);
            }
        }

        /// <summary>
        /// 全てのチェックを外し、全て選択可能にする
        /// </summary>
        private void DisableCSVWriteOfAllCSVTarget()
        {
            try
            {
                for (int i = 0; i < Details.Count; i++)
                {
                    Details[i].IsCheckedCSVCheckBox = false;
                    Details[i].IsEnabledCSVCheckBox = true;
                }
            }
            catch (Exception ex)
            {
                ErrorManager.JudgeMainOperationWindowError(true, "全ての復元対象データテーブルの一括復元を無効中", ex);
            }
        }

        /// <summary>
        /// CSV出力対象の一括切り替え
        /// </summary>
        /// <param name="isEnable"></param>
        public void ChangeAllCSVTarget(bool isEnable)
        {
            // Sets only the check state. The editable flags and
            // IsCheckedManipulationOfAllCSVTarget are left as they are.
            foreach (AttackDetectionDetailsBean details in Details)
            {
                details.IsCheckedCSVCheckBox = isEnable;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// CSVの書き込み範囲の取得
        /// </summary>
        public DateTime[] GetCSVWriteRange()
        {
            // Seeded with MaxValue and MinValue so that the first checked row replaces both
            // bounds.
            DateTime[] range = new DateTime[2]
            {
                DateTime.MaxValue,
                DateTime.MinValue,
            };
            // Stays true until a checked row is found, so an empty Details list also leads to the
            // exception below.
            bool isAnyNotCheck = true;
            // Example: checked rows spanning 09:00–10:30 and 10:00–11:00 yield [09:00, 11:00].
            // Unchecked rows are ignored even if they would widen the span.
            foreach (AttackDetectionDetailsBean details in Details)
            {
                if (details.IsCheckedCSVCheckBox)
                {
                    isAnyNotCheck = false;

                    // 開始時の判定
                    if (range[0] > details.detect_range_from)
                        range[0] = details.detect_range_from;

                    // 終了時の判定
                    if (range[1] < details.detect_range_to)
                        range[1] = details.detect_range_to;
                }
            }
            if (isAnyNotCheck)
                throw new InvalidOperationException("CSV出力対象をチェックしてください");
            // Index 0 is the earliest start and index 1 the latest end among the checked rows.
            return range;
        }
        #endregion
    }
}
