/*
 * Dialog for adding or changing one access monitoring rule for one agent server. The two-argument
 * constructor prepares the model's default rule, and the three-argument constructor loads an
 * existing rule. Both read and write the AccessMonitoringRuleEditWindowModel held in DataContext.
 * On save, the rule is validated, the mail notification prerequisites are checked against the
 * agent's system setting, and the search condition is rebuilt. The rule is then sent as a change
 * when it has a rule_id, or as a new rule when it has none. Exceptions in either button handler go
 * to ErrorManager, which may close the window and log out of the owner.
 */
using Layout.AgentClient;
using System.Diagnostics.Eventing.Reader;
using Layout.Utility;
using Layout.Operation;
using Layout.Utility.Message;
using log4net;
using System.Collections.Generic;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Layout.AccessMonitoring
{
    public partial class AccessMonitoringRuleEditWindow : Window
    {
        #region ログ出力用インスタンス
        /// <summary>
        /// Logger named after the declaring type, which is resolved through reflection at run time.
        /// </summary>
        private ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region プロパティ
        /// <summary>アクセス監視 通信用クラスのインスタンス</summary>
        private AccessMonitoringCtrlClient AccessMonitoringCtrl { get; set; }

        /// <summary>エージェント サーバーID</summary>
        private string ServerID { get; set; }
        #endregion

        #region 初期化処理
        /// <summary>初期化を行う</summary>
        /// <param name="accessMonitoringCtrlClient">操作メッセージに応じて使い分ける</param>
        public AccessMonitoringRuleEditWindow(AccessMonitoringCtrlClient accessMonitoringCtrlClient, string serverID)
        {
            // Must run before SetAccessMonitoringRuleEditWindowModel, because that method casts
            // DataContext to the view model, and the model has to be in place once the component
            // is initialized.
            InitializeComponent();

            // クラスをプロパティに保持する
            AccessMonitoringCtrl = accessMonitoringCtrlClient;

            // サーバーIDをプロパティに保持する
            ServerID = serverID;

            // モデルをセットする
            SetAccessMonitoringRuleEditWindowModel();
        }

        /// <summary>初期化を行う</summary>
        /// <param name="accessMonitoringCtrlClient">操作メッセージに応じて使い分ける</param>
        public AccessMonitoringRuleEditWindow(AccessMonitoringCtrlClient accessMonitoringCtrlClient, string serverID, AccessMonitoringRuleEditOnly accessMonitoringRuleEditOnly)
        {
            // ServerID is stored before the model setup call because the setup reads it to fetch
            // the agent's system setting.
            InitializeComponent();

            // クラスをプロパティに保持する
            AccessMonitoringCtrl = accessMonitoringCtrlClient;

            // サーバーIDをプロパティに保持する
            ServerID = serverID;

            // モデルをセットする
            SetAccessMonitoringRuleEditWindowModel(accessMonitoringRuleEditOnly);
        }

        /// <summary>ビューモデルに値をセットする(アクセス監視新規登録用)</summary>
        private void SetAccessMonitoringRuleEditWindowModel()
        {
            // The add path keeps the model's default RuleInfo object and only writes into its
            // condition, so the RuleInfo's condition must already be non-null.
            AccessMonitoringRuleEditWindowModel AccessMonitoringRuleEditWindowModel = (AccessMonitoringRuleEditWindowModel)DataContext;

            // 編集時と同じく、作成日時の終了を 9999/12/31 23:59:59.999 にする
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_date = "9999/12/31";
            // The end of the creation-time range is held as five separate strings (date, hour,
            // minute and so on), each set here.
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_hour = "23";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_minute = "59";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_second = "59";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_millisecond = "999";

            // システム設定を取得してモデルにセットする
            AccessMonitoringRuleEditWindowModel.SystemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
        }

        /// <summary>ビューモデルに値をセットする(アクセス監視新規更新用)</summary>
        private void SetAccessMonitoringRuleEditWindowModel(AccessMonitoringRuleEditOnly accessMonitoringRuleEditOnly)
        {
            AccessMonitoringRuleEditWindowModel AccessMonitoringRuleEditWindowModel = (AccessMonitoringRuleEditWindowModel)DataContext;

            // The two radio flags are set as complements, so exactly one is checked. Saving reads
            // only IsCheckedRuleEnable back into operation_status.
            AccessMonitoringRuleEditWindowModel.IsCheckedRuleEnable = accessMonitoringRuleEditOnly.operation_status;
            AccessMonitoringRuleEditWindowModel.IsCheckedRuleDisable = !accessMonitoringRuleEditOnly.operation_status;
            // The passed rule object itself becomes RuleInfo, so every change made through the
            // window's bindings lands in that same object.
            AccessMonitoringRuleEditWindowModel.RuleInfo = accessMonitoringRuleEditOnly;

            // Any server list the loaded rule carried is replaced by an empty list.
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.AgentServerInfoList = new List<ManagedAgentServerInfo>();
            // The stored end of the creation-time range is overwritten with the same fixed maximum
            // used for a new rule, so an edited rule never shows its saved end.
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_date = "9999/12/31";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_hour = "23";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_minute = "59";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_second = "59";
            AccessMonitoringRuleEditWindowModel.RuleInfo.condition.time_created_end_millisecond = "999";
            // 成功/失敗のチェックボックスを設定
            if (AccessMonitoringRuleEditWindowModel.RuleInfo.condition.keywords == StandardEventKeywords.None)
            {
                // 成功/失敗が両方 チェックを入れる
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_success = true;
                // A keywords value of None maps to both boxes checked, so such a rule reopens
                // already passing the success/failure check in VerifyAccessMonitoringRule.
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_failure = true;
            }
            else if (AccessMonitoringRuleEditWindowModel.RuleInfo.condition.keywords == StandardEventKeywords.AuditSuccess)
            {
                // 成功 チェックを入れる
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_success = true;
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_failure = false;
            }
            else if (AccessMonitoringRuleEditWindowModel.RuleInfo.condition.keywords == StandardEventKeywords.AuditFailure)
            {
                // 失敗 チェックを入れる
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_success = false;
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_failure = true;
            }
            else
            {
                // 上記以外の場合は 成功/失敗 どちらもチェックを外す
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_success = false;
                // StandardEventKeywords is a flags enum. A combination such as AuditSuccess |
                // AuditFailure equals none of the three values above, lands here with both boxes
                // cleared, and would fail validation if saved unchanged.
                AccessMonitoringRuleEditWindowModel.RuleInfo.condition.is_keywords_failure = false;
            }

            // システム設定を取得してモデルにセットする
            AccessMonitoringRuleEditWindowModel.SystemSetting = AgentClientManager.getInstance().GetSystemSettingCtrlClient().getAgentSetting(ServerID);
        }

        /// <summary>アクセス監視 ルール情報編集操作メッセージを検証する</summary>
        /// <param name="ruleInfo">ルール情報</param>
        /// <returns>検証結果</returns>
        private bool VerifyAccessMonitoringRule(AccessMonitoringRuleEditOnly ruleInfo)
        {
            // Validation does not stop at the first failure. Each failing check appends its text
            // in a fixed order, so one dialog lists every problem at once.
            bool retVal = true;
            string cautionContents = "";

            // ルール名が入力されているかチェックする
            if (string.IsNullOrEmpty(ruleInfo.rule_name))
            {
                retVal = false;
                cautionContents += CautionMessages.MakeAboutRuleNameNotInput();
            }

            // チェックボックスが全項目 チェックなしかどうかチェックする
            if (!ruleInfo.condition.access_list_read && !ruleInfo.condition.access_list_write &&
                !ruleInfo.condition.access_list_delete && !ruleInfo.condition.access_list_other)
            {
                // This fails only when all four access kinds are unchecked. One checked box, for
                // example only delete, passes.
                retVal = false;
                cautionContents += CautionMessages.MakeAboutAccessListNotAllChecked();
            }

            // 成功/失敗が全項目 チェックなしかどうかチェックする
            if (!ruleInfo.condition.is_keywords_success && !ruleInfo.condition.is_keywords_failure)
            {
                retVal = false;
                cautionContents += CautionMessages.MakeAboutKeywordsNotAllChecked();
            }

            // 指定宛先へ通知する 有効 かつ 指定宛先のアドレスが入力されているかチェックする
            if (ruleInfo.trans_kind_specified_mail && string.IsNullOrEmpty(ruleInfo.mail_addrs))
            {
                // An address is required only when specified-destination mail is on. An empty
                // address with the option off passes.
                retVal = false;
                cautionContents += CautionMessages.MakeAboutRuleSenderMailAddressNotInput();
            }

            // 警告文が作成されていれば ダイアログを表示する
            if (retVal == false)
            {
                // The caution dialog is shown at most once, after all four checks have run.
                CautionMessages.MakeCautionMessage(cautionContents);
            }

            // True only when all four checks passed.
            return retVal;
        }

        /// <summary>アクセス監視 ルール情報 編集操作メッセージを送信して、編集を依頼する</summary>
        /// <returns>アクセス監視 ルール情報 編集操作メッセージの送信の成否</returns>
        private bool SaveAccessMonitoringRule()
        {
            // Both mail flags start true, so a check skipped because its notification option is
            // off counts as passed.
            bool retVal = false;
            bool isMailAddressResult = true;
            bool isMailServerInfo = true;

            // ruleInfo refers to the model's RuleInfo, so the assignments to operation_status and
            // condition below change the object the window is bound to.
            AccessMonitoringRuleEditWindowModel accessMonitoringRuleEditWindowModel = (AccessMonitoringRuleEditWindowModel)DataContext;
            AccessMonitoringRuleEditOnly ruleInfo = accessMonitoringRuleEditWindowModel.RuleInfo;

            // ルール情報に対してバリデーションを実施して、不正がなければ
            // ルール情報編集操作メッセージを送信する
            if (VerifyAccessMonitoringRule(ruleInfo))
            {
                ServiceSetting settingInfo = accessMonitoringRuleEditWindowModel.SystemSetting;

                // 管理者へ通知する チェックがONの場合のみ、メール送信先アドレスが設定されていることを検証する
                if (ruleInfo.trans_kind_administrator)
                {
                    // Only the report mail To address is checked. It matters only when
                    // administrator notification is on.
                    isMailAddressResult = !string.IsNullOrEmpty(settingInfo.ReportMail.to);
                }
                
                // 管理者へ通知する または 指定宛先へ通知する どちらかの チェックがONの場合のみ、
                // メールサーバー情報が設定されていることを検証する
                if (ruleInfo.trans_kind_administrator || ruleInfo.trans_kind_specified_mail)
                {
                    // The mail server setting is verified when either kind of mail notification is
                    // on.
                    isMailServerInfo = VerifyUtil.VerifyMailServerSetting(settingInfo.Mail);
                }

                // メールサーバー情報またはメールアドレスが設定されていない場合は 
                // ・両方とも設定されていないメッセージ
                // ・メール送信先アドレスが設定されていないメッセージ
                // ・メールサーバー情報が設定されていないメッセージ
                // の何れかを表示する
                if (!isMailAddressResult && !isMailServerInfo)
                {
                    // These mail warnings do not block saving. After one is shown, the method
                    // still stores and sends the rule and returns true.
                    CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutMailServerAndAddressNotSetting());
                }
                else if (!isMailAddressResult)
                {
                    // For example, with administrator notification on, an empty To address and a
                    // valid mail server, isMailAddressResult is false and isMailServerInfo is
                    // true, so this message is the one shown.
                    CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutAdminMailAddressNotSetting());
                }
                else if (!isMailServerInfo)
                {
                    CautionMessages.MakeCautionMessage(CautionMessages.MakeAboutSendingMailServerNotSetting());
                }
                
                // ルール
                ruleInfo.operation_status = accessMonitoringRuleEditWindowModel.IsCheckedRuleEnable;
                // 記録されている検知履歴の全期間 検索条件
                ruleInfo.condition = AuditLogSearchConditions.MakeSearchConditions(ruleInfo.condition, DateTime.MaxValue);

                // A rule loaded for editing carries its rule_id and is sent as a change. A rule
                // without one is sent as a new rule.
                if(ruleInfo.rule_id != null)
                {
                    // 通信用クラスのインスタンスから、アクセス監視ルール 変更メソッドを呼び出し、ルール情報編集操作メッセージの送信を依頼する
                    AccessMonitoringCtrl.changeAccessMonitoringRule(ServerID, ruleInfo);
                }
                else
                {
                    // 通信用クラスのインスタンスから、アクセス監視ルール 追加メソッドを呼び出し、ルール情報編集操作メッセージの送信を依頼する
                    AccessMonitoringCtrl.makeAccessMonitoringRule(ServerID, ruleInfo);
                }

                // Reached only after the client call returns. An exception from the client skips
                // this line and propagates to the button handler.
                retVal = true;
            }

            // False only when VerifyAccessMonitoringRule rejected the input. In that case nothing
            // was sent.
            return retVal;
        }
        #endregion

        /// <summary>アクセス監視 ルール情報 保存 ボタンのハンドラメソッド</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void SaveAccessMonitoringRule(object sender, RoutedEventArgs routedEvent)
        {
            // This overload is the button handler. The parameterless overload of the same name
            // does the work.
            try
            {
                // 画面のフィールドを入力チェックしてOKなら、アクセス監視 ルール更新メソッドを呼び、ウィンドウを閉じる
                if (SaveAccessMonitoringRule() == true)
                {
                    // The window closes only after a successful send, so rejected input leaves the
                    // dialog open for correction.
                    Close();
                }
            }
            catch (Exception ex)
            {
                // When ErrorManager returns false, the window stays open after the error.
                if (ErrorManager.JudgeSubWindowError(true, "アクセス監視ルール 保存中", ex))
                {
                    // The window closes before Logout is called on the owner. The cast requires
                    // Owner to be a MainOperationWindow, or it throws inside this catch.
                    Close();
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }

        /// <summary>アクセス監視 ルール情報 保存 キャンセル ボタンのハンドラメソッド</summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="routedEvent">イベント情報</param>
        private void CancelSaveAccessMonitoringRule(object sender, RoutedEventArgs routedEvent)
        {
            try
            {
                // ウィンドウを閉じる
                Close();
            }
            catch (Exception ex)
            {
                // This uses the same error path as saving, with its own context text, so a failure
                // while closing can also end the session.
                if (ErrorManager.JudgeSubWindowError(true, "アクセス監視ルール 保存 キャンセル中", ex))
                {
                    Close();
                    ((MainOperationWindow)Owner).Logout();
                }
            }
        }

    }
}
