/*
 * Lets the user edit, for one server, the list of IP addresses excluded from automatic blocking.
 * The constructor loads the list through the agent client into the bound model and keeps a copy as
 * the baseline. Cancel compares the live model against that copy to decide whether to ask before
 * closing. Save validates every entry (present, parseable as an IP address, not repeated) and
 * sends the whole list back in one call. Add and delete edit the bound collection directly and
 * toggle the list's visibility. Every handler routes exceptions to the sub-window error handler,
 * which may close this window and log out the main window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Layout.Utility.Message;
using Layout.AgentClient;
using Layout.Setting;
using Layout.Utility;
using Layout.Operation;
using System.Net;

namespace Layout.AttackDetection
{
    /// <summary>
    /// 攻撃検知　自動ブロック 除外設定画面
    /// </summary>
    public partial class AttackDetectionNotBlockSettingWindow : Window
    {
        #region プロパティ

        /// <summary>
        /// サーバID
        /// </summary>
        private String ServerId { get; set; }

        /// <summary>
        /// 攻撃検知　自動ブロック 除外設定画面モデル
        /// </summary>
        private AttackDetectionNotBlockSettingWindowModel Model
        {
            get
            {
                // The cast assumes DataContext holds this window's model; any other object there
                // makes this throw.
                return (AttackDetectionNotBlockSettingWindowModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }
        /// <summary>
        /// データを格納する
        /// </summary>
        private AttackDetectionNotBlockSettingWindowModel Model_orgn = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serverId"></param>
        public AttackDetectionNotBlockSettingWindow(String serverId)
        {
            // The constructor never assigns Model, so DataContext must already hold a model once
            // InitializeComponent returns.
            InitializeComponent();

            ServerId = serverId;

            // Loading must finish before the copy below. Otherwise the baseline would be empty,
            // and after a non-empty load Cancel would always ask for confirmation.
            SetAttackDetectionNotBlockSettingWindowModel();

            // Keeps a separate snapshot of the loaded entries, so later edits to the bound list do
            // not alter it.
            Model_orgn = Model.copyObj();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// モデル情報の設定
        /// </summary>
        private void SetAttackDetectionNotBlockSettingWindowModel()
        {
            AttackDetectionCtrlClient attackDetectionCtrlClient = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();
            List<AttackDetectionNotBlockBean> notBlockBeanList = new List<AttackDetectionNotBlockBean>(attackDetectionCtrlClient.getAttackDetectionNotBlockList(ServerId));

            // Adds into the collection the view is already bound to, instead of assigning a new
            // one.
            CollectionUtility.AddRange<AttackDetectionNotBlockBean>(Model.NotBlockList, notBlockBeanList);


            // The grid and its buttons are shown only when at least one entry was loaded.
            if (0 < Model.NotBlockList.Count)
            {
                Model.NotBlockListVisibility = Visibility.Visible;
            }
            else
            {
                Model.NotBlockListVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 「キャンセル」ボタン動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelSaveNotBlockList(object sender, RoutedEventArgs e)
        {
            try
            {
                // 情報がデータベースと異なる場合に確認をする
                if (Model.Equals(Model_orgn)
                    || ConfirmationMessages.MakeAboutCheckCancelSave())
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // When the error handler returns true, the window closes and the main window logs
                // out.
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 自動ブロック 除外設定 保存 キャンセル中", ex))
                {
                    // The main window is found two owners up (this window is opened from the
                    // advanced settings window), resolved before Close.
                    MainOperationWindow parent = (MainOperationWindow)(Owner.Owner);
                    Close();
                    parent.Logout();
                }
            }
        }

        /// <summary>
        /// 「保存」ボタン動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveNotBlockList(object sender, RoutedEventArgs e)
        {
            try
            {
                // _save returns false when validation fails. In that case the caution message has
                // already been shown, and the window stays open so the entries can be corrected.
                if (_save())
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 自動ブロック 除外設定 保存中", ex))
                {
                    // Same close-and-logout handling as in the cancel handler.
                    MainOperationWindow parent = (MainOperationWindow)(Owner.Owner);
                    Close();
                    parent.Logout();
                }
            }

        }

        /// <summary>
        /// 攻撃検知　自動ブロック 除外ＩＰアドレスリストの保存
        /// </summary>
        /// <returns></returns>
        private Boolean _save()
        {
            // 検証処理
            if (validate(Model))
            {
                // 設定情報
                AttackDetectionNotBlockBean[] notBlockBeanList = Model.NotBlockList.ToArray();

                AttackDetectionCtrlClient attackDetectionCtrlClient = AgentClientManager.getInstance().GetAttackDetectionCtrlClient();

                // Sends the full list, unchanged entries included, in one call. Any exception from
                // this call reaches the catch in SaveNotBlockList.
                attackDetectionCtrlClient.saveAttackDetectionNotBlockList(ServerId, notBlockBeanList);
                return true;
            }
            return false;
        }

        /// <summary>
        /// receive parameter and check the param
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean validate(AttackDetectionNotBlockSettingWindowModel model)
        {
            IPAddress destAddress;
            Boolean isValidate = true;
            string message = "";
            // Validation stops at the first failing entry, so at most one message is appended and
            // shown.
            foreach (AttackDetectionNotBlockBean notBlockBean in model.NotBlockList)
            {
                // The duplicate scan below can only leave its own loop with break, so this check
                // ends the outer loop on the next pass.
                if (!isValidate)
                {
                    break;
                }

                // Each entry goes through three checks in order: it must be present, parse with
                // IPAddress.TryParse (IPv4 or IPv6 text), and not appear again in the list.
                string ipAddress = notBlockBean.ip_address;
                // 必須チェック
                if (string.IsNullOrEmpty(ipAddress))
                {
                    message += CautionMessages.MakeAboutDestinationIpAddressNotInput();
                    isValidate = false;
                    break;
                }

                //check Ip Address format.
                if (!IPAddress.TryParse(ipAddress, out destAddress))
                {
                    message += CautionMessages.MakeAboutDestinationIpAddress();
                    isValidate = false;
                    break;
                }

                //check Ip Address duplication.
                Boolean isExist = false;
                foreach (AttackDetectionNotBlockBean notBlockBeanCompare in model.NotBlockList)
                {
                    if (ipAddress == notBlockBeanCompare.ip_address)
                    {
                        if (!isExist)
                        {
                            isExist = true;
                        }
                        else
                        {
                            message += CautionMessages.MakeAboutDestinationIpAddressExist();
                            isValidate = false;
                            break;
                        }
                    }
                }
            }

            if (isValidate)
            {
                return true;
            }
            else
            {
                // Shows the collected message to the user; the caller only sees the false result.
                CautionMessages.MakeCautionMessage(message);
                return false;

            }

        }

        /// <summary>
        /// 攻撃検知　自動ブロック 除外ＩＰアドレスリストの追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNotBlockIpAddress(object sender, RoutedEventArgs e)
        {
            try
            {
                // 新規追加
                AttackDetectionNotBlockBean NotBlockBeanNew = new AttackDetectionNotBlockBean();
                // New rows are flagged IsEnabled and IsNewIpAddress. copyObj carries
                // IsNewIpAddress into snapshots, but not IsEnabled.
                NotBlockBeanNew.IsEnabled = true;
                NotBlockBeanNew.IsNewIpAddress = true;
                AttackDetectionNotBlockSettingWindowModel model = (AttackDetectionNotBlockSettingWindowModel)DataContext;
                // Inserted at index 0, the start of the collection, so the new empty row comes
                // first.
                model.NotBlockList.Insert(0, NotBlockBeanNew);
                // Shows the list in case it was hidden because it was empty.
                model.NotBlockListVisibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 自動ブロック 除外設定 追加中", ex))
                {
                    MainOperationWindow parent = (MainOperationWindow)(Owner.Owner);
                    Close();
                    parent.Logout();
                }
            }
        }

        /// <summary>
        /// 攻撃検知　自動ブロック 除外ＩＰアドレスリストの削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteIpAddress(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement element = sender as FrameworkElement;
                if (element != null)
                {
                    // The clicked control's DataContext is taken as the row's bean; if the sender
                    // or its context is anything else, nothing happens.
                    AttackDetectionNotBlockBean notBlockBean = element.DataContext as AttackDetectionNotBlockBean;
                    // A row with no address yet is removed without asking; otherwise removal waits
                    // for confirmation naming that address.
                    if (notBlockBean != null)
                    {
                        // 確認メッセージ
                        if (string.IsNullOrEmpty(notBlockBean.ip_address)
                            || ConfirmationMessages.MakeAboutCheckDeleteAttackDetectionNotBlockSetting(notBlockBean.ip_address))
                        {
                            // DataGrid上から削除
                            AttackDetectionNotBlockSettingWindowModel model = (AttackDetectionNotBlockSettingWindowModel)DataContext;
                            // Removes the entry from the bound collection only; the only server
                            // call in this window is in _save.
                            model.NotBlockList.Remove(notBlockBean);

                            // 削除により空になった場合はDataGridを非表示
                            if (model.NotBlockList.Count == 0)
                            {
                                model.NotBlockListVisibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same close-and-logout handling as in the cancel handler.
                if (ErrorManager.JudgeSubWindowError(true, "攻撃検知 自動ブロック 除外設定 削除中", ex))
                {
                    MainOperationWindow parent = (MainOperationWindow)(Owner.Owner);
                    Close();
                    parent.Logout();
                }
            }
        }
        #endregion
    }
}
