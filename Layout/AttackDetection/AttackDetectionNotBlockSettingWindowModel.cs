/*
 * Holds the exclusion list, plus the visibility of its grid and buttons, for the automatic block
 * exclusion window, and raises change notifications for both. It also supplies what the window
 * uses to detect unsaved edits: copyObj builds a snapshot of the list, and Equals compares a model
 * against such a snapshot entry by entry.
 */
using System;
using System.Linq;
using Layout.Utility;
using Layout.AgentClient;
using Layout.Setting;
using System.Collections.ObjectModel;
using System.Windows;

namespace Layout.AttackDetection
{
    /// <summary>
    /// 攻撃検知　自動ブロック 除外設定画面のモデル
    /// </summary>
    public class AttackDetectionNotBlockSettingWindowModel : ModelBase
    {
        #region フィールド

        /// <summary>
        /// Initialized non-null so callers can add to it without assigning a collection first.
        /// </summary>
        private ObservableCollection<AttackDetectionNotBlockBean> _notBlockList = new ObservableCollection<AttackDetectionNotBlockBean>();
        /// <summary>
        /// Starts hidden; the window makes it visible once entries exist.
        /// </summary>
        private Visibility _notBlockListVisibility = Visibility.Collapsed;

        #endregion

        #region プロパティ

        /// <summary>
        /// 攻撃検知　自動ブロック 除外設定情報
        /// </summary>
        public ObservableCollection<AttackDetectionNotBlockBean> NotBlockList
        {
            get { return _notBlockList; }
            set
            {
                _notBlockList = value;
                OnPropertyChanged("NotBlockList");
            }
        }

        /// <summary>
        /// 自動ブロック除外設定リスト群、ボタン群表示/非表示状態
        /// </summary>
        public Visibility NotBlockListVisibility
        {
            get { return _notBlockListVisibility; }
            set
            {
                // Raises a notification on every assignment, even when the value is unchanged.
                _notBlockListVisibility = value;
                OnPropertyChanged("NotBlockListVisibility");
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// データチェック
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean Equals(AttackDetectionNotBlockSettingWindowModel model)
        {
            // For a model-typed argument, overload resolution picks this method over
            // object.Equals. Lists of different length differ; otherwise entries are compared
            // pairwise in order, so the same entries in a different order count as a change.
            if (model.NotBlockList.Count != NotBlockList.Count)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < NotBlockList.Count; i++)
                {
                    // Each pair is compared with the entry bean's own Equals.
                    if (!NotBlockList[i].Equals(model.NotBlockList[i]))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <returns></returns>
        public AttackDetectionNotBlockSettingWindowModel copyObj()
        {
            // Each entry is copied into a new bean, so later field edits to the live entries leave
            // the snapshot as it was. Only ip_address, operation_status and IsNewIpAddress are
            // carried over.
            AttackDetectionNotBlockSettingWindowModel Model = new AttackDetectionNotBlockSettingWindowModel();
            foreach (AttackDetectionNotBlockBean Bean in NotBlockList)
            {
                Model.NotBlockList.Add(new AttackDetectionNotBlockBean() { 
                                                                            ip_address = Bean.ip_address,
                                                                            operation_status = Bean.operation_status,
                                                                            IsNewIpAddress = Bean.IsNewIpAddress
                                                                        });
            }
            return Model;
        }
        #endregion
    }
}
